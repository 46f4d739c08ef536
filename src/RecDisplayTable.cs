/// <summary>
/// One row of the display table, holding chat messages with type, grade and a view flag.
/// </summary>
public class RecDisplayTable
{
    public int                      TID;
    public byte                     Chat_Type;                          // 채팅 종류
    public byte                     Grade;                              // 등급
    public byte                     View;                               // 출력유무
    public string                   msg;                                // 메세지 내용
	/// <summary>
	/// Looks up the Msg column under the "Display" table key for this TID; msg is kept only as the
	/// raw column.
	/// </summary>
	public string					Msg				{ get { return Singleton<KLangManager>.Ins.GetData_Table("Display", TID.ToString(), "Msg"); } }

	public RecDisplayTable(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecDisplayTable Clone()
	{
		return (RecDisplayTable)MemberwiseClone();
	}
}
