// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms,
// with the rules of Unity that the game's scripts rest on. The host's side is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => Host.Copy(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Host.Copy(original, null, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Host.Copy(original, parent, null, null);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Host.destroys.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var t = target is GameObject go ? go.transform : ((Component)target).transform;
            while (t.parent) t = t.parent;
            t.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            var found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Every component of type T on an active object of the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Host.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept, inScene;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object", params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            Host.Register(this);
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Host.FillEmpty(c);
            Attach(c);
            if (inScene && !Host.building && activeInHierarchy) Host.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here; Unity calls them on each behaviour that this
        /// turns on or off.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!value) Host.StopCoroutines();
            else if (inScene && !Host.building && activeInHierarchy) Host.Wake(this);
        }

        public void SendMessage(string methodName) => Host.Send(this, methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => Host.Send(this, methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options);

        /// <summary>
        /// Only an exact name matches here; Unity also reads a name containing '/' as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(go => go.name == name && go.activeInHierarchy);
        /// <summary>
        /// An undefined tag just finds nothing here, since no tag list exists; Unity throws for a
        /// tag that isn't defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(go => go.tag == tag && go.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Plain Renderer and Collider components are added here; Unity adds a MeshRenderer and
            // a collider of the primitive's shape.
            var go = new GameObject(type.ToString(), typeof(MeshFilter), typeof(Renderer), typeof(Collider));
            go.GetComponent<MeshFilter>().mesh = new Mesh { name = type.ToString() };
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Host.coroutines)
                if (c.owner == this && c.routine == routine) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines)
                if (c.owner == this) c.done = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Resumes a coroutine once its frame has ended: here, in the next frame's coroutine step.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Parents' scale is left out here: with a parent scaled by 2, Unity would double the
            // local position, and this does not.
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        /// <summary>
        /// Only a direct child with that exact name is found; Unity also follows a path such as
        /// "a/b".
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.name == n);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void LookAt(Transform target) => LookAt(target.position);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
