/*
 * Holds one gear's RPM thresholds and speed range; SetData copies them from an engine profile's
 * gear data.
 */
using UnityEngine;
using UnityEngine.Serialization;

[System.Serializable]
public class CarGear
{
	public FInt minRPM;
	public FInt earlyRPM;
	public FInt goodRPM;
	public FInt perfectRPM;
	public FInt perfectMaxRPM;
	public FInt maxRPM;
	public FInt minSpeed;
	public FInt maxSpeed;

	public void SetData(EngineProfile.GearData data)
	{
		minRPM = data.minRPM;
		earlyRPM = data.EarlyRPM;
		goodRPM = data.GoodRPM;
		perfectRPM = data.PerfectRPM;
		// The profile's OverRPM value becomes this gear's perfectMaxRPM.
		perfectMaxRPM = data.OverRPM;
		maxRPM = data.maxRPM;
		// The divide by 100 runs in FInt arithmetic after the cast, so a profile minSpeed of 250
		// is stored as 250 / 100.
		minSpeed = (FInt)data.minSpeed / 100;
		maxSpeed = (FInt)data.maxSpeed / 100;
	}
}
