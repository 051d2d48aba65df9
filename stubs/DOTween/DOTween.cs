// Stand-in for DG.Tweening.DOTween: creates tweens and advances them in the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
    public static class DOTween {
        static readonly List<Tween> tweens = new List<Tween>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook() {
            Engine.AfterUpdate += () => Run(UpdateType.Normal);
            Engine.AfterLateUpdate += () => Run(UpdateType.Late);
            Engine.Resetting += tweens.Clear;
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) {
            return Make(duration, setter.Target as UnityEngine.Object, () => startValue, x => setter(x), endValue, (a, b, e) => a + (b - a) * e, (a, b) => a + b);
        }

        public static Sequence Sequence() {
            var s = new Sequence();
            tweens.Add(s);
            return s;
        }

        // From get() (read when the tween starts) to end, or to get() + end when relative.
        internal static Tweener Make<V>(float duration, UnityEngine.Object target, Func<V> get, Action<V> set, V end, Func<V, V, float, V> lerp, Func<V, V, V> add) {
            var t = new Tweener { duration = duration, target = target };
            V from = default, to = end;
            t.startup = () => { from = get(); if (t.relative) to = add(from, end); };
            t.apply = e => set(e == 1f ? to : lerp(from, to, e));
            tweens.Add(t);
            return t;
        }

        // As in DOTween's safe mode, a tween whose target is destroyed or whose setter throws is killed.
        static void Run(UpdateType type) {
            foreach (var t in tweens.ToArray()) {
                if (t.killed || t.sequenced || t.updateType != type) continue;
                if (!ReferenceEquals(t.target, null) && !t.target) { t.killed = true; continue; }
                try { t.Advance(Time.deltaTime); } catch (Exception e) { t.killed = true; Debug.LogWarning("DOTween: tween killed: " + e.Message); }
            }
            tweens.RemoveAll(t => t.killed || t.sequenced);
        }
    }
}
