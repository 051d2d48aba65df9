/*
 * Uses the close race camera while the collider named playerColliderName is inside this trigger,
 * and the standard camera once it leaves.
 */
using UnityEngine;

public class RaceAltCameraTrigger : MonoBehaviour {

    public RaceCameraControl control;
    public string playerColliderName;

    void OnTriggerEnter(Collider col)
    {
        if (col.name == playerColliderName)
            control.SwitchToStandardCloseCam();
    }

    void OnTriggerExit(Collider col)
    {
        if (col.name == playerColliderName)
            control.SwitchToStandardCam();
    }
}
