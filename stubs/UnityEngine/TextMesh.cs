// Stand-in for UnityEngine.TextMesh: 3D text whose settings are recorded.
namespace UnityEngine {
    public class TextMesh : Component {
        public string text = "";
        public Font font;
        public int fontSize;
    }
}
