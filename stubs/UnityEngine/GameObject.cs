// Stand-in for UnityEngine.GameObject and UnityEngine.Component: the Unity engine can't be had here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal string m_tag = "Untagged";
        internal int m_layer;
        internal bool m_placeholder;
        internal string m_prefab;            // a placeholder prefab's resource path (kept by its clones)
        internal bool m_asset;
        internal bool m_dontDestroyOnLoad;   // a loaded prefab asset: no lifecycle, invisible to Find

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool register)
        {
            m_name = name ?? "";
            m_transform = new Transform();
            Attach(m_transform);
            EngineLoop.RegisterObject(this);
        }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
            EngineLoop.RegisterComponent(c);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }
        /// <summary>
        /// Any string is accepted as a tag here, and CompareTag and the tag searches below just
        /// compare strings, so an undefined tag gives false or null; Unity instead reports an error
        /// for a tag that is not defined.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        /// <summary>
        /// Any int is stored as the layer here, while Unity accepts only layers 0 to 31 and reports
        /// an error for any other value.
        /// </summary>
        public int layer { get { return m_layer; } set { m_layer = value; } }
        public bool CompareTag(string tag) { return m_tag == tag; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf || m_asset) return false;
                var p = m_transform.m_parent;
                return p is null || p.gameObject.activeInHierarchy;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool isStatic { get; set; }
        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            m_activeSelf = value;
            EngineLoop.RefreshActive(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform c in m_transform) c.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        internal bool IsAssetTree { get { return m_transform.root.gameObject.m_asset; } }
        internal bool IsPlaceholderTree
        {
            get
            {
                for (var t = m_transform; !(t is null); t = t.m_parent) if (t.gameObject.m_placeholder) return true;
                return false;
            }
        }

        // ---- components
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType, IsPlaceholderTree); }
        public Component AddComponent(string className)
        {
            var t = EngineLoop.FindType(className);
            return t == null ? null : AddComponent(t);
        }

        internal Component FindComponent(Type type)
        {
            foreach (var c in m_components) if (Alive(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        // Placeholder rule: a component asked of a placeholder prefab that lacks it is added on the spot.
        internal Component FindOrPlaceholder(Type type)
        {
            var c = FindComponent(type);
            // The game asks a touched collider for its ObjectBase to tell field objects from the UI's: a placeholder is not one.
            if (c is null && IsPlaceholderTree && type.FullName != "ObjectBase") c = EngineLoop.AddPlaceholderComponent(this, type);
            return c;
        }
        /// <summary>
        /// A missing component gives null here as in Unity, except on a placeholder tree, where
        /// FindOrPlaceholder creates one; Unity never adds a component on a lookup.
        /// </summary>
        public T GetComponent<T>() { return (T)(object)FindOrPlaceholder(typeof(T)); }
        public Component GetComponent(Type type) { return FindOrPlaceholder(type); }
        public Component GetComponent(string type)
        {
            foreach (var c in m_components) if (Alive(c) && c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); Collect(typeof(T), false, true, l); return l.ToArray(); }
        public Component[] GetComponents(Type type) { var l = new List<Component>(); Collect(type, false, true, l); return l.ToArray(); }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            var l = new List<Component>(); Collect(type, true, false, l);
            if (l.Count > 0) return l[0];
            // Unity gives null when nothing matches, but here a placeholder tree gets the
            // component added to this object itself rather than to a child.
            return IsPlaceholderTree ? EngineLoop.AddPlaceholderComponent(this, type) : null;
        }
        bool HasInChildren(Type type) { var all = new List<Component>(); Collect(type, true, true, all); return all.Count > 0; }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>(); Collect(typeof(T), true, includeInactive, l);
            // On a placeholder tree an empty result becomes one new component added to this
            // object, where Unity would return an empty array.
            if (l.Count == 0 && IsPlaceholderTree && !HasInChildren(typeof(T)) && EngineLoop.AddPlaceholderComponent(this, typeof(T)) is T c) l.Add(c);
            return l.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { var l = new List<Component>(); Collect(type, true, includeInactive, l); return l.ToArray(); }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (var t = m_transform; !(t is null); t = t.m_parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.FindComponent(type);
                if (!(c is null)) return c;
            }
            return null;
        }

        internal void Collect<T>(Type type, bool children, bool includeInactive, List<T> into)
        {
            if (m_destroyed || (!includeInactive && children && !activeInHierarchy && !IsAssetTree)) return;
            foreach (var c in m_components.ToArray()) if (Alive(c) && type.IsInstanceOfType(c)) into.Add((T)(object)c);
            if (!children) return;
            foreach (var ch in m_transform.m_children.ToArray()) ch.gameObject.Collect(type, true, includeInactive, into);
        }

        public Renderer renderer { get { return FindOrPlaceholder(typeof(Renderer)) as Renderer; } }
        public Collider collider { get { return FindOrPlaceholder(typeof(Collider)) as Collider; } }
        public Camera camera { get { return FindOrPlaceholder(typeof(Camera)) as Camera; } }
        public Animation animation { get { return FindOrPlaceholder(typeof(Animation)) as Animation; } }
        public Rigidbody rigidbody { get { return FindOrPlaceholder(typeof(Rigidbody)) as Rigidbody; } }
        public Light light { get { return FindOrPlaceholder(typeof(Light)) as Light; } }
        public AudioSource audio { get { return FindOrPlaceholder(typeof(AudioSource)) as AudioSource; } }
        public ParticleSystem particleSystem { get { return FindOrPlaceholder(typeof(ParticleSystem)) as ParticleSystem; } }

        // ---- messages
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = EngineLoop.SendTo(this, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver && activeInHierarchy)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool got = false;
            for (var t = m_transform; !(t is null); t = t.m_parent) got |= EngineLoop.SendTo(t.gameObject, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool got = Broadcast(methodName, parameter);
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Broadcast(string methodName, object p)
        {
            bool got = EngineLoop.SendTo(this, methodName, p);
            foreach (var ch in m_transform.m_children.ToArray()) got |= ch.gameObject.Broadcast(methodName, p);
            return got;
        }

        // ---- global lookups
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            foreach (var go in EngineLoop.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (rooted && !(go.m_transform.m_parent is null)) continue;
                if (slash < 0) { if (go.name == path) return go; continue; }
                if (go.name != path.Substring(0, slash)) continue;
                var t = go.m_transform.FindRaw(path.Substring(slash + 1));
                if (!(t is null) && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in EngineLoop.AllObjects()) if (go.m_tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var go in EngineLoop.AllObjects()) if (go.m_tag == tag && go.activeInHierarchy) l.Add(go);
            return l.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            var mf = go.AddComponent<MeshFilter>();
            mf.sharedMesh = Mesh.Primitive(type);
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
            // Capsule and Cylinder fall through to a BoxCollider here, whereas Unity gives both a
            // CapsuleCollider.
            if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Plane || type == PrimitiveType.Quad) go.AddComponent<MeshCollider>().sharedMesh = mf.sharedMesh;
            else go.AddComponent<BoxCollider>();
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject?.m_transform; } }
        public override string name { get { return m_gameObject?.name ?? m_name; } set { if (!(m_gameObject is null)) m_gameObject.name = value; else m_name = value ?? ""; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public bool CompareTag(string tag) { return m_gameObject.m_tag == tag; }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_gameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return m_gameObject.GetComponentInParent(type); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { m_gameObject.SendMessageUpwards(methodName, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.SendMessageUpwards(methodName, value, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.BroadcastMessage(methodName, parameter, options); }

        public Renderer renderer { get { return m_gameObject.FindOrPlaceholder(typeof(Renderer)) as Renderer; } }
        public Collider collider { get { return m_gameObject.FindOrPlaceholder(typeof(Collider)) as Collider; } }
        public Camera camera { get { return m_gameObject.FindOrPlaceholder(typeof(Camera)) as Camera; } }
        public Animation animation { get { return m_gameObject.FindOrPlaceholder(typeof(Animation)) as Animation; } }
        public Rigidbody rigidbody { get { return m_gameObject.FindOrPlaceholder(typeof(Rigidbody)) as Rigidbody; } }
        public Light light { get { return m_gameObject.FindOrPlaceholder(typeof(Light)) as Light; } }
        public AudioSource audio { get { return m_gameObject.FindOrPlaceholder(typeof(AudioSource)) as AudioSource; } }
        public ParticleSystem particleSystem { get { return m_gameObject.FindOrPlaceholder(typeof(ParticleSystem)) as ParticleSystem; } }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb && !m_destroyed && !(m_gameObject is null)) EngineLoop.RefreshBehaviour(mb);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && !(m_gameObject is null) && m_gameObject.activeInHierarchy; } }
    }
}
