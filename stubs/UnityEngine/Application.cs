// Stand-in for UnityEngine.Application: data folders from GAME_DATA_DIR, Quit and OpenURL.
using System;
using System.IO;

namespace UnityEngine {
    /// <summary>
    /// Unlike Unity, OpenURL only logs and both data paths are folders created from GAME_DATA_DIR.
    /// </summary>
    public static class Application {
        public static string dataPath => Dir("Assets");
        public static string persistentDataPath => Dir("persistent");
        public static void Quit() => Engine.QuitRequested = true;
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        static string Dir(string sub) {
            string root = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(root)) root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
            return Directory.CreateDirectory(Path.Combine(root, sub)).FullName;
        }
    }
}
