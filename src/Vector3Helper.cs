/*
 * Measures the signed angle in degrees from one vector to another around a normal.
 */
using UnityEngine;

public static class Vector3Helper
{
    //http://answers.unity3d.com/questions/603302/get-angle-from-one-vector3-to-another.html
    public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 normal)
    {
        // Atan2 keeps the sign: x to y about z gives 90, and y to x gives -90.
        return Mathf.Atan2(
            Vector3.Dot(normal, Vector3.Cross(v1, v2)),
            Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
    }
}
