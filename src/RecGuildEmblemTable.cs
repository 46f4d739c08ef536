/// <summary>
/// Maps a TID to an emblem icon string; Clone returns a shallow copy.
/// </summary>
public class RecGuildEmblemTable
{
    public int                      TID;
    public string                   ItemIcon;

	public RecGuildEmblemTable(){}

	public RecGuildEmblemTable Clone()
	{
		return (RecGuildEmblemTable)MemberwiseClone();
	}
}
