// Stand-in for UnityEngine.Physics2D: gravity and the 2D step (moves bodies, pushes them out of colliders,
// reflects velocity by bounciness, sends collision messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Physics2D {
        /// <summary>
        /// Gravity is fixed here, while Unity's Physics2D.gravity can be assigned.
        /// </summary>
        public static readonly Vector2 gravity = new Vector2(0, -9.81f);

        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            Engine.FixedStep += Step;
            Engine.Resetting += () => contacts.Clear();
        }

        static List<Collider2D> Live() { return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList(); }

        public static Collider2D OverlapPoint(Vector2 point) { return Live().FirstOrDefault(c => c.OverlapPoint(point)); }

        static void Step() {
            float dt = Time.fixedDeltaTime;
            var bodies = Object.FindObjectsOfType<Rigidbody2D>().Where(r => r.Integrate(dt)).ToList();
            // Sub-steps of at most 5 cm keep fast bodies from passing through thin colliders.
            int n = Math.Min(20, 1 + (int)(bodies.Select(r => r.velocity.magnitude).DefaultIfEmpty().Max() * dt / 0.05f));
            List<Collider2D> cols = Live();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // With the fastest body at 30 units per second and dt 0.02, n is 1 + 12 = 13
            // sub-steps, and it is never more than 20.
            for (int s = 0; s < n; s++) {
                foreach (Rigidbody2D r in bodies) r.position += r.velocity * (dt / n);
                for (int i = 0; i < cols.Count; i++)
                    for (int j = i + 1; j < cols.Count; j++) Pair(cols[i], cols[j], now);
            }
            // Only Enter and Exit messages are sent. Unity also sends OnCollisionStay2D while a
            // contact lasts.
            var sends = now.Where(k => !contacts.Contains(k)).Select(k => ("Enter2D", k.Item1, k.Item2))
                .Concat(contacts.Where(k => !now.Contains(k) && k.Item1 && k.Item2).Select(k => ("Exit2D", k.Item1, k.Item2))).ToList();
            contacts = now;
            foreach ((string m, Collider2D a, Collider2D b) in sends) {
                Engine.SendMessageToObject(a.gameObject, "OnCollision" + m, new Collision2D { collider = b });
                Engine.SendMessageToObject(b.gameObject, "OnCollision" + m, new Collision2D { collider = a });
            }
        }

        static void Pair(Collider2D a, Collider2D b, HashSet<(Collider2D, Collider2D)> now) {
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool da = ra && ra.bodyType == RigidbodyType2D.Dynamic, db = rb && rb.bodyType == RigidbodyType2D.Dynamic;
            if (ra && ra == rb || !da && !db || !Touch(a, b, out Vector2 nrm, out float pen)) return;
            Vector2 va = ra ? ra.velocity : Vector2.zero, vb = rb ? rb.velocity : Vector2.zero;
            now.Add((a, b));
            // Push apart by inverse mass (static and kinematic weigh infinitely), then reflect the closing speed.
            float ia = da ? 1 / ra.mass : 0, ib = db ? 1 / rb.mass : 0, sum = ia + ib, vn = Vector2.Dot(va - vb, nrm);
            if (da) ra.position += nrm * (pen * ia / sum);
            if (db) rb.position -= nrm * (pen * ib / sum);
            if (vn >= 0) return;
            // Only velocity along the normal changes. The material's friction is not used, while
            // Unity also applies friction along the contact.
            float j = -(1 + Math.Max(Bounce(a), Bounce(b))) * vn / sum;
            if (da) ra.velocity = va + nrm * (j * ia);
            if (db) rb.velocity = vb - nrm * (j * ib);
        }

        static float Bounce(Collider2D c) { return c.sharedMaterial ? c.sharedMaterial.bounciness : 0; }

        // Overlap of two rounded boxes: n is the unit normal from b to a, pen the depth.
        static bool Touch(Collider2D a, Collider2D b, out Vector2 n, out float pen) {
            Vector2 d = a.Center - b.Center, e = a.Core + b.Core, k = Collider2D.Beyond(d, e);
            float r = a.Round + b.Round, px = e.x - Math.Abs(d.x), py = e.y - Math.Abs(d.y);
            bool inside = k == Vector2.zero;
            n = !inside ? k.normalized : px < py ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
            pen = inside ? r + Math.Min(px, py) : r - k.magnitude;
            return pen > 0;
        }
    }
}
