// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts
// and the example host call, kept in memory and drawing nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool destroyed;

        // As in the engine, a destroyed object, or a script whose GameObject was destroyed, equals null.
        private static bool Alive(Object obj) {
            return !ReferenceEquals(obj, null) && !obj.destroyed
                && !(obj is Component component && component.gameObject.destroyed);
        }

        public static bool operator ==(Object a, Object b) {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }
        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        /// <summary>
        /// Takes effect at once here; Unity destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) {
            obj.destroyed = true;
            GameObject.Scene.Remove(obj as GameObject);
        }

        /// <summary>
        /// Copies only name, tag and position, and the copy starts active; Unity clones every
        /// component and the active state and adds (Clone) to the name.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// Adding a script runs no Awake here; Unity calls Awake at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
        }

        public void SendMessage(string methodName) {
            foreach (Component component in components.ToList()) {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class SpriteRenderer : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspectorAttribute : Attribute { }

    public static class Time
    {
        /// <summary>
        /// Writable here; Unity's Time.time is read-only and advanced by the engine.
        /// </summary>
        public static float time = 0f;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) {
            return ints.ContainsKey(key);
        }
        public static int GetInt(string key) {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }
        public static void SetInt(string key, int value) {
            ints[key] = value;
        }
        public static void DeleteAll() {
            ints.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
