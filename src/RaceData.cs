using System;

[Serializable]
public class RaceData
{
    // Tiers allowed in this race, separated by ';' (e.g. "1;3;4"); empty = any tier.
    public string allowedTiers;
}
