/// <summary>
/// Holds one loading-screen row with a Type byte and a prefab name. Text is read from the localized
/// "Loading" table by TID, not from the text field, and Clone copies the row shallowly.
/// </summary>
public class RecLoadingTable
{
    public int                      TID;
    public byte                     Type;                               // 로딩 구분 0 : 표준, 1 : 이벤트
    public string                   text;                               // Text
	public string					Text			{ get { return Singleton<KLangManager>.Ins.GetData_Table("Loading", TID.ToString(), "Text"); } }
    public string                   Prefab;                             // Prefab

	public RecLoadingTable(){}

	public RecLoadingTable Clone()
	{
		return (RecLoadingTable)MemberwiseClone();
	}
}
