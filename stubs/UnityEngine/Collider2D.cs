// Stand-in for UnityEngine.Collider2D: 2D collider (trigger flag, material, offset); its world shape is a box
// (Core half size) rounded by a radius (Round), which covers boxes and circles.
using System;

namespace UnityEngine {
    public abstract class Collider2D : Behaviour {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
        internal Vector2 Center { get { return (Vector2)transform.position + (Vector2)Vector3.Scale(transform.lossyScale, offset); } }
        internal virtual Vector2 Core { get { return Vector2.zero; } }
        internal virtual float Round { get { return 0; } }
        public Bounds bounds { get { return new Bounds(new Vector3(Center.x, Center.y, transform.position.z), (Core + Vector2.one * Round) * 2); } }

        public bool OverlapPoint(Vector2 point) { return Beyond(point - Center, Core).magnitude <= Round; }

        // How far d lies outside the box of half size e (zero inside).
        internal static Vector2 Beyond(Vector2 d, Vector2 e) { return d - new Vector2(Math.Clamp(d.x, -e.x, e.x), Math.Clamp(d.y, -e.y, e.y)); }
    }
}
