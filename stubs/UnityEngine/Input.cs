// Stand-in for the old Input Manager class: key states the host sets (Engine.PressKey /
// ReleaseKey), seen by the scripts frame by frame; axes "Horizontal"/"Vertical" from WASD and the
// arrow keys, button "Jump" from Space.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32,
        A = 97, B = 98, D = 100, R = 114, S = 115, W = 119,
        Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly List<(KeyCode key, bool press)> pending = new List<(KeyCode, bool)>();

        /// <summary>Stand-in only: the host presses a key; scripts see it from the next frame.</summary>
        public static void PressKey(KeyCode key) => pending.Add((key, true));

        /// <summary>Stand-in only: the host releases a key; scripts see it from the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => pending.Add((key, false));

        internal static void NewFrame()
        {
            down.Clear();
            up.Clear();
            foreach (var (key, press) in pending)
            {
                if (press && held.Add(key)) down.Add(key);
                if (!press && held.Remove(key)) up.Add(key);
            }
            pending.Clear();
        }

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pending.Clear(); }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
            if (axisName == "Vertical") return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
            return 0f;
        }
    }
}
