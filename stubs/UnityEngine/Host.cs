// Stand-in for the Unity player loop, which can't be had here. Host (not Unity API) plays the engine's
// part: it runs frames (Awake, Start, FixedUpdate, Update, Invoke, coroutines, destroys, scene loads),
// clones objects, and delivers the pointer and physics events that the engine would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }
        class PendingDestroy { public Object target; public float due; }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly Dictionary<string, Object[]> resources = new Dictionary<string, Object[]>();
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        static int? levelToLoad;
        static bool inFrame;
        static int frameCount;
        static float fixedClock;

        /// <summary>Addresses passed to Application.OpenURL, which opens nothing here.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Every Debug.Log, LogWarning and LogError line.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Empties the scene, the queues, the clock, PlayerPrefs and the registered resources.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToList()) DestroyNow(go);
            scene.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); resources.Clear(); sprites.Clear();
            OpenedUrls.Clear(); Log.Clear(); PlayerPrefs.DeleteAll();
            levelToLoad = null; inFrame = false; fixedClock = 0;
            Application.loadedLevel = 0; Time.time = 0; Time.deltaTime = 0; Time.fixedDeltaTime = 0.02f;
            Input.mousePosition = Vector3.zero; Input.ClearFrame();
        }

        /// <summary>An object outside the scene, never found nor run, that Instantiate copies in.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }
        /// <summary>What Resources.Load and LoadAll give for that path.</summary>
        public static void AddResource(string path, params Object[] assets) { resources[path] = assets; }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds = 0.02f) { Frame(seconds, null); }

        /// <summary>
        /// One frame; the engine's events (pointer, physics) are delivered after the new behaviours have
        /// started and before FixedUpdate and Update, as Unity delivers them. FixedUpdate runs once for
        /// each physics step of Time.fixedDeltaTime that the frame's time completes: none, one or several.
        /// </summary>
        static void Frame(float seconds, Action events)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (GameObject go in Objects.ToList()) Wake(go);
            foreach (MonoBehaviour mb in Running()) if (!mb.started && mb.awoken) { mb.started = true; Call(mb, "Start", null); }
            if (events != null) events();
            for (fixedClock += seconds; fixedClock > Time.fixedDeltaTime - 1e-5f; fixedClock -= Time.fixedDeltaTime)
                foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "FixedUpdate", null);
            foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "Update", null);
            foreach (Invocation inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.time + 1e-5f) continue;
                if (inv.repeat >= 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method, null); else invokes.Remove(inv);
            }
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner && co.owner.gameObject.activeInHierarchy) { if (co.resumeAt <= Time.time + 1e-5f && co.frame != frameCount) Advance(co); }
                else co.done = true;
            coroutines.RemoveAll(c => c.done);
            foreach (PendingDestroy d in destroys.ToList())
                if (d.due <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.target); }
            if (levelToLoad.HasValue)
            {
                foreach (GameObject go in scene.ToList()) if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
                Application.loadedLevel = levelToLoad.Value;
                levelToLoad = null;
            }
            Input.ClearFrame();
            inFrame = false;
        }

        /// <summary>Runs frames of frame seconds each until the given time has passed.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (float end = Time.time + seconds - 1e-4f; Time.time < end;) Step(frame);
        }

        /// <summary>Sends a message as the engine would, within one frame.</summary>
        public static void Send(GameObject target, string message, object value = null)
        {
            Frame(0.02f, () => target.SendMessage(message, value, SendMessageOptions.DontRequireReceiver));
        }

        /// <summary>
        /// A click on the object: the pointer goes there, then down and up in one frame. As in Unity,
        /// only an object with an enabled collider gets the pointer events.
        /// </summary>
        public static void Click(GameObject target) { Click(target, target.transform.position); }
        public static void Click(GameObject target, Vector3 world)
        {
            PointAt(world);
            Input.buttonDown = Input.buttonUp = true;
            Frame(0.02f, () =>
            {
                if (HasCollider(target))
                    foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                        target.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
            });
        }

        /// <summary>Presses on the object at from, drags the pointer through the world points a frame each, and lets go on the last.</summary>
        public static void Drag(GameObject target, Vector3 from, params Vector3[] path)
        {
            PointAt(from);
            Input.buttonDown = true;
            if (!HasCollider(target)) { Step(); return; }
            Send(target, "OnMouseDown");
            foreach (Vector3 p in path) { PointAt(p); Send(target, "OnMouseDrag"); }
            Input.buttonUp = true;
            Send(target, "OnMouseUp");
        }
        static bool HasCollider(GameObject go)
        {
            return Live(go) || go.activeInHierarchy && go.GetComponents<BoxCollider>().Any(c => c.enabled);
        }

        /// <summary>
        /// Two colliders meet: each side gets OnTriggerEnter2D with the other's collider. As in Unity,
        /// nothing is sent unless both are active and have an enabled Collider2D.
        /// </summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            Frame(0.02f, () =>
            {
                Collider2D ca = Live(a), cb = Live(b);
                if (!ca || !cb) return;
                a.SendMessage("OnTriggerEnter2D", cb, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTriggerEnter2D", ca, SendMessageOptions.DontRequireReceiver);
            });
        }

        /// <summary>Two bodies collide: each side gets OnCollisionEnter2D describing the other, when both have a live collider.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Frame(0.02f, () =>
            {
                if (!Live(a) || !Live(b)) return;
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b), SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a), SendMessageOptions.DontRequireReceiver);
            });
        }
        static Collider2D Live(GameObject go) { return go && go.activeInHierarchy ? go.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled) : null; }

        /// <summary>Puts the pointer over a world point of the main camera.</summary>
        public static void PointAt(Vector3 world)
        {
            Vector3 p = Camera.main ? Camera.main.WorldToScreenPoint(world) : world;
            Input.mousePosition = new Vector3(p.x, p.y, 0);
        }

        /// <summary>Every object in the scene, active or not, in the order made.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene.Where(g => !g.destroyed); } }
        static List<MonoBehaviour> Running()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(mb => !mb.destroyed && mb.enabled).ToList();
        }
        internal static void Register(GameObject go) { go.inScene = true; scene.Add(go); }

        static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.awoken && !mb.destroyed) { mb.awoken = true; Call(mb, "Awake", null); }
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }
        /// <summary>Inside a frame, Awake runs at once, as Unity runs it; objects the host builds wake at the next frame.</summary>
        internal static void WakeIfRunning(GameObject go) { if (inFrame) Wake(go); }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[key] = m;
        }

        /// <summary>
        /// Calls a method by name (with the value when it takes one); a returned IEnumerator runs as a
        /// coroutine. A script's exception is logged and the frame goes on, as in Unity.
        /// </summary>
        internal static bool Call(object target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name, 1);
            object[] args = m == null ? null : new[] { value };
            if (m == null || value == null && Find(target.GetType(), name, 0) != null) { m = Find(target.GetType(), name, 0); args = null; }
            if (m == null) return false;
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = mb, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method)); }
        internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Any(i => i.target == mb && (method == null || i.method == method)); }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var co = new Coroutine(mb, routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            co.frame = frameCount;
            if (!co.routine.MoveNext()) { co.done = true; return; }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
        }

        internal static void QueueDestroy(Object obj, float t) { if (obj) destroys.Add(new PendingDestroy { target = obj, due = Time.time + t }); }
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null) { obj.destroyed = true; ((Component)obj).gameObject.components.Remove((Component)obj); return; }
            foreach (Transform child in go.transform) DestroyNow(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            scene.Remove(go);
            invokes.RemoveAll(i => !i.target);
        }

        internal static void LoadLevel(int level) { levelToLoad = level; }

        internal static Sprite PlaceholderSprite(string path)
        {
            Sprite s;
            if (!sprites.TryGetValue(path, out s)) sprites[path] = s = new Sprite { name = path };
            return s;
        }
        internal static Object[] Resources(string path) { Object[] found; return resources.TryGetValue(path, out found) ? found : new Object[0]; }

        /// <summary>
        /// Instantiate: copies the object with its children and components into the scene. Public and
        /// serialized fields are copied (engine components keep all their state); references into the
        /// copied hierarchy point at the copies, as in Unity.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            WakeIfRunning(copy);
            return map[original];
        }
        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : ""));
            copy.tag = source.tag; copy.layer = source.layer;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            Transform t = source.transform, ct = copy.transform;
            ct.localPosition = t.localPosition; ct.localRotation = t.localRotation; ct.localScale = t.localScale;
            map[t] = ct;
            foreach (Component c in source.components.Skip(1))
            {
                if (c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in t) CloneTree(child.gameObject, map).transform.SetParent(ct, false);
            return copy;
        }
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType(), typeof(Component))) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>
        /// The fields Unity would serialize, from the type up to (not including) last: a script's public
        /// and [SerializeField] ones, and all the state of the engine's own components, less [NonSerialized].
        /// </summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type, Type last)
        {
            for (; type != last && type != null; type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || type.Namespace == "UnityEngine" || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (o != null && map.TryGetValue(o, out mapped)) return mapped;
            Array array = value as Array;
            if (array == null) return value;
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>The physics step, 0.02 s as in Unity unless set.</summary>
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>Unloads every object not kept by DontDestroyOnLoad at the end of the frame.</summary>
        public static void LoadLevel(int index) { Host.LoadLevel(index); }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
    }

    /// <summary>In memory only; unset keys read as the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>The art is missing: a sprite path gives a blank placeholder named by the path; prefabs are what the host registered.</summary>
    public static class Resources
    {
        public static Object Load(string path) { return Host.Resources(path).FirstOrDefault(); }
        public static Object Load(string path, Type type) { return type == typeof(Sprite) ? Host.PlaceholderSprite(path) : Host.Resources(path).FirstOrDefault(type.IsInstanceOfType); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object[] LoadAll(string path) { return Host.Resources(path); }
        public static T[] LoadAll<T>(string path) where T : Object { return Host.Resources(path).OfType<T>().ToArray(); }
    }

    /// <summary>Set by the host; the button and key flags last one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        internal static bool buttonDown, buttonUp;
        public static bool anyKeyDown { get; set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
        internal static void ClearFrame() { buttonDown = buttonUp = false; anyKeyDown = false; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); Console.Error.WriteLine(message); }
    }
}
