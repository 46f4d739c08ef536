/// <summary>
/// Holds one row that maps an NPC prefab to its emerge, die, stun, float and freeze effect names;
/// Clone makes a shallow copy.
/// </summary>
public class RecNpcFxTable
{
    public int                      TID;
    public string                   NpcPrefab;
    public string                   Emerge_FX;
    public string                   Die_FX;
    public string                   Stun_FX;
    public string                   Float_FX;
    public string                   Freeze_FX;

	public RecNpcFxTable(){}

	public RecNpcFxTable Clone()
	{
		return (RecNpcFxTable)MemberwiseClone();
	}
}
