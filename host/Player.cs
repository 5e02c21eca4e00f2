// The player's hands and screen: runs frames in real time, clicks the game's buttons, taps the field, shows the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
    public class Player
    {
        public const float FRAME = 0.02f;
        public bool realtime = true;
        readonly GameObject scene;

        public Player(GameObject scene) { this.scene = scene; }

        /// <summary>Runs the frame loop for the given game seconds (paced to the wall clock unless realtime is off).</summary>
        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds && !EngineLoop.QuitRequested; t += FRAME)
            {
                EngineLoop.Frame(FRAME);
                if (realtime) Thread.Sleep((int)(FRAME * 1000));
            }
        }

        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>One action line; false to stop.</summary>
        public bool Run(string line)
        {
            var a = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            switch (a[0])
            {
                case "wait": Wait(F(a[1])); break;
                case "click": Click(Find(line.Substring(6).Trim())); Wait(FRAME * 3); break;
                case "tap": Tap(new Vector3(F(a[1]), 0, F(a[2].Split(' ')[0]))); break;
                case "drag":
                    var p = line.Substring(5).Split(' ').Select(F).ToArray();
                    Drag(new Vector3(p[0], 0, p[1]), new Vector3(p[2], 0, p[3]));
                    break;
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Wait(FRAME * 3); break;
                case "scroll": Input.SetAxis("Mouse ScrollWheel", F(a[1])); Wait(FRAME * 3); break;
                case "type":
                    var field = Find(a[1]).GetComponent<UIInput>();
                    field.value = a.Length > 2 ? a[2] : "";
                    break;
                case "submit": Find(a[1]).GetComponent<UIInput>().Submit(); Wait(FRAME * 3); break;
                case "send":   // a web page's SendMessage(object, method, text), the text read from a file
                    var m = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    (GameObject.Find(m[1]) ?? throw new Exception("nothing active is named " + m[1])).SendMessage(m[2], System.IO.File.ReadAllText(m[3]));
                    Wait(FRAME * 3);
                    break;
                case "screen": Console.Write(Screen()); break;
                case "quit": EngineLoop.Quit(); return false;
                default: Console.WriteLine("? actions: wait S | click NAME|PATH[#N|=TEXT] | tap X Z | drag X1 Z1 X2 Z2 | key KEYCODE | scroll D | type NAME TEXT | submit NAME | send OBJECT METHOD FILE | screen | quit"); break;
            }
            return true;
        }

        static IEnumerable<Transform> All(Transform t)
        {
            yield return t;
            for (int i = 0; i < t.childCount; i++)
                foreach (var c in All(t.GetChild(i))) yield return c;
        }

        static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

        /// <summary>An active object by name or path suffix; the newest one wins (the top dialog). Of several:
        /// NAME#N is the N-th (from 1, in the order `screen` lists them), NAME=TEXT the one (or the one in the cell) showing TEXT in its labels.</summary>
        public static GameObject Find(string name)
        {
            int eq = name.IndexOf('='), hash = name.LastIndexOf('#'), nth = 0;
            string text = eq > 0 ? name.Substring(eq + 1) : null;
            if (text != null) name = name.Substring(0, eq);
            else if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
            var all = EngineLoop.Roots.Where(r => r.activeInHierarchy).SelectMany(r => All(r.transform))
                .Where(t => t.gameObject.activeInHierarchy && (t.name == name || PathOf(t).EndsWith("/" + name) || PathOf(t) == name))
                .ToList();
            if (text != null)   // the one showing the text, else the button of the cell that shows it
                all = all.Any(t => Shows(t, text)) ? all.Where(t => Shows(t, text)).ToList() : all.Where(t => t.parent != null && Shows(t.parent, text)).ToList();
            var found = nth > 0 ? all.ElementAtOrDefault(nth - 1) : all.LastOrDefault();
            if (found == null) throw new Exception("nothing active is named " + name);
            return found.gameObject;
        }

        static bool Shows(Transform t, string text)
        {
            return All(t).Any(c => c.gameObject.activeInHierarchy && c.gameObject.GetComponents<UILabel>().Any(l => l.enabled && l.text != null && l.text.Contains(text)));
        }

        /// <summary>A finger's click: pressed, held over a few frames, released. An object whose collider the game turned off takes no touch.</summary>
        public static void Click(GameObject go)
        {
            var colliders = go.GetComponents<Collider>();
            if (colliders.Length > 0 && colliders.All(c => !c.enabled)) { Console.WriteLine("click " + PathOf(go.transform) + ": its collider is off, nothing is pressed"); return; }
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            for (int i = 0; i < 3; i++) { EngineLoop.Frame(FRAME); Thread.Sleep((int)(FRAME * 1000)); }
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        static Vector3 ToScreen(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

        /// <summary>A touch of the field at a world point: press, hold a frame, release.</summary>
        public void Tap(Vector3 world)
        {
            Input.SetMousePosition(ToScreen(world));
            Wait(FRAME);
            Input.SetMouseButton(0, true);
            Wait(FRAME * 2);
            Input.SetMouseButton(0, false);
            Wait(FRAME * 3);
        }

        /// <summary>A finger drawn over the screen from one world point to another, as they lay on the screen at its start.</summary>
        public void Drag(Vector3 from, Vector3 to)
        {
            Vector3 a = ToScreen(from), b = ToScreen(to);
            Input.SetMousePosition(a);
            Wait(FRAME);
            Input.SetMouseButton(0, true);
            Wait(0.3f);   // held past the field's click limit (0.25 s), so the game reads a drag, not a tap
            for (int i = 1; i <= 10; i++) { Input.SetMousePosition(Vector3.Lerp(a, b, i / 10f)); Wait(FRAME); }
            Input.SetMouseButton(0, false);
            Wait(FRAME * 3);
        }

        /// <summary>What a player sees: the active UI (dialogs and panels with their labels) and the field's objects.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var root in EngineLoop.Roots.Where(r => r.activeInHierarchy))
            {
                foreach (var t in All(root.transform))
                {
                    if (!t.gameObject.activeInHierarchy) continue;
                    // GetComponents, not GetComponent: asking a placeholder for a component would add it.
                    if (t.gameObject.GetComponents<BaseDialog>().Length > 0)
                        sb.AppendLine("[dialog] " + PathOf(t));
                    foreach (var label in t.gameObject.GetComponents<UILabel>())
                        if (label.enabled && !string.IsNullOrEmpty(label.text))
                            sb.AppendLine("  " + PathOf(t) + ": " + label.text.Replace("\n", " | "));
                }
            }
            var objects = GameObject.Find("objects");
            if (objects != null)
                sb.AppendLine("field: " + string.Join(", ", All(objects.transform).Skip(1).Where(t => t.parent == objects.transform)
                    .Select(t => t.name + "@" + t.position.x.ToString("0") + "," + t.position.z.ToString("0"))));
            return sb.ToString();
        }
    }
}
