// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour), written from
// this project's callers; the engine itself cannot be had here. Host.cs runs the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            return Host.Copy(original, parent);
        }

        /// <summary>
        /// A component leaves its object's list at once, so a GetComponent later in the same frame
        /// no longer finds it. Unity's Destroy waits until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else
                Host.Remove((GameObject)obj);
        }

        public static T FindObjectOfType<T>()
        {
            return Host.Live<T>().FirstOrDefault();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class GameObject : Object
    {
        public int layer;
        internal bool inScene;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Host.Enter(this);
            foreach (Type type in components.Where(type => type != typeof(RectTransform)))
                AddComponent(type);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Host.Awaken(this);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components.OfType<T>()).ToArray();
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children)
                tree.AddRange(child.gameObject.Tree());
            return tree;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (GameObject gameObject in Tree())
                Host.Awaken(gameObject);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
                Host.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal bool Alive => gameObject.inScene && gameObject.activeInHierarchy && gameObject.components.Contains(this);

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing, whereas Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }
    }
}
