// Stand-in for UnityEngine.BoxCollider2D: an axis-aligned box of the given size, scaled by its transform.
using System;

namespace UnityEngine {
    public class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;

        internal override Vector2 Core {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }
}
