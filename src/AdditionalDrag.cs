/*
 * Each frame, feeds every touch position to the paddle, so with several touches the last one
 * processed sets it.
 */
using UnityEngine;

public class AdditionalDrag : MonoBehaviour {
    public PlayerControls playerControls;

    void Update()
    {
        
        if(Input.touchCount >= 1)
        {
            foreach(Touch f in Input.touches)
            {
                playerControls.SetPaddlePosition(f.position);
            }
        }
    }
}
