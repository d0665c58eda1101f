// The stand-in's own loop (not Unity's API): it plays the engine's part for the example and the
// tests. Each Frame runs Awake and OnEnable, Start, FixedUpdate, Update, due Invokes and
// coroutines, then destroys what was destroyed (OnDisable) and loads a scene that was asked for,
// as Unity does in a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal double due;
            internal float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<Object, double>> destroyLater = new List<KeyValuePair<Object, double>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static int frame;
        internal static string pendingScene;
        const double Epsilon = 1e-4;

        /// <summary>Every line written by Debug.Log and the stand-ins' logs since the last Reset.</summary>
        public static readonly List<string> Logged = new List<string>();

        public static void Reset(string scene = "")
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            destroyQueue.Clear(); destroyLater.Clear(); invokes.Clear(); coroutines.Clear(); Logged.Clear();
            PlayerPrefs.DeleteAll();
            time = 0; frame = 0; pendingScene = null;
            Time.timeScale = 1; Time.deltaTime = 0;
            Input.Clear();
            Application.loadedLevelName = scene;
            Screen.SetResolution(1280, 800, true);
            GoogleIABManager.Reset();
            Prime31.PlayGameServices.Reset();
            Advertisements.Advertisement.Reset();
        }

        public static void KeyDown(KeyCode key) { Input.pendingKeys.Add(key); }

        public static void Mouse(Vector3 position, bool held)
        {
            Input.mousePosition = position;
            Input.held = held;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / 0.02 - Epsilon);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            Input.BeginFrame();

            bool awoke = true;
            // Awake and OnEnable wait until the next Frame. Unity calls them inside AddComponent
            // when the object is active.
            while (awoke)
            {
                awoke = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.awoken && Alive(mb) && mb.gameObject.activeInHierarchy)
                    {
                        mb.awoken = awoke = true;
                        Call(mb, "Awake", null, false);
                        if (mb.enabled) Call(mb, "OnEnable", null, false);
                    }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awoken && !mb.started && Running(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }
            // FixedUpdate runs exactly once per Frame while timeScale is above zero. Unity runs it
            // zero or more times per frame, depending on its fixed timestep.
            if (Time.timeScale > 0)
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && Running(mb)) Call(mb, "FixedUpdate", null, false);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Running(mb)) Call(mb, "Update", null, false);

            invokes.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.due > time + Epsilon || !invokes.Contains(inv)) continue;
                if (inv.repeat >= 0) inv.due += Math.Max(inv.repeat, 0.0001); else invokes.Remove(inv);
                if (Alive(inv.target)) Call(inv.target, inv.method, null, false);
            }
            invokes.RemoveAll(i => !Alive(i.target));

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!Alive(co.owner) || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (frame > co.afterFrame && time + Epsilon >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }

            EndOfFrame();
            Input.EndFrame();
        }

        static void EndOfFrame()
        {
            foreach (var later in destroyLater.ToArray())
                if (later.Value <= time + Epsilon) { destroyLater.Remove(later); Object.Destroy(later.Key); }
            foreach (Object o in destroyQueue.ToArray()) Kill(o);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                foreach (GameObject go in objects.ToArray()) Kill(go);
                Application.loadedLevelName = pendingScene;
                Debug.Log("Scene loaded: " + pendingScene);
                pendingScene = null;
            }
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (Component c in go.components)
                {
                    // A destroyed script gets only OnDisable here, while Unity also calls
                    // OnDestroy on each script that has awoken.
                    if (c is MonoBehaviour mb) Drop(mb);
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) Drop(mb);
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>A script whose object goes gets OnDisable, as Unity gives it, and leaves the loop.</summary>
        static void Drop(MonoBehaviour mb)
        {
            if (behaviours.Remove(mb) && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null, false);
        }

        static bool Alive(MonoBehaviour mb) { return mb && mb.gameObject; }
        static bool Running(MonoBehaviour mb) { return Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= parameters) return m;
            return null;
        }

        /// <summary>Calls a message on a script as Unity does: by name, private too; an IEnumerator runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value, bool withValue)
        {
            MethodInfo m = Method(mb.GetType(), name, withValue ? 1 : 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) Start(mb, routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + owner.name + " is inactive");
                return co;
            }
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception e) { LogException(e); return false; }
            co.afterFrame = frame;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            return true;
        }
    }
}
