// Stand-in for the Unity engine: Input, fed each frame by the host through Engine, with the
// virtual buttons mapped to keys by a small settings table.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        A = 97,
        B = 98,
        D = 100,
        W = 119,
        UpArrow = 273,
        RightArrow = 275,
        LeftArrow = 276
    }

    /// <summary>
    /// Unity's TouchPhase also has Ended and Canceled, which this stub lacks.
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2
    }

    public struct Touch
    {
        /// <summary>
        /// Screen pixels, y measured from the bottom.
        /// </summary>
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// The virtual buttons and the keys that press them.
        /// </summary>
        internal static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            { "GoLeft", new[] { KeyCode.LeftArrow, KeyCode.A } },
            { "GoRight", new[] { KeyCode.RightArrow, KeyCode.D } },
            { "Jump", new[] { KeyCode.UpArrow, KeyCode.W, KeyCode.Space } },
            { "Cancel", new[] { KeyCode.Escape } },
        };

        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static bool mouseDown;
        internal static bool mouseHeld;
        internal static Touch[] currentTouches = new Touch[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetButtonDown(string button)
        {
            return buttons[button].Any(down.Contains);
        }

        public static bool GetButton(string button)
        {
            return buttons[button].Any(held.Contains);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is modelled here; buttons 1 and 2 always read false, unlike Unity.
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool anyKey
        {
            get { return held.Count > 0 || mouseHeld; }
        }

        public static bool anyKeyDown
        {
            get { return down.Count > 0 || mouseDown; }
        }

        public static Touch[] touches
        {
            get { return currentTouches; }
        }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }
    }
}
