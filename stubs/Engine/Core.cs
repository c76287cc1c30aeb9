// Stand-in for the Unity engine (not Unity itself): the object model, components, transforms,
// behaviours with their life cycle, coroutines and Invoke, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (!Alive(a) && !Alive(b)) return true;
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && !Alive(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Host.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Host.now + t)); }
        public static void DontDestroyOnLoad(Object obj)
        {
            if (!Alive(obj)) return;
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            Host.kept.Add(go.transform.root.gameObject);
        }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c) && Alive(c)) return c;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject clone = Host.Clone(source);
            if (original is GameObject) return clone as T;
            return clone.components[source.components.IndexOf(original as Component)] as T;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T result = Instantiate(original);
            Transform t = result is GameObject g ? g.transform : (result as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return result;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        /// <summary>
        /// Any string can be set as a tag in this stub, whereas Unity throws when a tag is not
        /// defined in its tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            asset = Host.buildingAssets;
            // This stub gives every new object a RectTransform, while Unity's new GameObject gets
            // a plain Transform.
            Transform t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            Host.objects.Add(this);
        }
        public Transform transform { get { return components[0] as Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && !asset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// This stub sends only Awake when an object is activated and nothing when it is
        /// deactivated, whereas Unity also sends OnEnable on activation and OnDisable on
        /// deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed || active == value) return;
            if (!value)
                foreach (MonoBehaviour b in Host.Behaviours(this).Where(b => b.gameObject.activeInHierarchy).ToList()) b.StopAllCoroutines();
            active = value;
            if (value && !Host.building)
                foreach (MonoBehaviour b in Host.Behaviours(this)) Host.Wake(b);
        }
        public bool CompareTag(string t) { return tag == t; }
        public T AddComponent<T>() where T : Component { return AddComponent(typeof(T)) as T; }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && !Host.building) Host.Wake(b);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            // This stub returns the object's own component even when the object is inactive,
            // whereas Unity's GetComponentInChildren, without includeInactive, returns only
            // components on active objects.
            Component c = GetComponent(typeof(T));
            if (c) return (T)(object)c;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeInHierarchy)
                {
                    T found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) return found;
                }
            return default(T);
        }
        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
        /// <summary>
        /// This stub counts only an exact name match, whereas Unity's GameObject.Find also accepts
        /// a path of names separated by '/'.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } internal set { go = value; name = value.name; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public new string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return go.GetComponent(t); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public bool CompareTag(string t) { return go.tag == t; }
        /// <summary>
        /// MemberwiseClone copies every field, private or not, and leaves List fields shared with
        /// the original, whereas Unity's Instantiate copies only serialized fields and gives the
        /// clone its own serialized lists.
        /// </summary>
        internal virtual Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b)
            {
                b.awoken = b.started = false;
                b.coroutines = new List<Coroutine>();
                b.invokes = new List<Invocation>();
            }
            return c;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentT is object) parentT.children.Remove(this);
            parentT = p;
            if (p is object) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }
        public Transform root { get { return parentT is null ? this : parentT.root; } }
        public Vector3 lossyScale { get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT is null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
        }
        public void Translate(Vector3 v, Space space = Space.Self) { position += space == Space.Self ? rotation * v : v; }
        public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Vector3 p) { rotation = Quaternion.LookRotation(p - position); }
        public void LookAt(Transform t) { LookAt(t.position); }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        /// <summary>
        /// This stub searches only direct children by exact name, whereas Unity's Transform.Find
        /// also accepts a path of child names separated by '/'.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<Invocation> invokes = new List<Invocation>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return c; }
            coroutines.Add(c);
            Host.Advance(this, c);
            return c;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }
        public void Invoke(string method, float time) { InvokeRepeating(method, time, -1); }
        public void InvokeRepeating(string method, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = method, at = Host.now + time, rate = repeatRate });
        }
    }

    internal class Invocation
    {
        public string method;
        public double at, rate;
    }

    /// <summary>
    /// This stub drops the header text, whereas Unity's HeaderAttribute keeps it in its header
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
