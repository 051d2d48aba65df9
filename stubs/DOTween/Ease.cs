// Stand-in for DG.Tweening.Ease: the eases used (OutQuad is DOTween's default).
namespace DG.Tweening {
    public enum Ease { Linear = 1, InOutSine = 4, OutQuad = 6 }
}
