// A stand-in for the Unity engine (not the engine): objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    /// <summary>
    /// The scene is implicit: Find creates an object the first time its name is looked up.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        internal GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent<RectTransform>();
            Engine.Objects.Add(this);
        }

        public string tag { get; set; }
        public bool activeSelf => active;
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Changes++;
            if (!value) Engine.Coroutines.RemoveAll(co => co.owner.gameObject == this);
        }

        /// <summary>The active object of that name; created on first lookup; null if it is inactive.</summary>
        public static GameObject Find(string name)
        {
            GameObject go = Engine.Lookup(name) ?? new GameObject(name);
            return go.active ? go : null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Engine.Objects)
                if (go.active && go.tag == tag) return go;
            return null;
        }

        /// <summary>Engine components are added on first use; scripts only once the host added them.</summary>
        public T GetComponent<T>()
        {
            T found = Existing<T>();
            if (found != null || typeof(MonoBehaviour).IsAssignableFrom(typeof(T)) || typeof(T).IsAbstract)
                return found;
            return (T)(object)AddComponent(typeof(T));
        }

        /// <summary>There are no children in the implicit scene: the object's own component.</summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();

        internal T Existing<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        internal T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component; a script's Awake runs now, its Start before its first Update.</summary>
        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.Call(mb, "Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Engine.Coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine) => Engine.Coroutines.RemoveAll(co => co.root == routine);
        public void StopCoroutine(Coroutine routine) => Engine.Coroutines.Remove(routine);
    }

    public class Transform : Component
    {
        internal Vector3 pos;
        public Vector3 position { get => pos; set => pos = value; }
    }

    /// <summary>Shares its x and y with the transform's position (it is the same instance).</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(pos.x, pos.y);
            set => pos = new Vector3(value.x, value.y, pos.z);
        }
    }
}
