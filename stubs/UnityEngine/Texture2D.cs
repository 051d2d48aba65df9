// Stand-in for UnityEngine.Texture2D: a blank 2D texture.
namespace UnityEngine {
    public class Texture2D : Texture {}
}
