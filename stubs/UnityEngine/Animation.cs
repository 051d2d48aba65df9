// Stand-in for UnityEngine.Animation: legacy animation player recording what plays.
namespace UnityEngine {
    public class Animation : Behaviour {
        public bool isPlaying { get; private set; }
        public bool Play() => isPlaying = true;
    }
}
