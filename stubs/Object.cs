// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and the attributes the scripts put on their fields.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }

        public static T Instantiate<T>(T original) where T : Object { return Cloner.Instantiate(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Instantiate(original, position, rotation);
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Transform m_Transform;
        internal string m_Tag = "Untagged";
        public int layer;
        internal bool m_Active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            components.Add(m_Transform);
            Engine.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get { return m_Active && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Turning an object back on here only sets the flag. Unity would also call OnEnable on its
        /// enabled scripts, and Awake or Start where they have not yet run.
        /// </summary>
        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            if (!value) Engine.StopCoroutinesUnder(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.m_GameObject = this;
            Transform t = c as Transform;
            if (t != null)
            {
                // A RectTransform takes the place of the plain Transform, as in Unity.
                t.TakeOver(m_Transform);
                components.Remove(m_Transform);
                m_Transform = t;
            }
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(m_Transform, found, true);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool self)
        {
            if (!self && !t.gameObject.m_Active) return;
            foreach (Component c in t.gameObject.components)
                if (c is T) found.Add((T)(object)c);
            foreach (Transform child in t.m_Children) Collect(child, found, false);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.Objects)
                if (!g.destroyed && g.m_Tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in Engine.Objects)
                if (!g.destroyed && g.m_Tag == tag && g.activeInHierarchy) found.Add(g);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        /// <summary>
        /// Toggling this only flips the flag. Unity also calls OnEnable or OnDisable on the script
        /// when it changes.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        // Only coroutines started by name can be stopped by name; the scripts start none that way.
        public void StopCoroutine(string methodName) { }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool atEndOfFrame;
        internal int startedFrame;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
