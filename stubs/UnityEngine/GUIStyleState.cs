// Stand-in for UnityEngine.GUIStyleState: the text colour of a style state.
namespace UnityEngine {
    public class GUIStyleState {
        public Color textColor;
    }
}
