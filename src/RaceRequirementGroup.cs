/*
 * Turns one race's data into the limits a car must meet: allowed tiers parsed from a
 * semicolon-separated string, a required car id for limited races, and a maximum rating for
 * modified races.
 */
using System;

[Serializable]
public class RaceRequirementGroup
{
    public RaceData raceData;

    public bool tierRequired;
    public int[] allowedTiers;

    public string carRequired;

    /// <summary>
    /// Stays null unless the race data is ModifiedRaceData.
    /// </summary>
    public int? ratingRequired;

    public RaceRequirementGroup(RaceData raceData, CarParams carParams, CarData carData)
    {
        this.raceData = raceData;

        if (!string.IsNullOrEmpty(raceData.allowedTiers))
        {
            allowedTiers = Helper.ParseStringToIntArray(raceData.allowedTiers, ';');
            tierRequired = true;
        }

        if (raceData is LimitedRaceData)
        {
            LimitedRaceData castedData = raceData as LimitedRaceData;
            carRequired = castedData.requiredCarId;
        }

        if (raceData is ModifiedRaceData)
        {
            ModifiedRaceData castedData = raceData as ModifiedRaceData;
            ratingRequired = castedData.maxRating;
        }
    }

    public int GetHighestAllowedTier()
    {
        if (!tierRequired)
            return 5;

        // Returns the last parsed entry, so "1;3;4" gives 4; without a tier limit the fixed 5
        // above applies.
        return allowedTiers[allowedTiers.Length - 1];
    }

    public bool IsTierAllowed(int tier)
    {
        if (!tierRequired)
            return true;

        bool isTierAllowed = false;
        // Linear scan: with tiers {2, 4}, tier 3 finds no match and returns false.
        for (int k = 0; k < allowedTiers.Length; k++)
        {
            if (allowedTiers[k] == tier)
            {
                isTierAllowed = true;
                break;
            }
        }

        return isTierAllowed;
    }
}
