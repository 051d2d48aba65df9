/*
 * Spins the object one full local Y turn in one second at constant speed, then hides it.
 */
using UnityEngine;
using DG.Tweening;

public class GFXLoader : MonoBehaviour {
    void Start() {
        transform.DOLocalRotate(new Vector3(0f, 360f, 0f), 1f, RotateMode.LocalAxisAdd)
            .SetEase(Ease.Linear)
            .OnComplete(() => {
                if (gameObject) {
                    gameObject.SetActive(false);
                }
            });
    }
}
