// Stand-in for the Unity engine: immediate-mode GUI that records what is drawn each frame and
// hit-tests this frame's click against the buttons.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// One thing drawn this frame: its kind (Label, Box, Button, TextField), place, text,
        /// style name and the GUI.color alpha it was drawn with.
        /// </summary>
        public class Drawn
        {
            public string kind;
            public Rect rect;
            public string text;
            public string style;
            public float alpha;
        }

        public static Color color = new Color(1, 1, 1, 1);
        internal static List<Drawn> drawing = new List<Drawn>();
        internal static Vector2? click;
        internal static string typed = string.Empty;

        private static void Record(string kind, Rect rect, string text, GUIStyle style)
        {
            drawing.Add(new Drawn { kind = kind, rect = rect, text = text, style = style.name, alpha = color.a });
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("Label", position, text, style);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Record("Box", position, text, style);
        }

        /// <summary>
        /// True when this frame's click (the release of the mouse button) falls inside.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, style);
            return click.HasValue && position.Contains(click.Value);
        }

        /// <summary>
        /// Adds the text typed this frame, up to maxLength characters.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            text += typed;
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            Record("TextField", position, text, style);
            return text;
        }
    }
}
