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

        public static void BeginArea(Rect screenRect) { groups.Push(new Group { x = screenRect.x, top = screenRect.y, y = screenRect.y, width = screenRect.width, area = true }); }
        public static void EndArea() { End(); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) {
            Group p = groups.Peek();
            groups.Push(new Group { x = p.x, top = p.y, y = p.y, width = p.width });
            return scrollPosition;
        }

        public static void EndScrollView() { End(); }

        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Add("Box", Next(text), text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press("Button", Next(text), text); }

        static void End() {
            if (groups.Count < 2) return;
            Group g = groups.Pop();
            if (!g.area) groups.Peek().y += g.y - g.top;
        }

        // Full width of the group, 14 px a text line.
        static Rect Next(string text) {
            Group g = groups.Peek();
            float h = 8 + 14 * (text ?? "").Split('\n').Length;
            g.y += h + 4;
            return new Rect(g.x, g.y - h - 4, g.width, h);
        }
    }
}
