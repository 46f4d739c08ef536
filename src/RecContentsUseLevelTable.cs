/// <summary>
/// Holds one row keyed by the int TID with six byte columns; Clone returns a MemberwiseClone copy,
/// so changing the copy's fields leaves this row untouched.
/// </summary>
public class RecContentsUseLevelTable
{
    public int                      TID;
    public byte                     UseInfinityTower;
    public byte                     UsePVP;
    public byte                     UseRaid;
    public byte                     UseGuildCreate;
    public byte                     UseTowerHard;
    public byte                     UseTowerLegend;

	public RecContentsUseLevelTable(){}

	public RecContentsUseLevelTable Clone()
	{
		return (RecContentsUseLevelTable)MemberwiseClone();
	}
}
