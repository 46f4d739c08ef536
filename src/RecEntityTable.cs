/// <summary>
/// Holds one entity row with stats, animation names and linked attack and skill TIDs. Two timing
/// columns are stored as double and exposed as float through wrapper properties, and Clone makes a
/// shallow copy.
/// </summary>
public class RecEntityTable
{
    public int                      TID;
    public string                   Name;
    public byte                     Type;                               // 캐릭터 구분(몬스터, PC)
    public string                   PrefabFolder;                       // Prefab Folder
    public string                   EntityPrefab;                       // Casting Prefab
    public ushort                   AP;
    public ushort                   SP;
    public double                   WaitActionTime;                     // Action될 때까지 대기시간
	/// <summary>
	/// The getter narrows WaitActionTime to float, so a stored 0.1 reads back as the nearest float.
	/// The setter widens a float back to double without loss, and hitRepeatTime works the same way.
	/// </summary>
	public float					waitActionTime	{ get { return (float)WaitActionTime; } set { WaitActionTime = value; } }
    public byte                     Handling;                           // 조작여부
    public string                   NormalAni;                          // 일반 애니매이션
    public string                   ActionAni;                          // 실행 애니매이션
    public int                      AttackTID;
    public int                      SkillTID;
    public byte                     HasAnimationEvent;
    public bool                     HitRepeat;
    public double                   HitRepeatTime;                      // 타격 반복 시간
	public float					hitRepeatTime	{ get { return (float)HitRepeatTime; } set { HitRepeatTime = value; } }

	public RecEntityTable(){}

	public RecEntityTable Clone()
	{
		return (RecEntityTable)MemberwiseClone();
	}
}
