// Stand-in for MIVEFEN.Ads.InstantVideo: singleton holding whether the instant video may show.
using UnityEngine;

namespace MIVEFEN.Ads {
    public class InstantVideo : MonoBehaviour {
        static InstantVideo current;
        public bool canShow;

        // The one in the scene, else one created on a kept object.
        public static InstantVideo instance {
            get {
                if (!current) {
                    var go = new GameObject("InstantVideo");
                    DontDestroyOnLoad(go);
                    current = go.AddComponent<InstantVideo>();
                }
                return current;
            }
        }

        void Awake() { current = this; }

        public void SetCanShow(bool canShow) {
            this.canShow = canShow;
            if (Internal.Parameters.logsEnabled) Debug.Log("Ads: instant video " + (canShow ? "allowed" : "blocked"));
        }
    }
}
