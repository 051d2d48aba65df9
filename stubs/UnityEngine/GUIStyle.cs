// Stand-in for UnityEngine.GUIStyle: a named IMGUI style (alignment, text colour); a string converts to the named style.
namespace UnityEngine {
    public class GUIStyle {
        public string name = "";
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other) {
            name = other.name;
            alignment = other.alignment;
            normal.textColor = other.normal.textColor;
        }

        public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
    }
}
