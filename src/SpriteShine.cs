/*
 * Endlessly sweeps the underlay material's _Progress value from 0 to 1 over time seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpriteShine : MonoBehaviour
{
    public SpriteRenderer underlay;

    public float time = 1;
    public float interval = 5;


    // Use this for initialization
    void Start ()
    {
        var sequence = DOTween.Sequence();

        // The delay sits inside the looped sequence, so each cycle waits interval seconds first;
        // the defaults give a 6-second cycle.
        sequence.Append(DOTween.To(Shine, 0, 1, time).SetDelay(interval));

        sequence.SetLoops(-1);
    }

    void Shine(float progress)
    {
        underlay.material.SetFloat("_Progress", progress);
    }


}
