/*
 * Race data with an added serialized maxRating field.
 */
using System;

[Serializable]
public class ModifiedRaceData : RaceData
{
    public int maxRating;
}
