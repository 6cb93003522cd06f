// Stand-in only: the part of the Unity player that runs scripts. It keeps the live objects,
// makes the lifecycle calls (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate,
// OnDisable, OnDestroy) the way Unity makes them, loads the scenes the host registers, and runs
// the frame loop at a fixed 60 Hz step. The host drives it; nothing here is game logic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Unity's default fixed step is 0.02 s (50 Hz) and may run FixedUpdate several times or
        /// not at all in a frame; here each frame is exactly one 1/60 s step with one FixedUpdate.
        /// </summary>
        public const float FixedStep = 1f / 60f;
        internal const int PersistentScene = -1;
        const int AssetScene = -2;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<(Object target, float time)> destroyQueue = new List<(Object, float)>();
        static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Func<bool>> updateRunners = new List<Func<bool>>();
        internal static readonly List<Func<bool>> fixedUpdateRunners = new List<Func<bool>>();
        internal static readonly List<Action> physicsStep = new List<Action>();
        static readonly Queue<(SendOrPostCallback, object)> posted = new Queue<(SendOrPostCallback, object)>();

        static int objectCounter;
        static int building = int.MinValue;
        static int sceneCounter;
        static Scene activeScene;
        internal static int frameCount;
        static bool quitPending;

        /// <summary>True once the game asked to quit (Application.Quit) and the shutdown ran.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Every line the game logs, as printed.</summary>
        public static event Action<string> Logged;

        /// <summary>Whether log lines also go to the console.</summary>
        public static bool EchoLog { get; set; } = true;

        public static Scene ActiveScene => activeScene;

        internal static void Log(string line)
        {
            // Multi-line messages become one line with " / " between the parts, unlike Unity's
            // console, which keeps the line breaks.
            line = line.Replace("\r", "").Replace("\n", " / ");
            if (EchoLog) Console.WriteLine(line);
            Logged?.Invoke(line);
        }

        // ---------------------------------------------------------------- scenes (Build Settings)

        /// <summary>Registers a scene by name, with the code that builds its objects.</summary>
        public static void RegisterScene(string name, Action build) => sceneBuilders[name] = build;

        /// <summary>
        /// Starts the player: runs the [RuntimeInitializeOnLoadMethod]s of the given assemblies
        /// (before the first scene loads, or after it as each asks) and loads the first scene.
        /// </summary>
        public static void Boot(string firstScene, params Assembly[] assemblies)
        {
            SynchronizationContext.SetSynchronizationContext(new FrameSynchronizationContext());
            RunInitializers(assemblies, RuntimeInitializeLoadType.BeforeSceneLoad);
            ActivateScene(firstScene);
            RunInitializers(assemblies, RuntimeInitializeLoadType.AfterSceneLoad);
        }

        static void RunInitializers(Assembly[] assemblies, RuntimeInitializeLoadType when)
        {
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
                foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var attr = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    if (attr != null && attr.loadType == when) Call(m, null, null);
                }
        }

        internal static AsyncOperation RequestSceneLoad(string name, bool allowActivation)
        {
            if (!sceneBuilders.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation(name) { allowSceneActivation = allowActivation };
            sceneLoads.Add(op);
            return op;
        }

        static void ProcessSceneLoads()
        {
            while (sceneLoads.Count > 0)
            {
                var op = sceneLoads[0];
                // A load finishes at the end of the frame it was requested in, or once activation
                // is allowed, and progress jumps straight to 0.9 instead of rising over several
                // frames as in Unity.
                if (op.progress < 0.9f) op.progress = 0.9f;
                if (!op.allowSceneActivation) return;
                sceneLoads.RemoveAt(0);
                ActivateScene(op.sceneName);
                // Copies a loaded scene destroys in Awake (duplicate singletons) go before any Start.
                RunDestroys();
                op.Complete();
            }
        }

        static void ActivateScene(string name)
        {
            Scene old = activeScene;
            if (old.IsValid())
            {
                foreach (var g in objects.Where(o => o.scene == old.handle && o.transform.parent == null).ToArray())
                    DestroyNow(g);
                SceneManager.RaiseUnloaded(old);
            }
            activeScene = new Scene(name, ++sceneCounter);
            building = activeScene.handle;
            try
            {
                sceneBuilders[name]();
            }
            finally
            {
                building = int.MinValue;
            }
            foreach (var g in objects.Where(o => o.scene == activeScene.handle && o.transform.parent == null).ToArray())
                if (g.activeSelf && !g.destroyed) Activate(g);
        }

        // ---------------------------------------------------------------- frame loop

        /// <summary>Runs one frame: Start, FixedUpdate and physics, Update, LateUpdate, destroys, scene loads.</summary>
        public static void Step()
        {
            if (QuitRequested) return;
            frameCount++;
            Time.Advance();
            Input.NewFrame();

            RunStarts();
            foreach (var mb in Snapshot()) Call(mb, "FixedUpdate");
            Tick(fixedUpdateRunners);
            foreach (var step in physicsStep.ToArray()) step();

            RunStarts();
            Tick(updateRunners);
            while (posted.Count > 0)
            {
                var (callback, state) = posted.Dequeue();
                try { callback(state); } catch (Exception e) { Debug.LogException(e); }
            }
            foreach (var mb in Snapshot()) Call(mb, "Update");
            RunCoroutines();
            foreach (var mb in Snapshot()) Call(mb, "LateUpdate");

            RunDestroys();
            ProcessSceneLoads();
            if (quitPending) Shutdown();
        }

        static void RunDestroys()
        {
            foreach (var d in destroyQueue.Where(d => d.time <= Time.time + 1e-4f).ToArray())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.target);
            }
        }

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void Advance(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FixedStep); i > 0 && !QuitRequested; i--) Step();
        }

        static MonoBehaviour[] Snapshot() => behaviours.ToArray();

        static void Tick(List<Func<bool>> runners)
        {
            foreach (var r in runners.ToArray())
            {
                bool keep;
                try { keep = r(); }
                catch (Exception e) { Debug.LogException(e); keep = false; }
                if (!keep) runners.Remove(r);
            }
        }

        static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                var batch = startQueue.ToArray();
                startQueue.Clear();
                foreach (var mb in batch)
                {
                    if (mb.started || mb.destroyed || !mb.enableCalled) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        internal static void Post(SendOrPostCallback callback, object state) => posted.Enqueue((callback, state));

        sealed class FrameSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Engine.Post(d, state);
            /// <summary>
            /// The callback runs at once on whatever thread calls Send; Unity's context does that
            /// only on the main thread, and from other threads it queues the callback and waits for
            /// it.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
        }

        // ---------------------------------------------------------------- quitting

        internal static void RequestQuit() => quitPending = true;

        /// <summary>Ends the run as closing the player does: OnApplicationQuit, then every object is destroyed.</summary>
        public static void Shutdown()
        {
            if (QuitRequested) return;
            quitPending = false;
            foreach (var mb in Snapshot()) Call(mb, "OnApplicationQuit");
            foreach (var g in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(g);
            QuitRequested = true;
        }

        /// <summary>
        /// Tests only: forgets every object, scene, timer and input state, and clears the static
        /// singletons and registries of the given (game) assemblies, as a fresh start of the player.
        /// </summary>
        /// <summary>Raised by Reset: stand-ins with static state clear it here.</summary>
        internal static event Action Resetting;

        public static void Reset(params Assembly[] assemblies)
        {
            foreach (var g in objects.ToArray()) { g.destroyed = true; g.destroyTokenSource?.Cancel(); }
            foreach (var mb in behaviours.ToArray()) { mb.destroyed = true; mb.CancelDestroyToken(); }
            objects.Clear(); behaviours.Clear(); startQueue.Clear(); destroyQueue.Clear(); coroutines.Clear();
            sceneBuilders.Clear(); sceneLoads.Clear(); updateRunners.Clear(); fixedUpdateRunners.Clear();
            physicsStep.Clear(); posted.Clear();
            activeScene = default; frameCount = 0; quitPending = false; QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Resetting?.Invoke();
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (type.ContainsGenericParameters) continue;
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral) continue;
                    object v = f.GetValue(null);
                    if (v is Object && !f.IsInitOnly) f.SetValue(null, null);
                    else if (v is IDictionary d) d.Clear();
                    else if (v is IList l && !l.IsFixedSize && !l.IsReadOnly && f.FieldType != typeof(string)) l.Clear();
                    else if (v != null && !f.IsInitOnly && !type.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute))
                             && f.FieldType.IsInterface && v.GetType().IsSubclassOf(typeof(Object))) f.SetValue(null, null);
                }
            }
        }

        // ---------------------------------------------------------------- registry

        internal static void Register(GameObject go)
        {
            go.order = ++objectCounter;
            go.scene = building != int.MinValue ? building : activeScene.handle;
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(o => !o.destroyed && !o.isAsset).ToArray();

        internal static IEnumerable<T> FindObjects<T>(bool includeInactive)
        {
            foreach (var g in LiveObjects())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (var c in g.GetComponents<T>())
                {
                    if (!includeInactive && c is Behaviour b && !b.enabled) continue;
                    yield return c;
                }
            }
        }

        /// <summary>
        /// Marks a GameObject (and its children) as an asset, a prefab: it belongs to no scene, gets
        /// no lifecycle calls and is only cloned by Instantiate.
        /// </summary>
        public static GameObject MakeAsset(GameObject go)
        {
            if (go.transform.parent != null) go.transform.SetParent(null, false);
            foreach (var g in go.SelfAndDescendants())
            {
                g.isAsset = true;
                g.scene = AssetScene;
                objects.Remove(g);
            }
            return go;
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            mb.order = ++objectCounter;
            if (c.gameObject.isAsset) return;
            behaviours.Add(mb);
            if (building == int.MinValue && c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.enableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enableCalled = true;
                Call(mb, "OnEnable");
                if (!mb.started) startQueue.Add(mb);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (building != int.MinValue || go.isAsset) return;
            foreach (var g in go.SelfAndDescendants().ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.destroyed && g.activeInHierarchy) Awaken(mb);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            if (building != int.MinValue) return;
            foreach (var g in go.SelfAndDescendants().ToArray())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    StopCoroutines(mb);
                    if (mb.enableCalled)
                    {
                        mb.enableCalled = false;
                        Call(mb, "OnDisable");
                    }
                }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || building != int.MinValue || !mb.awoken || mb.destroyed) return;
            if (mb.enabledFlag && !mb.enableCalled && mb.gameObject.activeInHierarchy)
            {
                mb.enableCalled = true;
                Call(mb, "OnEnable");
                if (!mb.started) startQueue.Add(mb);
            }
            else if (!mb.enabledFlag && mb.enableCalled)
            {
                mb.enableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            // Prefab assets and ScriptableObjects are flagged destroyed at once, without the
            // end-of-frame delay of Unity's Destroy, and no OnDestroy is called for them here.
            if (obj is GameObject g && g.isAsset || obj is ScriptableObject) { obj.destroyed = true; return; }
            destroyQueue.Add((obj, time));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                var all = go.SelfAndDescendants().ToArray();
                foreach (var g in all)
                    foreach (var c in g.components.ToArray()) DestroyComponent(c, false);
                foreach (var g in all)
                {
                    g.destroyed = true;
                    g.destroyTokenSource?.Cancel();
                    objects.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform does nothing here, where Unity logs an error saying to
                // destroy the GameObject instead.
                if (c is Transform) return;
                DestroyComponent(c, true);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool remove)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                if (mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Call(mb, "OnDisable");
                }
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.destroyed = true;
                mb.CancelDestroyToken();
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            if (remove) c.gameObject.components.Remove(c);
        }

        // ---------------------------------------------------------------- messages

        static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) break;
            }
            messageCache[(type, name)] = m;
            return m;
        }

        static void Call(MonoBehaviour mb, string message)
        {
            if (mb.destroyed || !mb.enableCalled && message != "Awake" && message != "OnEnable" && message != "OnDisable" && message != "OnDestroy") return;
            var m = FindMessage(mb.GetType(), message);
            if (m != null) Call(m, mb, null);
        }

        static void Call(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        /// <summary>
        /// Sends a message (e.g. OnTriggerEnter2D with a Collider2D) to every script on the object,
        /// as the physics engine does; disabled scripts receive it too.
        /// </summary>
        public static void SendMessage(GameObject go, string message, object argument)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destroyed) continue;
                var m = FindMessage(mb.GetType(), message);
                if (m == null) continue;
                Call(m, mb, m.GetParameters().Length == 1 ? new[] { argument } : null);
            }
        }

        // ---------------------------------------------------------------- coroutines

        sealed class CoroutineState
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float resumeAt;
            public AsyncOperation waitOp;
            public Coroutine handle;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var state = new CoroutineState { owner = owner, handle = new Coroutine() };
            state.stack.Push(routine);
            if (Advance(state)) coroutines.Add(state);
            return state.handle;
        }

        static bool Advance(CoroutineState s)
        {
            while (s.stack.Count > 0)
            {
                bool more;
                try { more = s.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); s.handle.done = true; return false; }
                if (!more) { s.stack.Pop(); continue; }
                object current = s.stack.Peek().Current;
                s.resumeAt = 0; s.waitOp = null;
                if (current is WaitForSeconds w) s.resumeAt = Time.time + w.seconds;
                else if (current is AsyncOperation op) s.waitOp = op;
                else if (current is IEnumerator nested) { s.stack.Push(nested); continue; }
                // Anything else yielded, including the Coroutine from a nested StartCoroutine,
                // waits just one frame here; Unity waits for a yielded Coroutine to finish.
                return true;
            }
            s.handle.done = true;
            return false;
        }

        static void RunCoroutines()
        {
            foreach (var s in coroutines.ToArray())
            {
                if (s.resumeAt > Time.time + 1e-4f || s.waitOp != null && !s.waitOp.isDone) continue;
                if (!Advance(s)) coroutines.Remove(s);
            }
        }

        static void StopCoroutines(MonoBehaviour mb) => coroutines.RemoveAll(s => s.owner == mb);

        // ---------------------------------------------------------------- Instantiate

        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return (T)(Object)copy;
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            int savedBuilding = building;
            building = AssetScene - 1; // no lifecycle while the clone is put together
            GameObject clone;
            try
            {
                clone = CloneHierarchy(source, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Object)pair.Value, map);
                clone.name = source.name + "(Clone)";
                foreach (var g in clone.SelfAndDescendants())
                    g.scene = savedBuilding != int.MinValue ? savedBuilding : activeScene.handle;
                if (parent != null) clone.transform.SetParent(parent, false);
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            }
            finally
            {
                building = savedBuilding;
            }
            if (clone.activeInHierarchy) Activate(clone);
            return (T)map[original];
        }

        static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, src.transform is RectTransform) { tag = src.tag };
            dst.activeSelfFlag = src.activeSelfFlag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = dst.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var childCopy = CloneHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(dst.transform, false);
            }
            return dst;
        }

        static readonly Assembly standIn = typeof(Engine).Assembly;

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == standIn;
                    if (!serialized) continue;
                    if (!CloneValue(f.GetValue(src), map, out object value)) continue;
                    f.SetValue(dst, value);
                }
            }
        }

        static bool CloneValue(object v, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            // Every value type is copied as it stands, including structs that Unity would not
            // serialize because they lack [Serializable].
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o)
            {
                result = map.TryGetValue(o, out var mapped) ? mapped : o;
                return true;
            }
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (CloneValue(a.GetValue(i), map, out var e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v)
                    if (CloneValue(item, map, out var e)) list.Add(e);
                result = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(v, copy, map);
                result = copy;
                return true;
            }
            return false;
        }
    }
}
