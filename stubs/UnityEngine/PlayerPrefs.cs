// Stand-in for UnityEngine.PlayerPrefs: key/value store saved as JSON in persistentDataPath/playerprefs.json on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
    public static class PlayerPrefs {
        internal static Dictionary<string, JsonElement> data;
        static string from;

        static string Path => System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, JsonElement> Data {
            get {
                string p = Path;
                // The cache is read again from disk whenever persistentDataPath changes, so each
                // path has its own store.
                if (data == null || from != p) {
                    from = p;
                    data = File.Exists(from) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(from)) : new Dictionary<string, JsonElement>();
                }
                return data;
            }
        }

        static void Set(string key, object value) {
            Data[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }
        static bool Get(string key, JsonValueKind kind, out JsonElement v) => Data.TryGetValue(key, out v) && v.ValueKind == kind;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, JsonValueKind.Number, out var v) && v.TryGetInt32(out int i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, JsonValueKind.String, out var v) ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void Save() => File.WriteAllText(Path, JsonSerializer.Serialize(Data));
    }
}
