/*
 * Spins the object endlessly around its local Z axis at constant rate; speed 1 takes 100 seconds
 * per turn, speed 2 takes 50.
 */
using DG.Tweening;
using UnityEngine;

public class SimpleRotator : MonoBehaviour
{
    public float speed = 1;

	// Use this for initialization
	void Start ()
    {
        transform.DOLocalRotate(new Vector3(0, 0, 360), 100f / speed, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetRelative().SetLoops(-1);
    }
}
