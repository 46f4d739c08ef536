/*
 * A data record for one story book detail level, with one public field per column and a Clone
 * method. A caller can take a copy from Clone and change its values without altering the record
 * the copy was made from.
 */
using LitJson;

/// <summary>
/// One level of a story book entry: its stage, scene, batch data, rewards and stage shop.
/// </summary>
public class RecBookDetailTable
{
	public int TID;
	public int BookID;
	public byte Level;
	public byte Stage;
	public byte RecomLevel;
	public string Img;
	public ushort SizeX;
	public ushort SizeY;
	public string StageScene;
	public string SBatchData;
	public string MBatchData;
	public string SGoal;
	public string MGoal;
	public string Synopsis;
	public string UnlockCondition;
	public ushort NeedActivity;
	public ushort RewardGold;
	public int AllclearItem;
	public ushort MissionGID;
	/// <summary>
	/// The four buff slots each pair a skill TID with a gold amount. The HP and MP potions below
	/// pair a TID with a price in the same way.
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
	public RecBookDetailTable Clone ()
	{
		// MemberwiseClone copies every field. All fields here are numbers or immutable strings, so
		// a change to the clone never reaches the original.
		RecBookDetailTable clone = (RecBookDetailTable) base.MemberwiseClone ();
		return clone;
	}
}
