// Stand-in for UnityEngine.SceneManagement.SceneManager: scene loads run by Engine at the end of the frame from Engine.Scenes.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        internal static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) {
            if (sceneName == null || !Engine.Scenes.ContainsKey(sceneName)) {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            Engine.pendingScene = sceneName;
            return Engine.pendingOp = new AsyncOperation();
        }

        /// <summary>
        /// Every load is reported as LoadSceneMode.Single. Unity reports Additive for additive
        /// loads, which this stub cannot start.
        /// </summary>
        internal static void Loaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        internal static void Clear() {
            active = default;
            sceneLoaded = null;
        }
    }
}
