// Stand-in for Unity's player loop: objects, messages, coroutines, timers, destroys and scene loads, one frame per call.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Engine {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static bool QuitRequested;
        public static event Action FixedStep, BeforeUpdate, AfterUpdate, AfterLateUpdate, Render, BeforeGUI, AfterGUI, EndOfFrame, Resetting;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<InvokeTimer> timers = new List<InvokeTimer>();
        static List<Object> doomed = new List<Object>();
        static List<MonoBehaviour> deferred;
        static ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int tick;
        static float fixedAcc = 0.02f - 1f / 60;
        internal static string pendingScene;
        internal static AsyncOperation pendingOp;

        public static void Frame() {
            while (posted.TryDequeue(out var a)) Try(a);
            for (bool again = true; again;) {
                again = false;
                foreach (var b in behaviours.ToArray()) if (!b.started && b.awoken && b.isActiveAndEnabled) {
                    b.started = again = true;
                    Call(b, "Start");
                }
            }
            for (fixedAcc += Time.deltaTime; fixedAcc >= Time.fixedDeltaTime - 1e-5f; fixedAcc -= Time.fixedDeltaTime) {
                Time.inFixed = true;
                Each("FixedUpdate");
                Try(FixedStep);
                Time.inFixed = false;
            }
            Try(BeforeUpdate);
            tick++;
            Each("Update");
            // A coroutine resumes at most once a frame, and not in the frame's Update where it was started.
            foreach (var c in coroutines.ToArray()) {
                if (!c.done && (!c.owner || !c.owner.go.activeInHierarchy)) c.done = true;
                else if (!c.done && c.tick < tick && Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var t in timers.ToArray()) if (Time.time + 1e-4f >= t.at && timers.Remove(t)) {
                if (t.act != null) Try(t.act);
                else if (t.owner) Call(t.owner, t.name);
            }
            Try(AfterUpdate);
            Each("LateUpdate");
            Try(AfterLateUpdate);
            Try(Render);
            Try(BeforeGUI);
            Each("OnGUI");
            Try(AfterGUI);
            for (int i = 0; i < doomed.Count; i++) Kill(doomed[i]);
            doomed.Clear();
            if (pendingScene != null) {
                string name = pendingScene;
                var op = pendingOp;
                pendingScene = null;
                Load(name);
                op.Finish();
            }
            Try(EndOfFrame);
            tick++;
            Time.Advance();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Seconds(float s) { for (float end = Time.realtimeSinceStartup + s - 1e-4f; Time.realtimeSinceStartup < end;) Frame(); }

        public static void Reset() {
            objects.ForEach(g => g.comps.ForEach(c => c.dead = g.dead = true));
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); timers.Clear(); doomed.Clear();
            posted = new ConcurrentQueue<Action>();
            pendingScene = null;
            QuitRequested = false;
            tick = 0;
            fixedAcc = 0.02f - 1f / 60;
            Time.Reset();
            SceneManager.Clear();
            Resources.cache.Clear();
            PlayerPrefs.data = null;
            Try(Resetting);
        }

        public static void ApplicationPause(bool paused) { foreach (var b in behaviours.ToArray()) if (b.isActiveAndEnabled) Call(b, "OnApplicationPause", paused); }

        public static void Post(Action a) => posted.Enqueue(a);
        public static bool SendMessage(Component target, string method, params object[] args) => target is MonoBehaviour b && b.isActiveAndEnabled && Call(b, method, args);
        public static void SendMessageToObject(GameObject go, string method, params object[] args) { if (go) foreach (var c in go.comps.ToArray()) SendMessage(c, method, args); }

        static void Try(Action a) {
            if (a != null) foreach (Action d in a.GetInvocationList()) {
                try { d(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void Each(string message) { foreach (var b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled) Call(b, message); }

        internal static MethodInfo Method(Type type, string name, int argc) {
            if (methods.TryGetValue((type, name, argc), out var found)) return found;
            var l = new List<MethodInfo>();
            for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                l.AddRange(Array.FindAll(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name));
            return methods[(type, name, argc)] = l.Find(m => m.GetParameters().Length == argc) ?? l.Find(m => m.GetParameters().Length == 0);
        }

        // Runs a message (an IEnumerator result as a coroutine); exceptions are logged. Returns whether a method ran.
        internal static bool Call(MonoBehaviour b, string name, params object[] args) {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return false;
            try {
                // Any message returning an IEnumerator runs as a coroutine here, Awake and Update
                // included; in Unity, Start can be a coroutine but Awake and Update cannot.
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : args) is IEnumerator e) b.StartCoroutine(e);
            } catch (Exception e) {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
            return true;
        }

        internal static void Step(Coroutine c) {
            c.tick = tick;
            try {
                if (c.done || !c.routine.MoveNext()) { c.done = true; return; }
            } catch (Exception e) {
                c.done = true;
                Debug.LogException(e);
                return;
            }
            var y = c.routine.Current;
            if (y is IEnumerator e2) y = c.owner.StartCoroutine(e2);
            if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
            c.wait = y;
        }

        /// <summary>
        /// Any other yielded value resumes in the next frame's pass after Update; Unity resumes
        /// WaitForFixedUpdate after the physics step and WaitForEndOfFrame at the end of the frame.
        /// </summary>
        static bool Ready(Coroutine c) => c.wait is WaitForSeconds ? Time.time >= c.until - 1e-4f : c.wait is Coroutine k ? k.done : !(c.wait is AsyncOperation op) || op.isDone;

        // Brings a behaviour to its object's and its own state: Awake on first activation, then OnEnable/OnDisable.
        internal static void Wake(MonoBehaviour b) {
            if (b.dead) return;
            if (!b.awoken && b.go.activeInHierarchy) {
                if (deferred != null) { if (!deferred.Contains(b)) deferred.Add(b); return; }
                b.awoken = true;
                Call(b, "Awake");
            }
            bool active = b.go.activeInHierarchy && !b.dead, want = active && b.awoken && b.enabled;
            if (!active) b.StopAllCoroutines();
            if (want == b.on) return;
            b.on = want;
            Call(b, want ? "OnEnable" : "OnDisable");
        }

        internal static void Activation(GameObject go, bool was) {
            if (go.activeInHierarchy != was) foreach (var b in go.Collect<MonoBehaviour>(true, true)) Wake(b);
        }

        internal static void Destroy(Object o, float t) {
            if (t > 0f) timers.Add(new InvokeTimer { at = Time.time + t, act = () => Destroy(o, 0f) });
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o && !doomed.Contains(o)) doomed.Add(o);
        }

        internal static void Kill(Object o) {
            if (!o) return;
            var bs = o is GameObject g ? g.Collect<MonoBehaviour>(true, true) : new List<MonoBehaviour>();
            if (o is MonoBehaviour mb) bs.Add(mb);
            foreach (var b in bs) if (b.on) { b.on = false; Call(b, "OnDisable"); }
            foreach (var b in bs) if (b.awoken) Call(b, "OnDestroy");
            if (o is GameObject root) {
                root.tf.par?.children.Remove(root.tf);
                foreach (var t in root.Collect<Transform>(true, true)) t.go.comps.ForEach(c => c.dead = t.go.dead = true);
                objects.RemoveAll(x => x.dead);
            } else if (o is Component c) {
                c.go.comps.Remove(c);
            }
            o.dead = true;
            behaviours.RemoveAll(b => b.dead);
            timers.RemoveAll(t => t.owner != null && t.owner.dead);
            coroutines.ForEach(c => c.done |= c.owner.dead);
        }

        // Unloads every object not kept (DontDestroyOnLoad, HideFlags.DontSave), builds the scene, then wakes its objects together.
        static void Load(string name) {
            foreach (var g in objects.ToArray()) if (g.tf.par == null && !g.kept && !g.template && (g.hideFlags & HideFlags.DontSave) == 0) Kill(g);
            SceneManager.active = new Scene(name);
            deferred = new List<MonoBehaviour>();
            try { Scenes[name](); } catch (Exception e) { Debug.LogException(e); }
            var d = deferred;
            deferred = null;
            d.ForEach(Wake);
            SceneManager.Loaded();
        }

        internal static Object Clone(Object o, Transform parent) {
            if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = o as GameObject ?? (o as Component)?.go;
            if (src == null) {
                var a = o.CloneAsset();
                a.nm = o.nm + "(Clone)";
                return a;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = Cloner.Tree(src, map);
            Cloner.Fields(map);
            root.nm = src.nm + "(Clone)";
            if (parent != null) root.tf.SetParent(parent, false);
            root.template = false;
            Activation(root, false);
            return (Object)map[o];
        }
    }
}
