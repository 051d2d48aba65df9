// Stand-in for the Java plug-in com.tbegames.localegetter.UnityPlugin: the current culture's name (e.g. en-US).
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AndroidPlugins {
    public static class LocaleGetterPlugin {
        [ModuleInitializer]
        internal static void RegisterPlugin() {
            AndroidJavaObject.Register("com.tbegames.localegetter.UnityPlugin", typeof(LocaleGetterPlugin));
        }

        public static string getCurrentLocaleString() { return CultureInfo.CurrentCulture.Name; }
    }
}
