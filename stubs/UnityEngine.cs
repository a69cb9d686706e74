// Stand-in for the Unity engine, which is not rebuilt here: only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;

        /// <summary>
        /// This stub only sends OnDestroy to the components; Unity also destroys the object, while
        /// here it stays and keeps its active state.
        /// </summary>
        public static void Destroy(Object target) {
            (target as GameObject)?.SendMessage("OnDestroy");
        }
    }

    public class GameObject : Object {
        List<Component> _components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// A method that no component has is skipped silently here, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string method_name) {
            foreach (Component component in _components) {
                Call(component, method_name);
            }
        }

        static void Call(Component component, string method_name) {
            component.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Component : Object {
        public GameObject gameObject;
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public static class Random {
        public static int Range(int min, int max) {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Resources {
        public static Object Load(string path) {
            string file = Path.Combine(AppContext.BaseDirectory, "src", "Resources", path + ".png");
            return File.Exists(file) ? new Texture2D { name = Path.GetFileName(path) } : null;
        }
    }

    public static class PlayerPrefs {
        static Dictionary<string, int> _values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) {
            _values[key] = value;
        }

        public static int GetInt(string key) {
            return _values.GetValueOrDefault(key);
        }
    }

    public static class Application {
        public static void OpenURL(string url) {
            Console.WriteLine("OpenURL " + url);
        }
    }
}
