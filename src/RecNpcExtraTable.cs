/// <summary>
/// One NPC extra row. Time packs a range as "5.3", meaning from 5 seconds to 3 seconds, even though
/// it is stored as a ushort.
/// </summary>
public class RecNpcExtraTable
{
    public int                      TID;
    public ushort                   GroupTID;                           // NpcTable의 컬럼에 등록하여 사용
    public ushort                   Type;                               // 1.무기 교체 2.형태 변환 3.스킬 추가 4.스킬 삭제
    public ushort                   BelowHp;                            // 퍼센트(100%,50%) 해당 hp 이하에서 변경
    public ushort                   Time;                               // 시간 범위(5.3 => 5초 ~ 3초)
    public ushort                   Count;                              // 횟수 범위(10 => 10count ~ 0)
    public string                   PrevEquip;                          // NPC 변경 교체 이전 Prefab
    public string                   NextEquip;                          // NPC 변경 교체 다음 Prefab
    public string                   ChangeFX;                           // NPC 변경 교체 시 FX
    /// <summary>
    /// 0 means the NPC respawns as the original monster, according to the field's own comment.
    /// </summary>
    public int                      AfterNpcTID;                        // 형태 변환 시 변경할 몬스터 TID (0이면 원래 몬스터로 리스폰)

	public RecNpcExtraTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecNpcExtraTable Clone()
	{
		return (RecNpcExtraTable)MemberwiseClone();
	}
}
