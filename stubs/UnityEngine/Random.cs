// Stand-in for UnityEngine.Random: System.Random with Unity's integer range rule.
namespace UnityEngine {
    public static class Random {
        static readonly System.Random rng = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
    }
}
