using UnityEngine;

/// <summary>
/// A Roller that scrolls along y.
/// </summary>
public class VerticalRoller : Roller
{
    protected override float Along(Vector3 v)
    {
        return v.y;
    }

    protected override Vector3 WithAlong(Vector3 v, float value)
    {
        v.y = value;
        return v;
    }
}
