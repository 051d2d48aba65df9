using System;

[Serializable]
public class EngineProfile
{
    [Serializable]
    public class GearData
    {
        public FInt minRPM;
        public FInt maxRPM;
        // Shift windows: early from EarlyRPM, good from GoodRPM, perfect from PerfectRPM up to OverRPM.
        public FInt EarlyRPM;
        public FInt GoodRPM;
        public FInt PerfectRPM;
        public FInt OverRPM;
        // Speeds scaled by 100 (2500 = 25).
        public int minSpeed;
        public int maxSpeed;
    }
}
