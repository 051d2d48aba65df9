// Stand-in for MIVEFEN.Ads.Internal.AndroidJavaClassCustom: an AndroidJavaClass (static calls go to the registered stand-in).
using UnityEngine;

namespace MIVEFEN.Ads.Internal {
    public class AndroidJavaClassCustom : AndroidJavaClass {
        public AndroidJavaClassCustom(string className) : base(className) { }
    }
}
