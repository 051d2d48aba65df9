// Stand-in for DG.Tweening.ShortcutExtensions: DOLocalRotate on Transform and DOColor on Material.
using System;
using UnityEngine;

namespace DG.Tweening {
    /// <summary>
    /// Builds rotation and colour tweens through DOTween.Make; unlike DOTween, where
    /// DOLocalRotate's mode is optional and defaults to Fast, the mode must be given here.
    /// </summary>
    public static class ShortcutExtensions {
        // FastBeyond360 turns the full amount, LocalAxisAdd turns by endValue about the local axes (always relative).
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) {
            bool add = mode == RotateMode.LocalAxisAdd;
            Quaternion q0 = Quaternion.identity;
            return DOTween.Make(duration, target, () => {
                q0 = target.localRotation;
                return add ? Vector3.zero : target.localEulerAngles;
            }, v => target.localRotation = add ? q0 * Quaternion.Euler(v) : Quaternion.Euler(v), endValue,
                (a, b, e) => a + (b - a) * e, (a, b) => a + b);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration) {
            return Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration) {
            return Colour(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration);
        }

        static Tweener Colour(Material target, Func<Color> get, Action<Color> set, Color end, float duration) {
            return DOTween.Make(duration, target, get, set, end, (a, b, e) => a + (b - a) * e, (a, b) => a + b);
        }
    }
}
