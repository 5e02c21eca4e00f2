// Stand-in for the Unity player loop (object registry, lifecycle messages, Invoke, coroutines, deferred Destroy): the Unity engine can't be had here.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_unstarted = new List<MonoBehaviour>();
        internal static readonly List<Camera> s_cameras = new List<Camera>();
        internal static readonly List<Collider> s_colliders = new List<Collider>();
        static readonly List<Rigidbody> s_bodies = new List<Rigidbody>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        static int s_fixedStep;
        static bool s_inEof, s_quitting;

        // ================= host API
        public static bool QuitRequested { get; private set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return s_objects.Where(g => Object.Alive(g) && !g.m_asset && g.m_transform.m_parent is null).ToArray(); }
        }

        public static void Frame(float deltaTime)
        {
            Debug.s_mainThread = Environment.CurrentManagedThreadId;
            Time.Advance(Math.Max(0f, deltaTime));
            RunStarts();
            int steps = 0;
            // Fixed steps here catch up until fixed time reaches frame time with no
            // maximumDeltaTime cap, unlike Unity, which limits a frame's catch-up by that cap;
            // only past 1000 steps is the backlog dropped.
            while (Time.s_fixedTime + Time.fixedDeltaTime <= Time.s_time + 1e-5f && Time.fixedDeltaTime > 0f)
            {
                if (++steps > 1000) { Time.s_fixedTime = Time.s_time; break; }
                Time.s_fixedTime += Time.fixedDeltaTime;
                s_fixedStep++;
                Time.s_inFixed = true;
                try
                {
                    RunStarts();
                    foreach (var mb in s_behaviours.ToArray())
                        if (mb.m_started && mb.m_enabledState && !mb.m_destroyed && mb.m_cb.fixedUpdate != null) Call(mb.m_cb.fixedUpdate);
                    Physics.Step(s_bodies.ToArray(), Time.fixedDeltaTime);
                    RunCoroutines(3);
                }
                finally { Time.s_inFixed = false; }
            }
            RunStarts();
            foreach (var mb in s_behaviours.ToArray())
                if (mb.m_started && mb.m_enabledState && !mb.m_destroyed && mb.m_cb.update != null) Call(mb.m_cb.update);
            RunInvokes();
            RunCoroutines(0);
            RunStarts();
            foreach (var mb in s_behaviours.ToArray())
                if (mb.m_started && mb.m_enabledState && !mb.m_destroyed && mb.m_cb.lateUpdate != null) Call(mb.m_cb.lateUpdate);
            s_inEof = true;
            try { RunCoroutines(2); } finally { s_inEof = false; }
            ProcessDestroys();
            if (Application.s_pendingLevel != null) LoadPendingLevel();
            Compact();
            Input.EndFrame();
        }

        // Called with the level name after Application.LoadLevel has cleared the scene (end of that frame); the host builds the scene.
        public static Action<string> SceneLoader { get; set; }

        static void LoadPendingLevel()
        {
            var level = Application.s_pendingLevel;
            Application.s_pendingLevel = null;
            foreach (var go in s_objects.ToArray())
                if (Object.Alive(go) && !go.m_asset && go.m_transform.m_parent is null && !go.m_dontDestroyOnLoad) DestroyNow(go);
            Application.s_loadedLevel = level;
            try { SceneLoader?.Invoke(level); } catch (Exception e) { Debug.LogException(e); }
            foreach (var mb in s_behaviours.ToArray())
                if (mb.m_awoken && !mb.m_destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnLevelWasLoaded", 0);
        }

        /// <summary>
        /// Quit here sends OnApplicationQuit at once and only sets QuitRequested for the host to
        /// act on, unlike Unity, whose player ends itself.
        /// </summary>
        public static void Quit()
        {
            if (!s_quitting)
            {
                s_quitting = true;
                try { foreach (var mb in s_behaviours.ToArray()) if (mb.m_awoken && !mb.m_destroyed) CallMessage(mb, "OnApplicationQuit", null); }
                finally { s_quitting = false; }
            }
            QuitRequested = true;
        }

        public static void Pause(bool paused)
        {
            foreach (var mb in s_behaviours.ToArray())
                if (mb.m_awoken && !mb.m_destroyed && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnApplicationPause", paused);
        }

        public static void Reset()
        {
            // A new scene: its objects go (all are disabled first, then destroyed, as at quit); loaded assets
            // (prefabs the game keeps in static caches) stay, as at a level load.
            foreach (var go in s_objects.ToArray()) if (Object.Alive(go) && !go.m_asset && go.m_transform.m_parent is null) go.SetActive(false);
            foreach (var go in s_objects.ToArray()) if (Object.Alive(go) && !go.m_asset && go.m_transform.m_parent is null) DestroyNow(go);
            foreach (var go in s_objects.ToArray()) if (Object.Alive(go) && !go.IsAssetTree) DestroyNow(go);
            s_objects.Clear(); s_behaviours.Clear(); s_unstarted.Clear(); s_cameras.Clear(); s_colliders.Clear(); s_bodies.Clear();
            s_coroutines.Clear(); s_invokes.Clear(); s_pendingDestroy.Clear();
            s_fixedStep = 0; QuitRequested = false; SceneLoader = null; Debug.s_mainThread = 0;
            Time.ResetState(); Input.ResetState(); PlayerPrefs.ResetState(); Screen.ResetState(); Application.ResetState(); Resources.ResetState(); Caching.CleanCache();
        }

        // ================= registry
        internal static void RegisterObject(GameObject go) { s_objects.Add(go); }
        internal static void RegisterComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.m_cb = Callbacks.For(mb);
                s_behaviours.Add(mb); s_unstarted.Add(mb);
            }
            else if (c is Camera cam) s_cameras.Add(cam);
            else if (c is Collider col) s_colliders.Add(col);
            else if (c is Rigidbody rb) s_bodies.Add(rb);
        }
        internal static IEnumerable<GameObject> AllObjects()
        {
            for (int i = 0; i < s_objects.Count; i++) if (Object.Alive(s_objects[i]) && !s_objects[i].IsAssetTree) yield return s_objects[i];
        }
        internal static IEnumerable<Object> LiveObjects(Type type, bool includeInactive)
        {
            foreach (var go in AllObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (var c in go.m_components.ToArray()) if (Object.Alive(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }
        internal static Type FindType(string name)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in ts) if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        static void Compact()
        {
            s_objects.RemoveAll(g => g.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            s_cameras.RemoveAll(b => b.m_destroyed);
            s_colliders.RemoveAll(b => b.m_destroyed);
            s_bodies.RemoveAll(b => b.m_destroyed);
            s_coroutines.RemoveAll(c => c.m_done);
            s_invokes.RemoveAll(i => i.dead);
        }

        // ================= components and activation
        static Type Concrete(Type t)
        {
            // Asking for Collider or Renderer yields a BoxCollider or MeshRenderer here, unlike
            // Unity, which rejects these abstract types with the invalid-type error.
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            if (t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Component)) return null;
            if (t == null || t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || !typeof(Component).IsAssignableFrom(t) || t == typeof(Transform)) return null;
            return t;
        }

        internal static Component AddComponent(GameObject go, Type type, bool placeholder, int depth = 0)
        {
            if (!Object.Alive(go)) return null;
            if (type == typeof(Transform)) return go.transform;
            var ct = Concrete(type);
            if (ct == null) { Debug.LogError("AddComponent asking for invalid type " + type); return null; }
            foreach (var attr in ct.GetCustomAttributes(true))
            {
                if (attr.GetType().Name != "RequireComponent") continue;
                foreach (var f in attr.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.FieldType == typeof(Type) && f.GetValue(attr) is Type req && go.FindComponent(req) is null && Concrete(req) != null)
                        AddComponent(go, req, placeholder, depth + 1);
                foreach (var p in attr.GetType().GetProperties())
                    if (p.PropertyType == typeof(Type) && p.GetIndexParameters().Length == 0 && p.GetValue(attr) is Type req && go.FindComponent(req) is null && Concrete(req) != null)
                        AddComponent(go, req, placeholder, depth + 1);
            }
            Component c;
            try { c = (Component)Activator.CreateInstance(ct, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            go.Attach(c);
            // With placeholder set, null serialized references get blank children or blank assets,
            // which Unity never does: there such fields stay unassigned unless the prefab or scene
            // set them.
            if (placeholder) FillPlaceholderFields(c, depth);
            if (placeholder && c is Renderer r) r.m_shared = new Material((Shader)null) { name = go.name };
            if (c is MonoBehaviour mb) RefreshBehaviour(mb);
            return c;
        }

        internal static Component AddPlaceholderComponent(GameObject go, Type type)
        {
            type = Placeholders.Kind(go, type);
            return Concrete(type) == null ? null : AddComponent(go, type, true);
        }

        // Placeholder rule: null serialized Component/GameObject fields (and arrays of them) get blank children named after the field.
        static void FillPlaceholderFields(Component c, int depth)
        {
            if (!(c is MonoBehaviour) || depth > 3) return;
            for (var ty = c.GetType(); ty != null && ty != typeof(MonoBehaviour); ty = ty.BaseType)
            {
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || (!f.IsPublic && !Cloner.HasAttr(f, "SerializeField")) || Cloner.HasAttr(f, "HideInInspector")) continue;
                    var ft = f.FieldType;
                    bool isArr = ft.IsArray && ft.GetArrayRank() == 1;
                    var et = isArr ? ft.GetElementType() : ft;
                    // An array of assets (wall meshes by level...) gets blank assets, as the prefab's saved list would hold.
                    if (isArr && typeof(Object).IsAssignableFrom(et) && et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et) && !et.IsAbstract
                        && et.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) == null)
                    {
                        var assets = Array.CreateInstance(et, PlaceholderArrayLength);
                        for (int i = 0; i < assets.Length; i++) assets.SetValue(Activator.CreateInstance(et), i);
                        f.SetValue(c, assets);
                        continue;
                    }
                    if (et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et)) continue;
                    if (depth == 0 && Placeholders.Absent(c.gameObject, f.Name)) continue;
                    object cur;
                    try { cur = f.GetValue(c); } catch { continue; }
                    // An array the code sized (new T[5]) holds what the prefab put in its slots.
                    if (isArr && cur is Array sized && sized.Length > 0)
                    {
                        for (int i = 0; i < sized.Length; i++)
                            if (!(sized.GetValue(i) is Object e && Object.Alive(e))) sized.SetValue(PlaceholderChild(c, f.Name + "[" + i + "]", et, depth), i);
                        continue;
                    }
                    if (cur is Object uo ? Object.Alive(uo) : cur != null) continue;
                    if (!isArr && depth == 0 && Placeholders.Own(c.gameObject, f.Name)) { f.SetValue(c, c.gameObject.FindOrPlaceholder(et)); continue; }
                    if (!isArr && BackReference(c.transform.parent, et) is Component up) { f.SetValue(c, up); continue; }
                    if (!isArr && Placeholders.InputLabel(c, f.Name) is UILabel own) { f.SetValue(c, own); continue; }
                    if (!isArr) { if (PlaceholderChild(c, f.Name, et, depth) is object v) f.SetValue(c, v); continue; }
                    // An array (tab buttons, popup buttons, stars...) gets PlaceholderArrayLength blank elements named field[i].
                    var arr = Array.CreateInstance(et, Concrete(et) != null || et == typeof(GameObject) || et == typeof(Transform) ? PlaceholderArrayLength : 0);
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(PlaceholderChild(c, f.Name + "[" + i + "]", et, depth), i);
                    f.SetValue(c, arr);
                }
            }
        }

        internal const int PlaceholderArrayLength = 8;

        // A panel's field of its own dialog's class (the game's types only) is the dialog above it, as a prefab links it.
        static Component BackReference(Transform t, Type et)
        {
            if (et.Assembly == typeof(GameObject).Assembly) return null;
            for (; !(t is null); t = t.m_parent) if (t.gameObject.FindComponent(et) is Component up) return up;
            return null;
        }

        static object PlaceholderChild(Component c, string name, Type et, int depth)
        {
            var child = new GameObject(name, false) { m_placeholder = true, m_layer = c.gameObject.m_layer };
            child.transform.SetParentRaw(c.transform);
            object val = null;
            if (et == typeof(GameObject)) val = child;
            else if (et == typeof(Transform)) val = child.transform;
            else if (Concrete(et) != null) val = AddComponent(child, et, true, depth + 1);
            else if (et == typeof(Component)) val = child.transform;
            if (val is UITweener tw) tw.enabled = false; // a tween saved in a prefab waits for the code to play it
            if (Placeholders.Carried(c.gameObject, name) is string carried) AddComponent(child, FindType(carried), true, depth + 1);
            return val != null && et.IsInstanceOfType(val) ? val : null;
        }

        internal static void RefreshActive(GameObject go)
        {
            if (!Object.Alive(go)) return;
            foreach (var c in go.m_components.ToArray()) if (c is MonoBehaviour mb && Object.Alive(mb)) RefreshBehaviour(mb);
            foreach (var ch in go.m_transform.m_children.ToArray()) RefreshActive(ch.gameObject);
        }

        internal static void RefreshBehaviour(MonoBehaviour mb)
        {
            if (mb.m_destroyed || mb.m_gameObject is null) return;
            bool act = mb.m_gameObject.activeInHierarchy;
            if (act && !mb.m_awoken)
            {
                mb.m_awoken = true;
                CallMessage(mb, "Awake", null);
                if (mb.m_destroyed) return;
                act = mb.m_gameObject.activeInHierarchy;
            }
            bool want = act && mb.m_enabled;
            if (want && !mb.m_enabledState) { mb.m_enabledState = true; CallMessage(mb, "OnEnable", null); }
            else if (!want && mb.m_enabledState) { mb.m_enabledState = false; CallMessage(mb, "OnDisable", null); }
            if (!mb.m_gameObject.activeInHierarchy) StopCoroutines(mb, c => true);
        }

        // ================= destroy
        internal static void ScheduleDestroy(Object obj, float at) { s_pendingDestroy.Add(new KeyValuePair<Object, float>(obj, at)); }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = s_pendingDestroy.Where(p => p.Value <= Time.s_time).ToList();
                if (due.Count == 0) break;
                s_pendingDestroy.RemoveAll(p => p.Value <= Time.s_time);
                foreach (var p in due) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                DisableTree(go);
                DestroyTree(go);
                go.m_transform.SetParentRaw(null);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_enabledState) { mb.m_enabledState = false; CallMessage(mb, "OnDisable", null); }
                    if (mb.m_awoken) CallMessage(mb, "OnDestroy", null);
                    Forget(mb);
                }
                c.m_destroyed = true;
                c.m_gameObject?.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        static void DisableTree(GameObject go)
        {
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_enabledState && !mb.m_destroyed) { mb.m_enabledState = false; CallMessage(mb, "OnDisable", null); }
            foreach (var ch in go.m_transform.m_children.ToArray()) DisableTree(ch.gameObject);
        }

        static void DestroyTree(GameObject go)
        {
            if (go.m_destroyed) return;
            foreach (var c in go.m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                if (c is MonoBehaviour mb) { if (mb.m_awoken) CallMessage(mb, "OnDestroy", null); Forget(mb); }
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            foreach (var ch in go.m_transform.m_children.ToArray()) DestroyTree(ch.gameObject);
        }

        static void Forget(MonoBehaviour mb)
        {
            StopCoroutines(mb, c => true);
            CancelInvokes(mb, null);
        }

        // ================= messages and reflection
        internal sealed class Callbacks
        {
            internal Action update, fixedUpdate, lateUpdate;
            static readonly Dictionary<Type, MethodInfo[]> s_cache = new Dictionary<Type, MethodInfo[]>();
            internal static Callbacks For(MonoBehaviour mb)
            {
                MethodInfo[] ms;
                lock (s_cache)
                    if (!s_cache.TryGetValue(mb.GetType(), out ms))
                        s_cache[mb.GetType()] = ms = new[] { "Update", "FixedUpdate", "LateUpdate" }.Select(n => FindMethod(mb.GetType(), n, false)).ToArray();
                return new Callbacks { update = Make(mb, ms[0]), fixedUpdate = Make(mb, ms[1]), lateUpdate = Make(mb, ms[2]) };
            }
            static Action Make(MonoBehaviour mb, MethodInfo m)
            {
                if (m == null || m.GetParameters().Length != 0) return null;
                if (m.ReturnType == typeof(void)) return (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
                // An Update, FixedUpdate or LateUpdate that returns IEnumerator is started as a
                // new coroutine on every call here, unlike Unity, which logs an error that these
                // methods cannot be coroutines.
                return () => { if (m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator e) StartCoroutine(mb, e, null); };
            }
        }

        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, bool preferArg)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + preferArg;
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out var cached)) return cached;
                MethodInfo found = null;
                for (var ty = type; ty != null && ty != typeof(MonoBehaviour) && ty != typeof(Object); ty = ty.BaseType)
                {
                    var cands = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToList();
                    if (cands.Count == 0) continue;
                    found = cands.FirstOrDefault(m => m.GetParameters().Length == (preferArg ? 1 : 0)) ?? cands[0];
                    break;
                }
                return s_methods[key] = found;
            }
        }

        static void Call(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        // Calls a message on one behaviour; returns whether it had the method.
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            var m = FindMethod(mb.GetType(), name, arg != null);
            if (m == null) return false;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                var pt = m.GetParameters()[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                if (arg != null && !pt.IsInstanceOfType(arg) && FindMethod(mb.GetType(), name, false) is MethodInfo none && none.GetParameters().Length == 0)
                    { m = none; arg = null; }
                else if (arg != null && !pt.IsInstanceOfType(arg))
                {
                    Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": parameter type mismatch (" + arg.GetType().Name + ")");
                    return true;
                }
                if (m.GetParameters().Length == 1) args = new[] { arg };
            }
            try
            {
                if (m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator e && !mb.m_destroyed) StartCoroutine(mb, e, name);
            }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        internal static bool SendTo(GameObject go, string name, object value)
        {
            if (!Object.Alive(go) || !go.activeInHierarchy) return false;
            bool got = false;
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed) got |= CallMessage(mb, name, value);
            return got;
        }

        static void RunStarts()
        {
            if (s_unstarted.Count == 0) return;
            foreach (var mb in s_unstarted.ToArray())
            {
                if (mb.m_destroyed) { s_unstarted.Remove(mb); continue; }
                if (mb.m_started || !mb.m_enabledState) continue;
                mb.m_started = true;
                s_unstarted.Remove(mb);
                CallMessage(mb, "Start", null);
            }
        }

        // ================= Invoke
        sealed class InvokeEntry { internal MonoBehaviour mb; internal string name; internal MethodInfo m; internal float at, repeat; internal bool dead; }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            var m = FindMethod(mb.GetType(), name, false);
            if (m == null || m.GetParameters().Length != 0)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            s_invokes.Add(new InvokeEntry { mb = mb, name = name, m = m, at = Time.s_time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (var e in s_invokes) if (ReferenceEquals(e.mb, mb) && (name == null || e.name == name)) e.dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            return s_invokes.Any(e => !e.dead && ReferenceEquals(e.mb, mb) && (name == null || e.name == name));
        }
        static void RunInvokes()
        {
            foreach (var e in s_invokes.Where(i => !i.dead && i.at <= Time.s_time).OrderBy(i => i.at).ToArray())
            {
                if (e.dead) continue;
                if (e.mb.m_destroyed) { e.dead = true; continue; }
                if (e.repeat > 0f) e.at += e.repeat; else e.dead = true;
                try
                {
                    if (e.m.Invoke(e.mb, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator en && !e.mb.m_destroyed) StartCoroutine(e.mb, en, e.name);
                }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }

        // ================= coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (mb.m_destroyed || mb.m_gameObject is null || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_owner = mb, m_root = routine, m_method = method };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var co in s_coroutines.ToArray()) if (!co.m_done && ReferenceEquals(co.m_owner, mb) && which(co)) co.m_done = true;
        }

        static void Step(Coroutine co)
        {
            co.m_frame = Time.frameCount; co.m_stepInEof = s_inEof;
            co.m_child = null; co.m_www = null;
            while (!co.m_done)
            {
                var e = co.m_stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.m_done = true; return; }
                if (co.m_done) return;
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { co.m_done = true; return; }
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator nested) { co.m_stack.Push(nested); continue; }
                co.m_kind = 0;
                if (y is WaitForSeconds w) { co.m_kind = 1; co.m_until = Time.s_time + w.m_seconds; }
                else if (y is WaitForEndOfFrame) co.m_kind = 2;
                else if (y is WaitForFixedUpdate) { co.m_kind = 3; co.m_fixedStep = s_fixedStep; }
                else if (y is Coroutine child) { co.m_kind = 4; co.m_child = child; }
                else if (y is WWW www) { co.m_kind = 5; co.m_www = www; }
                return;
            }
        }

        static void RunCoroutines(int phase)
        {
            if (s_coroutines.Count == 0) return;
            foreach (var co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                var o = co.m_owner;
                if (o.m_destroyed || !o.m_gameObject.activeInHierarchy) { co.m_done = true; continue; }
                bool ready;
                switch (co.m_kind)
                {
                    case 0: ready = phase == 0 && Time.frameCount > co.m_frame; break;
                    case 1: ready = phase == 0 && Time.frameCount > co.m_frame && Time.s_time >= co.m_until; break;
                    case 2: ready = phase == 2 && (Time.frameCount > co.m_frame || !co.m_stepInEof); break;
                    case 3: ready = phase == 3 && s_fixedStep > co.m_fixedStep; break;
                    case 4: ready = phase == 0 && (co.m_child == null || co.m_child.m_done); break;
                    case 5: ready = phase == 0 && (co.m_www == null || co.m_www.isDone); break;
                    default: ready = phase == 0; break;
                }
                if (ready) Step(co);
            }
        }
    }
}
