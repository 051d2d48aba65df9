// Stand-in for DG.Tweening.DOSetter: the setter a virtual tween writes its value to.
namespace DG.Tweening {
    public delegate void DOSetter<T>(T pNewValue);
}
