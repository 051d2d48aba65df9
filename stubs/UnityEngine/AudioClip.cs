// Stand-in for UnityEngine.AudioClip: a named sound asset.
namespace UnityEngine {
    public class AudioClip : Object {}
}
