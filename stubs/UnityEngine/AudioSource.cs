// Stand-in for UnityEngine.AudioSource: plays a clip silently; isPlaying lasts the clip's length in frame time.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        float end = -1f;

        public bool isPlaying => end >= 0f && (loop || Time.time < end);
        // A clip of unknown (zero) length plays until stopped.
        public void Play() => end = !clip ? -1f : clip.length > 0f ? Time.time + clip.length / System.Math.Max(System.Math.Abs(pitch), 0.01f) : float.MaxValue;
        public void Stop() => end = -1f;
    }
}
