/*
 * Stand-in for Unity's object model (not Unity itself): Object with its "destroyed equals null"
 * comparison, GameObject, Component, Behaviour, MonoBehaviour, Transform and RectTransform, with
 * Unity's semantics for activation, finding, components and Instantiate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Serialisation.CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            Serialisation.CopyFields(map);
            if (!Engine.Building && copy.activeInHierarchy)
                foreach (Transform t in copy.GetComponentsInChildren<Transform>())
                    foreach (Component comp in t.gameObject.components.ToList()) Engine.Awaken(comp);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, persistent, isAsset;
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // A new object gets a RectTransform here, unlike Unity, where a plain GameObject gets
            // a Transform.
            transform = new RectTransform();
            Attach(transform);
            Engine.Created(this);
            foreach (Type t in types) AddComponent(t);
        }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Scene scene { get { return new Scene(Engine.ActiveScene); } }


        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            List<Behaviour> enabledBefore = was ? Tree().Where(b => b.enabled && b.awake).ToList() : null;
            activeSelfValue = value;
            bool now = activeInHierarchy;
            if (was == now || Engine.Building && !was) return;
            if (now)
            {
                foreach (Transform t in transform.GetComponentsInChildren<Transform>())
                    foreach (Component c in t.gameObject.components.ToList())
                    {
                        if (!c.awake) Engine.Awaken(c);
                        else if (c is Behaviour b && b.enabled) Engine.Enabled(b);
                    }
            }
            else
            {
                foreach (Behaviour b in enabledBefore)
                {
                    Engine.Disabled(b);
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
            }
        }

        IEnumerable<Behaviour> Tree()
        {
            return transform.GetComponentsInChildren<Transform>(true).Where(t => t.gameObject.activeInHierarchy || t == transform)
                .SelectMany(t => t.gameObject.components).OfType<Behaviour>();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (!Engine.Building && activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

        static IEnumerable<GameObject> Active() { return Engine.objects.Where(o => o.activeInHierarchy).ToList(); }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                // The leading slash is trimmed, so the first name may match any active object,
                // unlike Unity, where a leading slash limits it to root objects.
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Active().Where(o => o.name == parts[0]))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Active().FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws. The same holds
        /// for FindGameObjectsWithTag, which gives an empty array.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Active().FirstOrDefault(o => o.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(o => o.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal bool awake;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        /// <summary>
        /// A component on this object is returned even when the object is inactive, unlike Unity,
        /// which returns one only from an active GameObject.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = gameObject.GetComponent<T>();
            if (own != null) return own;
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(transform, found, includeInactive, true);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool includeInactive, bool self)
        {
            if (!self && !includeInactive && !t.gameObject.activeSelf) return;
            found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in t.children.ToList()) Collect(child, found, includeInactive, false);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (!awake || destroyed || !gameObject.activeInHierarchy) return;
                if (value) Engine.Enabled(this);
                else Engine.Disabled(this);
            }
        }

        internal void SetEnabledRaw(bool value) { enabledValue = value; }
        internal virtual void OnEnabledInternal() { }
        internal virtual void OnDisabledInternal() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.Stop(this, routine); }
        public void StopAllCoroutines() { Engine.Stop(this, null); }
        public static void print(object message) { Debug.Log(message); }

        internal void InitialiseSerialised() { Serialisation.Defaults(this); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentValue; } set { SetParent(value); } }
        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            Detach();
            parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                gameObject.isAsset = newParent.gameObject.isAsset;
            }
            if (worldPositionStays) position = world;
            if (was && !gameObject.activeInHierarchy)
                foreach (Behaviour b in GetComponentsInChildren<Behaviour>(true).Where(b => b.enabled && b.awake)) Engine.Disabled(b);
        }

        internal void Detach()
        {
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = null;
        }


        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            List<Transform> list = parentValue.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }


        public Vector3 position
        {
            // World position is the sum of local positions up the chain, ignoring parent rotation
            // and scale, unlike Unity. For example, a child at (1, 0, 0) under a parent at (5, 0,
            // 0) that is rotated 90 degrees is at (6, 0, 0) here.
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Quaternion rotation
        {
            // Parent and local Euler angles are added and wrapped, rather than composed as
            // rotations as in Unity. This gives the same result only for turns about a single
            // axis.
            get { return parentValue == null ? localRotation : Quaternion.Euler(parentValue.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentValue == null ? value : Quaternion.Euler(value.eulerAngles - parentValue.eulerAngles); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            // The value is simply localPosition's x and y, ignoring the anchors, the pivot and the
            // parent's size, which Unity's anchoredPosition depends on.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }

    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }
}
