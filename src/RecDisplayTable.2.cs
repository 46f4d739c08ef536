using ABSValueEquip;
using ABCommon;
using Shared;
using Proud;
/// <summary>
/// A row keyed by TID giving a message's Type and View.
/// </summary>
[PrimaryKey("TID")]
public class RecDisplayTable : Record
{
    public int TID { get; set; }    //  TID
    public int Type { get; set; }
    public int View { get; set; }
}


public class DisplayViewBitFlag : KEnumBitFlag<EDisplayView>
{
}



/// <summary>
/// A chat message together with the View value from whichever display table its Type names.
/// </summary>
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

    public FinalDisplayData(Shared.E_CHATTING_TYPE ChatType, EDisplayTableType DisplayType, int DisplayTID, string DisplayMsg)
    {
        ChattingType = ChatType;
        Type = DisplayType;
        TID = DisplayTID;
        Msg = DisplayMsg;
        // View stays 0 when the type names no table or the TID has no record.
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
