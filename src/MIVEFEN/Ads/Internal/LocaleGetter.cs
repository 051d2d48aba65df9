/*
 * Creates a wrapper for an Android Java plugin class on first use. After that, each `GetLocale`
 * call asks that class's static method for the current locale string.
 */
using UnityEngine;

namespace MIVEFEN.Ads.Internal
{
    static class LocaleGetter
    {
        static AndroidJavaClassCustom javaClass;
        static bool initialized;

        static void Init()
        {
            javaClass = new AndroidJavaClassCustom("com.tbegames.localegetter.UnityPlugin");
            initialized = true;
        }

        public static string GetLocale()
        {
            if (!initialized)
            {
                Init();
            }
            return javaClass.CallStatic<string>("getCurrentLocaleString");
        }
    }
}
