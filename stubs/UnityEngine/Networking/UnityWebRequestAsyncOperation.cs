// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation: the yieldable side of a sent request.
namespace UnityEngine.Networking {
    public class UnityWebRequestAsyncOperation : AsyncOperation {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public override float progress { get { return webRequest.downloadProgress; } }
    }
}
