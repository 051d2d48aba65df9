// Stand-in for DG.Tweening.Tweener: a tween that captures its start on first update and writes eased values.
using System;

namespace DG.Tweening {
    public class Tweener : Tween {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener() { }

        internal override void Startup() { if (startup != null) startup(); }
        internal override void Goto(float pos) { apply(Eased(pos)); }
    }
}
