/*
 * Keeps a character's learned skills as entries keyed by skill template id, each with an equip
 * position where a value above zero means the skill sits in a slot. Callers load entries with
 * SetSkillList, query ownership and slot contents, then change entries in place through equip,
 * replace, add and level-down calls. Update looks up the new skill's level record, finds an owned
 * skill of the same class, type, slot number and group, and either swaps that entry's id or
 * appends a new entry. The file also holds plain holders for mail flags and three tower stage
 * values.
 */
using Shared;
using System;
using System.Collections.Generic;

public class KLearnSkillList
{
	protected List<LearnSkillInfoEx> mSkillList = new List<LearnSkillInfoEx>();

	public KLearnSkillList()
	{
	}

	/// <summary>
	/// Builds new entries carrying SkillTID, EquipPos and RefSkillLvData, so later edits to the
	/// clone's entries leave this list untouched.
	/// </summary>
	public KLearnSkillList Clone()
	{
		KLearnSkillList kLearnSkillList = new KLearnSkillList();
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			LearnSkillInfoEx learnSkillInfoEx = new LearnSkillInfoEx();
			learnSkillInfoEx.SkillTID = this.mSkillList[i].SkillTID;
			learnSkillInfoEx.EquipPos = this.mSkillList[i].EquipPos;
			learnSkillInfoEx.RefSkillLvData = this.mSkillList[i].RefSkillLvData;
			kLearnSkillList.mSkillList.Add(learnSkillInfoEx);
		}
		return kLearnSkillList;
	}

	/// <summary>
	/// Returns a new list each call, but it holds the same entry objects as the internal list.
	/// </summary>
	public List<LearnSkillInfo> MySkillList
	{
		get
		{
			List<LearnSkillInfo> list = new List<LearnSkillInfo>();
			for (int i = 0; i < this.mSkillList.Count; i++)
			{
				LearnSkillInfo item = this.mSkillList[i];
				list.Add(item);
			}
			return list;
		}
	}

	/// <summary>
	/// Hands out the live internal list, so callers that add, remove or edit through it change this
	/// object.
	/// </summary>
	public List<LearnSkillInfoEx> MySkillListEx
	{
		get
		{
			return this.mSkillList;
		}
	}

	public int Count
	{
		get
		{
			return this.mSkillList.Count;
		}
	}

	public bool HasThisSkill(int skillTID)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsEquip(int skillTID)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID && 0 < this.mSkillList[i].EquipPos)
			{
				return true;
			}
		}
		return false;
	}

	public bool CanIEquip(int skillTID)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID && this.mSkillList[i].EquipPos <= 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the id of the first entry in the given slot, or 0 if no entry is there; slot 0
	/// matches the first unequipped entry.
	/// </summary>
	public int EquipSkill(byte slotIdx)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].EquipPos == slotIdx)
			{
				return this.mSkillList[i].SkillTID;
			}
		}
		return 0;
	}

	public List<int> PassiveSkillList(byte slotIdx)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].EquipPos == slotIdx)
			{
				list.Add(this.mSkillList[i].SkillTID);
			}
		}
		return list;
	}

	/// <summary>
	/// Renames only the first entry with the old id; other fields stay as they were.
	/// </summary>
	public bool ChangeSkill(int oldSkillTID, int newSkillTID)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == oldSkillTID)
			{
				this.mSkillList[i].SkillTID = newSkillTID;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Acts on the first entry matching currLevel. If its orgSkillTID is set and equals its current
	/// id, it only raises the flag and returns false. If orgSkillTID is 0 and there is no lower
	/// level, it removes the entry, raises the flag and returns true. Otherwise downLevel's id
	/// replaces the current id, and the flag is raised once that id equals orgSkillTID. If
	/// orgSkillTID is set, differs from the current id and downLevel is null, the loop moves on to
	/// later entries.
	/// </summary>
	public bool DownSkillLevel(ref bool bDeleteVirtualLearn, RecSkillLevelTable currLevel, RecSkillLevelTable downLevel)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == currLevel.SkillTID)
			{
				if (this.mSkillList[i].orgSkillTID != 0)
				{
					if (this.mSkillList[i].SkillTID == this.mSkillList[i].orgSkillTID)
					{
						bDeleteVirtualLearn = true;
						return false;
					}
				}
				else if (downLevel == null)
				{
					this.mSkillList.Remove(this.mSkillList[i]);
					bDeleteVirtualLearn = true;
					return true;
				}
				if (downLevel != null)
				{
					this.mSkillList[i].SkillTID = downLevel.SkillTID;
					if (this.mSkillList[i].SkillTID == this.mSkillList[i].orgSkillTID)
					{
						bDeleteVirtualLearn = true;
					}
					return true;
				}
			}
		}
		return false;
	}

	public bool AddSkill(int newSkillTID)
	{
		LearnSkillInfoEx learnSkillInfoEx = new LearnSkillInfoEx();
		learnSkillInfoEx.SkillTID = newSkillTID;
		learnSkillInfoEx.EquipPos = 0;
		this.mSkillList.Add(learnSkillInfoEx);
		return true;
	}

	/// <summary>
	/// Clears every entry in the target slot before placing the skill, so the slot ends with at
	/// most that one skill. It returns true even when the skill is not owned; in that case the slot
	/// is simply left empty.
	/// </summary>
	public bool Equip(int skillTID, byte equipPos)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].EquipPos == equipPos)
			{
				this.mSkillList[i].EquipPos = 0;
			}
		}
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID)
			{
				this.mSkillList[i].EquipPos = equipPos;
				return true;
			}
		}
		return true;
	}

	public bool RemoveAll()
	{
		this.mSkillList.Clear();
		return true;
	}

	/// <summary>
	/// Starts from int.MaxValue so any owned id replaces it; an empty list yields 0.
	/// </summary>
	public int MinSkillTID()
	{
		int result = 2147483647;
		if (this.mSkillList.Count > 0)
		{
			for (int i = 0; i < this.mSkillList.Count; i++)
			{
				if (this.mSkillList[i].SkillTID < result)
				{
					result = this.mSkillList[i].SkillTID;
				}
			}
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public bool EquipIfExist(int skillTID, byte equipPos)
	{
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID)
			{
				this.mSkillList[i].EquipPos = equipPos;
				return true;
			}
		}
		return false;
	}

	public void SetSkillList(List<LearnSkillInfo> skillList)
	{
		this.mSkillList.Clear();
		for (int i = 0; i < skillList.Count; i++)
		{
			LearnSkillInfoEx learnSkillInfoEx = new LearnSkillInfoEx();
			learnSkillInfoEx.SkillTID = skillList[i].SkillTID;
			learnSkillInfoEx.EquipPos = skillList[i].EquipPos;
			learnSkillInfoEx.RefSkillLvData = skillList[i].RefSkillLvData;
			this.mSkillList.Add(learnSkillInfoEx);
		}
	}

	/// <summary>
	/// Gives -1 if recNext is null, if no owned skill matches, or as soon as an owned id has no
	/// level record, even when a later entry would match.
	/// </summary>
	public int FindSameGroup(RecSkillLevelTable recNext)
	{
		if (recNext == null)
		{
			return -1;
		}
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			RecSkillLevelTable record_ByTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(this.mSkillList[i].SkillTID);
			if (record_ByTID == null)
			{
				return -1;
			}
			if (record_ByTID.Class == recNext.Class && record_ByTID.SkillType == recNext.SkillType && record_ByTID.SlotNum == recNext.SlotNum && record_ByTID.SkillGroup == recNext.SkillGroup)
			{
				return this.mSkillList[i].SkillTID;
			}
		}
		return -1;
	}

	public void Update(int newSkillTID)
	{
		RecSkillLevelTable record_ByTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(newSkillTID);
		int num = this.FindSameGroup(record_ByTID);
		// FindSameGroup signals no match with -1, so only a positive id counts as a same-group
		// skill to replace.
		if (num > 0)
		{
			this.ChangeSkill(num, newSkillTID);
		}
		else
		{
			this.AddSkill(newSkillTID);
		}
	}

	/// <summary>
	/// An empty list counts as minimum; otherwise the skill must be owned and sit at its
	/// orgSkillTID.
	/// </summary>
	public bool IsMinimum(int skillTID)
	{
		if (this.mSkillList.Count <= 0)
		{
			return true;
		}
		for (int i = 0; i < this.mSkillList.Count; i++)
		{
			if (this.mSkillList[i].SkillTID == skillTID && this.mSkillList[i].SkillTID == this.mSkillList[i].orgSkillTID)
			{
				return true;
			}
		}
		return false;
	}
}

public class KPostState
{
	public bool bReadMail_All;

	public bool bReadMail_Item;

	public bool bReadMail_Present;

	public bool bReadMail_Friendship;

	public bool bHasNewMail_All;

	public bool bHasNewMail_Item;

	public bool bHasNewMail_Present;

	public bool bHasNewMail_Friendship;
}

public class InfinityTowerInfo
{
	public int legendStage;

	public int heroStage;

	public int normalStage;
}
