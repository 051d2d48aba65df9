// Stand-in for Firebase.RemoteConfig.FirebaseRemoteConfig (legacy static API): defaults, a fetch of "server" values
// from the JSON object in the file named by FIREBASE_REMOTE_CONFIG, and activation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.RemoteConfig {
    public static class FirebaseRemoteConfig {
        static Dictionary<string, string> defaults = new(), active = new(), fetched;
        static float? lastFetch;

        public static ConfigSettings Settings { get; set; }

        // Defaults stay: the game sets them once per process (FirebaseHelper's flag outlives a Reset).
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook() {
            Engine.Resetting += () => { active = new(); fetched = null; lastFetch = null; };
        }

        public static void SetDefaults(IDictionary<string, object> defaults) {
            FirebaseRemoteConfig.defaults = defaults.ToDictionary(kv => kv.Key,
                kv => kv.Value is bool b ? (b ? "true" : "false") : Convert.ToString(kv.Value, CultureInfo.InvariantCulture) ?? "");
        }

        public static IEnumerable<string> GetKeys(string ns) => defaults.Keys.Union(active.Keys).ToList();
        public static ConfigValue GetValue(string key) => GetValue(key, null);

        // One namespace only: ns is ignored.
        public static ConfigValue GetValue(string key, string ns) {
            return new ConfigValue(active.TryGetValue(key, out string s) || defaults.TryGetValue(key, out s) ? s : "");
        }

        // Completes at once; no file means nothing new. A fetch younger than cacheExpiration (frame time) is kept.
        public static Task FetchAsync(TimeSpan cacheExpiration) {
            float now = Time.realtimeSinceStartup;
            string path = Environment.GetEnvironmentVariable("FIREBASE_REMOTE_CONFIG");
            if (now - lastFetch < cacheExpiration.TotalSeconds || !File.Exists(path)) return Task.CompletedTask;
            try {
                using (var doc = JsonDocument.Parse(File.ReadAllText(path))) {
                    fetched = doc.RootElement.EnumerateObject().ToDictionary(p => p.Name,
                        p => p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText());
                }
                lastFetch = now;
                return Task.CompletedTask;
            } catch (Exception e) {
                return Task.FromException(e);
            }
        }

        public static bool ActivateFetched() {
            if (fetched == null) return false;
            active = fetched;
            fetched = null;
            return true;
        }
    }
}
