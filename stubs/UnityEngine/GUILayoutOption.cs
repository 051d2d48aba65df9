// Stand-in for UnityEngine.GUILayoutOption: the option type in GUILayout's signatures (no caller passes one).
namespace UnityEngine {
    public sealed class GUILayoutOption {}
}
