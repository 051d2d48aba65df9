// Stand-in for TMPro.TextMeshPro: TextMesh Pro text whose string is recorded.
using UnityEngine;

namespace TMPro {
    public class TextMeshPro : MonoBehaviour {
        public string text = "";
    }
}
