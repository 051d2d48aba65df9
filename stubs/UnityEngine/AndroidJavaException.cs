// Stand-in for UnityEngine.AndroidJavaException: a failure on the Java side (unknown class or method, or a plug-in error).
using System;

namespace UnityEngine {
    public class AndroidJavaException : Exception {
        public AndroidJavaException(string message, Exception inner = null) : base(message, inner) { }
    }
}
