// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, Canvas, Camera): a plain scene graph that the game's scripts run on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        internal Object CloneRaw() => (Object)MemberwiseClone();
        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            var g = obj as GameObject ?? (obj as Component)?.gameObject;
            // Unity keeps only root objects and leaves a child where it is, but this stub first
            // detaches the object from its parent and so makes it a root.
            g.transform.SetParent(null);
            g.keep = true;
        }
        public static Object FindObjectOfType(Type type) =>
            Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).FirstOrDefault(type.IsInstanceOfType);
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool keep;
        internal bool _active = true;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.go = this;
            comps.Add(transform);
            Engine.all.Add(this);
            foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour mb) Engine.Wake(mb);
            return c;
        }
        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
        /// <summary>
        /// Inactive objects up the chain are searched too, unlike Unity, which by default skips
        /// components on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                list.AddRange(g.comps.OfType<T>());
                foreach (var c in g.transform.children) Walk(c.gameObject);
            }
            Walk(this);
            return list.ToArray();
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        /// <summary>Calls the method, public or not, on each behaviour of this object that has it; says so when none has.</summary>
        public void SendMessage(string method, object value = null)
        {
            if (!comps.OfType<MonoBehaviour>().ToArray().Select(mb => Engine.Call(mb, method, value)).ToList().Contains(true))
                Debug.Log("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// A tag that was never defined just gives an empty array here, unlike Unity, which throws
        /// for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines.Where(c => c.owner == this)) c.done = true; }
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of iterators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        int frame;
        float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || frame >= Engine.frame) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= until;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= until;
                case WaitForFixedUpdate _: return Time.timeScale > 0;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.Log(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
                wait = top.Current;
                frame = Engine.frame;
                if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                if (wait is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }
        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// worldPositionStays is ignored: localPosition is kept, so the world position changes with
        /// the new parent. Unity, given true, adjusts the local values so the world position stays
        /// put.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }
        public void SetAsLastSibling()
        {
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Add(this);
        }

        public Vector3 lossyScale
        {
            get
            {
                var s = _parent == null ? Vector3.one : _parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        /// <summary>Local to world: scale, then turn about z, then move, up the chain of parents.</summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            // Only the z Euler angle is applied, so turns about x or y have no effect here, unlike
            // in Unity.
            float r = localEulerAngles.z * Mathf.Deg2Rad, x = p.x * localScale.x, y = p.y * localScale.y;
            var q = localPosition + new Vector3(x * Mathf.Cos(r) - y * Mathf.Sin(r), x * Mathf.Sin(r) + y * Mathf.Cos(r), p.z * localScale.z);
            return _parent == null ? q : _parent.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = (_parent == null ? p : _parent.InverseTransformPoint(p)) - localPosition;
            float r = -localEulerAngles.z * Mathf.Deg2Rad;
            float Div(float a, float b) => b == 0 ? 0 : a / b;
            return new Vector3(Div(q.x * Mathf.Cos(r) - q.y * Mathf.Sin(r), localScale.x),
                Div(q.x * Mathf.Sin(r) + q.y * Mathf.Cos(r), localScale.y), Div(q.z, localScale.z));
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>An orthographic view centred on the camera, orthographicSize world units from centre to top.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }
    }
}
