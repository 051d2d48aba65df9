/*
 * Records which of the throttle, shift and nitro buttons are held on a numbered frame, and
 * compares, copies or clones that input.
 */
using System;
using MIVEFEN.LitJson;
using System.Xml.Serialization;
using System.Xml.XPath;

[System.Serializable]
public class CarInputFrame
{
	public int frame;
	[XmlIgnore][JsonIgnore]
	public FInt frameTime;
	public bool throttle;
	public bool shift;
	public bool nitro;

	/// <summary>
	/// Only the three buttons are compared, so inputs from different frames can still count as the
	/// same.
	/// </summary>
	public bool IsSame(CarInputFrame other)
	{
		return throttle == other.throttle && shift == other.shift && nitro == other.nitro;
	}

	/// <summary>
	/// Leaves frame and frameTime unchanged.
	/// </summary>
	public void SetFrom(CarInputFrame other)
	{
		throttle = other.throttle;
		shift = other.shift;
		nitro = other.nitro;
	}

	public CarInputFrame Clone()
	{
		return (CarInputFrame)MemberwiseClone();
	}

	public override string ToString()
	{
		return string.Format("[CarInputFrame: f={0}, ft={1}, t={2}, s={3}, n={4}]", frame, frameTime, throttle, shift, nitro);
	}
}
