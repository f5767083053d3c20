// Stand-in for the Unity engine's UI: texts, toggles and buttons that the host presses.
using System.Reflection;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Toggle : Component
    {
        public bool isOn;

        internal void Press()
        {
            isOn = !isOn;
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>
        /// The component and the name of its method that a click calls, as the prefab wires them.
        /// </summary>
        public Component onClickTarget;
        public string onClickMethod;

        internal void Press()
        {
            if (interactable && onClickTarget != null)
            {
                onClickTarget.GetType().GetMethod(onClickMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(onClickTarget, null);
            }
        }
    }
}
