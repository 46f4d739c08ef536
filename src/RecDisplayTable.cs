/// <summary>
/// Holds one display-table row. FinalDisplayData combines a chat type, a table kind, a TID and a
/// message into one object. Its constructor uses the kind to pick the display table or the
/// display-error table, fetches that table's record for the TID through a SingletonSD lookup, and
/// copies the record's byte View into an int. DisplayViewBitFlag only binds KEnumBitFlag to
/// EDisplayView.
/// </summary>
public class RecDisplayTable
{
    public int                      TID;
    public byte                     Chat_Type;                          // 채팅 종류
    public byte                     Grade;                              // 등급
    public byte                     View;                               // 출력유무
    public string                   msg;                                // 메세지 내용
	public string					Msg				{ get { return Singleton<KLangManager>.Ins.GetData_Table("Display", TID.ToString(), "Msg"); } }

	public RecDisplayTable(){}

	public RecDisplayTable Clone()
	{
		return (RecDisplayTable)MemberwiseClone();
	}
}

/// <summary>
/// Adds no members of its own and only fixes KEnumBitFlag's type argument to EDisplayView.
/// </summary>
public class DisplayViewBitFlag : KEnumBitFlag<EDisplayView>
{
}



public class FinalDisplayData
{
    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// Variable
    ////////////////////////////////////////////////////////////////////////////////////////////////

    public Shared.E_CHATTING_TYPE ChattingType;
    public EDisplayTableType Type;
    public int TID;
    public string Msg;
    public int View;


    ////////////////////////////////////////////////////////////////////////////////////////////////
    /// Functions
    ////////////////////////////////////////////////////////////////////////////////////////////////

    public FinalDisplayData(Shared.E_CHATTING_TYPE ChattingType, EDisplayTableType Type, int TID, string Msg)
    {
        this.ChattingType = ChattingType;
        this.Type = Type;
        this.TID = TID;
        this.Msg = Msg;
        // View starts at 0 and stays 0 when Type matches neither table or the lookup returns null.
        // For example, a DisplayErrorTable TID whose record has View 1 ends with View 1.
        View = 0;

        if (Type == EDisplayTableType.DisplayTable)
        {
            RecDisplayTable Rec = SingletonSD<DisplayTable, int, RecDisplayTable>.Ins.GetRecord(TID);
            if( Rec != null )
            {
                View = Rec.View;
            }
        }
        else if (Type == EDisplayTableType.DisplayErrorTable)
        {
            RecDisplayErrorTable Rec = SingletonSD<DisplayErrorTable, int, RecDisplayErrorTable>.Ins.GetRecord(TID);
            if( Rec != null )
            {
                View = Rec.View;
            }
        }

    }
}
