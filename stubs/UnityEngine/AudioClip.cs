// Stand-in for UnityEngine.AudioClip: a named sound asset with a length.
namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; set; }
    }
}
