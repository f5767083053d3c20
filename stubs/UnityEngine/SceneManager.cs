// Stand-in for the Unity engine: the scene, and the calls through which a host runs its frames.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Empties the scene and sets time, input, physics and the quit flag back; PlayerPrefs reads the given file.
        /// </summary>
        public static void Reset(string playerPrefsPath)
        {
            objects.Clear();
            Time.time = 0;
            Time.deltaTime = 1 / 60f;
            Time.timeScale = 1;
            Input.mouseReleased = false;
            Input.mousePosition = Vector3.zero;
            Physics2D.Reset();
            Application.quit = false;
            PlayerPrefs.Open(playerPrefsPath);
        }

        public static bool QuitRequested
        {
            get { return Application.quit; }
        }

        public static GameObject[] GetRootGameObjects()
        {
            return objects.FindAll(o => o.transform.parent == null).ToArray();
        }

        /// <summary>
        /// The components of that type on objects active in the scene.
        /// </summary>
        public static IEnumerable<T> Active<T>()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T found)
                        {
                            yield return found;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One frame of 1/60 s times timeScale: physics step, pending Start calls, then Update on every active behaviour.
        /// </summary>
        public static void RunFrame()
        {
            Time.deltaTime = 1 / 60f * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics2D.Simulate(Time.deltaTime);
            var behaviours = new List<MonoBehaviour>(Active<MonoBehaviour>());
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.SendMessage("Update");
                }
            }
            Input.mouseReleased = false;
        }

        /// <summary>
        /// Releases the mouse at a screen pixel (origin bottom left) and runs that frame.
        /// </summary>
        public static void RunFrame(Vector2 mouseRelease)
        {
            Input.mousePosition = mouseRelease;
            Input.mouseReleased = true;
            RunFrame();
        }

        /// <summary>
        /// Presses the active Button or Toggle of that name; false when there is none.
        /// </summary>
        public static bool Press(string name)
        {
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.name == name && gameObject.activeInHierarchy)
                {
                    Button button = gameObject.GetComponent<Button>();
                    Toggle toggle = gameObject.GetComponent<Toggle>();
                    button?.Press();
                    toggle?.Press();
                    if (button != null || toggle != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
