// Stand-in for UnityEngine.Collider: 3D collider with world bounds; sends OnTriggerEnter/Stay/Exit each physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Derives from Component, so it has no enabled flag unlike Unity's Collider; trigger messages
    /// fire for any overlap of world bounds involving a trigger, without the Rigidbody Unity
    /// requires and without checking exact shapes.
    /// </summary>
    public abstract class Collider : Component {
        public bool isTrigger;
        public abstract Bounds bounds { get; }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            Engine.FixedStep += Step;
            Engine.Resetting += () => touching.Clear();
        }

        static bool Overlap(Bounds a, Bounds b) {
            Vector3 d = a.center - b.center, e = a.extents + b.extents;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }

        static void Step() {
            Collider[] all = FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            var sends = new List<(Collider, Collider, string)>();
            foreach (Collider a in all.Where(c => c.isTrigger))
                foreach (Collider b in all)
                    if (b.gameObject != a.gameObject && !now.Contains((b, a)) && Overlap(a.bounds, b.bounds)) {
                        now.Add((a, b));
                        sends.Add((a, b, touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter"));
                    }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && !now.Contains((b, a)) && a && b) sends.Add((a, b, "OnTriggerExit"));
            touching = now;
            foreach ((Collider a, Collider b, string m) in sends) {
                Engine.SendMessageToObject(a.gameObject, m, b);
                Engine.SendMessageToObject(b.gameObject, m, a);
            }
        }

        // The nearest collider whose bounds the ray o + t*d (t >= 0) meets.
        internal static Collider Pick(Vector3 o, Vector3 d) {
            Collider best = null;
            float bestT = float.MaxValue;
            foreach (Collider c in FindObjectsOfType<Collider>()) {
                Vector3 mn = c.bounds.min, mx = c.bounds.max;
                float t0 = 0, t1 = float.MaxValue;
                if (Slab(o.x, d.x, mn.x, mx.x, ref t0, ref t1) && Slab(o.y, d.y, mn.y, mx.y, ref t0, ref t1)
                    && Slab(o.z, d.z, mn.z, mx.z, ref t0, ref t1) && t0 < bestT) { best = c; bestT = t0; }
            }
            return best;
        }

        static bool Slab(float o, float d, float mn, float mx, ref float t0, ref float t1) {
            if (Math.Abs(d) < 1e-9f) return o >= mn && o <= mx;
            float a = (mn - o) / d, b = (mx - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }
    }
}
