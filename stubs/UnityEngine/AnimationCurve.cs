// Stand-in for UnityEngine.AnimationCurve: keys evaluated as cubic Hermite segments, clamped outside.
using System;

namespace UnityEngine {
    /// <summary>
    /// Always clamps outside the keys; Unity's curve also honours preWrapMode and postWrapMode,
    /// absent here.
    /// </summary>
    [Serializable]
    public class AnimationCurve {
        public Keyframe[] keys;

        public AnimationCurve() => keys = new Keyframe[0];
        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        public float Evaluate(float time) {
            if (keys.Length == 0) return 0f;
            int i = 0;
            while (i < keys.Length && keys[i].time < time) i++;
            if (i == 0 || i == keys.Length) return keys[Math.Max(i - 1, 0)].value;
            Keyframe a = keys[i - 1], b = keys[i];
            float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (3 * t2 - 2 * t3) * b.value + (t3 - t2) * dt * b.inTangent;
        }

        public static AnimationCurve Linear(float t0, float v0, float t1, float v1) {
            float s = (v1 - v0) / (t1 - t0);
            return new AnimationCurve(new Keyframe(t0, v0, 0, s), new Keyframe(t1, v1, s, 0));
        }
    }
}
