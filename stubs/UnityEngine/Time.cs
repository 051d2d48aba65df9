// Stand-in for UnityEngine.Time: frame time advancing a fixed 1/60 s per frame.
namespace UnityEngine {
    public static class Time {
        internal static bool inFixed;
        static double t;

        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => inFixed ? fixedDeltaTime : 1f / 60;
        public static float time => (float)t;
        /// <summary>
        /// Equals frame time in this stub, unlike Unity, which reports real elapsed time.
        /// </summary>
        public static float realtimeSinceStartup => (float)t;
        public static int frameCount { get; private set; }

        internal static void Advance() {
            t += 1 / 60.0;
            frameCount++;
        }
        internal static void Reset() => t = frameCount = 0;
    }
}
