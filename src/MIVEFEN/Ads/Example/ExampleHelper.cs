/*
 * Static helpers for example scenes: load a scene by name, replacing the current one, and report
 * the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MIVEFEN.Ads.Example {
    public class ExampleHelper : MonoBehaviour {
        public static void LoadLevel(string sceneName) {
            SceneManager.LoadScene(sceneName);
        }

        public static string GetCurrentSceneName() {
            return SceneManager.GetActiveScene().name;
        }
    }
}
