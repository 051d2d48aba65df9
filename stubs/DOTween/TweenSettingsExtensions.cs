// Stand-in for DG.Tweening.TweenSettingsExtensions: chainable tween settings and Sequence.Append.
using System;
using UnityEngine;

namespace DG.Tweening {
    /// <summary>
    /// SetLoops has no LoopType argument here, so every loop restarts; DOTween can also loop Yoyo
    /// or Incremental.
    /// </summary>
    public static class TweenSettingsExtensions {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.curve = animCurve; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween { t.updateType = updateType; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(1, loops); return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        // The tween's delay becomes sequence time.
        public static Sequence Append(this Sequence s, Tween t) {
            t.sequenced = true;
            t.at = s.duration + t.delay;
            t.delay = 0;
            s.items.Add(t);
            s.duration = t.at + t.Full;
            return s;
        }
    }
}
