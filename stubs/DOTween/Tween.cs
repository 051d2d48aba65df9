// Stand-in for DG.Tweening.Tween: timing shared by tweens and sequences (delay, restart loops, ease, completion).
using System;
using UnityEngine;

namespace DG.Tweening {
    /// <summary>
    /// Any Ease other than Linear or InOutSine is eased as OutQuad in Eased; DOTween gives each
    /// Ease its own curve.
    /// </summary>
    public abstract class Tween {
        internal float duration, delay, at;
        internal double elapsed;
        internal int loops = 1;
        internal bool relative, started, killed, sequenced;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal UpdateType updateType;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;

        internal float Full => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal virtual void Startup() { }
        internal abstract void Goto(float pos);

        // Applies the state 'total' seconds in, all loops counted.
        internal void GotoTotal(double total) {
            if (!started) { started = true; Startup(); }
            Goto(total >= Full ? duration : duration > 0 ? (float)(total % duration) : 0f);
        }

        internal void Advance(float dt) {
            if (delay > 0) {
                if ((delay -= dt) > 0) return;
                dt = -delay;
                delay = 0;
            }
            elapsed += dt;
            if (elapsed < Full) { GotoTotal(elapsed); return; }
            GotoTotal(Full);
            killed = true;
            onComplete?.Invoke();
        }

        internal float Eased(float pos) {
            float x = duration > 0 ? Math.Min(pos / duration, 1f) : 1f;
            if (curve != null) return curve.Evaluate(x * (curve.keys.Length > 0 ? curve.keys[^1].time : 1f)); // curve spans its own time
            if (ease == Ease.Linear) return x;
            if (ease == Ease.InOutSine) return -0.5f * ((float)Math.Cos(Math.PI * x) - 1f);
            return 1f - (1f - x) * (1f - x);
        }
    }
}
