using LitJson;

/// <summary>
/// One entry of the story book, shown as a button on its page.
/// </summary>
public class RecBookContentsTable
{
	public int TID;
	public byte PageNo;
	public string Name;
	public string SubName;
	public ushort BtnX;
	public ushort BtnY;
	public ushort SizeX;
	public ushort SizeY;
	public string Img;
	public string Img_color;
	public string Img_legend;
	public string BossPrefab;
	public float bossSize;

	// deep copy
	public RecBookContentsTable Clone ()
	{
		RecBookContentsTable clone = (RecBookContentsTable) base.MemberwiseClone ();
		return clone;
	}
}
