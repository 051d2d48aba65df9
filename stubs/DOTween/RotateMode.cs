// Stand-in for DG.Tweening.RotateMode: how DOLocalRotate turns.
namespace DG.Tweening {
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }
}
