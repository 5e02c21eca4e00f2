// Stand-in for UnityEngine.Object (identity, destroyed-equals-null, Destroy, Instantiate with deep clone, Find*): the Unity engine can't be had here.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal int m_id = --s_nextId;
        internal string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_id; }
        public override string ToString() { return (m_destroyed ? "null" : name) + " (" + GetType().FullName + ")"; }
        public override bool Equals(object o) { return o == null ? !Alive(this) : o is Object ob && this == ob; }
        public override int GetHashCode() { return m_id; }

        internal static bool Alive(Object o) { return !(o is null) && !o.m_destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        // As in Unity: a destroyed object equals null; two live references compare by identity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null, bn = b is null;
            if (an && bn) return true;
            if (bn) return a.m_destroyed;
            if (an) return b.m_destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineLoop.ScheduleDestroy(obj, Time.time + Math.Max(0f, t));
        }
        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored and the object is destroyed at once either way, while
        /// Unity refuses to destroy an asset this way unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object this marks the root of its hierarchy, while Unity applies
            // DontDestroyOnLoad only to root objects or components on them and just warns
            // otherwise.
            if (Alive(go)) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone(original, null, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone(original, position, rotation);
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in EngineLoop.LiveObjects(type, false)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(EngineLoop.LiveObjects(type, false)).ToArray(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var o in EngineLoop.LiveObjects(typeof(T), false)) l.Add((T)o);
            return l.ToArray();
        }

        // Shallow copy used for assets (materials, meshes, textures) when instantiated or copied.
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            c.m_id = --s_nextId;
            c.m_name = m_name + "(Clone)";
            return c;
        }
    }

    // Deep clone of GameObject hierarchies, remapping references inside the hierarchy as Unity does.
    static class Cloner
    {
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null) return original.CloneAsset();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            var newRoot = CloneStructure(srcGo, null, map, pairs);
            newRoot.m_name = srcGo.name + "(Clone)";
            var st = srcGo.transform; var nt = newRoot.transform;
            foreach (var kv in pairs) CopyFields(kv.Key, kv.Value, map);
            nt.m_localPosition = pos ?? st.position;
            nt.m_localRotation = rot ?? st.rotation;
            nt.m_localScale = st.localScale;
            EngineLoop.RefreshActive(newRoot);
            if (original is Component oc) return (Object)map[oc];
            return newRoot;
        }

        static GameObject CloneStructure(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf; go.m_tag = src.m_tag; go.m_layer = src.m_layer; go.m_placeholder = src.m_placeholder; go.m_prefab = src.m_prefab;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            foreach (var c in src.m_components.ToArray())
            {
                if (!Object.Alive(c)) continue;
                Component nc;
                if (c is Transform) nc = go.transform;
                else { nc = (Component)Activator.CreateInstance(c.GetType(), true); go.Attach(nc); }
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            if (parent != null) go.transform.SetParentRaw(parent);
            foreach (var ch in src.transform.m_children.ToArray())
                if (Object.Alive(ch)) CloneStructure(ch.gameObject, go.transform, map, pairs);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] FieldsOf(Type t)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(t, out var fs)) return fs;
                var l = new List<FieldInfo>();
                for (var ty = t; ty != null && ty != typeof(Object); ty = ty.BaseType)
                {
                    bool engineTy = ty.Assembly == typeof(Object).Assembly && ty.Namespace == "UnityEngine";
                    foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsLiteral) continue;
                        if (engineTy) { if (ty != typeof(Component) && ty != typeof(MonoBehaviour) && f.Name != "m_parent" && f.Name != "m_children") l.Add(f); continue; }
                        if (IsSerialized(f)) l.Add(f);
                    }
                }
                return s_fields[t] = l.ToArray();
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !HasAttr(f, "SerializeField")) return false;
            return SerializableType(f.FieldType, 0);
        }
        internal static bool HasAttr(MemberInfo m, string name)
        {
            foreach (var a in m.GetCustomAttributesData()) if (a.AttributeType.Name == name || a.AttributeType.Name == name + "Attribute") return true;
            return false;
        }
        static bool SerializableType(Type t, int depth)
        {
            if (depth > 2) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Containers may nest while depth stays within 2, so int[][] or List<int[]> count as
            // serialized here, while Unity does not serialize nested arrays or Lists.
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0], depth + 1);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
            if (t.IsValueType) return t.Namespace == "UnityEngine" || (t.Attributes & TypeAttributes.Serializable) != 0;
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(ICollection).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            foreach (var f in FieldsOf(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            // Past this nesting depth the clone shares the source's array, List or class instance
            // instead of getting its own, while Unity copies serialized nested data further down.
            if (depth > 3) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            if ((t.Attributes & TypeAttributes.Serializable) != 0 && !(v is Delegate) && !(v is ICollection))
            {
                object copy;
                try { copy = Activator.CreateInstance(t, true); } catch { return v; }
                // Every instance field is copied here, including private fields without
                // SerializeField, while Unity copies only serialized fields and leaves the rest as
                // the new instance was constructed.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }
    }
}
