// Stand-in for UnityEngine.AsyncOperation: a yieldable operation that the engine marks done.
namespace UnityEngine {
    public class AsyncOperation : YieldInstruction {
        public bool isDone { get; private set; }
        internal void Finish() => isDone = true;
    }
}
