// Stand-in for UnityEngine.Space: the frame of Transform.Rotate/Translate.
namespace UnityEngine {
    public enum Space { World, Self }
}
