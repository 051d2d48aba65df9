using UnityEngine;

public class RoadTextureSwapper : MonoBehaviour {
    [System.Serializable]
    public class TextureSwapGroup {
        public Texture2D normalTexture;
        public Texture2D blurredTexture;
        public Material mat;
    }

    /// <summary>
    /// Every group needs mat assigned, or Start and SwapTexture throw.
    /// </summary>
    public TextureSwapGroup[] groups;
    public bool swapped;


    void Start() {
        // Need to reset textures, some how unity wont update materials material in design mode.
        foreach (var el in groups) {
            el.mat.mainTexture = el.normalTexture;
        }

    }

    /// <summary>
    /// Puts every group on its blurred texture and sets swapped; Start restores the normal
    /// textures.
    /// </summary>
    public void SwapTexture() {
        swapped = true;

        foreach (var el in groups) {
            //swap to blurred texture
            el.mat.mainTexture = el.blurredTexture;            
        }
    }
}
