// Stand-in for UnityEngine.Resources, AssetBundle and TextAsset: the game's prefabs and art are not in this repository, so loads answer blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
        public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            if (s_cache.TryGetValue(key, out var o) && Object.Alive(o)) return o;
            o = Placeholders.Make(path, type, ReadText(path));
            if (!(o is null)) s_cache[key] = o;
            return o;
        }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance) { return new Object[0]; }
        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object assetToUnload) { }

        static byte[] ReadText(string path)
        {
            foreach (var root in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                var f = Path.Combine(root, "Resources", path + ".txt");
                try { if (File.Exists(f)) return File.ReadAllBytes(f); } catch (Exception) { }
            }
            return null;
        }
        internal static void ResetState() { s_cache.Clear(); }
    }

    static class Placeholders
    {
        // Blank asset of the asked type, named after the last path segment. Untyped loads guess the type from the path.
        internal static Object Make(string path, Type type, byte[] text)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string low = path.ToLowerInvariant();
            if (type == typeof(Object))
            {
                if (text != null) type = typeof(TextAsset);
                else if (low.Contains("sound") || low.Contains("audio") || low.Contains("music")) type = typeof(AudioClip);
                else if (name.ToLowerInvariant().Contains("material")) type = typeof(Material);
                else type = typeof(GameObject);
            }
            Object o;
            if (type == typeof(GameObject))
            {
                o = Prefab(name); ((GameObject)o).m_prefab = path;
                if (s_held.TryGetValue(path, out var held)) foreach (var child in held) ((GameObject)o).transform.Find(child);
                if (s_buttons.TryGetValue(path, out var b))
                {
                    var button = ((GameObject)o).transform.Find(b[0]).gameObject.AddComponent<UIButtonMessage>();
                    button.target = (GameObject)o; button.functionName = b[1];
                }
            }
            else if (type == typeof(TextAsset)) o = text == null ? null : new TextAsset(text);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (type == typeof(Shader)) o = Shader.Find(path);
            else if (typeof(Component).IsAssignableFrom(type)) return Prefab(name).GetComponent(type);
            else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                try { o = (Object)Activator.CreateInstance(type, true); } catch (Exception) { o = null; }
            }
            else o = null;
            if (!(o is null)) o.name = name;
            return o;
        }

        static readonly Dictionary<string, Type> s_kinds = new Dictionary<string, Type>();

        // Prefabs whose component class has another name than the prefab, as its missing file would show.
        static readonly Dictionary<string, string> s_named = new Dictionary<string, string>
        {
            ["UIItems/TutorialGoldsShopItem"] = "TutorialGoldsDialogItem", ["UIItems/Drop/default"] = "DropObjectGui", ["UIItems/UpgradeUnitCell"] = "UnitUpgradeItem",
            ["UIItems/MobileGoldsBonusDialogItem"] = "GoldsBonusDialogItem",
        };

        // Children a prefab holds that the code reads by path, as its missing file would show: the scaffold's spark points.
        static readonly Dictionary<string, string[]> s_held = new Dictionary<string, string[]>
        {
            ["Prefubs/Buildings/Human/scaffold"] = new[] { "sparks/point1", "sparks/point2", "sparks/point3", "sparks/point4" },
        };

        // Buttons a prefab holds that no field names, wired to a method of its dialog (name, method): the settings' colour button.
        static readonly Dictionary<string, string[]> s_buttons = new Dictionary<string, string[]>
        {
            ["Dialogs/SettingsDialogWeb"] = new[] { "m_b_color", "color" }, ["Dialogs/SettingsDialogMobile"] = new[] { "m_b_color", "color" },
        };

        // Button fields that are the prefab's own button, as its missing file would show: a unit cell is pressed where it shows.
        static readonly Dictionary<string, string> s_own = new Dictionary<string, string>
        {
            ["UIItems/UnitCell"] = "buy_btn", ["UIItems/UpgradeUnitCell"] = "buy_btn",
        };

        // Serialized fields a prefab lacks, as its missing file would show (the code tests them before use):
        // the web settings dialog has none of the mobile sign-in buttons.
        static readonly Dictionary<string, string[]> s_absent = new Dictionary<string, string[]>
        {
            ["Dialogs/SettingsDialogWeb"] = new[] { "m_fb", "m_b_fb", "m_network", "m_ok_network", "m_b_ok_integration", "m_b_acheiv_gc", "m_b_acheiv_gp" },
        };

        // Components a prefab's child carries that no field of the prefab names (the engine starts them as the child is
        // shown), as its missing file would show: the clan dialog's list-and-search tab.
        static readonly Dictionary<string, Dictionary<string, string>> s_carried = new Dictionary<string, Dictionary<string, string>>
        {
            ["Dialogs/CreateClanDialog"] = new Dictionary<string, string> { ["tabs_panels[1]"] = "ClanListPanel" },
        };

        // Label fields that are an input's own label in the prefab (the clan panel reads the typed text there): field → its input.
        static readonly Dictionary<string, string> s_input_labels = new Dictionary<string, string>
        {
            ["CreateClanPanel.name_lbl"] = "name_input", ["CreateClanPanel.description_lbl"] = "description_input",
        };

        internal static UILabel InputLabel(Component c, string field)
        {
            return s_input_labels.TryGetValue(c.GetType().Name + "." + field, out var input) && c.GetType().GetField(input)?.GetValue(c) is UIInput i ? i.label : null;
        }

        internal static string Carried(GameObject go, string child)
        {
            return go.m_prefab != null && s_carried.TryGetValue(go.m_prefab, out var m) && m.TryGetValue(child, out var c) ? c : null;
        }

        internal static bool Own(GameObject go, string field)
        {
            return go.m_prefab != null && s_own.TryGetValue(go.m_prefab, out var f) && f == field;
        }

        internal static bool Absent(GameObject go, string field)
        {
            return go.m_prefab != null && s_absent.TryGetValue(go.m_prefab, out var a) && Array.IndexOf(a, field) >= 0;
        }

        // The component a prefab carries, as its missing file would say: of the asked kind, the class whose static
        // get_prefab_path() names this path (the game's own link from class to prefab), else the class named as the prefab.
        internal static Type Kind(GameObject go, Type asked)
        {
            if (go.m_prefab == null || asked == null) return asked;
            string key = asked.FullName + "|" + go.m_prefab;
            lock (s_kinds)
            {
                if (s_kinds.TryGetValue(key, out var k)) return k;
                string name = go.m_prefab.Substring(go.m_prefab.LastIndexOf('/') + 1);
                Type byName = null, byPath = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                    {
                        if (t == null || t.IsAbstract || t.ContainsGenericParameters || !asked.IsAssignableFrom(t)) continue;
                        if (t.Name == name || s_named.TryGetValue(go.m_prefab, out var named) && t.Name == named) byName = t;
                        var m = t.GetMethod("get_prefab_path", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                        if (m == null || m.ReturnType != typeof(string)) continue;
                        try { if ((string)m.Invoke(null, null) == go.m_prefab) byPath = t; } catch (Exception) { }
                    }
                }
                return s_kinds[key] = byPath ?? byName ?? asked;
            }
        }

        internal static GameObject Prefab(string name)
        {
            return new GameObject(name, false) { m_placeholder = true, m_asset = true };
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        internal AssetBundle(string name) { m_name = name; }
        public Object mainAsset { get { return Load(m_name, typeof(GameObject)); } }
        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type)
        {
            if (m_destroyed || name == null) return null;
            string key = (type ?? typeof(Object)).FullName + "|" + name;
            if (m_assets.TryGetValue(key, out var o) && Alive(o)) return o;
            o = Placeholders.Make(name, type ?? typeof(Object), null);
            if (!(o is null)) m_assets[key] = o;
            return o;
        }
        public Object LoadAsset(string name) { return Load(name); }
        public Object LoadAsset(string name, Type type) { return Load(name, type); }
        public T LoadAsset<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
        public bool Contains(string name) { return true; }
        public Object[] LoadAll() { return new Object[0]; }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_assets.Values) if (o is GameObject g) EngineLoop.DestroyNow(g); else if (!(o is null)) o.m_destroyed = true;
            m_assets.Clear();
            m_destroyed = true;
        }
    }
}
