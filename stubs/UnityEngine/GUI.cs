// Stand-in for the Unity engine: immediate-mode GUI without a renderer. Each control records a
// line into Engine.Drawn; a button or toggle takes this frame's click when it lies in its rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>One thing the last frame drew: kind, text, screen rect and texture name.</summary>
    public struct DrawCall
    {
        public string Kind, Text, Texture;
        public Rect Rect;
        public override string ToString()
        {
            return Kind + " " + Rect + (string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"") + (Texture == null ? "" : " [" + Texture + "]");
        }
    }

    public static class GUI
    {
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;
        static Vector2? click;

        internal static void BeginFrame(Vector2? frameClick)
        {
            click = frameClick;
            groups.Clear();
            offset = Vector2.zero;
        }

        static Rect Offset(Rect rect) { return new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height); }

        static Rect Record(string kind, Rect rect, string text, Texture texture)
        {
            Rect r = Offset(rect);
            Engine.Drawn.Add(new DrawCall { Kind = kind, Rect = r, Text = text, Texture = texture ? texture.name : null });
            return r;
        }

        static bool Take(Rect r)
        {
            if (click == null || !r.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Take(Record("Button", position, text, style.normal.background));
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            if (Take(Offset(position))) value = !value;
            Record("Toggle", position, value ? "on" : "off", style.normal.background);
            return value;
        }

        /// <summary>
        /// The style is ignored in this stub, so a label records no background texture, whereas
        /// Unity draws the style's normal background behind a label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null); }

        /// <summary>A null texture is skipped with a warning, as Unity does.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            if (image) Record("Texture", position, null, image);
            else Engine.Warn("DrawTexture: texture is null");
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }
        public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
    }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    /// <summary>
    /// An empty class in this stub; Unity's GUISkin holds the styles for each kind of control.
    /// </summary>
    public class GUISkin : Object { }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Texture : Object { }
    public class Texture2D : Texture { }
}
