// Stand-in for the Unity engine: loads prefab files (JSON) from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Builds the prefab at that path once, as a template outside the scene, and hands it back on each call; null for an unknown path.
        /// </summary>
        public static Object Load(string path)
        {
            if (!templates.TryGetValue(path, out GameObject template))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file))
                {
                    return null;
                }
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    var bindings = new List<Action<GameObject>>();
                    template = Build(document.RootElement, null, bindings);
                    bindings.ForEach(bind => bind(template));
                }
                templates[path] = template;
            }
            return template;
        }

        static GameObject Build(JsonElement element, Transform parent, List<Action<GameObject>> bindings)
        {
            var gameObject = new GameObject(Read(element, "name", "GameObject"), Read(element, "rect", false), false);
            gameObject.tag = Read(element, "tag", gameObject.tag);
            gameObject.layer = Read(element, "layer", 0);
            // Unity's GameObject.activeSelf is read-only and is changed through SetActive, while
            // this stub's GameObject takes a plain assignment.
            gameObject.activeSelf = Read(element, "active", true);
            gameObject.transform.SetParent(parent, false);
            Transform transform = gameObject.transform;
            if (element.TryGetProperty("position", out JsonElement position))
            {
                transform.localPosition = (Vector3)Convert(position, typeof(Vector3));
            }
            if (element.TryGetProperty("rotation", out JsonElement rotation))
            {
                transform.localRotation = Quaternion.Euler((Vector3)Convert(rotation, typeof(Vector3)));
            }
            if (element.TryGetProperty("scale", out JsonElement scale))
            {
                transform.localScale = (Vector3)Convert(scale, typeof(Vector3));
            }
            if (element.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement description in components.EnumerateArray())
                {
                    Component component = gameObject.Attach(FindType(description.GetProperty("type").GetString()));
                    foreach (JsonProperty member in description.EnumerateObject())
                    {
                        if (member.Name != "type")
                        {
                            SetMember(component, member.Name, member.Value.Clone(), bindings);
                        }
                    }
                }
            }
            if (element.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Build(child, transform, bindings);
                }
            }
            return gameObject;
        }

        static T Read<T>(JsonElement element, string key, T fallback)
        {
            return element.TryGetProperty(key, out JsonElement value) ? (T)Convert(value, typeof(T)) : fallback;
        }

        static Type FindType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type known))
            {
                return known;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == name && typeof(Component).IsAssignableFrom(type))
                    {
                        return componentTypes[name] = type;
                    }
                }
            }
            throw new InvalidOperationException("No component type " + name);
        }

        /// <summary>
        /// Sets a public field or property; references to objects and a Button's onClick are bound by path once the tree stands.
        /// </summary>
        static void SetMember(Component component, string name, JsonElement value, List<Action<GameObject>> bindings)
        {
            // Unity's Button holds an onClick UnityEvent of listeners, but this stub's Button has
            // none. Here onClick in the JSON is a two-item array, an object path from the root and
            // Type.Method, turned into onClickTarget and onClickMethod once the whole tree is
            // built.
            if (component is Button button && name == "onClick")
            {
                string[] handler = value[1].GetString().Split('.');
                bindings.Add(root =>
                {
                    button.onClickTarget = (Component)Find(root, value[0].GetString(), FindType(handler[0]));
                    button.onClickMethod = handler[1];
                });
                return;
            }
            FieldInfo field = component.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo property = field == null ? component.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance) : null;
            if (field == null && property == null)
            {
                throw new InvalidOperationException("No member " + name + " on " + component.GetType().Name);
            }
            Type type = field != null ? field.FieldType : property.PropertyType;
            Action<object> set = v =>
            {
                if (field != null) field.SetValue(component, v);
                else property.SetValue(component, v);
            };
            if (typeof(Object).IsAssignableFrom(type))
            {
                bindings.Add(root => set(Find(root, value.GetString(), type)));
            }
            else
            {
                set(Convert(value, type));
            }
        }

        static Object Find(GameObject root, string path, Type type)
        {
            Transform found = root.transform;
            foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                found = found.children.Find(child => child.gameObject.name == name) ?? throw new InvalidOperationException("No object " + path);
            }
            if (type == typeof(GameObject))
            {
                return found.gameObject;
            }
            return found.gameObject.components.Find(type.IsInstanceOfType) ?? throw new InvalidOperationException("No " + type.Name + " at " + path);
        }

        static object Convert(JsonElement value, Type type)
        {
            if (type == typeof(AnimationCurve))
            {
                var times = new List<float>();
                var values = new List<float>();
                foreach (JsonElement key in value.GetProperty("keys").EnumerateArray())
                {
                    times.Add(key[0].GetSingle());
                    values.Add(key[1].GetSingle());
                }
                return new AnimationCurve(times.ToArray(), values.ToArray(), Read(value, "loop", false));
            }
            if (value.ValueKind == JsonValueKind.Array)
            {
                var numbers = new List<float>();
                foreach (JsonElement number in value.EnumerateArray())
                {
                    numbers.Add(number.GetSingle());
                }
                float[] n = numbers.ToArray();
                if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
                if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
                return n;
            }
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (type == typeof(string)) return value.GetString();
            if (type == typeof(bool)) return value.GetBoolean();
            if (type == typeof(int)) return value.GetInt32();
            return value.GetSingle();
        }
    }
}
