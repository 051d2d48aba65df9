// Stand-in for UnityEngine.WaitForSeconds: a coroutine wait in frame time.
namespace UnityEngine {
    public sealed class WaitForSeconds : YieldInstruction {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
