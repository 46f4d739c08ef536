/*
 * One camera shake row with an animation, delay and intensities, and float accessors over the
 * double fields.
 */
using System;
using LitJson;

public class RecShakeCameraTable
{
	public int TID;
	public byte Type;
	public string Animation;
	public double Delay;
	public double TmpIntensity;
	public double ShakeIntensity;
	public string Desc;

	// deep copy
	public RecShakeCameraTable Clone ()
	{
		RecShakeCameraTable clone = (RecShakeCameraTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float delay { get { return (float)Delay; } set { Delay = value; } }
	/// <summary>
	/// The float accessors cast the double on read, so a stored 0.1 comes back as the nearest float
	/// value.
	/// </summary>
	public float tmpIntensity { get { return (float)TmpIntensity; } set { TmpIntensity = value; } }
	public float shakeIntensity { get { return (float)ShakeIntensity; } set { ShakeIntensity = value; } }
}
