using LitJson;

/// <summary>
/// Follow camera settings for zooming in (zin_) and back out (zout_).
/// </summary>
public class RecCameraTable
{
	public int TID;
	public float zin_Distance;
	public float zin_Height;
	public float zin_TargetOffset;
	public float zin_HeightDamping;
	public float zin_RotationDamping;
	public float zin_RotationY;
	public float zout_Distance;
	public float zout_Height;
	public float zout_TargetOffset;
	public float zout_HeightDamping;
	public float zout_RotationDamping;
	public float zout_RotationY;

	// deep copy
	public RecCameraTable Clone ()
	{
		RecCameraTable clone = (RecCameraTable) base.MemberwiseClone ();
		return clone;
	}
}
