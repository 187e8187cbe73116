// Stand-in for the Unity engine's player loop: the host's side of the engine. It builds scenes
// through the builders that the host registers, wakes them, runs frames of a fixed length
// (Start, FixedUpdate with trigger contacts, Update, OnGUI, coroutines, Destroy, scene loads)
// and takes the input that the host gives for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float fixedStep = 0.02f;
        public static float frameLength = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static bool building;
        internal static int frame;
        internal static string sceneName = "", pendingScene, click;
        internal static AsyncOperation pendingOp;
        /// <summary>What the next frame does once its Start calls are made: a click's handler, an ad's callback.</summary>
        public static Action next;
        static float fixedTime;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>A touch released at (x, y) in the next frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Input.mouseUp = true;
        }

        /// <summary>A key pressed in the next frame.</summary>
        public static void Key(KeyCode key) => Input.key = key;

        /// <summary>A click on the GUILayout button of that text in the next frame.</summary>
        public static void Click(string text) => click = text;

        /// <summary>Keeps an object out of the scene, as a prefab or a Resources asset.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameLength) Frame();
        }

        public static void Frame()
        {
            frame++;
            float dt = frameLength * Time.timeScale;
            Time.time += dt;
            Time.deltaTime = dt;
            foreach (var b in Behaviours())
            {
                if (!b.awoken || b.started || !b.enabled || !Live(b)) continue;
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            var due = next;
            next = null;
            due?.Invoke();
            for (fixedTime += dt; fixedTime >= fixedStep - 1e-5f; fixedTime -= fixedStep)
            {
                Time.deltaTime = fixedStep;
                Each("FixedUpdate");
                Contacts();
            }
            Time.deltaTime = dt;
            Each("Update");
            // OnGUI runs once per frame here; Unity calls it several times a frame, once for each
            // GUI event such as layout and repaint.
            Each("OnGUI");
            foreach (var c in coroutines.ToArray())
                if (!c.done && frame > c.frame && Time.time >= c.resumeAt) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }
            Input.mouseUp = false;
            Input.key = null;
            click = null;
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>Destroys every object but those kept by DontDestroyOnLoad, builds the scene and wakes it.</summary>
        public static void Load(string name)
        {
            pendingScene = null;
            foreach (var go in objects.ToArray())
                if (!go.transform.parent && !go.kept) DestroyNow(go);
            sceneName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var go in objects.ToArray()) Wake(go, false);
            if (pendingOp != null) pendingOp.isDone = true;
            pendingOp = null;
        }

        /// <summary>Empties the scene and every stand-in's state, as a new start of the game.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (!go.transform.parent) DestroyNow(go);
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            resources.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = fixedTime = 0;
            frame = 0;
            sceneName = "";
            pendingScene = click = null;
            next = null;
            Input.mouseUp = false;
            Input.key = null;
            Application.systemLanguage = SystemLanguage.English;
            Application.platform = RuntimePlatform.Android;
            Application.lastURL = null;
            Application.quit = false;
            RenderSettings.skybox = null;
            StandIns.Reset();
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void Wake(GameObject go, bool children = true)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            if (children)
                foreach (var t in go.transform.children.ToArray()) Wake(t.gameObject);
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static void Each(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && b.enabled && Live(b)) Call(b, message);
        }

        static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            return methods[(type, name, args)] = found;
        }

        /// <summary>Calls the method with the argument if it takes one; a missing or wrong argument logs an error and calls nothing.</summary>
        static object Call(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
        {
            var m = Method(b.GetType(), name, hasArg ? 1 : 0) ?? Method(b.GetType(), name, hasArg ? 0 : 1);
            if (m == null) return null;
            object[] args = null;
            try
            {
                if (m.GetParameters().Length == 1)
                {
                    if (!hasArg) throw new ArgumentException("Calling function " + name + " with no parameters but the function requires 1.");
                    var type = m.GetParameters()[0].ParameterType;
                    args = new[] { type.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture) };
                }
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ". " + e.Message);
            }
            return null;
        }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && (Method(b.GetType(), name, 1) ?? Method(b.GetType(), name, 0)) != null)
                {
                    received = true;
                    if (Call(b, name, value, value != null) is IEnumerator routine) b.StartCoroutine(routine);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A coroutine started while its owner is inactive or destroyed is quietly marked done;
            // Unity logs an error that the inactive object can't start it.
            var c = new Coroutine { owner = owner, routine = routine, done = !Live(owner) };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (c.done) return;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                c.done = true;
                return;
            }
            c.frame = frame;
            // Only WaitForSeconds delays here; any other yielded value, such as a Coroutine or an
            // AsyncOperation, resumes next frame, where Unity waits for it to finish.
            c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0f);
        }

        /// <summary>Deactivating an object stops the coroutines of every behaviour that it leaves inactive.</summary>
        internal static void StopCoroutines()
        {
            foreach (var c in coroutines)
                if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        /// <summary>
        /// Destroyed behaviours get no OnDisable or OnDestroy call here; Unity calls both.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            go.transform.parent?.children.Remove(go.transform);
            DestroyTree(go);
        }

        static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            go.inScene = false;
            objects.Remove(go);
            foreach (var c in go.components) c.destroyed = true;
            foreach (var c in coroutines)
                if (c.owner.gameObject == go) c.done = true;
            foreach (var t in go.transform.children) DestroyTree(t.gameObject);
        }

        /// <summary>Two enabled colliders touch when their distance is under the sum of their radii.</summary>
        static void Contacts()
        {
            // No Rigidbody is needed here: every pair of enabled colliders within reach counts,
            // where Unity needs a Rigidbody on one of the two.
            var all = new List<(Collider c, Vector3 p)>();
            foreach (var go in objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is Collider col && col.enabled) all.Add((col, go.transform.position));
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in all)
            {
                bool receives = false;
                foreach (var c in a.c.gameObject.components)
                    receives |= c is MonoBehaviour b && Method(b.GetType(), "OnTriggerEnter", 1) != null;
                if (!receives) continue;
                foreach (var b in all)
                    if (a.c.gameObject != b.c.gameObject && Vector3.Distance(a.p, b.p) < a.c.radius + b.c.radius)
                        now.Add(a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c));
            }
            // Only the first frame of a touch sends OnTriggerEnter, to both sides; no
            // OnTriggerStay or OnTriggerExit is sent, as Unity would.
            foreach (var pair in now)
                if (!touching.Contains(pair))
                {
                    Trigger(pair.Item1, pair.Item2);
                    Trigger(pair.Item2, pair.Item1);
                }
            touching = now;
        }

        static void Trigger(Collider self, Collider other)
        {
            if (!Live(self)) return;
            foreach (var c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour b) Call(b, "OnTriggerEnter", other, true);
        }

        /// <summary>Instantiate: copies the hierarchy, every component's fields, and points references into it at the copy.</summary>
        internal static T Copy<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            if (parent) clone.transform.SetParent(parent, false);
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            foreach (var o in map.Values)
                if (o is GameObject go) Register(go);
            if (!building) Wake(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform) { tag = source.tag, active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
                if (!(c is Transform))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(copy);
                    map[c] = copy;
                }
            foreach (var t in source.transform.children)
                CloneTree(t.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            // Every instance field is copied here, private or not, while Unity copies only
            // serialized ones; MonoBehaviour's own awoken and started flags are left out so the
            // copy wakes anew.
            for (var t = source.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour) && t != typeof(Transform))
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, Map(f.GetValue(source), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Map(item, map));
                return copy;
            }
            // A plain class, Dictionary or other object in a field is shared with the original
            // here; in Unity the clone gets its own copy of a serializable class.
            return value;
        }

        /// <summary>A component starts as a scene's would: public arrays, Lists and strings that hold nothing are empty.</summary>
        internal static void FillEmpty(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null)
                {
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }
    }
}
