// Stand-in for UnityEngine.Texture: an image asset without pixels.
namespace UnityEngine {
    public class Texture : Object {}
}
