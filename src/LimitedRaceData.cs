/*
 * Race data that also names the car id the race requires.
 */
using System;

[Serializable]
public class LimitedRaceData : RaceData
{
    public string requiredCarId;
}
