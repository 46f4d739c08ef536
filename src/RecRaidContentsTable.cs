/*
 * One raid contents row with page, stage, button position, images, scene data, rewards, and buff
 * skill and potion prices, plus a Name property that is looked up as localized text.
 */
using LitJson;

public class RecRaidContentsTable
{
	public int TID;
	public byte PageNo;
	public byte Stage;
	public byte RecomLevel;
	/// <summary>
	/// The Name property below does not read this field; it fetches text from the RaidContents
	/// language table keyed by TID.
	/// </summary>
	public string name;
	public ushort BtnX;
	public ushort BtnY;
	public string Img;
	public string PopupImg;
	public string BookImg;
	public int NpcTID;
	public string StageScene;
	public string MBatchData;
	public string UnlockCondition;
	public ushort NeedActivity;
	public string Item1Img;
	public string Item2Img;
	public string Item3Img;
	public ushort RewardGold;
	public uint RewardEXP;
	public string Desc;
	/// <summary>
	/// Buff skills come as four TID and gold pairs, numbered 1 to 4 in field order.
	/// </summary>
	public uint BuffSKill1TID;
	public uint BuffSkill1Gold;
	public uint BuffSKill2TID;
	public uint BuffSkill2Gold;
	public uint BuffSKill3TID;
	public uint BuffSkill3Gold;
	public uint BuffSKill4TID;
	public uint BuffSkill4Gold;
	public uint HPPotionTID;
	public uint HPPotionPrice;
	public uint MPPotionTID;
	public uint MPPotionPrice;

	// deep copy
	public RecRaidContentsTable Clone ()
	{
		RecRaidContentsTable clone = (RecRaidContentsTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public string Name { get { return Singleton<KLangManager>.Ins.GetData_Table( "RaidContents", this.TID.ToString(), "Name" ); } }
}
