// Stand-in for the Unity engine (not the engine itself): objects, components and the lifecycle
// that Unity runs on them, in plain C#, with no renderer, physics or editor. Host plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        private static Object Live(Object o) => o is null || o.destroyed ? null : o;

        /// <summary>
        /// This stub destroys at once and calls no OnDisable or OnDestroy; Unity waits until the
        /// end of the frame and calls both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
                go.transform.SetParent(null);
                GameObject.scene.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            if (obj != null) obj.destroyed = true;
        }

        // Scenes are not loaded from files here, so every object already outlives a load.
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();

        // Copies the object of the original with its components and children; returns the copy of the original.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Copy(go, null);
            copy.Activate();
            return original is Component c ? (T)(Object)copy.components[go.components.IndexOf(c)] : (T)(Object)copy;
        }

        /// <summary>
        /// MemberwiseClone copies every field and shares reference fields, so the copy still points
        /// at the original's lists and objects; Unity copies only serialized fields, into new
        /// lists, and redirects references inside the copied hierarchy to the copies.
        /// </summary>
        private static GameObject Copy(GameObject go, Transform parent)
        {
            var copy = new GameObject(go.name + (parent == null ? "(Clone)" : ""), go.tag, go.activeSelf);
            foreach (Component c in go.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) mb.Restart();
                if (clone is Transform t) copy.transform = t.Detached(parent);
                copy.components.Add(clone);
            }
            foreach (Transform child in go.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && !destroyed && (transform?.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object", params Type[] components) : this(name, "Untagged", true)
        {
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        internal GameObject(string name, string tag, bool active)
        {
            this.name = name;
            this.tag = tag;
            activeSelf = active;
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(go => go.activeInHierarchy && go.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // RequireComponent adds what its owner needs first, as the engine does.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeInHierarchy))
            {
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Deactivation calls no OnDisable here, unlike Unity, which calls it on each enabled
        /// script.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Activate();
            if (was && !activeInHierarchy) Deactivate();
        }

        // Awake once, then OnEnable, for each component of this object and its active children.
        internal void Activate()
        {
            foreach (Component c in components.ToArray())
            {
                if (!activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate();
            }
        }

        // A deactivated object stops its coroutines, as in Unity.
        private void Deactivate()
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>()) mb.StopAllCoroutines();
            foreach (Transform child in transform.children) child.gameObject.Deactivate();
        }

        private static void Wake(Component c)
        {
            if (c is not MonoBehaviour mb) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                mb.Call("Awake");
            }
            if (mb.enabled && mb.gameObject.activeInHierarchy) mb.Call("OnEnable");
        }

        // A message goes by name to every script of the object, private methods included.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) mb.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here enabled is a plain field; in Unity, setting it also calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        private List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            if (!coroutine.Step()) coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() => coroutines.Clear();

        internal void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Due && !c.Step()) coroutines.Remove(c);
            }
        }

        internal void Restart()
        {
            awoken = started = destroyed = false;
            coroutines = new List<Coroutine>();
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public sealed class Coroutine
    {
        private readonly IEnumerator routine;
        private float resumeAt;
        private int resumeFrame;

        internal Coroutine(IEnumerator routine) => this.routine = routine;

        // Resumes in a later frame, once a WaitForSeconds has run out in scaled time.
        internal bool Due => Time.frameCount >= resumeFrame && Time.time >= resumeAt;

        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            // Any value other than WaitForSeconds waits one frame here; Unity waits for a yielded
            // coroutine or nested IEnumerator to finish first.
            resumeFrame = Time.frameCount + 1;
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        // Plain hierarchy: a child's world position is its parent's plus its own; no rotation or scale.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        internal Transform Detached(Transform newParent)
        {
            parent = newParent;
            newParent?.children.Add(this);
            children = new List<Transform>();
            return this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        // Anchors sit at the parent's centre here, so the anchored position is the local x and y.
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
