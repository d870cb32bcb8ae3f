// Stand-in for the Unity engine's objects: GameObject, components, transforms, scripts and
// coroutines. Only what the scripts and the example call; the frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only a GameObject original works here; Unity also takes a component and returns the same
    /// component on the clone.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>Copies the object with its children and its components' field values into the
        /// loaded scene under parent, and wakes its scripts.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            int first = Engine.objects.Count;
            GameObject copy = Copy(original as GameObject, parent);
            copy.name += "(Clone)";
            Engine.Wake(Engine.objects.Skip(first));
            return copy as T;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in source.transform)
                Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity only UI objects have one.
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// No OnEnable or OnDisable runs here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : class
        {
            if (transform is T t) return t;
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        /// <summary>
        /// The new script is not woken here, while Unity calls Awake during AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>The first active object of the loaded scene with this name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            // Reference fields still point at the source's objects; Unity redirects references
            // inside the copied hierarchy to the clone.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CopyTo(GameObject owner)
        {
            var c = (MonoBehaviour)base.CopyTo(owner);
            c.awoken = c.started = false;
            return c;
        }

        /// <summary>Runs the routine to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            c.Advance();
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine c) => c.done = true;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal void Advance()
        {
            if (!routine.MoveNext()) { done = true; return; }
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();

        public Vector3 position
        {
            // Parent rotation and scale are ignored here; Unity applies both to position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 localEulerAngles => rotation.eulerAngles;
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
    }
}
