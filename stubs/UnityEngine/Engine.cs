// Stand-in for the Unity engine: the player loop that sends the messages, and the host API
// (Engine, not Unity's) with which a start program or a test runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>The messages a component type declares, found by name as the engine does, private and inherited ones too.</summary>
        internal sealed class Messages
        {
            static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
            public MethodInfo awake, start, update, fixedUpdate, lateUpdate, onEnable, onDisable, onDestroy, pause, quit, collision;

            public static Messages For(Type type)
            {
                Messages m;
                if (cache.TryGetValue(type, out m)) return m;
                m = new Messages();
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    m.awake = Find(type, "Awake", 0);
                    m.start = Find(type, "Start", 0);
                    m.update = Find(type, "Update", 0);
                    m.fixedUpdate = Find(type, "FixedUpdate", 0);
                    m.lateUpdate = Find(type, "LateUpdate", 0);
                    m.onEnable = Find(type, "OnEnable", 0);
                    m.onDisable = Find(type, "OnDisable", 0);
                    m.onDestroy = Find(type, "OnDestroy", 0);
                    m.pause = Find(type, "OnApplicationPause", 1);
                    m.quit = Find(type, "OnApplicationQuit", 0);
                    // Only the one-parameter form of OnCollisionEnter2D is found, though Unity
                    // also calls the message when it is declared with no parameter.
                    m.collision = Find(type, "OnCollisionEnter2D", 1);
                }
                cache[type] = m;
                return m;
            }

            static MethodInfo Find(Type type, string name, int argc)
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) return m;
                return null;
            }
        }

        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly List<Component> pendingFill = new List<Component>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        static string pendingScene;
        internal static bool inFrame, endOfFrame;
        internal static int frame;
        internal static double now;

        public static void Frame()
        {
            inFrame = true;
            frame++;
            try
            {
                Input.BeginFrame();
                FillPending();
                RunStarts();
                // FixedUpdate and the physics step run exactly once per frame, and the clock moves
                // on by a fixed 0.02 each frame; Unity runs them zero or more times per frame to
                // keep pace with real time.
                Broadcast(m => m.fixedUpdate);
                Physics2D.Simulate();
                Broadcast(m => m.update);
                Coroutine.Resume(false);
                Broadcast(m => m.lateUpdate);
                endOfFrame = true;
                Coroutine.Resume(true);
                endOfFrame = false;
                LoadScenes();
                RunDestroys();
                Input.EndFrame();
                Compact();
            }
            finally
            {
                inFrame = false;
                endOfFrame = false;
                now += Step;
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        public static bool RunUntil(Func<bool> done, int maxFrames = 20000)
        {
            for (int i = 0; i < maxFrames && !done(); i++) Frame();
            return done();
        }

        public static void RunSeconds(float seconds) { Run((int)Math.Ceiling(seconds / Step - 1e-4)); }

        /// <summary>Destroys every object, drops input, coroutines and pending work, puts Time back to 0
        /// and reloads PlayerPrefs; scene builders and prefabs stay registered.</summary>
        public static void Reset()
        {
            inFrame = true;
            try
            {
                for (int pass = 0; pass < 10; pass++)
                {
                    var roots = new List<GameObject>();
                    foreach (GameObject go in objects)
                        if (!go.destroyed && !go.template && go.transform.parentT == null) roots.Add(go);
                    if (roots.Count == 0) break;
                    foreach (GameObject go in roots) DestroyNow(go);
                }
            }
            finally { inFrame = false; }
            foreach (GameObject go in objects) go.tracked = false;
            foreach (MonoBehaviour b in behaviours) b.tracked = false;
            foreach (Rigidbody2D b in bodies) b.tracked = false;
            objects.Clear();
            behaviours.Clear();
            bodies.Clear();
            pendingFill.Clear();
            pendingStart.Clear();
            destroys.Clear();
            loads.Clear();
            Coroutine.all.Clear();
            pendingScene = null;
            activeScene = "";
            Input.Clear();
            frame = 0;
            now = 0;
            Application.quitRequested = false;
            Application.lastOpenedURL = null;
            PlayerPrefs.Load();
        }

        /// <summary>A template outside every scene: nothing runs on it or on what is added to it;
        /// Instantiate clones it into the scene.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.messages.pause != null && Live(b) && b.awoken && b.go.activeInHierarchy) Send(b, b.messages.pause, paused);
        }

        public static void Quit()
        {
            // Only OnApplicationQuit is sent and PlayerPrefs saved, and objects stay alive,
            // whereas Unity on quitting also disables and destroys them, sending OnDisable and
            // OnDestroy.
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.messages.quit != null && Live(b) && b.awoken && b.go.activeInHierarchy) Send(b, b.messages.quit);
            PlayerPrefs.Save();
        }

        public static void Collide(GameObject target, GameObject other)
        {
            if (!target.activeInHierarchy) return;
            // Only target's behaviours get OnCollisionEnter2D, and the Collision2D carries just
            // the other object and its collider; Unity sends the message to both objects and fills
            // in contacts and relative velocity.
            var collision = new Collision2D(other);
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour && c.messages != null && c.messages.collision != null && !c.destroyed) Send(c, c.messages.collision, collision);
        }

        // ---- the player loop

        static bool Live(Component c) { return !c.destroyed && !c.go.template; }

        static void Broadcast(Func<Messages, MethodInfo> message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                MethodInfo m = message(b.messages);
                if (m != null && b.started && b.enabled && Live(b) && b.go.activeInHierarchy) Send(b, m);
            }
        }

        internal static void Send(Component c, MethodInfo m, params object[] args)
        {
            object result;
            try
            {
                result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            // Any message that returns an IEnumerator, Awake and Update included, starts a
            // coroutine here; Unity allows this only for some messages, such as Start and the
            // collision ones.
            var routine = result as IEnumerator;
            if (routine != null && Live(c) && c.go.activeInHierarchy) ((MonoBehaviour)c).StartCoroutine(routine);
        }

        static void FillPending()
        {
            for (int i = 0; i < pendingFill.Count; i++)
                if (Live(pendingFill[i])) Cloner.Fill(pendingFill[i]);
            pendingFill.RemoveAll(c => c.filled || c.destroyed);
        }

        static void RunStarts()
        {
            for (int i = 0; i < pendingStart.Count; i++)
            {
                MonoBehaviour b = pendingStart[i];
                b.startQueued = false;
                if (b.started || !Live(b) || !b.enabled || !b.go.activeInHierarchy) continue;
                b.started = true;
                if (b.messages.start != null) Send(b, b.messages.start);
            }
            pendingStart.Clear();
        }

        static void Compact()
        {
            objects.RemoveAll(g => { bool gone = g.destroyed || g.template; if (gone) g.tracked = false; return gone; });
            behaviours.RemoveAll(c => { bool gone = !Live(c); if (gone) c.tracked = false; return gone; });
            bodies.RemoveAll(c => { bool gone = !Live(c); if (gone) c.tracked = false; return gone; });
        }

        // ---- objects entering the scene, waking, enabling

        internal static void Register(GameObject go)
        {
            if (go.tracked) return;
            go.tracked = true;
            objects.Add(go);
            foreach (Component c in go.components) Track(c);
        }

        static void Track(Component c)
        {
            if (c.messages == null) c.messages = Messages.For(c.GetType());
            if (!c.filled) pendingFill.Add(c);
            if (c.tracked) return;
            c.tracked = true;
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
        }

        /// <summary>A component added to a live object.</summary>
        internal static void Added(Component c)
        {
            Track(c);
            if (c.go.activeInHierarchy) Wake(c);
        }

        static bool IsEnabled(Component c) { var b = c as Behaviour; return b == null || b.enabled; }

        static void Wake(Component c)
        {
            Cloner.Fill(c);
            c.awoken = true;
            if (c.messages.awake != null) Send(c, c.messages.awake);
            if (Live(c) && c.go.activeInHierarchy && IsEnabled(c)) Enable(c);
        }

        static void Enable(Component c)
        {
            if (c.messages.onEnable != null) Send(c, c.messages.onEnable);
            var b = c as MonoBehaviour;
            if (b != null && !b.started && !b.startQueued && Live(b))
            {
                b.startQueued = true;
                pendingStart.Add(b);
            }
        }

        internal static void Enabled(Behaviour b, bool value)
        {
            if (value) Enable(b);
            else if (b.messages.onDisable != null) Send(b, b.messages.onDisable);
        }

        /// <summary>go's activeInHierarchy has just become <paramref name="active"/>: wake or enable, or disable, down the hierarchy.</summary>
        internal static void Activate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || go.destroyed || go.activeInHierarchy != active) continue;
                if (active)
                {
                    if (!c.awoken) Wake(c);
                    else if (IsEnabled(c)) Enable(c);
                }
                else
                {
                    if (c.awoken && IsEnabled(c) && c.messages.onDisable != null) Send(c, c.messages.onDisable);
                    if (c is MonoBehaviour) Coroutine.StopAll((MonoBehaviour)c);
                }
            }
            foreach (Transform t in go.transform.children.ToArray())
                if (!t.go.destroyed && t.go.activeSelfFlag && t.parentT == go.transform && t.go.activeInHierarchy == active) Activate(t.go, active);
        }

        internal static void Reparented(GameObject go, bool wasActive)
        {
            Transform p = go.transform.parentT;
            if (p != null && p.go.template != go.template)
            {
                if (p.go.template) SetTemplate(go);
                else MakeLive(go);
                return;
            }
            if (!go.template && wasActive != go.activeInHierarchy) Activate(go, !wasActive);
        }

        static void SetTemplate(GameObject go)
        {
            go.template = true;
            foreach (Transform t in go.transform.children) SetTemplate(t.go);
        }

        /// <summary>A template hierarchy (a finished clone) enters the scene and wakes where it is active.</summary>
        internal static void MakeLive(GameObject root)
        {
            MakeLiveTree(root);
            if (root.activeInHierarchy) Activate(root, true);
        }

        static void MakeLiveTree(GameObject go)
        {
            go.template = false;
            Register(go);
            foreach (Transform t in go.transform.children) MakeLiveTree(t.go);
        }

        // ---- destroying

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
        }

        static void RunDestroys()
        {
            int i = 0;
            while (i < destroys.Count)
            {
                if (destroys[i].Value > now + 1e-6) { i++; continue; }
                Object obj = destroys[i].Key;
                destroys.RemoveAt(i);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            var c = obj as Component;
            if (go != null)
            {
                DestroyTree(go);
                Transform p = go.transform.parentT;
                if (p != null) p.children.Remove(go.transform);
            }
            else if (c is Transform) Debug.LogError("A Transform cannot be destroyed: destroy its GameObject instead.");
            else if (c != null)
            {
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.go);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (!c.go.template && c.awoken && c.messages != null)
            {
                if (c.go.activeInHierarchy && IsEnabled(c) && c.messages.onDisable != null) Send(c, c.messages.onDisable);
                if (c.messages.onDestroy != null) Send(c, c.messages.onDestroy);
            }
            if (c is MonoBehaviour) Coroutine.StopAll((MonoBehaviour)c);
            c.destroyed = true;
        }

        // ---- scenes

        internal static void LoadScene(string name)
        {
            if (inFrame) pendingScene = name;
            else LoadSceneNow(name);
        }

        internal static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder is registered for it.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.template && go.transform.parentT == null && !go.dontDestroy) DestroyNow(go);
            activeScene = name;
            build();
        }

        static void LoadScenes()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadSceneNow(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go.destroyed || go.template || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) yield return c;
            }
        }
    }
}
