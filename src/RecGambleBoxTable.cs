/// <summary>
/// Holds one gamble-box entry: a ushort Group, box and item type bytes, an int Value, a uint Count,
/// a ushort Rate and an icon. Name is localized by TID on each read, and Clone makes a shallow
/// copy.
/// </summary>
public class RecGambleBoxTable
{
    public int                      TID;
    public ushort                   Group;
    public byte                     BoxType;
    public string                   name;
	public string					Name			{ get { return Singleton<KLangManager>.Ins.GetData_Table("GambleBox", TID.ToString(), "Name"); } }
    public ushort                   Rate;
    public byte                     ItemType;
    public int                      Value;
    public uint                     Count;
    public byte                     Level;
    public string                   BoxIcon;

	public RecGambleBoxTable(){}

	public RecGambleBoxTable Clone()
	{
		return (RecGambleBoxTable)MemberwiseClone();
	}
}
