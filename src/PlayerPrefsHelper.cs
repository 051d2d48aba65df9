/*
 * Reads a stored integer, or the default if the key is missing, then clamps either value into min
 * to max.
 */
using UnityEngine;

public static class PlayerPrefsHelper
{
    public static int GetIntClamped(string key, int defaultValue, int min, int max)
    {
        int value = PlayerPrefs.GetInt(key, defaultValue);
        return Mathf.Clamp(value, min, max);
    }
}
