// Stand-in for UnityEngine.UI.Text: UI text whose settings are recorded.
namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text = "";
        public Font font = Resources.GetBuiltinResource<Font>("Arial.ttf"); // as added in the editor
        public int fontSize = 14;
    }
}
