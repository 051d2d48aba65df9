using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Helper
{
    public static float ULerp(float a, float b, float t)
    {
        return a + (b - a) * t;
    }

    public static Vector3 ULerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * t;
    }

    // Blank entries (e.g. a trailing separator) are skipped.
    public static int[] ParseStringToIntArray(string text, char separator)
    {
        List<int> values = new List<int>();
        foreach (string part in text.Split(separator))
        {
            if (part.Trim().Length > 0)
                values.Add(int.Parse(part.Trim(), CultureInfo.InvariantCulture));
        }
        return values.ToArray();
    }

    // 1 between b and c, falling linearly to min at a and at d; min outside [a, d].
    public static float GetInwardTaperedValue(float value, float a, float b, float c, float d, float min)
    {
        if (value <= a || value >= d)
            return min;
        if (value < b)
            return min + (1f - min) * (value - a) / (b - a);
        if (value > c)
            return min + (1f - min) * (d - value) / (d - c);
        return 1f;
    }
}
