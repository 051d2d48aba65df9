// Stand-in for UnityEngine.CircleCollider2D: a circle scaled by the larger of its transform's x and y scales.
using System;

namespace UnityEngine {
    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;

        internal override float Round {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
    }
}
