// Stand-in for DG.Tweening.TweenExtensions: IsActive and Kill.
namespace DG.Tweening {
    public static class TweenExtensions {
        public static bool IsActive(this Tween t) { return !t.killed; }

        public static void Kill(this Tween t) { t.killed = true; }
    }
}
