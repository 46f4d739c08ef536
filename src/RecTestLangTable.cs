/*
 * A test copy of the quest row layout whose text properties read the TestLang language table by
 * TID rather than the lowercase text fields.
 */
using LitJson;

public class RecTestLangTable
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
	public string questTitle;
	public byte Kind;
	public string goalDesc;
	public string questNPC;
	public string NPCThumb;
	public string NPCImg;
	public string acceptScript;
	public string resultScript;

	// deep copy
	public RecTestLangTable Clone ()
	{
		RecTestLangTable clone = (RecTestLangTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public string QuestTitle { get { return Singleton<KLangManager>.Ins.GetData_Table( "TestLang", this.TID.ToString(), "QuestTitle" ); } }
	/// <summary>
	/// The key is TID as a string, for example 7 becomes "7", and the column is GoalDesc; the
	/// lookup runs on every read.
	/// </summary>
	public string GoalDesc { get { return Singleton<KLangManager>.Ins.GetData_Table( "TestLang", this.TID.ToString(), "GoalDesc" ); } }
	public string QuestNPC { get { return Singleton<KLangManager>.Ins.GetData_Table( "TestLang", this.TID.ToString(), "QuestNPC" ); } }
	public string AcceptScript { get { return Singleton<KLangManager>.Ins.GetData_Table( "TestLang", this.TID.ToString(), "AcceptScript" ); } }
	/// <summary>
	/// The same lookup for column ResultScript; the resultScript field plays no part in it.
	/// </summary>
	public string ResultScript { get { return Singleton<KLangManager>.Ins.GetData_Table( "TestLang", this.TID.ToString(), "ResultScript" ); } }

}
