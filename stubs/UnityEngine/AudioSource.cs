// Stand-in for UnityEngine.AudioSource: plays its clip silently; clips have no length here, so it plays on.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip;
    }
}
