/*
 * Parents itself to the player's car, then holds a fixed local offset every frame.
 */
using UnityEngine;

public class CameraRootTemp : MonoBehaviour {

    void Start()
    {
        transform.parent = RaceControl.Instance.player.car.transform;
    }

    void Update()
    {
        transform.localPosition = new Vector3(11f, 0, -4.5f);

    }
}
