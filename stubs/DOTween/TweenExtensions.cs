// Stand-in for DG.Tweening.TweenExtensions: IsActive and Kill (optionally completing first).
namespace DG.Tweening {
    public static class TweenExtensions {
        public static bool IsActive(this Tween t) { return !t.killed; }

        public static void Kill(this Tween t, bool complete = false) {
            if (t.killed) return;
            t.killed = true;
            if (complete) { t.GotoTotal(t.Full); t.Finish(); }
        }
    }
}
