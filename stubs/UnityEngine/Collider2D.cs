// Stand-in for UnityEngine.Collider2D: 2D collider with a bounce material; its world shape is a box
// (Core half size) rounded by a radius (Round), which covers boxes and circles.
using System;

namespace UnityEngine {
    public abstract class Collider2D : Behaviour {
        public PhysicsMaterial2D sharedMaterial;

        public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
        internal Vector2 Center { get { return transform.position; } }
        internal virtual Vector2 Core { get { return Vector2.zero; } }
        internal virtual float Round { get { return 0; } }

        public bool OverlapPoint(Vector2 point) { return Beyond(point - Center, Core).magnitude <= Round; }

        // How far d lies outside the box of half size e (zero inside).
        internal static Vector2 Beyond(Vector2 d, Vector2 e) { return d - new Vector2(Math.Clamp(d.x, -e.x, e.x), Math.Clamp(d.y, -e.y, e.y)); }
    }
}
