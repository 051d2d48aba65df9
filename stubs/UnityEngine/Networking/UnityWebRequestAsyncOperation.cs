// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation: the yieldable side of a sent request.
namespace UnityEngine.Networking {
    public class UnityWebRequestAsyncOperation : AsyncOperation {}
}
