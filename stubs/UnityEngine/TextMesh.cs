// Stand-in for UnityEngine.TextMesh: 3D text whose settings are recorded.
namespace UnityEngine {
    public class TextMesh : Component {
        public string text = "";
        public Font font = Resources.GetBuiltinResource<Font>("Arial.ttf"); // as added in the editor
        public int fontSize;
    }
}
