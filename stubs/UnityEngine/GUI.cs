// Stand-in for the Unity engine: the immediate-mode GUI and GL. Nothing is drawn (there is no
// renderer); every control is recorded for the host, and a button takes the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
    }

    public static class GUI
    {
        internal static readonly List<GuiControl> drawn = new List<GuiControl>();
        internal static Vector2? pendingClick;
        internal static string pendingText;
        static Vector2? click;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;

        public static bool Button(Rect position, string text, GUIStyle style) => Press(position, text);

        public static bool Button(Rect position, Texture image, GUIStyle style) => Press(position, image?.name);

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text);

        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, image?.name);

        public static string TextField(Rect position, string text, int maxLength)
        {
            // Typed text goes to the first TextField drawn after it arrives, whether or not that
            // field has focus. Unity feeds keys only to the field with keyboard focus.
            text += pendingText;
            pendingText = null;
            if (text.Length > maxLength)
                text = text.Substring(0, maxLength);
            Record("TextField", position, text);
            return text;
        }

        internal static void BeginFrame()
        {
            click = pendingClick;
            pendingClick = null;
        }

        static bool Press(Rect r, string text)
        {
            Record("Button", r, text);
            var min = matrix.MultiplyPoint(new Vector3(r.x, r.y));
            var max = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
            if (click is Vector2 c && c.x >= min.x && c.x < max.x && c.y >= min.y && c.y < max.y)
            {
                click = null;
                return true;
            }
            return false;
        }

        static void Record(string kind, Rect r, string text) => drawn.Add(new GuiControl { Kind = kind, Rect = r, Text = text });
    }

    public static class GL
    {
        public const int LINES = 1;

        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
    }
}
