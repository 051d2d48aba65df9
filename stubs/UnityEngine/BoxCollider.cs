// Stand-in for UnityEngine.BoxCollider: a box (center, size) in its transform's space; bounds enclose it when rotated.
using System;

namespace UnityEngine {
    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds {
            get {
                Transform t = transform;
                Vector3 s = Vector3.Scale(t.lossyScale, size) / 2;
                Vector3 a = t.rotation * new Vector3(s.x, 0, 0), b = t.rotation * new Vector3(0, s.y, 0), c = t.rotation * new Vector3(0, 0, s.z);
                Vector3 e = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
                return new Bounds(t.TransformPoint(center), e * 2);
            }
        }
    }
}
