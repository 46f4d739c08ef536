/*
 * One script row with a stage, a group and number, three NPC image slots with emoticons, and
 * properties that fetch localized name and text.
 */
using LitJson;

public class RecScriptTable
{
	public int TID;
	public string Stage;
	public ushort ScGroup;
	public ushort ScNum;
	/// <summary>
	/// The NPCNm and Text properties read the Script language table by TID rather than nPCNm and
	/// text.
	/// </summary>
	public string nPCNm;
	public string NPCLeftImg;
	public byte LTYN;
	public string LeftEmoticon;
	public string NPCMidImg;
	public byte CTYN;
	public string CenterEmoticon;
	public string NPCRightImg;
	public byte RTYN;
	public string rightEmoticon;
	public string text;

	// deep copy
	public RecScriptTable Clone ()
	{
		RecScriptTable clone = (RecScriptTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public string NPCNm { get { return Singleton<KLangManager>.Ins.GetData_Table( "Script", this.TID.ToString(), "NPCNm" ); } }
	public string Text { get { return Singleton<KLangManager>.Ins.GetData_Table( "Script", this.TID.ToString(), "Text" ); } }

}
