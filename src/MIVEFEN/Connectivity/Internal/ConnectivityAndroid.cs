/*
 * A static bridge to an Android Java plugin class. `Init` creates the class handle and calls the
 * plugin's `init` with the wifi-state flag set to true. Each query runs `Init` if the handle is
 * missing, then calls the matching static Java method and returns its bool. `Register` and
 * `Deregister` call straight through without that check, so `Init` or a query must have run first.
 */
using UnityEngine;

namespace MIVEFEN.Connectivity.Internal
{
    public class ConnectivityAndroid
    {
        static AndroidJavaClass javaClass;

        public static void Init()
        {
            bool enableWifiState = true;
            // Each `Init` call replaces the stored handle.
            javaClass = new AndroidJavaClass("com.tbegames.connectivity.UnityPlugin");
            javaClass.CallStatic("init", enableWifiState);
        }

        public static bool IsConnected()
        {
            if (javaClass == null)
            {
                Init();
            }
            return javaClass.CallStatic<bool>("isConnected");
        }

        public static bool IsConnectedWifi()
        {
            if (javaClass == null)
            {
                Init();
            }
            return javaClass.CallStatic<bool>("isConnectedWifi");
        }

        public static bool IsConnectedMobile()
        {
            if (javaClass == null)
            {
                Init();
            }
            return javaClass.CallStatic<bool>("isConnectedMobile");
        }

        public static bool IsConnectedFast()
        {
            if (javaClass == null)
            {
                Init();
            }
            return javaClass.CallStatic<bool>("isConnectedFast");
        }

        public static void Register()
        {
            javaClass.CallStatic("register");
        }

        public static void Deregister()
        {
            javaClass.CallStatic("deregister");
        }
    }
}
