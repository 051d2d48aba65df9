// Stand-in for UnityEngine.SceneManagement.LoadSceneMode: single or additive scene loads.
namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode { Single, Additive }
}
