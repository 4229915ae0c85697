// Stand-in for Unity (UnityEngine): the object model. Not Unity's code; only the members that the
// game's scripts and the host call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity; its members still work.
        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && Gone(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o, float t = 0f) => Engine.Destroy(o, t);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Engine.Clone(original, null, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene;
        internal Vector3 homePosition;
        internal Quaternion homeRotation = Quaternion.identity;

        /// <summary>
        /// Any string is accepted here, whereas Unity throws when a tag is set that is not defined
        /// in its tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (join) Engine.Join(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        // Finds subclasses too. Awake comes with the scene load, Instantiate or SetActive, not here.
        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// This only attaches the component, whereas Unity runs Awake, and OnEnable, at once when
        /// the object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }

        // Active objects only; a name, or a path "a/b" read from the object upwards.
        public static GameObject Find(string name)
        {
            // Empty parts are dropped, so a leading "/" does not tie the path to a root object as
            // it does in Unity.
            var path = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i) =>
            i < 0 || (t != null && t.name == path[i] && Matches(t.parent, path, i - 1));

        /// <summary>
        /// A tag that is not defined simply finds nothing here, whereas Unity throws for it.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentT; set => SetParent(value); }

        /// <summary>
        /// Unlike Unity, where SetParent keeps the world position by default, localPosition is left
        /// as it is, so a child at local (1, 0, 0) moved under a parent at (5, 0, 0) then reads
        /// position (6, 0, 0).
        /// </summary>
        public void SetParent(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root => parentT == null ? this : parentT.root;

        // A child's name or a path "a/b", inactive children too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }

        // Parents' rotation and scale are not applied.
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

        internal override Component Copy()
        {
            var t = (Transform)base.Copy();
            t.parentT = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                Engine.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        internal override Component Copy()
        {
            var b = (MonoBehaviour)base.Copy();
            b.awoken = b.started = b.live = false;
            return b;
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
