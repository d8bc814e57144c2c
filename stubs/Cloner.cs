// Stand-in for Unity's Instantiate: the whole hierarchy is cloned and the fields are copied as
// Unity's serializer does (references inside the clone point to the clone's objects,
// [Serializable] class instances, arrays and lists are copied deep).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly object skip = new object();

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject root = original as GameObject;
            if (root == null && original is Component) root = ((Component)(object)original).gameObject;
            if (root == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Shell(root.m_Transform, map);
            foreach (KeyValuePair<Object, Object> pair in map) Fill(pair.Key, pair.Value, map);

            GameObject clone = (GameObject)map[root];
            clone.name = root.name + "(Clone)";
            Transform t = clone.m_Transform;
            t.m_Parent = null;
            t.m_LocalPosition = position ?? root.m_Transform.position;
            t.m_LocalRotation = rotation ?? root.m_Transform.rotation;
            // This loop only registers the clone's objects and components, so Awake, which Unity
            // sends to scripts during Instantiate, is not sent here, and Start waits for the next
            // Engine.Step.
            foreach (Object o in map.Values)
            {
                if (o is GameObject) Engine.Register((GameObject)o);
                else if (!(o is Transform)) Engine.Added((Component)o);
            }
            return (T)map[original];
        }

        static void Shell(Transform t, Dictionary<Object, Object> map)
        {
            GameObject g = t.gameObject;
            map[g] = (Object)Create(g);
            foreach (Component c in g.components) map[c] = (Object)Create(c);
            foreach (Transform child in t.m_Children) Shell(child, map);
        }

        static object Create(object o)
        {
            Type type = o.GetType();
            if (type.Assembly == engine) return RuntimeHelpers.GetUninitializedObject(type);
            return Activator.CreateInstance(type, true);
        }

        static void Fill(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                bool inEngine = type.Assembly == engine;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    if (!inEngine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object value = Copy(f.GetValue(source), inEngine, map);
                    if (value != skip) f.SetValue(target, value);
                }
            }
        }

        static object Copy(object value, bool inEngine, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), inEngine, map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) copy.Add(Copy(item, inEngine, map));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Create(value);
                Fill(value, copy, map);
                return copy;
            }
            return inEngine ? value : skip;
        }
    }
}
