using LitJson;

/// <summary>
/// World map position and road data of one book page.
/// </summary>
public class RecBookWorldmapTable
{
	public int TID;
	public byte PageNo;
	public string Name;
	public float worldX;
	public float worldY;
	public string WorldmapRoadData;

	// deep copy
	public RecBookWorldmapTable Clone ()
	{
		RecBookWorldmapTable clone = (RecBookWorldmapTable) base.MemberwiseClone ();
		return clone;
	}
}
