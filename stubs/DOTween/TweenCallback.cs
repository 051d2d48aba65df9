// Stand-in for DG.Tweening.TweenCallback: a tween's completion callback.
namespace DG.Tweening {
    public delegate void TweenCallback();
}
