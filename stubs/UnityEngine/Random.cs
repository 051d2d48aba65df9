// Stand-in for UnityEngine.Random: a seedable System.Random with Unity's range rules.
namespace UnityEngine {
    public static class Random {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);
        public static float value => Range(0f, 1f);
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * rng.Next((1 << 24) + 1) / (float)(1 << 24);
    }
}
