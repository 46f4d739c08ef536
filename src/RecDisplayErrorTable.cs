/// <summary>
/// Holds one display-error row with an int Code and a byte View. Msg is looked up as localized text
/// by TID, and Clone makes a shallow copy.
/// </summary>
public class RecDisplayErrorTable
{
    public int                      TID;
    public int                      Code;                               // 에러코드
    public string                   ErrorName;
    public byte                     View;                               // 출력유무
    public string                   msg;                                // 메세지 내용
	public string					Msg				{ get { return Singleton<KLangManager>.Ins.GetData_Table("DisplayError", TID.ToString(), "Msg"); } }

	public RecDisplayErrorTable(){}

	public RecDisplayErrorTable Clone()
	{
		return (RecDisplayErrorTable)MemberwiseClone();
	}
}
