/// <summary>
/// Holds one gamble-box entry shaped like RecGambleBoxTable but without Count or Level. Name is a
/// plain stored string instead of a localized lookup, and Clone copies the row shallowly.
/// </summary>
public class RecInfinityGambleBoxTable
{
    public int                      TID;
    public ushort                   Group;
    public byte                     BoxType;
    public string                   Name;
    public ushort                   Rate;
    public byte                     ItemType;
    public int                      Value;
    public string                   BoxIcon;

	public RecInfinityGambleBoxTable(){}

	public RecInfinityGambleBoxTable Clone()
	{
		return (RecInfinityGambleBoxTable)MemberwiseClone();
	}
}
