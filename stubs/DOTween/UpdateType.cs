// Stand-in for DG.Tweening.UpdateType: the frame phase a tween advances in.
namespace DG.Tweening {
    public enum UpdateType { Normal, Late }
}
