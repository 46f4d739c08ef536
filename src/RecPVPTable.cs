/// <summary>
/// Holds one PvP mode row: type, member count, scene and batch data names, time, a signed LosePoint
/// beside an unsigned WinPoint, a rank group and the needed medals. Clone copies the row shallowly.
/// </summary>
public class RecPVPTable
{
    public int                      TID;
    public byte                     PVPType;
    public byte                     MemberCount;
    public string                   Scene;
    public string                   BatchData;
    public ushort                   PVPTime;
    public ushort                   WinPoint;
    public short                    LosePoint;
    public int                      PVPRankGroup;
    public ushort                   NeedMedal;

	public RecPVPTable(){}

	public RecPVPTable Clone()
	{
		return (RecPVPTable)MemberwiseClone();
	}
}
