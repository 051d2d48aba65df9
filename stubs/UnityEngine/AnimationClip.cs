// Stand-in for UnityEngine.AnimationClip: a named clip asset.
namespace UnityEngine {
    public class AnimationClip : Object {}
}
