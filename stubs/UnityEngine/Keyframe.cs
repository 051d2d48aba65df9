// Stand-in for UnityEngine.Keyframe: a key of an AnimationCurve with tangents.
using System;

namespace UnityEngine {
    [Serializable]
    public struct Keyframe {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value, float inTangent = 0f, float outTangent = 0f) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }
}
