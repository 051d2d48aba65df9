// Stand-in for UnityEngine.SpriteRenderer: a Renderer with a sprite and a tint colour.
namespace UnityEngine {
    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
