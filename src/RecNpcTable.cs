/// <summary>
/// Holds one NPC row: identity, movement and detection values, stats, linked AI, attack and skill
/// TIDs, prefab location and effect timings. Columns that need fractions are stored as double, and
/// each gets a float property that casts on read and widens on write, so both names reach the same
/// storage. Name comes from the localized "Npc" table by TID, and Clone returns a shallow
/// MemberwiseClone copy.
/// </summary>
public class RecNpcTable
{
    public int                      TID;
    public string                   name;                               // 몬스터 이름
	/// <summary>
	/// The getter does not read the lowercase name field; it asks KLangManager for the "Npc" row
	/// TID.ToString(), column "Name", on every access.
	/// </summary>
	public string					Name			{ get { return Singleton<KLangManager>.Ins.GetData_Table("Npc", TID.ToString(), "Name"); } }
    public byte                     Type;                               // 몬스터 타입
    public byte                     Style;                              // 몬스터 형태
    public byte                     Grade;
    public byte                     IsStruck;                           // 몬스터의 경직여부(밀어내기가능한지)
    public ushort                   AbnormalResist;
    public double                   BackConditionDistance;              // 뒤로 이동 조건 거리
	/// <summary>
	/// backConditionDistance and BackConditionDistance share storage. Setting 2.5f stores 2.5
	/// exactly, while a stored double of 0.1 reads back as the nearest float.
	/// </summary>
	public float					backConditionDistance	{ get { return (float)BackConditionDistance; } set { BackConditionDistance = value; } }
    public byte                     BackRate;                           // 뒤로 이동 조건 확률
    public double                   BackDistance;                       // 뒤로 이동 거리
	public float					backDistance	{ get { return (float)BackDistance; } set { BackDistance = value; } }
    public byte                     IsMove;                             // 이동 여부
    public byte                     Avoid;
    public byte                     Level;
    public double                   DetectRadius;                       // 적 인식 범위
	public float					detectRadius	{ get { return (float)DetectRadius; } set { DetectRadius = value; } }
    public double                   Scale;
	public float					scale			{ get { return (float)Scale; } set { Scale = value; } }
    public byte                     HpbarType;
    /// <summary>
    /// HP is a uint while AP, SP, DP and MR are ushort, which caps those four at 65535.
    /// </summary>
    public uint                     HP;
    public ushort                   AP;
    public ushort                   SP;
    public ushort                   DP;
    public ushort                   MR;
    public double                   AS;
	/// <summary>
	/// ASf and RSf follow the same cast pattern as the lowercase float properties; they use an f
	/// suffix because AS and RS already name the double fields.
	/// </summary>
	public float					ASf				{ get { return (float)AS; } set { AS = value; } }
    public double                   RS;
	public float					RSf				{ get { return (float)RS; } set { RS = value; } }
    public ushort                   AI_TID;
    public ushort                   Exp;
    public ushort                   Gold;
    public string                   PrefabFolder;                       // 경로 리소스/Objects/Monsters/<폴더>
    public string                   NpcPrefab;
    public int                      Attack1;
    public int                      Attack2;
    public int                      Skill1;
    public int                      Skill2;
    public int                      Skill3;
    public int                      Skill4;
    public int                      Skill5;
    public int                      DieSkill;
    public string                   FXHit;                              // 피격시 이펙트
    public string                   FXRun;                              // 이동시 이펙트
    public string                   FXEmerge;                           // 등장시 이펙트
    /// <summary>
    /// FXEmergeDelayTime and FXDieDelayTime use the same double storage, with float wrappers named
    /// fXEmergeDelayTime and fXDieDelayTime.
    /// </summary>
    public double                   FXEmergeDelayTime;                  // 등장시 발동시간
	public float					fXEmergeDelayTime	{ get { return (float)FXEmergeDelayTime; } set { FXEmergeDelayTime = value; } }
    public string                   FXDieSlot;                          // 죽을때 슬롯위치
    public double                   FXDieDelayTime;                     // 죽을때 발동시간
	public float					fXDieDelayTime	{ get { return (float)FXDieDelayTime; } set { FXDieDelayTime = value; } }
    public string                   FXDie;                              // 죽기전 터지는 이펙트
    public int                      ExtraTID;

	public RecNpcTable(){}

	public RecNpcTable Clone()
	{
		return (RecNpcTable)MemberwiseClone();
	}
}
