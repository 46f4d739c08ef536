/// <summary>
/// Holds one stat row per Class and Level: uint HP and MP, ushort stats, double AS and RS with
/// float wrappers, and two point bytes. Clone returns a shallow MemberwiseClone copy.
/// </summary>
public class RecPcLevelTable
{
    public int                      TID;
    public byte                     Class;
    public byte                     Level;
    public uint                     HP;
    public uint                     MP;
    public ushort                   AP;
    public ushort                   SP;
    public ushort                   DP;
    public ushort                   MR;
    public ushort                   CR;
    public ushort                   CD;
    public ushort                   HPRegen;
    public ushort                   MPRegen;
    public ushort                   SD;
    public ushort                   CoolTime;
    public double                   AS;
	/// <summary>
	/// ASf casts AS to float on read and widens the value on write, so a stored 0.1 reads back as
	/// the nearest float; RSf does the same for RS.
	/// </summary>
	public float					ASf				{ get { return (float)AS; } set { AS = value; } }
    public double                   RS;
	public float					RSf				{ get { return (float)RS; } set { RS = value; } }
    public byte                     SkillPoint;
    public byte                     TotalPoint;                         // 스킬포인트

	public RecPcLevelTable(){}

	public RecPcLevelTable Clone()
	{
		return (RecPcLevelTable)MemberwiseClone();
	}
}
