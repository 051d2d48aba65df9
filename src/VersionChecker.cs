/*
 * Wraps an Android Java plugin class on first use, then returns the integer version code from its
 * static `getVersionCode` method.
 */
using UnityEngine;

public class VersionChecker : MonoBehaviour
{
    static AndroidJavaClass javaClass;
    static bool initialized;

    static void Init()
    {
        javaClass = new AndroidJavaClass("com.tbegames.versioncodechecker.UnityPlugin");
        initialized = true;
    }

    public static int GetBundleVersionCode()
    {
        if (!initialized)
        {
            Init();
        }
        return javaClass.CallStatic<int>("getVersionCode");
    }
}
