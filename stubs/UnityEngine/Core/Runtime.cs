// Stands in for the Unity player's runtime: the frame loop, the script lifecycle (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, called by reflection as Unity does),
// coroutines, Invoke, Destroy at the end of the frame, Instantiate, scene loading and a main-thread
// SynchronizationContext. Player.Run (PlayerCommands.cs) reads the plain-line commands.
//
// API for host/ and tests:
//   Player.Step(frames)          runs frames at once (no real-time pacing).
//   Player.RunFor(seconds)       runs the frames of that much game time.
//   Player.RunUntil(cond, secs)  runs real-time paced frames until cond() or secs pass; true if cond.
//   Player.Run(TextReader)       the stand-in player: commands from the reader, frames paced in real time.
//   Player.Command(line)         runs one command line of the stand-in player (PlayerCommands.cs).
//   A frame is 0.02 s of game time.   Player.Exceptions: script exceptions logged.
//   The thread that calls Step/RunFor/RunUntil/Run/Command becomes the main thread: its
//   SynchronizationContext stays the player's, so an await there resumes in a later frame (an
//   async test that awaits after calling them would wait for frames that never run).
//   SceneManager.Register(name, build): build makes the scene's root objects; Awake/OnEnable of what
//   it adds run once it returns, as when a scene loads. SceneManager.LoadScene(name) loads it in the
//   next frame. A start: SceneManager.Register(...); SceneManager.LoadScene("First"); Player.Run(Console.In);
//   Run returns on `quit`, Application.Quit or the end of the input (after its last wait).
//   Blank placeholders: AddComponent of a game script fills its engine-typed public/[SerializeField]
//   fields that are still null (see Placeholders); fields typed as game scripts stay null for host/.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Player
    {
        /// <summary>
        /// Runs a single-threaded imitation of Unity's player loop. Each Frame advances the clocks
        /// by one fixed step, completes pending scene loads, starts newly live scripts, then runs
        /// FixedUpdate, Update, coroutines, due Invokes, posted await continuations and LateUpdate,
        /// destroys what is due, and finishes with end-of-frame coroutines. The static lists (live
        /// scripts, coroutines, invokes, pending destroys, loads) carry this state from frame to
        /// frame. While Instantiate or a scene build is making objects, the suspend counter holds
        /// back Awake and OnEnable; ActivateTree runs them once the counter is back to zero. Each
        /// script's life field records, as bits, whether it has had Awake, whether it has had
        /// Start, and whether it is enabled and live.
        /// </summary>
        const float FrameStep = 0.02f;
        public static int Exceptions;
        internal static bool quitting, quitAsked;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        internal static readonly List<(AsyncOperation op, string scene)> loads = new List<(AsyncOperation, string)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly MainThreadContext context = new MainThreadContext();
        static int suspend;
        static float fixedAcc;
        const int Awoken = 1, Started = 2, Live = 4;

        // ---- frame loop ----
        public static void Step(int frames = 1)
        {
            Own();
            for (int i = 0; i < frames && !quitting; i++) Frame();
        }
        public static void RunFor(float seconds) => Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 1e-3)));
        // The calling thread becomes the main thread: code after an await resumes in its frames.
        static void Own()
        {
            if (SynchronizationContext.Current != context) SynchronizationContext.SetSynchronizationContext(context);
            context.thread = Thread.CurrentThread;
        }
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end || quitting) return false;
                Step(); Thread.Sleep((int)(FrameStep * 1000));
            }
            return true;
        }

        static void Frame()
        {
            Time.frameCount++;
            // deltaTime here is always FrameStep times timeScale, so game time moves 0.02 s per
            // frame (0.01 s at timeScale 0.5) however long the frame really takes. In Unity,
            // deltaTime follows the measured length of each frame.
            Time.deltaTime = FrameStep * Time.timeScale;
            // In this stub, realtimeSinceStartup counts frames rather than wall-clock time: after
            // 50 frames it reads 1.0 however much real time has passed. In Unity it keeps rising
            // with real time, even while frames stall or timeScale is zero.
            Time.unscaledTime += FrameStep; Time.realtimeSinceStartup = Time.unscaledTime;
            Time.time += Time.deltaTime;

            foreach (var (op, scene) in loads.ToArray())
            {
                if (op.frames++ >= 1) op.progress = Math.Max(op.progress, 0.9f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { loads.Remove((op, scene)); DoLoad(scene); op.Finish(); }
            }
            foreach (var mb in live.ToArray())
                if ((mb.life & (Started | Live)) == Live && mb.isActiveAndEnabled)
                {
                    mb.life |= Started;
                    if (Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
                }
            for (fixedAcc += Time.deltaTime; fixedAcc >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0; fixedAcc -= Time.fixedDeltaTime)
            {
                var dt = Time.deltaTime; Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Time.deltaTime = dt;
            }
            Each("Update");
            Animator.Tick();
            RunCoroutines(false);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > Time.time + 1e-4f || !invokes.Remove(inv) || inv.mb == null) continue;
                if (inv.repeat >= 0) invokes.Add((inv.mb, inv.method, inv.at + Math.Max(inv.repeat, FrameStep), inv.repeat));
                CallMethod(inv.mb, inv.method, null);
            }
            context.Run();
            Each("LateUpdate");
            foreach (var d in doomed.ToArray())
                if (d.at <= Time.time + 1e-4f) { doomed.Remove(d); DestroyNow(d.obj); }
            RunCoroutines(true);
            if (quitAsked) Quit();
        }

        static void Each(string message)
        {
            foreach (var mb in live.ToArray())
                if ((mb.life & Started) != 0 && (mb.life & Live) != 0 && !mb.destroyed) Call(mb, message);
        }

        // ---- reflection calls: public or private methods of that name, inherited ones included ----
        static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }
        static object Call(MonoBehaviour mb, string name) => Find(mb.GetType(), name) is MethodInfo m && m.GetParameters().Length == 0 ? Guard(mb, m, null) : null;
        internal static object CallMethod(MonoBehaviour mb, string name, object value)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) { Debug.LogError($"Trying to Invoke method: {mb.GetType().Name}.{name} couldn't be called."); return null; }
            return Guard(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
        }
        static object Guard(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }
        internal static void LogException(Exception e) { Exceptions++; Debug.LogException(e); }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (Find(mb.GetType(), name) is MethodInfo m && (m.GetParameters().Length == 0 || value != null))
                {
                    any = true;
                    Guard(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!any) Debug.LogError($"SendMessage {name} has no receiver!");
        }

        // ---- hierarchy and lifecycle ----
        internal static void NewRoot(GameObject go) { go.sceneOf = SceneManager.active; roots.Add(go); }

        internal static IEnumerable<GameObject> Descendants(GameObject go, bool includeInactive)
        {
            if (go.destroyed || !includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (var c in go.transform.children.ToArray())
                foreach (var d in Descendants(c.gameObject, includeInactive)) yield return d;
        }
        internal static IEnumerable<GameObject> AllObjects(bool includeInactive) =>
            roots.ToArray().SelectMany(r => Descendants(r, includeInactive));

        internal static GameObject Find(string path, bool includeInactive)
        {
            var parts = path.TrimStart('/').Split('/', 2);
            foreach (var g in path.StartsWith("/") ? roots.ToArray().Where(r => includeInactive || r.activeInHierarchy) : AllObjects(includeInactive))
                if (g.name == parts[0])
                {
                    var t = parts.Length == 1 ? g.transform : g.transform.Find(parts[1]);
                    if (t != null && (includeInactive || t.gameObject.activeInHierarchy)) return t.gameObject;
                }
            return null;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            // When a component is added at runtime, Unity leaves its engine-typed object
            // references null. This stub instead fills them with a child GameObject or a blank
            // asset, so such a script's Awake sees non-null references that Unity would not give
            // it.
            if (type.Assembly != engine) Placeholders(c);
            if (suspend == 0 && go.activeInHierarchy) Awaken(c);
            return c;
        }

        // What a scene file would have set: engine-typed public/[SerializeField] fields still null get a
        // blank (a child object named after the field for objects and components, a blank asset
        // otherwise); strings, arrays, lists and [Serializable] classes get empty values, as Unity's
        // serializer gives. Fields typed as the game's own scripts are left to host/.
        static void Placeholders(Component c)
        {
            for (var t = c.GetType(); t.Assembly != engine; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(c) != null) continue;
                    var ft = f.FieldType;
                    object v = null;
                    try
                    {
                        if (typeof(Object).IsAssignableFrom(ft))
                        {
                            if (ft.Assembly != engine || ft.IsAbstract) continue;
                            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                            {
                                var child = new GameObject(f.Name);
                                Reparent(child.transform, c.transform);
                                child.transform.localPosition = Vector3.zero;
                                v = ft == typeof(GameObject) ? child : (object)child.GetComponent(ft) ?? AddComponent(child, ft);
                            }
                            else { var o = (Object)Activator.CreateInstance(ft, true); o.name = f.Name; v = o; }
                        }
                        else if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                        else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(ft)) v = Activator.CreateInstance(ft);
                        else continue;
                    }
                    catch (TargetInvocationException e) { LogException(e.InnerException); continue; }
                    f.SetValue(c, v);
                }
        }
        static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsLiteral
            && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.Name.Contains('<');

        static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if ((mb.life & Awoken) == 0) { mb.life |= Awoken; Call(mb, "Awake"); }
            if (mb._enabled && (mb.life & Live) == 0 && mb.go.activeInHierarchy && !mb.destroyed)
            {
                mb.life |= Live; live.Add(mb);
                Call(mb, "OnEnable");
            }
        }
        static void Disable(MonoBehaviour mb, bool stopCoroutines)
        {
            if ((mb.life & Live) == 0) return;
            mb.life &= ~Live; live.Remove(mb);
            if (stopCoroutines) StopCoroutine(mb, null);
            Call(mb, "OnDisable");
        }
        static void ActivateTree(GameObject go)
        {
            foreach (var g in Descendants(go, false).ToArray())
                foreach (var c in g.components.ToArray())
                    if (g.activeInHierarchy) Awaken(c);
        }
        static void DeactivateTree(GameObject go)
        {
            foreach (var g in Descendants(go, true).ToArray())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray()) Disable(mb, true);
        }
        static void ActivateAll() { foreach (var r in roots.ToArray()) ActivateTree(r); }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.active == value) return;
            bool was = go.activeInHierarchy;
            go.active = value;
            Changed(go, was);
        }
        // Runs the lifecycle for a change of go's activeInHierarchy from was.
        static void Changed(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was && !now) DeactivateTree(go);
            else if (!was && now && suspend == 0) ActivateTree(go);
        }
        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b._enabled == value) return;
            b._enabled = value;
            if (!(b is MonoBehaviour mb) || b.go == null || !b.go.activeInHierarchy) return;
            if (value) { if (suspend == 0) Awaken(mb); }
            else Disable(mb, false);
        }
        internal static void Reparent(Transform t, Transform parent)
        {
            bool was = t.go.activeInHierarchy;
            var scene = t.root.go.sceneOf;
            if (t._parent != null) t._parent.children.Remove(t); else roots.Remove(t.go);
            t._parent = parent;
            if (parent != null) parent.children.Add(t); else { roots.Add(t.go); t.go.sceneOf = scene; }
            Changed(t.go, was);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.go;
            if (go == null) return;
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.sceneOf = SceneManager.dontDestroy;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            doomed.Add((obj, Time.time + Math.Max(0, t)));
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                DeactivateTree(go);
                var all = Descendants(go, true).ToArray();
                foreach (var g in all)
                    foreach (var c in g.components.ToArray()) DestroyComponent(c);
                foreach (var g in all) g.destroyed = true;
                if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform); else roots.Remove(go);
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c) { if (c is MonoBehaviour mb) Disable(mb, true); DestroyComponent(c); c.go.components.Remove(c); }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutine(mb, null);
                CancelInvoke(mb, null);
                if ((mb.life & Awoken) != 0) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- Instantiate: copies the hierarchy; references inside it point at the copies ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var srcGo = original as GameObject ?? (original as Component)?.go;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            suspend++;
            GameObject root;
            try
            {
                root = CopyTree(srcGo, map);
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map, 0);
                root.name = srcGo.name + "(Clone)";
                if (parent != null) Reparent(root.transform, parent);
                if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
                else if (worldStays) { root.transform.position = srcGo.transform.position; root.transform.rotation = srcGo.transform.rotation; }
            }
            finally { suspend--; }
            if (suspend == 0) ActivateTree(root);
            return map[original];
        }
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = go; go.components.Add(n); map[c] = n;
                }
            foreach (var ch in src.transform.children)
                if (!ch.destroyed) Reparent(CopyTree(ch.go, map).transform, go.transform);
            return go;
        }
        static readonly object Skip = new object();
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || t.Assembly != engine && !Serialized(f)) continue;
                    var v = CloneValue(f.GetValue(src), map, depth);
                    if (v != Skip) f.SetValue(dst, v);
                }
        }
        static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: case ValueType _: return v;
                case Delegate _: return Skip;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var e = CloneValue(a.GetValue(i), map, depth + 1); if (e != Skip) na.SetValue(e, i); }
                    return na;
            }
            var t = v.GetType();
            if (depth > 8) return Skip;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var x = CloneValue(e, map, depth + 1); if (x != Skip) l.Add(x); }
                return l;
            }
            if (t.Assembly != engine && !t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace?.StartsWith("System") == true) return Skip;
            var n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            co.frame = Time.frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            co.wait = co.routine.Current;
            co.until = co.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            if (co.wait is IEnumerator nested) co.wait = StartCoroutine(co.owner, nested) ?? new Coroutine { done = true };
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || !coroutines.Contains(co) || (co.wait is WaitForEndOfFrame) != endOfFrame) continue;
                bool ready = co.wait switch
                {
                    WaitForEndOfFrame _ => true,
                    WaitForSeconds _ => Time.time >= co.until - 1e-4f,
                    Coroutine c => c.done,
                    AsyncOperation op => op.isDone,
                    _ => co.frame < Time.frameCount,
                };
                if (ready) Advance(co);
            }
        }
        // routine null: all of mb's coroutines.
        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (var co in coroutines.ToArray())
                if (co.owner == (object)mb && (routine == null || co.routine == routine)) { co.done = true; coroutines.Remove(co); }
        }
        internal static void Invoke(MonoBehaviour mb, string method, float time, float repeat) => invokes.Add((mb, method, Time.time + time, repeat));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == (object)mb && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour mb, string method) => invokes.Exists(i => i.mb == (object)mb && i.method == method);

        // ---- scenes ----
        internal static void DoLoad(string name)
        {
            foreach (var r in roots.ToArray())
                if (r.sceneOf.name != SceneManager.dontDestroy.name) DestroyNow(r);
            SceneManager.active = new Scene(name);
            suspend++;
            try { SceneManager.scenes[name](); }
            catch (Exception e) { LogException(e); }
            finally { suspend--; }
            if (suspend == 0) ActivateAll();
        }

        // Quitting: OnApplicationQuit on every live script, then everything is destroyed.
        internal static void Quit()
        {
            if (quitting) return;
            foreach (var mb in live.ToArray()) Call(mb, "OnApplicationQuit");
            quitting = true;
            foreach (var r in roots.ToArray()) DestroyNow(r);
            PlayerPrefs.Save();
        }

        // Code after an await on the main thread resumes here, in the frame loop.
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            internal Thread thread;
            public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == thread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
            public override SynchronizationContext CreateCopy() => this;
            internal void Run()
            {
                for (int n = queue.Count; n > 0 && queue.TryDequeue(out var w); n--)
                    try { w.Item1(w.Item2); } catch (Exception e) { LogException(e); }
            }
        }
    }
}
