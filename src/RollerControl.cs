/*
 * Forwards touch down, drag and release to the assigned Roller, passing the current mouse position
 * on down and drag.
 */
using UnityEngine;

public class RollerControl : Touchable
{
    public Roller roller;

    public override void OnTouchDown()
    {
        roller.Pressed(Input.mousePosition);
    }

    public override void OnTouchDrag()
    {
        roller.Dragged(Input.mousePosition);
    }

    public override void OnTouchUp()
    {
        roller.Released();
    }
}
