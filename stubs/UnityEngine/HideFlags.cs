// Stand-in for UnityEngine.HideFlags: editor visibility flags (recorded only).
namespace UnityEngine {
    public enum HideFlags { None = 0, DontSave = 52 }
}
