using System;
using UnityEngine;

namespace MIVEFEN.Connectivity.Internal
{
    // The connectivity plug-in calls OnNetworkStateChange on the object named "NetworkStateReceiver"
    // through UnitySendMessage with the network state: "offline", "wifi", "mobile" or "online".
    public class NetworkStateReceiver : MonoBehaviour
    {
        public static event Action<bool> onNetworkStateChangeEvent;

        public void OnNetworkStateChange(string state)
        {
            if (onNetworkStateChangeEvent != null)
            {
                onNetworkStateChangeEvent(state != "offline");
            }
        }
    }
}
