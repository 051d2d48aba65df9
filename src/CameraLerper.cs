using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// Hands the view from one camera to another through a temporary LerpCam. The source camera is
/// disabled during the move, and at the end it is placed on the target and enabled again.
/// </summary>
public class CameraLerper : MonoBehaviour
{
    private Camera cam;
    private Transform camTransform;
    private Camera targetCam;
    private Transform targetCamTransform;
    private System.Action onComplete;
    private float initialFOV;
    private Vector3 initialPosition;

    private Camera newCam;
    private Transform newCamTransform;
    private Vector3 lastPos;
    private AnimationCurve easeCurve;

    void Awake()
    {
        // Stays disabled; the motion is driven by DOTween callbacks.
        enabled = false;
    }

    /// <summary>
    /// Position and FOV follow positionCurve and rotation follows rotationCurve, while
    /// approachCurve shapes how fast position closes in. Both tweens share time, but only the
    /// rotation tween calls Finish.
    /// </summary>
    public void StartLerping(Camera cam, Camera targetCam, float time, System.Action onComplete, AnimationCurve positionCurve, AnimationCurve rotationCurve, AnimationCurve approachCurve)
    {
        this.cam = cam;
        camTransform = cam.transform;

        // Must come after this.cam is set, since CreateLerpCam copies from the field, not its
        // argument.
        CreateLerpCam(cam);

        initialFOV = cam.fieldOfView;
        initialPosition = camTransform.position;

        this.targetCam = targetCam;
        this.targetCamTransform = targetCam.transform;

        // Seed for AnimPositionAndFov, which feeds each frame's result back in as the next start.
        lastPos = camTransform.position;



        this.onComplete = onComplete;
        easeCurve = approachCurve;
        // Late update so the blend is applied after other scripts have moved the target camera in
        // Update.
        DOTween.To((f) => AnimPositionAndFov(f), 0f, 1f, time).SetEase(positionCurve).SetUpdate(UpdateType.Late);

        DOTween.To((f) => AnimRotation(f), 0f, 1f, time).SetEase(rotationCurve).SetUpdate(UpdateType.Late).OnComplete(Finish);
    }

    public void StartLerping(Camera cam, Camera targetCam, float time, System.Action onComplete, AnimationCurve animCurve)
    {
        this.cam = cam;
        camTransform = cam.transform;

        CreateLerpCam(cam);

        initialFOV = cam.fieldOfView;
        initialPosition = camTransform.position;

        this.targetCam = targetCam;
        this.targetCamTransform = targetCam.transform;

        this.onComplete = onComplete;

        DOTween.To((f) => Anim(f), 0f, 1f, time).SetEase(animCurve).SetUpdate(UpdateType.Late).OnComplete(Finish);
    }

    private void CreateLerpCam(Camera fromCam)
    {
        GameObject newCamObject = new GameObject("LerpCam");
        newCam = newCamObject.AddComponent<Camera>();
        newCam.CopyFrom(cam);
        newCamTransform = newCam.transform;
        newCam.enabled = false;
        newCam.enabled = true;
        // Only the LerpCam renders during the move.
        cam.enabled = false;
        newCamObject.AddComponent<AudioListener>();
        newCamObject.AddComponent<GameCamera>();
        newCamObject.AddComponent<SceneAudioListener>();
    }

    private void Anim(float progress)
    {
        //fov
        newCam.fieldOfView = Helper.ULerp(initialFOV, targetCam.fieldOfView, progress);
        //rot
        newCamTransform.rotation = Quaternion.Slerp(camTransform.rotation, targetCamTransform.rotation, progress);
        //pos
        newCamTransform.position = Helper.ULerp(initialPosition, targetCamTransform.position, progress);
    }

    private void AnimPositionAndFov(float progress)
    {
        Vector3 targetPos = targetCamTransform.position;

        // Eased chase from last frame's point. At progress 1, with easeCurve ending at 1, this
        // lands on the target.
        Vector3 towardsCurrent = Vector3.Lerp(lastPos, targetPos, easeCurve.Evaluate(progress) * progress);
        // Then blends from the source camera, so progress 0 starts exactly on the source view.
        towardsCurrent = Helper.ULerp(camTransform.position, towardsCurrent, progress);

        newCamTransform.position = towardsCurrent;

        newCam.fieldOfView = Helper.ULerp(initialFOV, targetCam.fieldOfView, progress);
        lastPos = towardsCurrent;

    }

    private void AnimRotation(float progress)
    {
        newCamTransform.rotation = Quaternion.Slerp(camTransform.rotation, targetCamTransform.rotation, progress);

    }

    //it uses last target position and last pos to calculate velocoty both for the last target pos and current pos and interpolates it as well based on time
    Vector3 SmoothApproach(Vector3 pastPosition, Vector3 pastTargetPosition, Vector3 targetPosition, float speed)
    {
        float t = Time.deltaTime * speed;
        Vector3 v = (targetPosition - pastTargetPosition) / t;
        Vector3 f = pastPosition - pastTargetPosition + v;
        return targetPosition - v + f * Mathf.Exp(-t);
    }

    private void Finish()
    {
        enabled = false;

        newCam.enabled = false;
        newCam.fieldOfView = targetCam.fieldOfView;

        // The source camera is snapped onto the target and renders again, so the hand-over ends on
        // the target's view.
        camTransform.rotation = targetCamTransform.rotation;
        camTransform.position = targetCamTransform.position;
        cam.enabled = true;

        if (onComplete != null)
            onComplete();

        // The LerpCam's listener is switched off at once, and its object is destroyed a frame
        // later.
        newCamTransform.GetComponent<AudioListener>().enabled = false;

        StartCoroutine(WaitAFrameAndDestroy());
    }

    IEnumerator WaitAFrameAndDestroy()
    {
        yield return null;

        Destroy(newCam.gameObject);
    }
}
