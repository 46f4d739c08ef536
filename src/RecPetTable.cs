/*
 * One pet row of stats, prefab and icon paths and costs, with float accessors over its double
 * fields and a Name that is looked up as localized text.
 */
using LitJson;

public class RecPetTable
{
	public int TID;
	public string name;
	public byte Style;
	public byte Grade;
	public uint SlotX;
	public uint SlotY;
	public double TgRange;
	public ushort MvVal;
	public int AtkForm;
	public double Interval;
	public double RS;
	public double NARS;
	public ushort MaxSkillCost;
	public int ActSkill;
	public string PrefabFolder;
	public string PetPrefab;
	public string Texture;
	public string PetIcon;
	public ushort UpgradeID;
	public ushort UpGold;
	public ushort UpStone;
	public ushort ExtGold;
	public byte Size;
	public ushort CharLv;
	public ushort SaleRuby;
	public string Desc;

	// deep copy
	public RecPetTable Clone ()
	{
		RecPetTable clone = (RecPetTable) base.MemberwiseClone ();
		return clone;
	}

	// property
	public float tgRange { get { return (float)TgRange; } set { TgRange = value; } }
	/// <summary>
	/// Like the other float accessors, this one narrows the double to float on read and widens it
	/// on write, so precision beyond float is lost on read.
	/// </summary>
	public float interval { get { return (float)Interval; } set { Interval = value; } }
	public float RSf { get { return (float)RS; } set { RS = value; } }
	public float nARS { get { return (float)NARS; } set { NARS = value; } }

	/// <summary>
	/// Name does not read the name field; on every read it asks KLangManager for the Pet table
	/// entry at TID as a string, column Name.
	/// </summary>
	public string Name { get { return Singleton<KLangManager>.Ins.GetData_Table( "Pet", this.TID.ToString(), "Name" ); } }
}
