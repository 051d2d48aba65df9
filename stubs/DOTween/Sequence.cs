// Stand-in for DG.Tweening.Sequence: plays appended tweens one after another on its own timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening {
    public sealed class Sequence : Tween {
        internal readonly List<Tween> items = new List<Tween>();

        internal Sequence() { ease = Ease.Linear; }

        internal override void Goto(float pos) {
            float p = duration > 0 ? Eased(pos) * duration : pos;
            foreach (var t in items) {
                double local = p - t.at;
                if (local < 0 && !t.started) continue;
                t.GotoTotal(Math.Max(0, Math.Min(local, t.Full)));
            }
        }
    }
}
