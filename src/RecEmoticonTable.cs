/// <summary>
/// Holds one emoticon row: a TID, a name and two image strings. Clone returns a shallow
/// MemberwiseClone copy that shares the string references.
/// </summary>
public class RecEmoticonTable
{
    public int                      TID;
    public string                   Name;
    public string                   Default_Img;                        // Emoticon_Ani
    public string                   Click_Img;                          // Emoticon_Ani

	public RecEmoticonTable(){}

	public RecEmoticonTable Clone()
	{
		return (RecEmoticonTable)MemberwiseClone();
	}
}
