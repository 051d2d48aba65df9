// Stand-in for UnityEngine.Coroutine: a running IEnumerator and what it waits for.
using System.Collections;

namespace UnityEngine {
    public sealed class Coroutine : YieldInstruction {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal float until;
        internal int tick;
        internal bool done;
    }
}
