// Stand-in for UnityEngine.GUILayoutOption: a fixed width or height for a GUILayout control.
namespace UnityEngine {
    public sealed class GUILayoutOption {
        internal bool height;
        internal float value;
    }
}
