/*
 * Holds one snapshot of engine state: gear, speed, rpm, wheelspin, nitro and shift timing, kept as
 * FInt values.
 */
using System;


[Serializable]
public struct CarEngineFrame
{
	public int gearIndex;
	public FInt speed;
	public FInt acceleration;
	public FInt rpm;

	public FInt wheelspinFactor;
	public FInt wheelspinTime;

	public bool nitroOn;
	public FInt nitroRemainingTime;

	public FInt shiftTime;
	public FInt shiftFactor;
	public FInt shiftFactorBase;
	public FInt shiftFactorTime;
	public FInt shiftFactorCurrentTime;
	public FInt totalTime;
	public Car.ShiftType shiftType;

	public CarEngineFrame Clone()
	{
		// Boxes the struct and unboxes it, which gives a field-by-field copy.
		return (CarEngineFrame)MemberwiseClone();
	}

}
