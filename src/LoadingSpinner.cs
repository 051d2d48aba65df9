using UnityEngine;
using DG.Tweening;

public class LoadingSpinner : MonoBehaviour
{
    public Transform down;
    // Start is called before the first frame update
    void Start()
    {
        // SetRelative with FastBeyond360 adds a full 360° turn every 0.3 s. Without it the target
        // equals the start angle and nothing spins. SetLoops(-1) repeats it forever.
        down.DOLocalRotate(new Vector3(0, 0, 360), 0.3f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear).SetRelative();
    }
}
