/// <summary>
/// Holds one item option row: type and value-type bytes, a ushort MinValue to MaxValue range and a
/// linked SkillTID. Clone returns a shallow copy.
/// </summary>
public class RecItemOptionTable
{
    public int                      TID;
    public string                   Name;
    public byte                     Type;
    public byte                     ValueType;
    public ushort                   MinValue;
    public ushort                   MaxValue;
    public int                      SkillTID;

	public RecItemOptionTable(){}

	public RecItemOptionTable Clone()
	{
		return (RecItemOptionTable)MemberwiseClone();
	}
}
