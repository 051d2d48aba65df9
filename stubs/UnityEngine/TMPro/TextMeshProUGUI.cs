// Stand-in for TMPro.TextMeshProUGUI: TextMesh Pro text whose string is recorded.
using UnityEngine;

namespace TMPro {
    public class TextMeshProUGUI : MonoBehaviour {
        public string text = "";
    }
}
