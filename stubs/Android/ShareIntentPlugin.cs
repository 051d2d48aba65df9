// Stand-in for the Java plug-in com.tbegames.shareintent.SharePlugin: logs the mail the share intent would send.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AndroidPlugins {
    public static class ShareIntentPlugin {
        [ModuleInitializer]
        internal static void RegisterPlugin() {
            AndroidJavaObject.Register("com.tbegames.shareintent.SharePlugin", typeof(ShareIntentPlugin));
        }

        public static void share(string recipient, string subject, string message, string filePath, bool emailAppsOnly) {
            Debug.Log("Share intent: to " + recipient + ", subject \"" + subject + "\", message \"" + message + "\", file "
                + (string.IsNullOrEmpty(filePath) ? "none" : filePath) + ", email apps only " + emailAppsOnly);
        }
    }
}
