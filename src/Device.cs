using UnityEngine;

public static class Device
{
    // Decent means at least 3 GB of memory and 4 processor cores.
    public static bool IsHardwareDecent()
    {
        return SystemInfo.systemMemorySize >= 3072 && SystemInfo.processorCount >= 4;
    }
}
