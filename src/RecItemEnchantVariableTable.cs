/// <summary>
/// Holds one row of uint values keyed by TID, one per stat column from Rare through CoolTime, so
/// none can be negative. Clone copies every field shallowly.
/// </summary>
public class RecItemEnchantVariableTable
{
    public int                      TID;
    /// <summary>
    /// Rare is a uint here, while RecItemTable.Rare is a byte.
    /// </summary>
    public uint                     Rare;
    public uint                     HP;
    public uint                     MP;
    public uint                     AP;
    public uint                     SP;
    public uint                     DP;
    public uint                     MR;
    public uint                     CR;
    public uint                     CD;
    public uint                     HPRegen;
    public uint                     MPRegen;
    public uint                     SD;
    public uint                     CoolTime;

	public RecItemEnchantVariableTable(){}

	public RecItemEnchantVariableTable Clone()
	{
		return (RecItemEnchantVariableTable)MemberwiseClone();
	}
}
