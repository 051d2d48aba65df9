/*
 * Combines several body-pitch contributions into one tilt applied each LateUpdate. Slot 0 of vals
 * holds the rev offset, eased toward the rev curve while revving and tweened back to zero
 * afterwards; start, shift and nitro each append their own slot that a tween fills from its curve.
 * TotalVal adds all slots, clamps the sum to plus or minus tiltMax, and LateUpdate adds it to the
 * initial X tilt before calling CarModel.TiltBody. Init must run before any rev call, since it
 * creates slot 0 and stores the car.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarModelAnimation : MonoBehaviour
{
    public CarModel carModel;
    public DataGroup rev;
    public DataGroup revInteria;
    private Tweener revInteriaTween;
    public DataGroup start;
    public DataGroup shift;
    public DataGroup nitro;
    public DataGroup bodyBobbing;
    private bool bobbingEnabled;
    private Tweener bobbingTween;
    private Vector3 initialBodyTilt;
    private Vector3 currentBodyTilt;
    private float initialY;
    private float currentY;
    public float tiltMax;
    private float lastRpm;
    private bool wasRevvingUp;

    /// <summary>
    /// One tunable motion: a shape curve, a duration and a scale applied to the curve.
    /// </summary>
    [Serializable]
    public class DataGroup
    {
        public AnimationCurve curve;
        public float time;
        public float amplitude;

        public float ValueAt(float progress)
        {
            // With a curve value of 0.5 at this progress and amplitude 8, the result is 4.
            return curve.Evaluate(progress) * amplitude;
        }
    }

    private List<float> vals = new List<float>();

    public void Init(CarModel carModel)
    {
        vals.Add(0);

        this.carModel = carModel;
        initialBodyTilt = currentBodyTilt = carModel.bodyGroup.localEulerAngles;
        initialY = carModel.bodyGroup.localPosition.y;
    }

    public void SetForRevUp(float rpmProgress)
    {
        if (!wasRevvingUp)
        {
            if (revInteriaTween != null && revInteriaTween.IsActive())
            {
                revInteriaTween.Kill();
            }
        }

        // Eases toward the target instead of jumping; at 60 fps the factor is about 0.067, closing
        // roughly 6.7% of the gap each call.
        vals[0] = Mathf.Lerp(vals[0], rev.ValueAt(rpmProgress), Time.deltaTime * 4);
        wasRevvingUp = true;
    }

    public void SetForRevDown(float rpmProgress)
    {
        if (wasRevvingUp)
        {
            if (revInteriaTween != null && revInteriaTween.IsActive())
            {
                revInteriaTween.Kill();
            }
            // Runs once per switch from revving up, easing slot 0 from its current value to zero
            // over revInteria.time with revInteria.curve as the ease.
            revInteriaTween = DOTween.To((x) => { vals[0] = x; }, vals[0], 0, revInteria.time)
                .SetEase(revInteria.curve);
            wasRevvingUp = false;
        }
    }

    public void SetForStart()
    {
        // Slots are never removed, so a finished tween leaves its curve value at 1 times the
        // amplitude in its slot, and that value keeps counting toward the total.
        vals.Add(0);
        int valIndex = vals.Count - 1;

        DOTween.To((x) =>
        {
            vals[valIndex] = start.ValueAt(x);
        }, 0, 1, start.time);

        revInteriaTween = DOTween.To((x) =>
        {
            // Stored in revInteriaTween, so the next SetForRevUp kills it instead of both writing
            // vals[0].
            vals[0] = x;
        }, vals[0], 0, rev.time)
            .SetEase(Ease.InOutSine);
        wasRevvingUp = false;
    }

    public void SetForNitro()
    {
        vals.Add(0);
        int valIndex = vals.Count - 1;

        DOTween.To(delegate (float x)
        {
            vals[valIndex] = nitro.ValueAt(x);
        }, 0, 1, nitro.time);
    }

    public void SetForShift()
    {
        vals.Add(0);
        int valIndex = vals.Count - 1;

        DOTween.To(delegate (float x)
        {
            vals[valIndex] = shift.ValueAt(x);
        }, 0, 1, shift.time);
    }

    private void LateUpdate()
    {
        // Only the X angle changes; Y and Z keep the values read in Init.
        currentBodyTilt.x = initialBodyTilt.x + TotalVal();
        carModel.TiltBody(currentBodyTilt);
    }

    public void EnableBobbing()
    {
        if (!bobbingEnabled)
        {
            bobbingTween = DOTween.To(
                (x) =>
                {
                    // Loops forever until the car is destroyed; the flag keeps repeated calls from
                    // stacking several bobbing tweens.
                    carModel.MoveBodyTo(initialY + bodyBobbing.ValueAt(x));
                }, 0, 1, bodyBobbing.time
            ).SetLoops(-1);

            bobbingEnabled = true;
        }
    }

    /// <summary>
    /// Stops the endless bobbing loop so it no longer calls MoveBodyTo once this object is gone.
    /// </summary>
    private void OnDestroy()
    {
        if (bobbingTween != null)
        {
            bobbingTween.Kill();
        }
    }

    /// <summary>
    /// Example: slots 3, 6 and -1 with tiltMax 5 sum to 8, which clamps to 5.
    /// </summary>
    private float TotalVal()
    {
        float total = 0;
        for (int i = 0; i < vals.Count; i++)
        {
            total += vals[i];
        }
        total = Mathf.Clamp(total, -tiltMax, tiltMax);
        return total;
    }
}
