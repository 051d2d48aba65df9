// Stand-in for DG.Tweening.RotateMode: how DOLocalRotate turns.
namespace DG.Tweening {
    public enum RotateMode { FastBeyond360, LocalAxisAdd }
}
