// Stand-in for UnityEngine.Sprite: a blank sprite asset.
namespace UnityEngine {
    public class Sprite : Object {}
}
