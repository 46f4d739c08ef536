/// <summary>
/// Data holder for one skill tree slot: class, skill type, slot ID, skill group and level identify
/// a skill level record. recSkillLevel and talbeKey feed the same five fields in the same order to
/// the skill level table, so they always reflect the current values. The index fields start at -1
/// until assigned, and Clone makes a shallow copy.
/// </summary>
public class UISkillTreeSlot : UnityEngine.MonoBehaviour
{
	private bool _bEmptySlot = false;

	private byte _byClass = 0;

	private byte _bySkillType = 0;

	private byte _bySlotID = 0;

	private byte _bySkillGroupID = 0;

	private byte _bySkillLevel = 0;

	private int _iSelIndex = -1;

	private int _iLockIndex = -1;

	private int _iEquipFxIndex = -1;

	private string _strBtnPath = string.Empty;

	private string _strLearnPath = string.Empty;

	private string _strLearnUpPath = string.Empty;

	private string _strLearnDownPath = string.Empty;

	public bool bEmptySlot
	{
		get
		{
			return this._bEmptySlot;
		}
		set
		{
			this._bEmptySlot = value;
		}
	}

	public byte byClass
	{
		get
		{
			return this._byClass;
		}
		set
		{
			this._byClass = value;
		}
	}

	public byte bySkillType
	{
		get
		{
			return this._bySkillType;
		}
		set
		{
			this._bySkillType = value;
		}
	}

	public byte bySlotID
	{
		get
		{
			return this._bySlotID;
		}
		set
		{
			this._bySlotID = value;
		}
	}

	public byte bySkillGroupID
	{
		get
		{
			return this._bySkillGroupID;
		}
		set
		{
			this._bySkillGroupID = value;
		}
	}

	public byte bySkillLevel
	{
		get
		{
			return this._bySkillLevel;
		}
		set
		{
			this._bySkillLevel = value;
		}
	}

	public int iSelIndex
	{
		get
		{
			return this._iSelIndex;
		}
		set
		{
			this._iSelIndex = value;
		}
	}

	public int iLockIndex
	{
		get
		{
			return this._iLockIndex;
		}
		set
		{
			this._iLockIndex = value;
		}
	}

	public int iEquipFxIndex
	{
		get
		{
			return this._iEquipFxIndex;
		}
		set
		{
			this._iEquipFxIndex = value;
		}
	}

	public string strBtnPath
	{
		get
		{
			return this._strBtnPath;
		}
		set
		{
			this._strBtnPath = value;
		}
	}

	public string strLearnPath
	{
		get
		{
			return this._strLearnPath;
		}
		set
		{
			this._strLearnPath = value;
		}
	}

	public string strLearnUpPath
	{
		get
		{
			return this._strLearnUpPath;
		}
		set
		{
			this._strLearnUpPath = value;
		}
	}

	public string strLearnDownPath
	{
		get
		{
			return this._strLearnDownPath;
		}
		set
		{
			this._strLearnDownPath = value;
		}
	}

	/// <summary>
	/// A shallow copy. The fields are value types and strings, so changing the copy's properties
	/// does not change the original.
	/// </summary>
	public UISkillTreeSlot Clone()
	{
		return (UISkillTreeSlot)base.MemberwiseClone();
	}

	/// <summary>
	/// Looked up on every read, so it follows any change to the five identifying fields.
	/// </summary>
	public RecSkillLevelTable recSkillLevel
	{
		get
		{
			return SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(this.byClass, this.bySkillType, this.bySlotID, this.bySkillGroupID, this.bySkillLevel);
		}
	}

	public int talbeKey
	{
		get
		{
			return SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.MakeKey(this.byClass, this.bySkillType, this.bySlotID, this.bySkillGroupID, this.bySkillLevel);
		}
	}
}
