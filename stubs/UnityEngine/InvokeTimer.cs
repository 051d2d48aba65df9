// Stand-in for Unity's Invoke and delayed Destroy bookkeeping: what runs when.
using System;

namespace UnityEngine {
    internal sealed class InvokeTimer {
        internal MonoBehaviour owner;
        internal string name;
        internal float at;
        internal Action act;
    }
}
