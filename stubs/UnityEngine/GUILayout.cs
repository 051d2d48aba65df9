// Stand-in for UnityEngine.GUILayout: automatic-layout IMGUI controls stacked down the current area, recorded like GUI's.
using System.Collections.Generic;

namespace UnityEngine {
    public class GUILayout {
        // A vertical group: left edge, width, top and cursor; areas are placed absolutely.
        sealed class Group { public float x, width, top, y; public bool area; }

        static readonly Stack<Group> groups = new Stack<Group>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() { Restart(); Engine.BeforeGUI += Restart; }

        static void Restart() { groups.Clear(); groups.Push(new Group { width = Screen.width, area = true }); }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption { value = width }; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = true, value = height }; }

        public static void BeginArea(Rect screenRect) { groups.Push(new Group { x = screenRect.x, top = screenRect.y, y = screenRect.y, width = screenRect.width, area = true }); }
        public static void EndArea() { End(); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) {
            Group p = groups.Peek();
            groups.Push(new Group { x = p.x, top = p.y, y = p.y, width = p.width });
            return scrollPosition;
        }

        public static void EndScrollView() { End(); }

        public static void Box(string text, params GUILayoutOption[] options) { GUI.Add("Box", Next(text, options), text); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Box(text, options); }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Add("Label", Next(text, options), text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press("Button", Next(text, options), text); }

        static void End() {
            if (groups.Count < 2) return;
            Group g = groups.Pop();
            if (!g.area) groups.Peek().y += g.y - g.top;
        }

        // Full width of the group, 14 px a text line unless an option says otherwise.
        static Rect Next(string text, GUILayoutOption[] options) {
            Group g = groups.Peek();
            float w = g.width, h = 8 + 14 * (text ?? "").Split('\n').Length;
            foreach (GUILayoutOption o in options)
                if (o.height) h = o.value; else w = o.value;
            g.y += h + 4;
            return new Rect(g.x, g.y - h - 4, w, h);
        }
    }
}
