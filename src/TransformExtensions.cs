/*
 * Each setter changes one local component of a Transform. It copies the struct, edits it and
 * writes it back, because the Vector3 returned by the property can't be changed in place.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void SetLocalEulerY(this Transform t, float y)
    {
        // This goes through Euler angles, so the x and z values come back as Unity's normalized
        // Euler angles and may differ from values set earlier.
        Vector3 e = t.localEulerAngles;
        e.y = y;
        t.localEulerAngles = e;
    }

    public static void SetLocalPositionX(this Transform t, float x)
    {
        Vector3 p = t.localPosition;
        p.x = x;
        t.localPosition = p;
    }

    public static void SetLocalPositionY(this Transform t, float y)
    {
        Vector3 p = t.localPosition;
        p.y = y;
        t.localPosition = p;
    }

    /// <summary>
    /// Resets the transform relative to its parent, so its world pose then equals the parent's.
    /// </summary>
    public static void ResetLocal(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }
}
