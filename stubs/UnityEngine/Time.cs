// Stand-in for UnityEngine.Time: frame time advancing a fixed 1/60 s per frame.
namespace UnityEngine {
    public static class Time {
        internal static bool inFixed;
        static double t, rt;

        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => inFixed ? fixedDeltaTime : timeScale / 60f;
        public static float time => (float)t;
        public static float realtimeSinceStartup => (float)rt;
        public static int frameCount { get; private set; }

        internal static void Advance() {
            t += timeScale / 60.0;
            rt += 1 / 60.0;
            frameCount++;
        }
        internal static void Reset() {
            t = rt = frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
