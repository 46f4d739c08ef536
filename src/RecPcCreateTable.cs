/// <summary>
/// Holds one character-creation row with a Class and three ushort stat values. PCName and
/// AttackIcon are both fetched from the localized "PcCreate" table by TID, and Clone copies the row
/// shallowly.
/// </summary>
public class RecPcCreateTable
{
    public int                      TID;
    public int                      Class;
    public string                   pCName;
	public string					PCName			{ get { return Singleton<KLangManager>.Ins.GetData_Table("PcCreate", TID.ToString(), "PCName"); } }
    public ushort                   AP_Stat;
    public ushort                   SP_Stat;
    public ushort                   DP_Stat;
    public string                   attackIcon;
	public string					AttackIcon		{ get { return Singleton<KLangManager>.Ins.GetData_Table("PcCreate", TID.ToString(), "AttackIcon"); } }

	public RecPcCreateTable(){}

	public RecPcCreateTable Clone()
	{
		return (RecPcCreateTable)MemberwiseClone();
	}
}
