// Stand-in for UnityEngine.ParticleSystem: play state without particles.
namespace UnityEngine {
    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}
