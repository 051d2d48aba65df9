/*
 * Groups a car's engine settings: a stat group, power multiplier, engine profile and rev power,
 * with a readable ToString.
 */
using System;

[Serializable]
public class CarEngineParams
{
	public StatGroup stats;
	public FInt powerMultiplier;
	
	public EngineProfile engineProfile;

	public int revPower;

	public override string ToString()
	{
		return string.Format("[CarEngineParams: stats={0}, powerMultiplier={1}, maxOverAccFactor={2}]",
			stats, powerMultiplier, string.Empty);
	}

}
