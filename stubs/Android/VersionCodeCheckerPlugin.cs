// Stand-in for the Java plug-in com.tbegames.versioncodechecker.UnityPlugin: the version code from DEVICE_VERSION_CODE, else 1.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AndroidPlugins {
    public static class VersionCodeCheckerPlugin {
        [ModuleInitializer]
        internal static void RegisterPlugin() {
            AndroidJavaObject.Register("com.tbegames.versioncodechecker.UnityPlugin", typeof(VersionCodeCheckerPlugin));
        }

        public static int getVersionCode() {
            int code;
            return int.TryParse(Environment.GetEnvironmentVariable("DEVICE_VERSION_CODE"), out code) ? code : 1;
        }
    }
}
