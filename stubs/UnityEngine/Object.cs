// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform and
// RectTransform, Behaviour and MonoBehaviour. Plain: position is parent position plus local
// position; rotation and scale are stored, not composed. Objects loaded from Resources are blank
// placeholders whose Find creates a missing child and whose GetComponent adds a missing engine
// component (never a game script).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        internal bool destroyed;
        string objName = string.Empty;

        public virtual string name { get { return objName; } set { objName = value; } }
        public HideFlags hideFlags;

        public static implicit operator bool(Object o) { return !IsNull(o); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob && this == ob; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Scene.Clone(go);
            if (original is Component c)
            {
                GameObject clone = Scene.Clone(c.gameObject);
                int i = c.gameObject.components.IndexOf(c);
                return clone.components[i];
            }
            throw new ArgumentException("cannot instantiate " + original);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Scene.DestroyLater(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            Scene.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Marks the root of whatever hierarchy the object sits in, while Unity only honours
            // root objects and logs a warning when given a child.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool placeholder;
        internal bool asset;
        internal bool keepOnLoad;
        readonly Transform tf;

        /// <summary>
        /// A plain field that accepts any string, unlike Unity, which throws when the tag is not
        /// defined in the project; FindWithTag likewise just returns null for an unknown tag where
        /// Unity throws.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, false) { }

        internal GameObject(string name, bool asset, bool placeholder)
        {
            this.name = name;
            this.asset = asset;
            this.placeholder = placeholder;
            // Every object gets a RectTransform here, so "is RectTransform" holds for all of them;
            // in Unity plain GameObjects get a Transform, and only UI objects get a RectTransform.
            tf = new RectTransform();
            tf.gameObject = this;
            components.Add(tf);
            if (!asset) Scene.roots.Add(this);
        }

        public Transform transform { get { return tf; } }
        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || asset) return false;
                for (Transform t = tf; t != null; t = t.parent)
                    if (!t.gameObject.activeFlag) return false;
                return true;
            }
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (activeFlag == value || destroyed) return;
            bool before = activeInHierarchy;
            activeFlag = value;
            bool after = activeInHierarchy;
            if (before != after) Scene.ActivationChanged(this, after);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Scene.CreateComponent(this, type);
            Scene.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            if (placeholder && Scene.IsEngineType(type) && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            foreach (Transform t in tf.Walk())
            {
                if (!t.gameObject.activeInHierarchy && !asset) continue;
                foreach (Component c in t.gameObject.components)
                    if (c is T found && !c.destroyed) return found;
            }
            return GetComponent<T>();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                    found |= Scene.CallMessage(mb, methodName, value);
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/")) return Scene.FindPath(name, false)?.gameObject;
            foreach (GameObject go in Scene.ActiveObjects())
                if (go.name == name) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Scene.ActiveObjects())
                if (go.tag == tag) return go;
            return null;
        }

    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName) { go.SendMessage(methodName, null); }

        /// <summary>Copy for Instantiate; engine components copy their state, then reset what is per instance.</summary>
        internal virtual Component CloneFor(GameObject target)
        {
            Component c = (Component)MemberwiseClone();
            c.go = target;
            c.destroyed = false;
            c.OnCloned();
            return c;
        }

        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && go != null && go.activeInHierarchy) Scene.EnabledChanged(mb, value);
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && !destroyed && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Scene.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.stopped = true; }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.stopped = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { Scene.Invoke(this, methodName, time); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTf; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTf != null) t = t.parentTf;
                return t;
            }
        }

        public Vector3 position
        {
            get { return parentTf == null ? localPosition : parentTf.position + localPosition; }
            set { localPosition = parentTf == null ? value : value - parentTf.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTf) return;
            Vector3 world = position;
            bool before = gameObject.activeInHierarchy;
            if (parentTf != null) parentTf.children.Remove(this);
            else Scene.roots.Remove(gameObject);
            parentTf = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.asset) Scene.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            bool after = gameObject.activeInHierarchy;
            if (before != after) Scene.ActivationChanged(gameObject, after);
        }

        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children)
                    if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
                if (next == null)
                {
                    if (!cur.gameObject.placeholder) return null;
                    next = Scene.NewPlaceholderChild(cur, part);
                }
                cur = next;
            }
            return cur;
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Root objects always report 0 here, while Unity gives their order among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() { return parentTf == null ? 0 : parentTf.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // Reordering a root object does nothing here, while Unity moves it among the scene's
            // root objects.
            if (parentTf == null) return;
            List<Transform> list = parentTf.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public Vector3 TransformDirection(Vector3 direction) { return localRotation * direction; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>This transform and every descendant, parents before children.</summary>
        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (Transform c in children.ToArray())
                foreach (Transform t in c.Walk()) yield return t;
        }

        internal override Component CloneFor(GameObject target)
        {
            Transform t = target.transform;
            t.localPosition = localPosition;
            t.localRotation = localRotation;
            t.localScale = localScale;
            if (this is RectTransform a && t is RectTransform b) { b.sizeDelta = a.sizeDelta; b.offsetMax = a.offsetMax; }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 offsetMax;

        public Vector2 anchoredPosition
        {
            // In this stub it is simply localPosition; in Unity it is the pivot's offset from the
            // anchor reference point, which equals localPosition only for some anchor and pivot
            // setups.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal int resumeAtFrame;
        internal float resumeAt;
        internal bool stopped, done;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
