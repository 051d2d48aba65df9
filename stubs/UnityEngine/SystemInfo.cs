// Stand-in for UnityEngine.SystemInfo: figures of the machine the program runs on.
using System;

namespace UnityEngine {
    public static class SystemInfo {
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        public static int processorCount => Environment.ProcessorCount;
    }
}
