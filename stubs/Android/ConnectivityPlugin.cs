// Stand-in for the Java plug-in com.tbegames.connectivity.UnityPlugin: network state from DEVICE_NETWORK or the machine's interfaces, changes sent to NetworkStateReceiver.
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

namespace AndroidPlugins {
    // States: offline, wifi, mobile, online (connected, neither wifi nor mobile, like wired ethernet).
    // The setting DEVICE_NETWORK (offline|online|wifi|mobile) wins, read at each call; without it an up
    // Wireless80211 interface means wifi, else an up Wwanpp one mobile, else any up non-loopback one online.
    // Fast means wifi or online. Changes go to NetworkStateReceiver.OnNetworkStateChange(state).
    public static class ConnectivityPlugin {
        const string Receiver = "NetworkStateReceiver", Method = "OnNetworkStateChange";
        static readonly object gate = new object();
        static bool wifiState, watching;
        static string last;
        static Timer timer;

        [ModuleInitializer]
        internal static void RegisterPlugin() {
            AndroidJavaObject.Register("com.tbegames.connectivity.UnityPlugin", typeof(ConnectivityPlugin));
            Engine.Resetting += deregister;
        }

        public static void init(bool enableWifiState) { wifiState = enableWifiState; }
        public static bool isConnected() { return State() != "offline"; }
        public static bool isConnectedWifi() { return State() == "wifi"; }
        public static bool isConnectedMobile() { return State() == "mobile"; }
        public static bool isConnectedFast() { string s = State(); return s == "wifi" || s == "online"; }

        // Like Android's sticky connectivity broadcast, registering reports the current state at once.
        public static void register() {
            lock (gate) {
                if (watching) return;
                watching = true;
                last = null;
                timer = new Timer(_ => Check(), null, 0, 500);
            }
        }

        public static void deregister() {
            lock (gate) {
                if (!watching) return;
                watching = false;
                timer.Dispose();
                timer = null;
            }
        }

        // Without the wifi-state flag of init only connects and disconnects are reported, not wifi/mobile switches.
        static void Check() {
            lock (gate) {
                if (!watching) return;
                string state = State();
                string key = wifiState ? state : (state != "offline").ToString();
                if (key == last) return;
                last = key;
                AndroidJavaObject.UnitySendMessage(Receiver, Method, state);
            }
        }

        static string State() {
            string setting = Environment.GetEnvironmentVariable("DEVICE_NETWORK");
            if (setting == "offline" || setting == "online" || setting == "wifi" || setting == "mobile") return setting;
            string state = "offline";
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                NetworkInterfaceType type = ni.NetworkInterfaceType;
                if (ni.OperationalStatus != OperationalStatus.Up || type == NetworkInterfaceType.Loopback) continue;
                if (type == NetworkInterfaceType.Wireless80211) return "wifi";
                if (type == NetworkInterfaceType.Wwanpp || type == NetworkInterfaceType.Wwanpp2) state = "mobile";
                else if (state == "offline") state = "online";
            }
            return state;
        }
    }
}
