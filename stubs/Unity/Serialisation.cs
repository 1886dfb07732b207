/*
 * Stand-in for Unity's serialisation of components (not Unity itself): the defaults that
 * deserialising gives serialised fields (string "", empty List and array, new [Serializable]
 * instance) and the deep copy that Instantiate makes, re-pointing references inside the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serialisation
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Type[] bases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

        static bool IsEngine(Type t) { return t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("TMPro")); }

        internal static bool IsSerialised(FieldInfo f)
        {
            return !f.IsStatic && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        static IEnumerable<FieldInfo> Fields(Type type, bool onlySerialised)
        {
            for (Type t = type; t != null && !bases.Contains(t) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!onlySerialised || IsSerialised(f)) yield return f;
        }

        static bool IsSerialisableClass(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable
                && !typeof(IEnumerable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        internal static void Defaults(object target, int depth = 0)
        {
            // Nested [Serializable] instances are filled only down to depth 7, so deeper ones keep
            // null fields; Unity's own limit on nested serialised classes is ten levels.
            if (depth > 7) return;
            foreach (FieldInfo f in Fields(target.GetType(), true))
            {
                if (IsEngine(f.DeclaringType) || f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (IsSerialisableClass(t))
                {
                    value = Activator.CreateInstance(t);
                    Defaults(value, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelfValue = source.activeSelfValue;
            Transform from = source.transform, to = copy.transform;
            map[source] = copy;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.localRotation = from.localRotation;
            // The pivot is not copied here, whereas Unity's Instantiate copies a RectTransform's
            // pivot too.
            if (from is RectTransform a && to is RectTransform b)
            {
                b.anchorMin = a.anchorMin;
                b.anchorMax = a.anchorMax;
                b.sizeDelta = a.sizeDelta;
            }
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                if (c is Behaviour cb) ((Behaviour)made).SetEnabledRaw(cb.enabled);
                map[c] = made;
            }
            foreach (Transform child in from.children.ToList())
                CloneTree(child.gameObject, map).transform.SetParent(to, false);
            return copy;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                bool engine = IsEngine(pair.Key.GetType());
                foreach (FieldInfo f in Fields(pair.Key.GetType(), !engine))
                    if (!f.IsInitOnly || engine) f.SetValue(pair.Value, Copy(f.GetValue(pair.Key), map, engine || IsEngine(f.DeclaringType)));
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map, bool engine)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case UnityEventBase e: return e.CloneFor(map);
                case string _: return value;
                case Array array:
                    Array made = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) made.SetValue(Copy(array.GetValue(i), map, engine), i);
                    return made;
                case IList list when value.GetType().IsGenericType:
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(Copy(item, map, engine));
                    return copy;
            }
            Type t = value.GetType();
            if (t.IsValueType) return value;
            if (IsSerialisableClass(t))
            {
                object made = Activator.CreateInstance(t);
                foreach (FieldInfo f in Fields(t, true)) f.SetValue(made, Copy(f.GetValue(value), map, engine));
                return made;
            }
            // A serialised field whose class Unity cannot serialise is set to null in the copy
            // here; Unity does not serialise such a field, so its clone keeps the value its
            // constructor gives.
            return engine ? value : null;
        }
    }
}
