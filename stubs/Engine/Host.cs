// The host's part of the Unity stand-in (not Unity's API): the object registry, the frame loop with
// a fixed delta, the table of scene builders that Application.LoadLevel uses, the next frame's
// input, and where the log goes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static List<KeyValuePair<UnityEngine.Object, double>> destroyQueue = new List<KeyValuePair<UnityEngine.Object, double>>();
        internal static double now;
        internal static bool building, buildingAssets;
        internal static int frame;
        static string pendingScene;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string CurrentScene;
        public static float FixedDelta = 1f / 30;
        public static Action<string> Output = Console.WriteLine;
        public static readonly List<string> Log = new List<string>();
        public static bool Quit;

        public static void Print(string line) { Log.Add(line); Output?.Invoke(line); }

        /// <summary>Forgets every object, static engine state and input: a fresh start of the app.</summary>
        public static void Reset(int seed = 1)
        {
            objects.Clear(); kept.Clear(); destroyQueue.Clear(); Log.Clear();
            Physics.Reset(); Input.Reset(); CFInput.held.Clear(); CFInput.before.Clear();
            PlayerPrefs.values.Clear();
            now = 0; Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
            UnityEngine.Random.source = new System.Random(seed);
            pendingScene = null; CurrentScene = null; Quit = false; frame = 0;
            ConsoliAds.Reset();
        }

        /// <summary>Makes objects built in the action assets (prefabs): they are not in the scene.</summary>
        public static GameObject Asset(Func<GameObject> make)
        {
            buildingAssets = true;
            try { return make(); } finally { buildingAssets = false; }
        }

        public static void Load(string scene) { pendingScene = scene; }

        // The input of the coming frames.
        public static void PressKey(KeyCode k) { Input.tapped.Add(k); }
        public static void HoldKey(KeyCode k, bool down) { if (down) Input.held.Add(k); else Input.held.Remove(k); }
        public static void Touch(Vector2 p, TouchPhase phase = TouchPhase.Began)
        {
            Input.nextTouches.Add(new UnityEngine.Touch { position = p, phase = phase });
            Input.nextMouse = p;
        }
        public static void Mouse(Vector3 p, bool held) { Input.nextMouse = p; Input.mouseHeld = held; }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.asset && !g.destroyed); } }

        /// <summary>Any object of the scene by name, active or not.</summary>
        public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name && !g.asset && !g.destroyed); }

        static void DoLoad(string scene)
        {
            pendingScene = null;
            if (!Scenes.TryGetValue(scene, out Action build))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in objects.ToList())
                if (!kept.Contains(go.transform.root.gameObject)) Kill(go);
            objects.RemoveAll(g => g.destroyed);
            Physics.Reset();
            Print("[scene] " + scene);
            CurrentScene = scene;
            building = true;
            int first = objects.Count;
            try { build(); } finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
        }

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            foreach (Component c in go.components.ToList()) if (c is MonoBehaviour b) yield return b;
            foreach (Transform t in go.transform.children.ToList())
                foreach (MonoBehaviour b in Behaviours(t.gameObject)) yield return b;
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message method by name, as Unity does; exceptions are logged, not thrown.</summary>
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            try
            {
                object r = m.Invoke(b, pass);
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
            return true;
        }

        public static bool ThrowErrors = true;
        /// <summary>
        /// While ThrowErrors is true, which is its default, this stub prints the error and then
        /// rethrows it, which ends the current Step, whereas Unity logs a script exception and goes
        /// on with the frame.
        /// </summary>
        internal static void Report(Exception ex)
        {
            Print(ex.GetType().Name + ": " + ex.Message);
            if (ThrowErrors) throw new Exception("script error", ex);
        }

        internal static void Advance(MonoBehaviour b, Coroutine c)
        {
            try
            {
                if (c.done) return;
                if (!c.routine.MoveNext()) { c.done = true; b.coroutines.Remove(c); return; }
            }
            catch (Exception ex) { c.done = true; b.coroutines.Remove(c); Report(ex); return; }
            object y = c.routine.Current;
            c.frame = frame;
            c.wakeAt = y is WaitForSeconds w ? now + w.seconds : now;
            c.waitingFor = y as Coroutine;
        }

        /// <summary>
        /// This stub logs nothing when no behaviour has the method, whereas Unity's SendMessage,
        /// with its default RequireReceiver option, logs an error in that case.
        /// </summary>
        public static void SendMessage(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && !go.destroyed) Call(b, message, arg);
        }

        /// <summary>
        /// This stub makes no OnDisable or OnDestroy call to killed behaviours, whereas Unity sends
        /// OnDestroy to each behaviour of a destroyed object.
        /// </summary>
        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform t in go.transform.children.ToList()) Kill(t.gameObject);
            foreach (Component c in go.components) KillComponent(c);
            go.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) { b.StopAllCoroutines(); b.invokes.Clear(); }
        }

        /// <summary>Runs one frame of game time: Start, physics, Update, coroutines, Invoke, then the end of the frame.</summary>
        public static void Step()
        {
            frame++;
            // In this stub deltaTime is the same every frame, FixedDelta times timeScale, for
            // example 1/30 × 1 ≈ 0.0333 s, whereas in Unity it is the measured length of the last
            // frame.
            Time.deltaTime = FixedDelta * Time.timeScale;
            now += (double)FixedDelta * Time.timeScale;
            Time.time = (float)now;
            Input.BeginFrame();
            CFInput.BeginFrame();
            List<MonoBehaviour> all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    Wake(b);
                    b.started = true;
                    Call(b, "Start");
                }
            Physics.Step(Time.deltaTime);
            Input.SendMouseMessages();
            foreach (MonoBehaviour b in all)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "Update");
            foreach (MonoBehaviour b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!c.done && c.frame < frame && now >= c.wakeAt - 1e-6 && (c.waitingFor == null || c.waitingFor.done))
                        Advance(b, c);
                foreach (Invocation i in b.invokes.ToList())
                    if (now >= i.at - 1e-6 && !b.destroyed)
                    {
                        if (i.rate > 0) i.at += i.rate; else b.invokes.Remove(i);
                        if (!Call(b, i.method))
                            Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.method + " couldn't be called.");
                    }
            }
            foreach (var d in destroyQueue.ToList())
                if (now >= d.Value - 1e-6)
                {
                    destroyQueue.Remove(d);
                    if (d.Key is GameObject g) Kill(g);
                    else if (d.Key is Component c) { KillComponent(c); c.gameObject.components.Remove(c); }
                }
            foreach (GameObject g in objects.Where(g => g.destroyed).ToList())
                g.transform.parent?.children.Remove(g.transform);
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene != null) DoLoad(pendingScene);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FixedDelta);
            for (int i = 0; i < frames && !Quit; i++) Step();
        }

        /// <summary>Loads a scene now, as the engine does for the first scene.</summary>
        public static void Start(string scene) { DoLoad(scene); }

        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
            bool wasBuilding = building;
            building = true;
            GameObject clone;
            try { clone = CopyTree(source, null, map); } finally { building = wasBuilding; }
            clone.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in Fields(c.GetType()))
                {
                    object v = f.GetValue(c);
                    // Like Unity, this stub redirects references inside the copied tree that are
                    // held in fields and array elements to the copies, but unlike Unity it leaves
                    // references held in List fields pointing at the original objects.
                    if (v is UnityEngine.Object o && map.TryGetValue(o, out UnityEngine.Object m)) f.SetValue(c, m);
                    else if (v is Array a && !(v is string))
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is UnityEngine.Object e && map.TryGetValue(e, out UnityEngine.Object me)) copy.SetValue(me, i);
                        f.SetValue(c, copy);
                    }
                }
            if (!building)
                foreach (MonoBehaviour b in Behaviours(clone)) Wake(b);
            return clone;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            Transform t = go.transform, st = source.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform rs) ((RectTransform)t).sizeDelta = rs.sizeDelta;
            if (parent is object) { t.parentT = parent; parent.children.Add(t); }
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, t, map);
            return go;
        }
    }
}

