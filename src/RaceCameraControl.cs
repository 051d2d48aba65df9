/*
 * Switches between the standard and close race cameras by disabling the other one first. A camera
 * that is unassigned is just skipped.
 */
using UnityEngine;

public class RaceCameraControl : MonoBehaviour
{
    public Camera standardCam;
    public Camera standardCloseCam;

    public void SwitchToStandardCloseCam()
    {
        Switch(standardCloseCam, standardCam);
    }

    public void SwitchToStandardCam()
    {
        Switch(standardCam, standardCloseCam);
    }

    private static void Switch(Camera on, Camera off)
    {
        if (off) off.enabled = false;
        if (on) on.enabled = true;
    }
}
