// Stand-in for the Unity player loop; not part of Unity's API. The host (example/, tests/) registers and
// loads scenes, makes prefabs, sets the mouse, steps frames and reads what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        /// <summary>GUI labels drawn in the last frame.</summary>
        public static List<string> Labels = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static string pendingLoad;
        internal static double time, unscaledTime;
        internal static int frame;
        static bool loading;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; public bool dead; }
        internal class Timer { public MonoBehaviour owner; public string method; public double at; }
        static List<Routine> routines = new List<Routine>();
        internal static List<Timer> timers = new List<Timer>();

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Clears everything, keeps PlayerPrefs in prefsPath and loads the first scene.</summary>
        public static void Start(string scene, string prefsPath, int seed)
        {
            foreach (GameObject g in objects.ToArray()) DestroyNow(g);
            pendingDestroy.Clear();
            routines.Clear();
            timers.Clear();
            Physics2D.contacts.Clear();
            Labels.Clear();
            pendingLoad = null;
            QuitRequested = false;
            time = unscaledTime = 0;
            frame = 0;
            Time.timeScale = 1;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.held = Input.wasHeld = false;
            PlayerPrefs.Open(prefsPath);
            Random.rng = new System.Random(seed);
            Load(scene);
        }

        /// <summary>Marks an object and its children as an asset: no scene, no lifecycle, only copied.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        public static void Mouse(Vector3 screenPosition, bool pressed)
        {
            Input.mousePosition = screenPosition;
            Input.held = pressed;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FixedStep); i > 0 && !QuitRequested; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            unscaledTime += FixedStep;
            Each("Start");
            // Only the press is handled: OnMouseDown goes to the one collider under the point, and
            // it is sent before FixedUpdate. Unity also sends OnMouseUp, OnMouseDrag and the other
            // mouse events, and sends them after physics.
            if (Input.GetMouseButtonDown(0) && Camera.main)
            {
                Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                if (hit) Send(hit.gameObject, "OnMouseDown");
            }
            // FixedUpdate runs exactly once every frame, even with Time.timeScale at 0; Unity runs
            // it as many times as scaled time calls for, and not at all while paused.
            Each("FixedUpdate");
            Physics2D.Step(Time.deltaTime);
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.dead) continue;
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.dead = true;
                else if (r.frame < frame && time + 1e-6 >= r.at) Advance(r);
            }
            routines.RemoveAll(r => r.dead);
            foreach (Timer t in timers.ToArray())
                if (time + 1e-6 >= t.at && timers.Remove(t) && t.owner) Call(t.owner, t.method);
            Labels.Clear();
            Each("OnGUI");
            foreach (Object o in pendingDestroy.ToArray())
            {
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o) { Component c = (Component)o; Sleep(c); c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            pendingDestroy.Clear();
            if (pendingLoad != null) Load(pendingLoad);
            Input.wasHeld = Input.held;
        }

        static void Load(string scene)
        {
            pendingLoad = null;
            foreach (GameObject g in objects.ToArray())
                if (ReferenceEquals(g.transform.parentTransform, null) && !g.kept) DestroyNow(g);
            int first = objects.Count;
            loading = true;
            try { scenes[scene](); }
            finally { loading = false; }
            // As in Unity, Awake and OnEnable come once the whole scene is set up.
            foreach (GameObject g in objects.GetRange(first, objects.Count - first))
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Wake(c);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy) Activate(g, false);
            foreach (Transform child in g.transform) DestroyNow(child.gameObject);
            if (g.transform.parentTransform) g.transform.parentTransform.children.Remove(g.transform);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }

        internal static void Activate(GameObject g, bool on)
        {
            if (g.asset || loading) return;
            foreach (Component c in g.components.ToArray())
            {
                if (on) Wake(c);
                else Sleep(c);
            }
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.asset || loading) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy) { mb.onEnabled = true; Call(mb, "OnEnable"); }
        }

        static void Sleep(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            foreach (Routine r in routines) if (ReferenceEquals(r.owner, mb)) r.dead = true;
            if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
        }

        static void Each(string message)
        {
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || !mb.enabled || mb.destroyed || !g.activeInHierarchy) continue;
                    if (message != "Start") { if (mb.started) Call(mb, message); }
                    else if (!mb.started)
                    {
                        mb.started = true;
                        IEnumerator body = Call(mb, "Start") as IEnumerator;
                        if (body != null) StartRoutine(mb, body);
                    }
                }
        }

        internal static void Send(GameObject g, string message, params object[] args)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour) Call(c, message, args);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            try { r.dead |= !r.body.MoveNext(); }
            catch (Exception e) { Report(e); r.dead = true; }
            // Only WaitForSeconds delays a coroutine. Any other yielded value, a nested
            // IEnumerator included, resumes it on the next frame, whereas Unity waits for a
            // yielded coroutine to finish.
            WaitForSeconds wait = r.dead ? null : r.body.Current as WaitForSeconds;
            r.at = time + (wait != null ? wait.seconds : 0);
            r.frame = frame;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string lastError;

        internal static object Call(Object target, string name, params object[] args)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + name + "/" + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == args.Length) { m = mi; break; }
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        // As in Unity, a script's exception is printed and the frame goes on; a repeat is printed once.
        static void Report(Exception e)
        {
            string text = e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim();
            if (text != lastError) Console.WriteLine(text);
            lastError = text;
        }

        // Unity's serializer leaves public lists and arrays empty, never null.
        internal static void FillLists(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null)
                {
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        internal static Object Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> made = new List<GameObject>();
            CloneTree(original.transform, map, made);
            foreach (Object o in map.Values) Remap(o, map);
            GameObject root = made[0];
            root.transform.parentTransform = null;
            root.transform.localPosition = original.transform.position;
            root.name = original.name + "(Clone)";
            foreach (GameObject g in made) { g.asset = g.kept = false; objects.Add(g); }
            if (root.activeSelf) Activate(root, true);
            return root;
        }

        static void CloneTree(Transform t, Dictionary<Object, Object> map, List<GameObject> made)
        {
            GameObject copy = (GameObject)t.gameObject.CloneObject();
            map[t.gameObject] = copy;
            made.Add(copy);
            foreach (Component c in t.gameObject.components) map[c] = c.CloneObject();
            foreach (Transform child in t.children) CloneTree(child, map, made);
        }

        // Fields pointing inside the copied hierarchy point at the copy; lists and arrays are copied.
        static void Remap(object o, Dictionary<Object, Object> map)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Object found;
                    if (v is Object && map.TryGetValue((Object)v, out found)) f.SetValue(o, found);
                    else if (v is Array || (v is IList && v.GetType().IsGenericType))
                    {
                        IList list = v is Array ? (IList)((Array)v).Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] is Object && map.TryGetValue((Object)list[i], out found)) list[i] = found;
                        f.SetValue(o, list);
                    }
                }
        }
    }
}
