using UnityEngine;

/// <summary>
/// A button inside a scroll list; knows the roller that scrolls it.
/// </summary>
public class RollerButton : MonoBehaviour
{
    public Roller roller;
}
