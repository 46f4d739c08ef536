/*
 * One quest row holding open conditions, up to three rewards, places and NPC art. Its display text
 * properties fetch localized strings by TID instead of reading the lowercase text fields.
 */
using LitJson;

public class RecQuestTable
{
	public int TID;
	public int GroupID;
	public byte GroupLogic;
	public byte OpenQualify;
	public byte OpenValue;
	public ushort RewardGold;
	public byte RewardType1;
	public int RewardItem1;
	public string RewardDesc1;
	public byte RewardType2;
	public int RewardItem2;
	public string RewardDesc2;
	public byte RewardType3;
	public int RewardItem3;
	public string RewardDesc3;
	public byte GoalPlace;
	public int DetailPlace;
	public string questTitle;
	public byte Kind;
	public string goalDesc;
	public string questNPC;
	public string NPCThumb;
	public string NPCImg;
	public string acceptScript;
	public string resultScript;

	// deep copy
	public RecQuestTable Clone ()
	{
		RecQuestTable clone = (RecQuestTable) base.MemberwiseClone ();
		return clone;
	}


	// property
	public string QuestTitle { get { return Singleton<KLangManager>.Ins.GetData_Table( "Quest", this.TID.ToString(), "QuestTitle" ); } }
	/// <summary>
	/// Each text property turns TID into its key, so TID 1001 becomes "1001", and reads column
	/// GoalDesc of the Quest language table on every call.
	/// </summary>
	public string GoalDesc { get { return Singleton<KLangManager>.Ins.GetData_Table( "Quest", this.TID.ToString(), "GoalDesc" ); } }
	public string QuestNPC { get { return Singleton<KLangManager>.Ins.GetData_Table( "Quest", this.TID.ToString(), "QuestNPC" ); } }
	public string AcceptScript { get { return Singleton<KLangManager>.Ins.GetData_Table( "Quest", this.TID.ToString(), "AcceptScript" ); } }
	/// <summary>
	/// The same lookup with column ResultScript; the resultScript field plays no part in it.
	/// </summary>
	public string ResultScript { get { return Singleton<KLangManager>.Ins.GetData_Table( "Quest", this.TID.ToString(), "ResultScript" ); } }

}
