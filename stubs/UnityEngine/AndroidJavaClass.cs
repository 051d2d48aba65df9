// Stand-in for UnityEngine.AndroidJavaClass: a handle on a Java class whose stand-in is registered with AndroidJavaObject.
namespace UnityEngine {
    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
