// Stand-in for UnityEngine.Input, Touch and TouchPhase (state fed by the host between frames): the Unity engine can't be had here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Vector3 s_mouse;
        static readonly bool[] s_buttons = new bool[3], s_buttonDown = new bool[3], s_buttonUp = new bool[3];
        static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_keyDown = new HashSet<KeyCode>(), s_keyUp = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_releaseAtEnd = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static readonly List<Touch> s_touches = new List<Touch>();

        // ---- host setters
        public static void SetMousePosition(Vector3 p) { s_mouse = p; }
        public static void SetMouseButton(int button, bool down)
        {
            if (button < 0 || button > 2 || s_buttons[button] == down) return;
            s_buttons[button] = down;
            if (down) s_buttonDown[button] = true; else s_buttonUp[button] = true;
        }
        public static void PressKey(KeyCode key)
        {
            s_keys.Add(key); s_keyDown.Add(key); s_releaseAtEnd.Add(key);
        }
        public static void SetAxis(string name, float value) { s_axes[name] = value; }

        // ---- game API
        public static Vector3 mousePosition { get { return s_mouse; } }
        /// <summary>
        /// This is always true in this stub, unlike Unity, which reports whether a mouse is
        /// actually detected.
        /// </summary>
        public static bool mousePresent { get { return true; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_buttonDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_buttonUp[button]; }
        public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_keyDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_keyUp.Contains(key); }
        /// <summary>
        /// For all three string overloads, an unknown key name gives false here because TryKey
        /// fails, unlike Unity, which throws an ArgumentException.
        /// </summary>
        public static bool GetKey(string name) { return TryKey(name, out var k) && GetKey(k); }
        public static bool GetKeyDown(string name) { return TryKey(name, out var k) && GetKeyDown(k); }
        public static bool GetKeyUp(string name) { return TryKey(name, out var k) && GetKeyUp(k); }
        static bool TryKey(string name, out KeyCode k)
        {
            k = default(KeyCode);
            if (string.IsNullOrEmpty(name)) return false;
            string n = name.Replace(" ", "");
            if (n.Length == 1 && char.IsDigit(n[0])) n = "Alpha" + n;
            if (n == "esc") n = "Escape";
            return Enum.TryParse(n, true, out k);
        }
        public static bool anyKey { get { return s_keys.Count > 0 || s_buttons[0] || s_buttons[1] || s_buttons[2]; } }
        public static bool anyKeyDown { get { return s_keyDown.Count > 0 || s_buttonDown[0] || s_buttonDown[1] || s_buttonDown[2]; } }
        /// <summary>
        /// An axis that was never set, or was cleared by EndFrame, reads 0 here, unlike Unity,
        /// which throws an ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return s_axes.TryGetValue(axisName, out var v) ? v : 0f; }
        /// <summary>
        /// This returns exactly GetAxis, unlike Unity, where GetAxis smooths keyboard and joystick
        /// input and GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static int touchCount { get { return s_touches.Count; } }
        public static Touch[] touches { get { return s_touches.ToArray(); } }
        public static Touch GetTouch(int index) { return index >= 0 && index < s_touches.Count ? s_touches[index] : default(Touch); }
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
        /// <summary>
        /// This is always empty in this stub, unlike Unity, which returns the characters typed
        /// during the frame.
        /// </summary>
        public static string inputString { get { return ""; } }

        // Clears the one-frame edges; keys pressed with PressKey are released (GetKeyUp true during the following frame).
        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) s_buttonDown[i] = s_buttonUp[i] = false;
            s_keyDown.Clear();
            s_keyUp.Clear();
            foreach (var k in s_releaseAtEnd) { s_keys.Remove(k); s_keyUp.Add(k); }
            s_releaseAtEnd.Clear();
            s_axes.Clear();
        }
        internal static void ResetState()
        {
            s_mouse = Vector3.zero;
            for (int i = 0; i < 3; i++) s_buttons[i] = s_buttonDown[i] = s_buttonUp[i] = false;
            s_keys.Clear(); s_keyDown.Clear(); s_keyUp.Clear(); s_releaseAtEnd.Clear(); s_axes.Clear(); s_touches.Clear();
        }
    }
}
