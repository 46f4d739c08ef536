/*
 * Keeps a working copy of the player's skill points and learned-skill list for a skill-tree
 * screen, and builds the scene-hierarchy paths used to reach each slot's UI objects.
 * ResetLocalData copies the global user data into this local state, and PayCost and RollBackCost
 * then move the local point balance up and down. Every slot path comes from MakeSlotCommonPath,
 * built from skill type (1 active, 2 passive), slot ID and group ID. The loops over active slots
 * 1–3 and passive slot 4 use these paths to find UISkillTreeSlot components to toggle or destroy.
 * CanILearn and CanIEquip check a slot against the skill tables, and the icon helpers swap a
 * UIImageButton's sprites and tint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shared;

public class SkillTreeManager : Singleton<SkillTreeManager>
{
	public ESkillTreeState currentState;
	/// <summary>
	/// Local point balance, loaded from the character's SkillPoint in ResetLocalData; CanILearn
	/// compares it against a level's NeedSkillPoint.
	/// </summary>
	public short skillPoint_Remain;

	/// <summary>
	/// A Clone of the global learned-skill list, taken in ResetLocalData; QuerySkillTID_InEquipSlot
	/// reads its MySkillList.
	/// </summary>
	public KLearnSkillList vSkillList;
	/// <summary>
	/// Both virtual lists are emptied by ResetLocalData.
	/// </summary>
	public KVirtualSkill mVirtualLearn = new KVirtualSkill();
	public KVirtualSkill mVirtualEquip = new KVirtualSkill();

	//--- asset color --------------------------------
	protected Color enableColor   = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	/// <summary>
	/// About 0.3 grey at full alpha; EnabledSkillSlot applies it to all four button states to
	/// darken a slot.
	/// </summary>
	protected Color disableColor  = new Color(77.0f / 255.0f, 77.0f / 255.0f, 77.0f / 255.0f, 1.0f);

	/// <summary>
	/// Fallback icon base name used when a skill record's SkillIcon is the empty string.
	/// </summary>
	private string defaultSkillIcon = "Icon_Chr_Warrior_Skill5";


	/// <summary>
	/// Subtracts the cost and clamps the balance at zero, so it never goes negative: a balance of 3
	/// with cost 5 becomes -2, then 0.
	/// </summary>
	public void PayCost(short skillCost)
	{
		skillPoint_Remain -= skillCost;
		if (0 > skillPoint_Remain)
		{
			skillPoint_Remain = 0;
            return;
		}
	}

	/// <summary>
	/// Adds the cost back unless the balance has already reached 32000, which is near short's 32767
	/// ceiling. Below that the full cost is added, so 31990 plus 50 gives 32040.
	/// </summary>
	public void RollBackCost(short skillCost)
	{
		if (skillPoint_Remain >= 32000)
		{
            return;
        }
		skillPoint_Remain += skillCost;
	}


	/// <summary>
	/// Puts the screen back in the Normal state with points and skill list freshly copied from
	/// global data, and empties both virtual lists.
	/// </summary>
	public void ResetLocalData(Transform kTransform)
	{
		currentState		= ESkillTreeState.Normal;

		skillPoint_Remain	= KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.SkillPoint;
		vSkillList			= KGlobalData.Ins.MyUserData.mySkillList.Clone();
		

		for (int i = 0; i < vSkillList.MySkillListEx.Count; ++i)
		{
			// Records each entry's starting SkillTID in orgSkillTID before any edits on this
			// screen.
			vSkillList.MySkillListEx[i].orgSkillTID = vSkillList.MySkillListEx[i].SkillTID;
		}

		mVirtualLearn.Clear();
		mVirtualEquip.Clear();

		// Confirm and cancel are hidden because the virtual learn and equip lists were just
		// cleared.
		ActiveSkillConfirmBtn(kTransform, false);
		ActiveSkillCancelBtn(kTransform, false);

        return;
	}

		
	//--- 슬롯의 경로 만들어 두기.
	//--- 외우고 있는 것보다 이것 쓰는 것이 덜 헷갈림.
	//--- Slot 순서대로 돌면서 사용하는 경우가 많아서 쓰기로 함.
	public string MakeSlotBtnPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        // Each Make*Path helper appends a child name to MakeSlotCommonPath. For type 1, slot 2,
        // group 0 this gives "Camera/view/Anchor_Center/slot_A2/slot_use/slot_btn".
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/slot_btn";

        return szPath;
    }

    public string MakeSlotFxPath(byte bySkillType, byte bySlotID, byte bySkillGroupID, string fxName)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        // The trailing slash makes fxName a child of slot_btn rather than a sibling.
        szPath += "/slot_btn/";
        szPath += fxName;

        return szPath;
    }

    public string MakeSlotSelectedPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/selected";

        return szPath;
    }

    public string MakeSlotLockPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/lock";

        return szPath;
    }

    public string MakeSlotLevelPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/skillpoint_use";

        return szPath;
    }

    public string MakeLearnPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/Learn";

        return szPath;
    }

	public string MakeLearnUpPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        // Up and Down are children of the Learn node that MakeLearnPath points to.
        szPath += "/Learn/Up";

        return szPath;
    }

    public string MakeLearnDownPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = MakeSlotCommonPath(bySkillType, bySlotID, bySkillGroupID);

        szPath += "/Learn/Down";

        return szPath;
    }


    /// <summary>
    /// Builds "Camera/view/Anchor_Center/slot_" + type letter + slot ID + "/slot_" + group part.
    /// Type 2, slot 4, group 3 gives ".../slot_P4/slot_G3", and group 0 gives ".../slot_use". A
    /// type other than 1 or 2 adds no letter, e.g. "slot_3/".
    /// </summary>
    public string MakeSlotCommonPath(byte bySkillType, byte bySlotID, byte bySkillGroupID)
    {
        string szPath = "Camera/view/Anchor_Center/slot_";

		//--- 액티브
		if (1 == bySkillType)
		{
			szPath += "A";
		}
		//--- 패시브
		else if (2 == bySkillType)
		{
			szPath += "P";
		}


		//--- 슬롯
		szPath += bySlotID.ToString() + "/";

		szPath += "slot_";
		//--- 사용슬롯
		if (0 == bySkillGroupID)
		{
			szPath += "use";
		}
		//--- 조건 슬롯
		else
		{
			szPath += "G" + bySkillGroupID.ToString();
		}

		return szPath;
    }


	/// <summary>
	/// Stores the identity fields that CanILearn, CanIEquip and IsEqualSlot later read back from
	/// the slot.
	/// </summary>
	public void MakeSlotData(ref UISkillTreeSlot kSlot, byte byClass, byte bySkillType, byte bySlotID, byte bySkillGroupID, byte bySkillLevel, string strPath, bool bEmptySlot = false)
	{
		kSlot.byClass		= byClass;
		kSlot.bySkillType	= bySkillType;
		kSlot.bySlotID		= bySlotID;
		kSlot.bySkillGroupID = bySkillGroupID;
		kSlot.bySkillLevel	= bySkillLevel;
		kSlot.strBtnPath	= strPath;

		kSlot.bEmptySlot	= bEmptySlot;
	}

	/// <summary>
	/// The three learn paths stored here are the ones ActiveLearnUp and ActiveLearnDown pass to
	/// KUtil.SetActive.
	/// </summary>
	public void MakeSlotData2(ref UISkillTreeSlot kSlot, int iSelIndex, int iLockIndex , string strLearnPath, string strLearnUpPath, string strLearnDownPath)
	{
		kSlot.iSelIndex		= iSelIndex;
		kSlot.iLockIndex	= iLockIndex;

		kSlot.strLearnPath		= strLearnPath;
		kSlot.strLearnUpPath	= strLearnUpPath;
		kSlot.strLearnDownPath	= strLearnDownPath;
	}


	// --- button of skill tree -------------------------------
	public void EnableSkillLearnBtn(Transform kTransform, bool bEnable)
	{
		// The Enable* methods go through KUtil.EnableButton, while the Active* methods below go
		// through KUtil.SetActive on the same kind of path.
		KUtil.EnableButton(kTransform, "Camera/view/Anchor_Center/btn_skill_learn",		bEnable);
	}

	public void EnableSkillEquipBtn(Transform kTransform, bool bEnable)
	{
		KUtil.EnableButton(kTransform, "Camera/view/Anchor_Center/btn_skill_equip",		bEnable);
	}

	public void EnableSkillConfirmBtn(Transform kTransform, bool bEnable)
	{
		KUtil.EnableButton(kTransform, "Camera/view/Anchor_Center/btn_skill_confirm",	bEnable);
	}


	public void ActiveSkillLearnBtn(Transform kTransform, bool bEnable)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/btn_skill_learn",	bEnable);
	}

	public void ActiveSkillEquipBtn(Transform kTransform, bool bEnable)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/btn_skill_equip",	bEnable);
	}

	public void ActiveSkillResetBtn(Transform kTransform, bool bEnable)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/btn_skill_reset",	bEnable);
	}

	public void	ActiveSkillConfirmBtn(Transform kTransform, bool bActive)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/btn_skill_confirm",	bActive);
	}

	public void	ActiveSkillCancelBtn(Transform kTransform, bool bActive)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/btn_skill_cancel",	bActive);
	}

	public void	ActiveBlockPassive(Transform kTransform, bool bActive)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/BlockPassive",	bActive);
	}

	public void	ActiveBlockEquip(Transform kTransform, bool bActive)
	{
		KUtil.SetActive(kTransform, "Camera/view/Anchor_Center/BlockEquip",	bActive);
	}

	public void ActiveLearnUp(Transform trParent, bool bActive, UISkillTreeSlot slotInfo)
	{
		// Uses the path stored by MakeSlotData2, relative to trParent.
		KUtil.SetActive(trParent, slotInfo.strLearnUpPath, bActive);
	}

	public void ActiveLearnDown(Transform trParent, bool bActive, UISkillTreeSlot slotInfo)
	{
		KUtil.SetActive(trParent, slotInfo.strLearnDownPath, bActive);
	}

	public void ActiveLearnUpDown(Transform trParent, bool bActive, UISkillTreeSlot slotInfo)
	{
		ActiveLearnUp(trParent, bActive, slotInfo);
		ActiveLearnDown(trParent, bActive, slotInfo);
	}

	public void ActiveLearnUpDownBtnAll(Transform trParent, bool bActive)
	{
		ActiveLearnUpDownAll_ActiveGroup(trParent, bActive);

		ActiveLearnUpDownAll_PassiveGroup(trParent, bActive);
	}

	/// <summary>
	/// Toggles the learn arrows only on condition groups 1–2 of active slots 1–3, so use slots
	/// (group 0) are not touched. It does nothing when the character's class is 0.
	/// </summary>
	public void ActiveLearnUpDownAll_ActiveGroup(Transform trParent, bool bActive)
	{
		string				strPath;
		byte				byClass;
		byte				bySkillType		= 1;		// active
		byte				bySlotID;
		byte				bySkillGroupID;

		byClass = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
		if (0 == byClass)
		{
			return;
		}

		// 3 slots × 2 groups gives 6 lookups; a missing child or a child without a UISkillTreeSlot
		// is skipped.
		for (bySlotID = 1; 3 >= bySlotID; ++bySlotID)
		{
			for (bySkillGroupID = 1; 2 >= bySkillGroupID; ++bySkillGroupID)
			{
				// 슬롯 버튼 경로
				strPath = SkillTreeManager.Ins.MakeSlotBtnPath(bySkillType, bySlotID, bySkillGroupID);
				Transform childBtn				= trParent.FindChild(strPath);
				if (null == childBtn)
				{
					continue;
				}

				UISkillTreeSlot	slotInfo		= childBtn.gameObject.GetComponent<UISkillTreeSlot>();
				if (null == slotInfo)
				{
					continue;
				}

				ActiveLearnUpDown(trParent, bActive, slotInfo);
			}
		}
	}

	/// <summary>
	/// Same as the active version, but for passive slot 4 and groups 1–3.
	/// </summary>
	public void ActiveLearnUpDownAll_PassiveGroup(Transform trParent, bool bActive)
	{
		string				strPath;
		byte				byClass;
		byte				bySkillType		= 2;		// passive
		byte				bySlotID;
		byte				bySkillGroupID;

		byClass = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
		if (0 == byClass)
		{
			return;
		}

		// Runs exactly once, for slot 4.
		for (bySlotID = 4; 4 >= bySlotID; ++bySlotID)
		{
			for (bySkillGroupID = 1; 3 >= bySkillGroupID; ++bySkillGroupID)
			{
				// 슬롯 버튼 경로
				strPath = SkillTreeManager.Ins.MakeSlotBtnPath(bySkillType, bySlotID, bySkillGroupID);
				Transform childBtn				= trParent.FindChild(strPath);
				if (null == childBtn)
				{
					continue;
				}

				UISkillTreeSlot	slotInfo		= childBtn.gameObject.GetComponent<UISkillTreeSlot>();
				if (null == slotInfo)
				{
					continue;
				}

				ActiveLearnUpDown(trParent, bActive, slotInfo);
			}
		}
	}

	// 슬롯 비활성화(어둡게)
	public void EnabledSkillSlot(Transform kTransform, string strBtnPath, int uSkillTID, bool bEnable = true)
	{
		// Returns without changing anything if the button, its UIImageButton or the skill record
		// is missing.
		Transform				targetBtn	= kTransform.FindChild(strBtnPath);

		// 입력 체크
		if (null == targetBtn)
		{
			return;
		}

		UIImageButton			imgBtn		= targetBtn.gameObject.GetComponent<UIImageButton>();

		// 입력 체크
		if (null == imgBtn)
		{
			return;
		}

		RecSkillTable			record		= SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(uSkillTID);

		// 입력 체크
		if (null == record)
		{
			return;
		}

		string					szIconName	= defaultSkillIcon;
		// A record with an empty SkillIcon falls back to defaultSkillIcon.
		if (String.Empty != record.SkillIcon)
		{
			szIconName					= record.SkillIcon;
		}

		// Both branches set the same "_default" sprite; only the tint differs, enableColor or
		// disableColor.
		if (bEnable)
		{
            imgBtn.normalSprite				= szIconName + "_default";
            imgBtn.hoverSprite				= szIconName + "_default";
            imgBtn.pressedSprite            = szIconName + "_default";
            imgBtn.disabledSprite			= szIconName + "_default";

			imgBtn.normalColor				= enableColor;
			imgBtn.hoverColor				= enableColor;
			imgBtn.pressedColor				= enableColor;
			imgBtn.disabledColor			= enableColor;
		}
		else
		{
            imgBtn.normalSprite				= szIconName + "_default";
            imgBtn.hoverSprite				= szIconName + "_default";
            imgBtn.pressedSprite			= szIconName + "_default";
            imgBtn.disabledSprite			= szIconName + "_default";

			imgBtn.normalColor				= disableColor;
			imgBtn.hoverColor				= disableColor;
			imgBtn.pressedColor				= disableColor;
			imgBtn.disabledColor			= disableColor;
		}

        // 아틀라스의 이미지 전환
        imgBtn.SendMessage("UpdateImage");
    }

	// 레벨 상관없이 아이콘만 떄 넣기(비활성화X)
	public void SetSkillIconInBtn(Transform kTransform, string strBtnPath, int uSkillTID)
	{
		// Always uses enableColor. A skill ID with no record shows "Icon_Chr_Skill_none" instead
		// of returning early.
		Transform				targetBtn	= kTransform.FindChild(strBtnPath);

		// 입력 체크
		if (null == targetBtn)
		{
			return;
		}

		UIImageButton			imgBtn		= targetBtn.gameObject.GetComponent<UIImageButton>();

		RecSkillTable			record		= SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(uSkillTID);

		if (null != record)
		{
			string					szIconName	= defaultSkillIcon;
			if (String.Empty != record.SkillIcon)
			{
				szIconName					= record.SkillIcon;
			}

            imgBtn.normalSprite				= szIconName + "_default";
            imgBtn.hoverSprite				= szIconName + "_default";
            imgBtn.pressedSprite			= szIconName + "_default";
            imgBtn.disabledSprite			= szIconName + "_default";

			imgBtn.normalColor				= enableColor;
            imgBtn.hoverColor				= enableColor;
            imgBtn.pressedColor				= enableColor;
            imgBtn.disabledColor			= enableColor;
		}
		else
		{
            imgBtn.normalSprite				= "Icon_Chr_Skill_none";
			imgBtn.hoverSprite				= "Icon_Chr_Skill_none";
			imgBtn.pressedSprite			= "Icon_Chr_Skill_none";
			imgBtn.disabledSprite			= "Icon_Chr_Skill_none";
		
			imgBtn.normalColor				= enableColor;
			imgBtn.hoverColor				= enableColor;
			imgBtn.pressedColor				= enableColor;
			imgBtn.disabledColor			= enableColor;
		}

        // 아틀라스의 이미지 전환
        imgBtn.SendMessage("UpdateImage");
    }
	
	
	/// <summary>
	/// Checks, in order: the unlock condition for groups 2 and up, that a next-level record exists,
	/// the character's level, and the remaining points. Groups 0 and 1 skip the unlock check.
	/// </summary>
	public bool CanILearn(UISkillTreeSlot slotInfo)
	{
		RecSkillLevelTable		levelInfoNext;

		if (2 <= slotInfo.bySkillGroupID)
		{
			bool					bResult = SingletonSD<SkillUnlockTable, int, RecSkillUnlockTable>.Ins.DidIUnlock_ConditionGroup(slotInfo.byClass, slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID);
			if (false == bResult)
			{
				return false;
			}
		}

		byte					pcLevel;
		pcLevel					= KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;

		// Looks up level bySkillLevel + 1 cast to byte. A null result, for example past the last
		// defined level, means nothing more can be learned.
		levelInfoNext			= SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass, slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, (byte)(slotInfo.bySkillLevel + 1));
		if (levelInfoNext == null)
		{
			return false;
		}

		//---
		if (pcLevel < levelInfoNext.AcquirePcLevel)
		{
			return false;
		}

		// With 2 points left and NeedSkillPoint 3, this returns false.
		if (SkillTreeManager.Ins.skillPoint_Remain < levelInfoNext.NeedSkillPoint)
		{
			return false;
		}
	


		return true;
	}
	
	/// <summary>
	/// Requires a learned level (1 or more) and a non-null current-level record, then asks
	/// SkillLevelTable twice: once about the original equipment and once about virtual equipment.
	/// </summary>
	public bool CanIEquip(UISkillTreeSlot slotInfo, RecSkillLevelTable skillLevelCurr)
	{
		// 1) skill level에 대한 테이블 데이터 체크
		if (slotInfo.bySkillLevel <= 0)
		{
			return false;
		}

		// 2) skill level에 대한 테이블 데이터 체크
		if (null == skillLevelCurr)
		{
			return false;
		}


		// 장착된 스킬인가 또는 비슷한 장착 스킬을 가진 있는가.
		bool					bResult;
		
		// 원본 장착에 대한 체크
		bResult					= SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.IsEquip(slotInfo.byClass, slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);
		// Already equipped in the original data, so the slot cannot be equipped again.
		if (true == bResult)
		{
			return false;
		}

		// 가상 장착에 대한 체크
		bResult					= SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.CanIEquip(slotInfo.byClass, slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);
		// The table's own CanIEquip check decides the virtual-equip case.
		if (false == bResult)
		{
			return false;
		}


		return true;
	}


	/// <summary>
	/// Returns true whenever the slot level is at least 1 and skillLevelCurr is non-null; otherwise
	/// it returns false.
	/// </summary>
	public bool CanIEquip_Learned(UISkillTreeSlot slotInfo, RecSkillLevelTable skillLevelCurr)
	{
		// 1) skill level에 대한 테이블 데이터 체크
		if (slotInfo.bySkillLevel <= 0)
		{
			return false;
		}

		// 2) skill level에 대한 테이블 데이터 체크
		if (null == skillLevelCurr)
		{
			return false;
		}

		// learned
		if (slotInfo.bySkillLevel > 0)
		{
			return true;
		}

		// acquire
		if (0 < skillLevelCurr.SkillLevel)
		{
			return true;
		}


		return false;
	}
	
	/// <summary>
	/// Scans MySkillList of the local copy. If several entries share EquipSlotID, the last one
	/// wins, and 0 means no entry matched. SkillTID is cast to ushort.
	/// </summary>
	public ushort QuerySkillTID_InEquipSlot(byte EquipSlotID)
	{
		ushort						uSkillTID = 0;

		List<LearnSkillInfo>		learnedList;

		learnedList					= vSkillList.MySkillList;

		for (int i = 0; i < learnedList.Count; ++i)
		{
			if (EquipSlotID == learnedList[i].EquipPos)
			{
				uSkillTID			= (ushort)learnedList[i].SkillTID;
			}
		}

		return uSkillTID;
	}
	
	
	/// <summary>
	/// Removes the UISkillTreeSlot component from every active and passive slot button found.
	/// </summary>
	public void DeleteSlotData_All(Transform kTransform)
	{
		DeleteSlotData_Active(kTransform);

		DeleteSlotData_Passive(kTransform);

		return;
	}

	public void DeleteSlotData_Active(Transform kTransform)
	{
		string			strPath;
		byte			bySkillType		= 1;		// active
		byte			bySlotID;
		byte			bySkillGroupID;

		for (bySlotID = 1; 3 >= bySlotID; ++bySlotID)
		{
			// Unlike the learn-arrow loops, group 0 is included, so use-slot components are
			// removed too. That is 3 × 3 = 9 active paths.
			for (bySkillGroupID = 0; 2 >= bySkillGroupID; ++bySkillGroupID)
			{
				// 슬롯 버튼 경로
				strPath = MakeSlotBtnPath(bySkillType, bySlotID, bySkillGroupID);
				Transform childBtn					= kTransform.FindChild(strPath);
				if (null == childBtn)
				{
					continue;
				}

				UISkillTreeSlot	slotInfo			= childBtn.gameObject.GetComponent<UISkillTreeSlot>();
				if (null == slotInfo)
				{
					continue;
				}

				// DestroyImmediate removes the component at once, not at the end of the frame, so
				// a GetComponent on the same object right after this no longer finds it.
				UnityEngine.Object.DestroyImmediate(slotInfo);
			}
		}

		return;
	}

	public void DeleteSlotData_Passive(Transform kTransform)
	{
		string			strPath;
		byte			bySkillType		= 2;		// passive
		byte			bySlotID;
		byte			bySkillGroupID;

		for (bySlotID = 4; 4 >= bySlotID; ++bySlotID)
		{
			// Passive covers one slot with groups 0–3, giving 4 paths.
			for (bySkillGroupID = 0; 3 >= bySkillGroupID; ++bySkillGroupID)
			{
				// 슬롯 버튼 경로
				strPath = MakeSlotBtnPath(bySkillType, bySlotID, bySkillGroupID);
				Transform childBtn					= kTransform.FindChild(strPath);
				if (null == childBtn)
				{
					continue;
				}

				UISkillTreeSlot	slotInfo			= childBtn.gameObject.GetComponent<UISkillTreeSlot>();
				if (null == slotInfo)
				{
					continue;
				}

				UnityEngine.Object.DestroyImmediate(slotInfo);
			}
		}

		return;
	}
	
	/// <summary>
	/// Compares only class, type, slot and group; level, paths and indices are ignored. A null
	/// argument throws NullReferenceException.
	/// </summary>
	public bool IsEqualSlot(UISkillTreeSlot slotInfoA, UISkillTreeSlot slotInfoB)
	{
		if ((slotInfoA.byClass == slotInfoB.byClass) &&
			(slotInfoA.bySkillType == slotInfoB.bySkillType) &&
			(slotInfoA.bySlotID == slotInfoB.bySlotID) &&
			(slotInfoA.bySkillGroupID == slotInfoB.bySkillGroupID))
		{
			return true;
		}

		return false;
	}
}
