/*
 * Drives a Unity skill-tree screen where the player stages skill learning and equipping locally
 * and then sends the staged changes to the game server. SkillTreeManager holds the shared state:
 * currentState (Normal, VirtualLearn, VirtualEquip), the working skill list vSkillList, the staged
 * logs mVirtualLearn and mVirtualEquip, and the remaining points. DisplayAllInfo is the single
 * redraw path: point labels, then every slot, then the detail panel of the last clicked slot, then
 * button enabling. Slots sit on a grid of (group, position, eqPos): active group 1 uses positions
 * 1–3, where eqPos 0 is the equipped slot and 1–2 are tree slots, and passive group 2 uses
 * position 4 with eqPos 1–3. The selection, lock and effect helpers must be filled by the Collect
 * methods before slots are built, because slots store indices looked up from them.
 */
namespace LANLETEC
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class UISkillTree : UIBaseRootEx
	{
		/// <summary>
		/// Path prefix, relative to this transform, of the detail panel; every detail label path is
		/// this string plus a relative part such as "basic/skilldesc".
		/// </summary>
		private string detailRoot = "Camera/view/Anchor_Center/desc/";
		/// <summary>
		/// Selection highlights, filled by CollectAllSlot_Selected and keyed by path; each slot
		/// stores its index from FindIndex, and DisplayDetail clicks that index.
		/// </summary>
		private UIXSel xSel = new UIXSel();
		/// <summary>
		/// Lock icons, filled by CollectAllSlot_Lock; slots keep an index into it and the slot
		/// builders switch it on or off per slot.
		/// </summary>
		private UIXLock xLock = new UIXLock();
		/// <summary>
		/// Effects named by fxName_Candidate, addressed by (position, eqPos) through Play; used to
		/// mark the clicked slot or the slots that can be learned or equipped.
		/// </summary>
		private UIXFx xFxCandidate = new UIXFx();
		/// <summary>
		/// Effects named by fxName_Applied, played on a slot when a local change is made to it or a
		/// server result names it.
		/// </summary>
		private UIXFx xFxApplied = new UIXFx();

		/// <summary>
		/// Detail-panel records written by DisplayDetail_CurrLevel and DisplayDetail_NextLevel;
		/// each is null when the slot has no current level or no next level.
		/// </summary>
		private RecSkillLevelTable skillLevelCurr;
		private RecSkillLevelTable skillLevelNext;
		/// <summary>
		/// The three able colors are read from the prefab labels in OnInitialize, so the detail
		/// panel can restore a label's original color after unableColor has been applied to it.
		/// </summary>
		protected Color ableColorGreen;
		protected Color ableColorBrown;
		protected Color ableColorYellow;
		static public Color unableColor		= Color.red;

		/// <summary>
		/// Replaced in OnInitialize with the localized text; passed as the title to
		/// KUtil.CheckErrorMsg in the server result handlers.
		/// </summary>
		private string strSvrErrTitle = "skill learn error from server:";
		/// <summary>
		/// Child object names appended by MakeSlotFxPath to a slot's path when the effect helpers
		/// are collected.
		/// </summary>
		private string fxName_Candidate = "SkillTree_RotEFT1";
		private string fxName_Applied = "EquipFX";

		/// <summary>
		/// The slot last clicked. DisplayAllInfo redraws its detail, the slot builders show the +/-
		/// buttons only on it, and OnClickLearnUp/OnClickLearnDown act on it rather than on the
		/// button pressed.
		/// </summary>
		private UISkillTreeSlot slotInfoLast;

		protected override void OnCreate()
		{
		}

		/// <summary>
		/// Runs every time the screen becomes active: the same reset that OnGoToNormalState uses is
		/// applied, the screen is redrawn, and Normal-state buttons are shown. The Collect calls
		/// return at once after their first run because of their guard flags, so they only fill the
		/// lists if nothing has yet.
		/// </summary>
		void OnEnable()
		{
			Singleton<SkillTreeManager>.Ins.ResetLocalData(transform);
			DisplayAllInfo();
			ActiveVirtualButton(ESkillTreeState.Normal);
			CollectSlotFXAll_Candidate();
			CollectSlotFXAll_Applied();
			// Only candidate effects are hidden here; applied effects are left as they are.
			xFxCandidate.SetActiveAll(false);
		}

		/// <summary>
		/// Registers the four handlers under the key "UISkillTree", which OnFinalize uses to remove
		/// them, then wires the buttons, fills the helper lists and draws the first view.
		/// </summary>
		protected override void OnInitialize()
		{
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UISkillTree", KEventType.LearnSkillRet, new EventDele.OnLearnSkillRet(OnLearnSkillRet));
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UISkillTree", KEventType.EquipSkillRet, new EventDele.OnEquipSkillRet(OnEquipSkillRet));
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UISkillTree", KEventType.ResetSkillRet, new EventDele.OnResetSkillRet(OnResetSkillRet));
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState, new EventDele.OnGoToNormalState(OnGoToNormalState));

			strSvrErrTitle = Singleton<KLangManager>.Ins.GetData("Client_UISkillTree_ErrorFromServer");

			// Colors are captured before any display call recolors these labels, so they hold the
			// prefab's authored colors.
			ableColorGreen = KUtil.GetLabelColor(transform, detailRoot + "basic/skilldesc");
			ableColorBrown= KUtil.GetLabelColor(transform, detailRoot + "level_current/skilleffect1");
			ableColorYellow = KUtil.GetLabelColor(transform, detailRoot + "level_next/NeedSkillLevel");

			base.OnInitialize();

			// Each button sends the named method on this object when clicked, with a click sound.
			SetChildButtonMessage("Camera/view/Anchor_Left/Back_Btn", "OnClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_skill_learn", "OnClickSkillLearn", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_skill_equip", "OnClickSkillEquip", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_skill_reset", "OnClickSkillReset", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_skill_confirm", "OnClickSkillConfirm", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_skill_cancel", "OnClickSkillCancel", string.Empty, UIPlaySound.Trigger.OnClick);
			
			// Must precede DisplayAllInfo: the slot builders call xSel.FindIndex and
			// xLock.FindIndex, which can only find entries added here.
			CollectAllSlot_Selected();
			xSel.SetActiveAll(false);

			CollectAllSlot_Lock();
			xLock.SetActiveAll(false);

			CollectSlotFXAll_Candidate();
			CollectSlotFXAll_Applied();
			xFxCandidate.SetActiveAll(false);
			xFxApplied.SetActiveAll(false);

			// All +/- learn buttons start hidden; SetActiveSlot_Group shows them again only for
			// the selected slot in VirtualLearn.
			Singleton<SkillTreeManager>.Ins.ActiveLearnUpDownBtnAll(transform, false);

			DisplayAllInfo();
			// Without this, no detail would be shown on first open, because slotInfoLast is still
			// null.
			DefaultDetailSlotBtn();
		}

		protected override void OnFinalize()
		{
			// Removes exactly the four registrations made in OnInitialize, with the same key.
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UISkillTree", KEventType.LearnSkillRet);
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UISkillTree", KEventType.EquipSkillRet);
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UISkillTree", KEventType.ResetSkillRet);
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState);

			base.OnFinalize();
		}

		// 버튼을 Enabled시키는 기능은 없다.
		protected void ActiveVirtualButton(ESkillTreeState eSkillTreeState)
		{
			// Only visibility is set here; EnableVirtualBtn sets whether the visible confirm/equip
			// buttons are enabled. Each virtual state turns on only its own block (equip block for
			// learning, passive block for equipping); both blocks are turned off only by the
			// Normal case.
			switch (eSkillTreeState)
			{
				case ESkillTreeState.Normal:
					{
						Singleton<SkillTreeManager>.Ins.ActiveSkillResetBtn(transform, true);
						Singleton<SkillTreeManager>.Ins.ActiveSkillLearnBtn(transform, true);
						Singleton<SkillTreeManager>.Ins.ActiveSkillEquipBtn(transform, true);
						Singleton<SkillTreeManager>.Ins.ActiveSkillConfirmBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillCancelBtn(transform, false);
						
						Singleton<SkillTreeManager>.Ins.ActiveBlockPassive(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveBlockEquip(transform, false);
					} break;

				case ESkillTreeState.VirtualLearn:
					{
						Singleton<SkillTreeManager>.Ins.ActiveSkillResetBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillLearnBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillEquipBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillConfirmBtn(transform, true);
						Singleton<SkillTreeManager>.Ins.ActiveSkillCancelBtn(transform, true);

						Singleton<SkillTreeManager>.Ins.ActiveBlockEquip(transform, true);
					} break;

				case ESkillTreeState.VirtualEquip:
					{
						Singleton<SkillTreeManager>.Ins.ActiveSkillResetBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillLearnBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillEquipBtn(transform, false);
						Singleton<SkillTreeManager>.Ins.ActiveSkillConfirmBtn(transform, true);
						Singleton<SkillTreeManager>.Ins.ActiveSkillCancelBtn(transform, true);

						Singleton<SkillTreeManager>.Ins.ActiveBlockPassive(transform, true);
					} break;
			}
		}

		public void DisplayAllInfo()
		{
			// Nothing is drawn while the screen's GameObject is inactive; OnEnable redraws when it
			// comes back.
			if (transform.gameObject.active == false)
			{
				return;
			}

			DisplaySkillPoint();
			// Slots are rebuilt before the detail so that slotInfoLast, which is one of these slot
			// components, already carries the refreshed level when DisplayDetail reads it.
			DisplayAllSlot();
			if (slotInfoLast != null)
			{
				DisplayDetail(slotInfoLast);
			}
			EnableVirtualBtn();
		}

		public void DisplayAllSlot()
		{
			if (transform.gameObject.active == false)
			{
				return;
			}

			// Equipped row first, then active tree, then passive tree; each builder finds its own
			// button objects and skips missing ones.
			SetActiveSlot_Equip();
			SetActiveSlot_Group();
			SetPassiveSlot_Group();
		}

		// skill point
		protected void DisplaySkillPoint()
		{
			// Total points come from the level table for the character's class and level, or stay
			// 0 if there is no record. Example: total 30 and 12 remaining give the labels "12" and
			// "18/30".
			string contRootKey = "Camera/view/Anchor_Center/";
			int skillTotalPoint	= 0;
			int skillUsePoint	= 0;
			int skillRemainPoint= 0;

			byte charClass= KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
			byte level = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
			RecPcLevelTable pcLevelRec = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(charClass, level);
			
			if (pcLevelRec != null)
			{
				skillTotalPoint = pcLevelRec.TotalPoint;
			}

			skillRemainPoint = Singleton<SkillTreeManager>.Ins.skillPoint_Remain;

			KUtil.SetLabel(transform, contRootKey + "skillpoint_remain",
				string.Format("{0}", skillRemainPoint));

			skillUsePoint = skillTotalPoint - skillRemainPoint;
			
			string str = string.Format("{0}/{1}", skillUsePoint, skillTotalPoint);
			KUtil.SetLabel(transform, contRootKey + "skillpoint_current", str);
		}

		// slot
		public void SetActiveSlot_Equip()
		{
			// Builds the three equipped-skill slots (group 1, positions 1–3, eqPos 0). An empty
			// position still gets an icon set with TID 0, a click handler and slot data flagged as
			// empty.
			string treeBtnKey;
			string treeLevelKey;
			string treeSlotSelKey;

			ushort skillTID	= 0;
			bool bEmpty		= false;
			byte charClass	= 0;
			byte _group		= 1;
			byte _pos		= 0;
			byte _eqPos		= 0;
			byte level		= 0;

			// 클래스 정보를 받아온다.
			charClass = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
			if (charClass <= 0)
			{
				return;
			}

			_pos = 1;
			// Loops over positions 1, 2 and 3.
			for (; _pos <= 3; ++_pos)
			{
				// 장착중인 스킬(vSkillList)중 수동슬롯에 장착된 스킬을 찾는다.
				skillTID = Singleton<SkillTreeManager>.Ins.QuerySkillTID_InEquipSlot(_pos);
				// A TID of 0 from the manager means nothing is equipped at this position.
				if (skillTID > 0)
				{
					bEmpty = false;
				}
				else
				{
					bEmpty = true;
				}

				// Reset every pass because GetGroupIDLevel below overwrites _eqPos by ref; the
				// paths of this row must always use eqPos 0.
				_eqPos = 0;
				treeBtnKey		= Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);
				treeLevelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotLevelPath(_group, _pos, _eqPos);
				treeSlotSelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotSelectedPath(_group, _pos, _eqPos);

				Singleton<SkillTreeManager>.Ins.SetSkillIconInBtn(transform, treeBtnKey, skillTID);
				
				// Registered even for empty positions, so OnClickSlot can clear the detail for
				// them.
				SetChildButtonMessage(treeBtnKey, "OnClickSlot", string.Empty, UIPlaySound.Trigger.OnClick);

				// Equipped slots show no level number.
				KUtil.SetLabel(transform, treeLevelKey, string.Empty);

				Transform t = this.transform.FindChild(treeBtnKey);
				if (t == null)
				{
					continue;
				}

				// The slot component is created on demand and then refilled, so the same component
				// object lives on across redraws.
				UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
				if (slotData == null)
				{
					slotData = t.gameObject.AddComponent<UISkillTreeSlot>();
				}

				if(bEmpty == true)
				{
					Singleton<SkillTreeManager>.Ins.MakeSlotData(ref slotData, charClass, _group, _pos, 0, 0, treeBtnKey, true);
				}
				else
				{
					// Looks up the tree group (_eqPos) and level of the equipped TID; if the TID
					// is not in the table for this class and position, the slot is left as it was.
					bool bVaildLevel = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetGroupIDLevel(charClass, _group, _pos, skillTID, ref _eqPos, ref level);
					if (!bVaildLevel)
					{
						continue;
					}

					Singleton<SkillTreeManager>.Ins.MakeSlotData(ref slotData, charClass, _group, _pos, _eqPos, level, treeBtnKey, false);

					// The selection index uses the path built with eqPos 0, before _eqPos was
					// overwritten, so this highlights the equipped slot itself.
					slotData.iSelIndex = xSel.FindIndex(treeSlotSelKey);
				}		
			}
		}

		/// <summary>
		/// Builds the six active tree slots (positions 1–3 × eqPos 1–2): data, icon, enabled state,
		/// level label, lock icon and, in VirtualLearn, the +/- buttons of the selected slot.
		/// </summary>
		public void SetActiveSlot_Group()
		{
			string treeBtnKey;
			string treeLevelKey;
			string treeSlotSelKey;
			string treeLockKey;

			string treeLearnKey;
			string treeLearnUpKey;
			string treeLearnDownKey;

			int skillTID	= 0;
			byte charClass	= 0;
			byte _group		= 1;
			byte _pos		= 0;
			byte _eqPos		= 0;
			byte level		= 0;

			charClass = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
			if (charClass == 0)
			{
				return;
			}

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 2; ++_eqPos)
				{
					treeBtnKey		= Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);
					treeLevelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotLevelPath(_group, _pos, _eqPos);
					treeSlotSelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotSelectedPath(_group, _pos, _eqPos);
					treeLockKey		= Singleton<SkillTreeManager>.Ins.MakeSlotLockPath(_group, _pos, _eqPos);

					treeLearnKey	= Singleton<SkillTreeManager>.Ins.MakeLearnPath(_group, _pos, _eqPos);
					treeLearnUpKey	= Singleton<SkillTreeManager>.Ins.MakeLearnUpPath(_group, _pos, _eqPos);
					treeLearnDownKey= Singleton<SkillTreeManager>.Ins.MakeLearnDownPath(_group, _pos, _eqPos);

					// The level label is cleared before the button check, so it is blanked even
					// when its button is missing.
					KUtil.SetLabel(transform, treeLevelKey, string.Empty);

					// dummy data 검사.
					Transform t = this.transform.FindChild(treeBtnKey);
					if (t == null)
					{
						continue;
					}

					SetChildButtonMessage(treeBtnKey, "OnClickSlot", string.Empty, UIPlaySound.Trigger.OnClick);
					SetChildButtonMessage(treeLearnUpKey, "OnClickLearnUp", string.Empty, UIPlaySound.Trigger.OnClick);
					SetChildButtonMessage(treeLearnDownKey, "OnClickLearnDown", string.Empty, UIPlaySound.Trigger.OnClick);

					// 배운 스킬이 없으면 false
					// skillLevel == 0 <-- db랑 client랑 해당 정보가 없다.
					// skillLevel != 0 <-- db랑 client랑 동일
					bool bFind = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetLevel(charClass, _group, _pos, _eqPos, ref level);

					// table spec 체크를 위해서라도, 스킬을 아직 배우지 않았어도
					// 갖고는 있어야 한다.
					UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
					if (slotData == null)
					{
						slotData = t.gameObject.AddComponent<UISkillTreeSlot>();
					}

					// Slot data is made even for unlearned slots, with level as filled by
					// GetLevel.
					Singleton<SkillTreeManager>.Ins.MakeSlotData(ref slotData, charClass, _group, _pos, _eqPos, level, treeBtnKey, false);

					Singleton<SkillTreeManager>.Ins.MakeSlotData2(ref slotData,
						xSel.FindIndex(treeSlotSelKey), xLock.FindIndex(treeLockKey), treeLearnKey, treeLearnUpKey, treeLearnDownKey);

					// A learned slot shows the icon of its current level; an unlearned one shows
					// the level-1 skill so the tree still shows what can be learned.
					if (bFind)
					{
						skillTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSkillTID(charClass, _group, _pos, _eqPos, level);
					}
					else
					{
						skillTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSkillTID(charClass, _group, _pos, _eqPos, 1);
					}
					
					Singleton<SkillTreeManager>.Ins.SetSkillIconInBtn(transform, treeBtnKey, skillTID);

					// circle icon
					bool bEnable	= false;
					bool bLock		= true;
					string str		= string.Format("0");

					// A slot is open when learned or when CanILearn allows it; otherwise it stays
					// locked, disabled and labeled "0".
					if (bFind || Singleton<SkillTreeManager>.Ins.CanILearn(slotData))
					{
						bEnable	= true;
						bLock	= false;
						str		= string.Format(Singleton<KLangManager>.Ins.GetData("Client_UISkillTree_CurrentLevel"), level);
					}

					// 가상 장착 상태인 경우
					if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualEquip)
					{
						if (level <= 0)
						{
							bEnable	= false;
						}
					}

					Singleton<SkillTreeManager>.Ins.EnabledSkillSlot(transform, treeBtnKey, skillTID, bEnable);
					KUtil.SetLabel(transform, treeLevelKey, str);

					// lock icon
					xLock.SetActive(slotData.iLockIndex, bLock);

					// +, - btn state signal
					if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualLearn)
					{
						if (slotInfoLast != null)
						{
							if (bLock == false)
							{
								bool bEqualslot = Singleton<SkillTreeManager>.Ins.IsEqualSlot(slotInfoLast, slotData);

								if (bEqualslot == true)
								{
									Singleton<SkillTreeManager>.Ins.ActiveLearnUp(transform, true, slotInfoLast);

									bool isMinimum = Singleton<SkillTreeManager>.Ins.vSkillList.IsMinimum(skillTID);
									if (level <= 0)
									{
										isMinimum = true;
									}

									Singleton<SkillTreeManager>.Ins.ActiveLearnDown(transform, !isMinimum, slotInfoLast);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same steps as SetActiveSlot_Group for the three passive slots (group 2, position 4,
		/// eqPos 1–3), except that unlearned slots are not disabled in VirtualEquip.
		/// </summary>
		public void SetPassiveSlot_Group()
		{
			string treeBtnKey;
			string treeLevelKey;
			string treeSlotSelKey;
			string treeLockKey;

			string treeLearnKey;
			string treeLearnUpKey;
			string treeLearnDownKey;

			int skillTID	= 0;
			byte charClass	= 0;
			byte _group		= 2;
			byte _pos		= 4;
			byte _eqPos		= 0;
			byte level		= 0;

			charClass = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
			if (charClass == 0)
			{
				return;
			}

			_pos = 4;
			// A single pass with _pos fixed at 4.
			for (; _pos <= 4; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 3; ++_eqPos)
				{
					treeBtnKey		= Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);
					treeLevelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotLevelPath(_group, _pos, _eqPos);
					treeSlotSelKey	= Singleton<SkillTreeManager>.Ins.MakeSlotSelectedPath(_group, _pos, _eqPos);
					treeLockKey		= Singleton<SkillTreeManager>.Ins.MakeSlotLockPath(_group, _pos, _eqPos);

					treeLearnKey	= Singleton<SkillTreeManager>.Ins.MakeLearnPath(_group, _pos, _eqPos);
					treeLearnUpKey	= Singleton<SkillTreeManager>.Ins.MakeLearnUpPath(_group, _pos, _eqPos);
					treeLearnDownKey= Singleton<SkillTreeManager>.Ins.MakeLearnDownPath(_group, _pos, _eqPos);

					KUtil.SetLabel(transform, treeLevelKey, string.Empty);

					// dummy data 검사.
					Transform t = this.transform.FindChild(treeBtnKey);
					if (t == null)
					{
						continue;
					}

					SetChildButtonMessage(treeBtnKey, "OnClickSlot", string.Empty, UIPlaySound.Trigger.OnClick);
					SetChildButtonMessage(treeLearnUpKey, "OnClickLearnUp", string.Empty, UIPlaySound.Trigger.OnClick);
					SetChildButtonMessage(treeLearnDownKey, "OnClickLearnDown", string.Empty, UIPlaySound.Trigger.OnClick);

					// 배운 스킬이 없으면 false
					// skillLevel == 0 <-- db랑 client랑 해당 정보가 업다.
					// skillLevel != 0 <-- db랑 client랑 동일
					bool bFind = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetLevel(charClass, _group, _pos, _eqPos, ref level);

					// table spec 체크를 위해서라도, 스킬을 아직 배우지 않았어도
					// 갖고는 있어야 한다.
					UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
					if (slotData == null)
					{
						slotData = t.gameObject.AddComponent<UISkillTreeSlot>();
					}

					Singleton<SkillTreeManager>.Ins.MakeSlotData(ref slotData, charClass, _group, _pos, _eqPos, level, treeBtnKey, false);

					Singleton<SkillTreeManager>.Ins.MakeSlotData2(ref slotData,
						xSel.FindIndex(treeSlotSelKey), xLock.FindIndex(treeLockKey), treeLearnKey, treeLearnUpKey, treeLearnDownKey);

					if (bFind)
					{
						skillTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSkillTID(charClass, _group, _pos, _eqPos, level);
					}
					else
					{
						skillTID = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSkillTID(charClass, _group, _pos, _eqPos, 1);
					}

					Singleton<SkillTreeManager>.Ins.SetSkillIconInBtn(transform, treeBtnKey, skillTID);

					// circle icon
					bool bEnable	= false;
					bool bLock		= true;
					string str		= string.Format("0");

					if (bFind || Singleton<SkillTreeManager>.Ins.CanILearn(slotData))
					{
						bEnable	= true;
						bLock	= false;
						str		= string.Format(Singleton<KLangManager>.Ins.GetData("Client_UISkillTree_CurrentLevel"), level);
					}

					Singleton<SkillTreeManager>.Ins.EnabledSkillSlot(transform, treeBtnKey, skillTID, bEnable);
					KUtil.SetLabel(transform, treeLevelKey, str);

					// lock icon
					xLock.SetActive(slotData.iLockIndex, bLock);

					// +, - btn state signal
					if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualLearn)
					{
						if (slotInfoLast != null)
						{
							if (bLock == false)
							{
								bool bEqualslot = Singleton<SkillTreeManager>.Ins.IsEqualSlot(slotInfoLast, slotData);

								if (bEqualslot == true)
								{
									Singleton<SkillTreeManager>.Ins.ActiveLearnUp(transform, true, slotInfoLast);

									bool isMinimum = Singleton<SkillTreeManager>.Ins.vSkillList.IsMinimum(skillTID);
									if (level <= 0)
									{
										isMinimum = true;
									}

									Singleton<SkillTreeManager>.Ins.ActiveLearnDown(transform, !isMinimum, slotInfoLast);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Enabling only: in VirtualLearn confirm needs at least one staged learn entry, in
		/// VirtualEquip it needs a non-empty vSkillList, and in Normal the equip button needs a
		/// non-empty vSkillList.
		/// </summary>
		public void EnableVirtualBtn()
		{
			switch (Singleton<SkillTreeManager>.Ins.currentState)
			{
				case ESkillTreeState.VirtualLearn:
					{
						if (Singleton<SkillTreeManager>.Ins.mVirtualLearn.Count <= 0)
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillConfirmBtn(transform, false);
						}
						else
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillConfirmBtn(transform, true);
						}
					} break;

				case ESkillTreeState.VirtualEquip:
					{
						if (Singleton<SkillTreeManager>.Ins.vSkillList.Count <= 0)
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillConfirmBtn(transform, false);
						}
						else
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillConfirmBtn(transform, true);
						}
					} break;

				case ESkillTreeState.Normal:
					{
						if (Singleton<SkillTreeManager>.Ins.vSkillList.Count <= 0)
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillEquipBtn(transform, false);
						}
						else
						{
							Singleton<SkillTreeManager>.Ins.EnableSkillEquipBtn(transform, true);
						}
					} break;
			}
			 
		}

		protected void OnClickBack(GameObject selectedObject)
		{
			// Leaves this screen through the home manager's state stack.
			CUIHomeManager.Ins.BackState();
		}

		// 스킬슬롯 선택
		protected void OnClickSlot(GameObject selObject)
		{
			// slotInfoLast is set before the null check, so clicking an object without a slot
			// component clears it and later redraws show no detail for it.
			UISkillTreeSlot slotInfo = selObject.GetComponent<UISkillTreeSlot>();
			slotInfoLast = slotInfo;

			if (slotInfo == null)
			{
				return;
			}

			// An empty equipped slot shows only its background sprites and a cleared detail; no
			// redraw follows.
			if (slotInfo.bEmptySlot == true)
			{
				DisplayDetail_GraphicResource(slotInfo);
				ClearDetail();
			}
			else
			{
				// 가상 배움 상태
				if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualLearn)
				{
					// Marks only the clicked slot and hides every +/- button; the DisplayAllInfo
					// at the end shows them again on this slot through the slot builders.
					PlaySlotFX_OnlyOne(slotInfo);

					Singleton<SkillTreeManager>.Ins.ActiveLearnUpDownBtnAll(transform, false);
				}
					// 가상 장착 상태
				else if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualEquip)
				{
					// The record at the slot's current level; an unlearned slot normally has none,
					// so it cannot be equipped.
					RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass,
						slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);

					if (rec != null)
					{
						if (rec.SkillType == (int)ESkillType.Active && Singleton<SkillTreeManager>.Ins.CanIEquip_Learned(slotInfo, rec) == true)
						{
							// Equips the active skill into the working list at this position and
							// logs it in mVirtualEquip with eqPos 0, which is what confirm later
							// sends; the applied effect plays on the equipped slot (position, 0).
							Singleton<SkillTreeManager>.Ins.vSkillList.Equip(rec.SkillTID, slotInfo.bySlotID);
							Singleton<SkillTreeManager>.Ins.mVirtualEquip.Equip(slotInfo.bySkillType, slotInfo.bySlotID, 0, rec.SkillTID);

							PlaySlotFX_OnlyOne(slotInfo);
							xFxApplied.Play(slotInfo.bySlotID, 0);
						}
					}
				}

				// Also reached in Normal state, where a click only changes the detail and
				// selection.
				DisplayAllInfo();
			}
		}

		// 스킬 배우기
		protected void OnClickSkillLearn(GameObject selectedObject)
		{
			// Skill virtual learn state.
			Singleton<SkillTreeManager>.Ins.currentState = ESkillTreeState.VirtualLearn;
			// No redraw here, so +/- buttons appear only after a slot is clicked in this state.
			ActiveVirtualButton(ESkillTreeState.VirtualLearn);
			EnableVirtualBtn();
		}

		// +
		protected void OnClickLearnUp(GameObject selectedObject)
		{
			// Acts on slotInfoLast; the button object passed in is not used.
			if (Singleton<SkillTreeManager>.Ins.currentState != ESkillTreeState.VirtualLearn)
			{
				return;
			}

			UISkillTreeSlot slotInfo = slotInfoLast;

			// current skill
			RecSkillLevelTable rec_current = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass,
				slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);

			// next skill
			RecSkillLevelTable rec_next = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetNextLevelRecord(slotInfo.talbeKey);

			// No next record means the slot is already at its last level.
			if (rec_next == null)
			{
				return;
			}

			// 포인트 체크
			if (Singleton<SkillTreeManager>.Ins.skillPoint_Remain < rec_next.NeedSkillPoint)
			{
				return;
			}

			// 레벨 체크
			if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level < rec_next.AcquirePcLevel)
			{
				return;
			}

			// 배우기 가능한 스킬인지 체크
			// slot, 이전 스킬
			bool bICan = Singleton<SkillTreeManager>.Ins.CanILearn(slotInfo);
			if (bICan == false)
			{
				return;
			}

			// 여기까지 왔다면 배울 수 있다.
			if (rec_current == null)
			{
				Singleton<SkillTreeManager>.Ins.vSkillList.AddSkill(rec_next.SkillTID);
			}
			else
			{
				Singleton<SkillTreeManager>.Ins.vSkillList.ChangeSkill(rec_current.SkillTID, rec_next.SkillTID);
			}

			// 포인트 깎고
			Singleton<SkillTreeManager>.Ins.PayCost(rec_next.NeedSkillPoint);

			// action logs
			int oldTID = 0;
			if (rec_current != null)
			{
				oldTID = rec_current.SkillTID;
			}
			// The log entry keeps the old TID (0 on first learning) and the new TID; confirm sends
			// the TID list built from these entries.
			Singleton<SkillTreeManager>.Ins.mVirtualLearn.LearnUp(slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID,
				oldTID, rec_next.SkillTID);

			// retrieve passive skill
			// 패시브 스킬의 장착은 다른곳에도 녹아잇다.
			SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.EquipAllPassiveSkill();

			DisplayAllInfo();
			// The redraw comes first, so the effect plays on the rebuilt slot at (position,
			// group).
			xFxApplied.Play(slotInfo.bySlotID, slotInfo.bySkillGroupID);
		}

		// -
		protected void OnClickLearnDown(GameObject selectedObject)
		{
			// Acts on slotInfoLast, like OnClickLearnUp.
			if (Singleton<SkillTreeManager>.Ins.currentState != ESkillTreeState.VirtualLearn)
			{
				return;
			}

			UISkillTreeSlot slotInfo = slotInfoLast;

			// current skill
			RecSkillLevelTable rec_current = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass,
				slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);

			// lower level skill
			RecSkillLevelTable rec_down = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetDownLevelRecord(slotInfo.talbeKey);
			
			// Nothing to lower when the slot has no record at its current level.
			if (rec_current == null)
			{
				return;
			}

			// 반영
			bool bNoAdding = false;
			// DownSkillLevel reports whether the list changed and sets bNoAdding by ref; points
			// are given back only when it changed.
			bool bVaild1 = Singleton<SkillTreeManager>.Ins.vSkillList.DownSkillLevel(ref bNoAdding, rec_current, rec_down);
			if (bVaild1)
			{
				// 포인트 회복
				Singleton<SkillTreeManager>.Ins.RollBackCost(rec_current.NeedSkillPoint);
			}
			
			// action logs
			int oldTID = 0;
			if (rec_current != null)
			{
				oldTID = rec_current.SkillTID;
			}

			int newTID = 0;
			// The new TID is 0 when the skill drops out entirely: either bNoAdding was set or
			// there is no lower-level record, e.g. lowering a level-1 skill.
			if (bNoAdding == true || rec_down == null)
			{
				newTID = 0;
			}
			else
			{
				newTID = rec_down.SkillTID;
			}

			Singleton<SkillTreeManager>.Ins.mVirtualLearn.LearnDown(slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID,
				oldTID, newTID);

			// retrieve passive skill
			// 패시브 스킬의 장착은 다른곳에도 녹아잇다.
			SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.EquipAllPassiveSkill();

			DisplayAllInfo();
			xFxApplied.Play(slotInfo.bySlotID, slotInfo.bySkillGroupID);
		}

		// 스킬 장착하기
		protected void OnClickSkillEquip(GameObject selectedObject)
		{
			// Skill virtual equip state.
			Singleton<SkillTreeManager>.Ins.currentState = ESkillTreeState.VirtualEquip;
			// The redraw is needed here so unlearned active slots become disabled for this state.
			ActiveVirtualButton(ESkillTreeState.VirtualEquip);

			DisplayAllInfo();
		}

		// 스킬 리셋하기
		protected void OnClickSkillReset(GameObject selectedObject)
		{
			// skill initialization.
			string titleKey		= Singleton<KLangManager>.Ins.GetData("UI_SkillTree_Btn_SkillIni");
			// The reset price is the shop record for the ETC tab, buy type 1, paid in ruby; with
			// no such record, nothing happens at all.
			string contentsKey	= Singleton<KLangManager>.Ins.GetData("UI_SkillTree_Label_SkillResetDesc");

			string cost		= string.Empty;
			string itemCost	= string.Empty;

			byte bBuyType = 1;
			RecShopTable reCash;
			reCash = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.ETC, bBuyType, SHOP_BUYTYPE.RUBY);

			if (reCash != null)
			{
				cost = reCash.PurchasePrice.ToString();
			}

			if (reCash != null)
			{
				// Too little ruby shows an error and no confirmation popup.
				if (KGlobalData.Ins.MyUserData.MyWallet.Ruby < reCash.PurchasePrice)
				{
					string streRR = Singleton<KLangManager>.Ins.GetData("Table_DisplayError_1040_Msg");
					KMessageBoxUI.ins.Show(streRR);

					return;
				}

				// The request is sent only when the player accepts; its result comes back through
				// OnResetSkillRet.
				KMessageBoxUI.ins.ShowConfirmPopupMsgBox(titleKey, contentsKey, cost, itemCost, null, delegate(bool ok)
				{
					if (ok)
					{
						Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ResetSkillReq(
							Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
					}
				});
			}
		}

		// 스킬 데따바라까꾸
		protected void OnClickSkillConfirm(GameObject selectedObject)
		{
			// In VirtualLearn the staged learn TIDs are sent; with none staged the screen just
			// returns to Normal. In Normal state this does nothing.
			if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualLearn)
			{
				List<int> tidList = Singleton<SkillTreeManager>.Ins.mVirtualLearn.GetTidList();

				// After a request the screen stays in its virtual state until OnGoToNormalState
				// runs, which the GoToNormalState event registered in OnInitialize also reaches.
				if (tidList.Count > 0)
				{
					Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LearnSkillReq(
						Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, tidList);
				}
				else
				{
					OnGoToNormalState();
				}
			}
			else if (Singleton<SkillTreeManager>.Ins.currentState == ESkillTreeState.VirtualEquip)
			{
				// dict to list
				List<int> _havasqa = Singleton<SkillTreeManager>.Ins.mVirtualEquip.GetEquipTIDList_ForSend();

				if (_havasqa.Count > 0)
				{
					Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.EquipSkillReq(
						Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, _havasqa);
				}
				else
				{
					OnGoToNormalState();
				}
			}
		}

		// 스킬 데무라니
		protected void OnClickSkillCancel(GameObject selectedObject)
		{
			// Cancel drops all staged changes the same way confirm does when nothing is staged.
			OnGoToNormalState();
		}

		// 스킬 노멀스테이트로
		public void OnGoToNormalState()
		{
			// Resets the manager's local data, re-equips passives from it, hides candidate
			// effects, redraws and restores Normal buttons; +/- buttons are hidden last so the
			// redraw cannot leave them visible.
			Singleton<SkillTreeManager>.Ins.ResetLocalData(transform);
			SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.EquipAllPassiveSkill();
			xFxCandidate.SetActiveAll(false);
			DisplayAllInfo();
			ActiveVirtualButton(ESkillTreeState.Normal);
			Singleton<SkillTreeManager>.Ins.ActiveLearnUpDownBtnAll(transform, false);
		}

		// Networks
		// skill
		public void OnLearnSkillRet(int errorCode, int skillTID)
		{
			// The error is shown only when server errors are set to be shown; the applied effect
			// is played only when GetSlotGroup can map the TID back to a position and group.
			if (KSystemInfo.IsShowSvrErr)
			{
				KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
			}

			byte sslotID = 0;
			byte sgroupID = 0;
			bool bVaild = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSlotGroup(skillTID, ref sslotID, ref sgroupID);

			if (bVaild)
			{
				xFxApplied.Play(sslotID, sgroupID);
			}

			// no action.
		}

		/// <summary>
		/// Same handling as OnLearnSkillRet for an equip result.
		/// </summary>
		public void OnEquipSkillRet(int errorCode, int skillTID, byte equipPos)
		{
			if (KSystemInfo.IsShowSvrErr)
			{
				KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
			}

			byte sslotID = 0;
			byte sgroupID = 0;
			bool bVaild = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetSlotGroup(skillTID, ref sslotID, ref sgroupID);

			if (bVaild)
			{
				xFxApplied.Play(sslotID, sgroupID);
			}

			// no action.
		}

		/// <summary>
		/// The point total from the server is not used here; all slot data under this transform is
		/// removed by the manager.
		/// </summary>
		public void OnResetSkillRet(short totalSkillPoint)
		{
			// 스킬을 제거
			Singleton<SkillTreeManager>.Ins.DeleteSlotData_All(transform);
		}

		// Detail
		protected void DisplayDetail(UISkillTreeSlot slotInfo)
		{
			// Draws backgrounds, basic info, current level and next level, then moves the
			// selection highlight to the slot. Current level must come before next level, because
			// for level-0 slots the next-level step writes into the current-level effect label.
			DisplayDetail_GraphicResource(slotInfo);
			DisplayDetail_Basic(slotInfo);
			DisplayDetail_CurrLevel(slotInfo);
			DisplayDetail_NextLevel(slotInfo);

			xSel.Click(slotInfo.iSelIndex);
		}

		// 클릭한 스킬 슬롯의 이미지를 노출
		protected void DisplayDetail_GraphicResource(UISkillTreeSlot slotInfo)
		{
			// Background sprites depend on the slot type: an active slot uses its position number,
			// e.g. bySlotID 2 gives "SkillTree_box2" and "Skillname_box2", and passive slots
			// always use 4. Any other type leaves the sprites as they were.
			if (slotInfo == null)
			{
				return;
			}

			string resKey = string.Empty;
			string imageKey = string.Empty;

			if (slotInfo.bySkillType == (byte)ESkillType.Active)
			{
				// slot bg
				resKey = "basic/skillslot";
				imageKey = "SkillTree_box" + slotInfo.bySlotID.ToString();
				KUtil.SetSprite(transform, detailRoot + resKey, imageKey, null);

				// name bg
				resKey = "basic/skillnamebg";
				imageKey = "Skillname_box" + slotInfo.bySlotID.ToString();
				KUtil.SetSprite(transform, detailRoot + resKey, imageKey, null);
			}
			else if (slotInfo.bySkillType == (byte)ESkillType.Passive)
			{
				// slot bg
				resKey = "basic/skillslot";
				imageKey = "SkillTree_box4";
				KUtil.SetSprite(transform, detailRoot + resKey, imageKey, null);

				// name bg
				resKey = "basic/skillnamebg";
				imageKey = "Skillname_box4";
				KUtil.SetSprite(transform, detailRoot + resKey, imageKey, null);
			}
		}

		// 클릭한 스킬 슬롯의 기본정보를 출력
		protected void DisplayDetail_Basic(UISkillTreeSlot slotInfo)
		{
			// An unlearned slot (level 0) is shown with its level-1 record, so name, icon and
			// description are still visible.
			byte level = slotInfo.bySkillLevel;

			if (level <= 0)
			{
				level = 1;
			}

			RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass,
				slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, level);

			if (rec == null)
			{
				return;
			}

			RecSkillTable rec_skill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(rec.SkillTID);
			if (rec_skill == null)
			{
				return;
			}

			// The level label shows the real level against the cap, e.g. "0/5" for an unlearned
			// skill with cap 5.
			int cap = SingletonSD<SkillMaxLevelTable, int, RecSkillMaxLevelTable>.Ins.GetMaxLevel(
				slotInfo.byClass, slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID);

			// The icon sprite name is the skill's icon name with "_default" appended.
			KUtil.SetSprite(transform, detailRoot + "basic/skillslot/skillicon",
				string.Format("{0}", rec_skill.SkillIcon + "_default"), null);

			KUtil.SetLabel(transform, detailRoot + "basic/skillslot/SkillLevel",
				string.Format("{0}/{1}", slotInfo.bySkillLevel, cap));

			KUtil.SetLabel(transform, detailRoot + "basic/skillnamebg/skillname", string.Format("{0}", rec_skill.SkillName));

			KUtil.SetLabel(transform, detailRoot + "basic/skilltype",
				string.Format("{0}", KUtil.SkillTypeToString(rec.SkillType)));

			KUtil.SetLabel(transform, detailRoot + "basic/skilldesc", string.Format("{0}", rec_skill.Desc));
		}

		// 현재 스킬 레벨 정보를 출력
		protected void DisplayDetail_CurrLevel(UISkillTreeSlot slotInfo)
		{
			// A level of 0 means not learned: the current-level section is cleared and
			// skillLevelCurr set to null.
			if (slotInfo.bySkillLevel <= 0)
			{
				// 스킬을 배우지 않았다(레벨 0)
				ClearDetail_CurrLevel();

				skillLevelCurr = null;
				return;
			}

			RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotInfo.byClass,
				slotInfo.bySkillType, slotInfo.bySlotID, slotInfo.bySkillGroupID, slotInfo.bySkillLevel);

			skillLevelCurr = rec;

			if (rec == null)
			{
				// dummy로 만든데이터(배우지 않은 스킬정보)
				return;
			}

			// 클래스에 따른 스킬 정보 table
			RecSkillTable rec_skill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(rec.SkillTID);
			if (rec_skill == null)
			{
				return;
			}
			KUtil.SetLabel(transform, detailRoot + "level_current/level",
				string.Format(Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_Level"), rec.SkillLevel));

			KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1", string.Format("{0}", rec_skill.DescDetail));

			// Recolors to the prefab's brown, undoing the green or red that
			// DisplayDetail_NextLevel may have set on this label for an unlearned slot.
			KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1", ableColorBrown);
		}

		// 다음 스킬 레벨 정보를 출력(자신이 (+) 가능한지도 체크)
		protected void DisplayDetail_NextLevel(UISkillTreeSlot slotInfo)
		{
			// The next record is found from the slot's table key; none means the slot is at its
			// last level and the next-level section is cleared.
			RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetNextLevelRecord(slotInfo.talbeKey);

			skillLevelNext = rec;

			if (rec == null)
			{
				ClearDetail_NextLevel();
				return;
			}

			// 클래스에 따른 스킬 정보 table
			RecSkillTable rec_skill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(rec.SkillTID);
			if (rec_skill == null)
			{
				return;
			}

			KUtil.SetLabel(transform, detailRoot + "level_next/level",
				string.Format(Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_Level"), rec.SkillLevel));
			
			KUtil.SetLabel(transform, detailRoot + "level_next/skilleffect1", string.Format("{0}", rec_skill.DescDetail));

			string strLabel = Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_NeedSkillPointLabel");
			KUtil.SetLabel(transform, detailRoot + "level_next/needskillpoint",
				string.Format("{0}{1}", strLabel, rec.NeedSkillPoint));

			// The cost is green when affordable and red otherwise, e.g. 3 remaining against
			// NeedSkillPoint 4 is red.
			if (Singleton<SkillTreeManager>.Ins.skillPoint_Remain >= rec.NeedSkillPoint)
			{
				KUtil.SetLabel(transform, detailRoot + "level_next/needskillpoint", ableColorGreen);
			}
			else
			{
				KUtil.SetLabel(transform, detailRoot + "level_next/needskillpoint", unableColor);
			}

			string descLabel = string.Empty;

			byte level = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
			// The level requirement is yellow when met and red otherwise; the text is the same in
			// both branches.
			if (level >= rec.AcquirePcLevel)
			{
				string strLabel2 = Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_AcquirePcLevelLabel");

				descLabel = string.Format("{0}{1}", strLabel2, rec.AcquirePcLevel);

				KUtil.SetLabel(transform, detailRoot + "level_next/NeedSkillLevel", descLabel);
				KUtil.SetLabel(transform, detailRoot + "level_next/NeedSkillLevel", ableColorYellow);

				// 처음 배울 수 있는 스킬이구나
				if (slotInfo.bySkillLevel <= 0)
				{
					KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1",
						string.Format("{0}", Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_CanAcquireSkill")));
					
					KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1", ableColorGreen);
				}
			}
			else
			{
				string strLabel2 = Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_AcquirePcLevelLabel");

				descLabel = string.Format("{0}{1}", strLabel2, rec.AcquirePcLevel);
				
				KUtil.SetLabel(transform, detailRoot + "level_next/NeedSkillLevel", descLabel);
				KUtil.SetLabel(transform, detailRoot + "level_next/NeedSkillLevel", unableColor);

				// For an unlearned slot whose level requirement is not met, e.g. character level
				// 10 against AcquirePcLevel 12, a red "not learned yet" message is shown.
				if (slotInfo.bySkillLevel <= 0)
				{
					KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1",
						string.Format("{0}", Singleton<KLangManager>.Ins.GetData("Client_UISkillTreeDetail_NoLearnSkillYet")));

					KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1", unableColor);
				}
			}
		}

		/// <summary>
		/// Blanks all three detail sections.
		/// </summary>
		protected void ClearDetail()
		{
			ClearDetail_Basic();
			ClearDetail_CurrLevel();
			ClearDetail_NextLevel();
		}

		protected void ClearDetail_Basic()
		{
			// The icon is reset to the "none" sprite rather than blanked.
			KUtil.SetSprite(transform, detailRoot + "basic/skillslot/skillicon", "Icon_Chr_Skill_none", null);
			KUtil.SetLabel(transform, detailRoot + "basic/skillslot/SkillLevel", string.Empty);

			KUtil.SetLabel(transform, detailRoot + "basic/skillnamebg/skillname", string.Empty);

			KUtil.SetLabel(transform, detailRoot + "basic/skilltype", string.Empty);
			KUtil.SetLabel(transform, detailRoot + "basic/skilldesc", string.Empty);
		}

		protected void ClearDetail_CurrLevel()
		{
			KUtil.SetLabel(transform, detailRoot + "level_current/level", string.Empty);
			KUtil.SetLabel(transform, detailRoot + "level_current/skilleffect1", string.Empty);
		}

		protected void ClearDetail_NextLevel()
		{
			KUtil.SetLabel(transform, detailRoot + "level_next/level", string.Empty);
			KUtil.SetLabel(transform, detailRoot + "level_next/skilleffect1", string.Empty);
			KUtil.SetLabel(transform, detailRoot + "level_next/needskillpoint", string.Empty);
			KUtil.SetLabel(transform, detailRoot + "level_next/NeedSkillLevel", string.Empty);
		}

		// 기본정보(0번) 버튼을 노출(전장에 장착된 능력과 관련한)
		public void DefaultDetailSlotBtn()
		{
			// Picks the slot to show first: the record of vSkillList.MinSkillTID(), or else the
			// class's record for group 1, position 1, eqPos 1, level 1. Any failure along the way
			// clears the detail. slotInfoLast is not set, so later redraws do not refresh this
			// detail.
			int skillTID = Singleton<SkillTreeManager>.Ins.vSkillList.MinSkillTID();

			RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(skillTID);
			if (rec == null)
			{
				byte _class = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
				rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(_class, 1, 1, 1, 1);
			}

			if (rec == null)
			{
				ClearDetail();
				return;
			}

			// The record's SkillType, SlotNum and SkillGroup are the same (group, position, eqPos)
			// triple used to build slot paths.
			string treeBtnKey = Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(rec.SkillType, rec.SlotNum, rec.SkillGroup);
			Transform t = this.transform.FindChild(treeBtnKey);
			if (t == null)
			{
				ClearDetail();
				return;
			}

			UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
			if (slotData == null)
			{
				ClearDetail();
				return;
			}

			DisplayDetail(slotData);
		}

		// 선택관련
		public void CollectAllSlot_Selected()
		{
			// Fills xSel once from OnInitialize; later FindIndex calls resolve the same paths.
			CollectActiveSlot_Selected();
			CollectPassiveSlot_Selected();
		}

		/// <summary>
		/// Covers eqPos 0–2, so the equipped-row highlights are collected together with the tree
		/// slots; paths that do not exist in the prefab are skipped.
		/// </summary>
		public void CollectActiveSlot_Selected()
		{
			string slotSelKey;

			byte _group = (byte)ESkillType.Active;
			byte _pos	= 0;
			byte _eqPos	= 0;

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 0;
				for (; _eqPos <= 2; ++_eqPos)
				{
					slotSelKey = Singleton<SkillTreeManager>.Ins.MakeSlotSelectedPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(slotSelKey);
					if (t != null)
					{
						xSel.Add(slotSelKey, t);
					}
				}
			}
		}

		/// <summary>
		/// Passive position 4 with eqPos 1–3.
		/// </summary>
		public void CollectPassiveSlot_Selected()
		{
			string slotSelKey;

			byte _group = (byte)ESkillType.Passive;
			byte _pos = 4;
			byte _eqPos = 0;

			_pos = 4;
			for (; _pos <= 4; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 3; ++_eqPos)
				{
					slotSelKey = Singleton<SkillTreeManager>.Ins.MakeSlotSelectedPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(slotSelKey);
					if (t != null)
					{
						xSel.Add(slotSelKey, t);
					}
				}
			}
		}

		// Candidate
		private bool bCollectedFX_Candidate = false;
		/// <summary>
		/// Runs only once per instance because of bCollectedFX_Candidate, even though both
		/// OnInitialize and OnEnable call it; the list is cleared before the first fill.
		/// </summary>
		public void CollectSlotFXAll_Candidate()
		{
			if (bCollectedFX_Candidate == true)
			{
				return;
			}

			xFxCandidate.Clear();

			CollectActiveSlotFX_Candidate();
			CollectPassiveSlotFX_Candidate();

			bCollectedFX_Candidate = true;
		}

		/// <summary>
		/// Each effect is stored with its (position, eqPos) pair, which is what xFxCandidate.Play
		/// takes; eqPos 0 includes the equipped row.
		/// </summary>
		public void CollectActiveSlotFX_Candidate()
		{
			string slotFXKey;

			byte _group = (byte)ESkillType.Active;
			byte _pos = 1;
			byte _eqPos = 0;

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 0;
				for (; _eqPos <= 2; ++_eqPos)
				{
					slotFXKey = Singleton<SkillTreeManager>.Ins.MakeSlotFxPath(_group, _pos, _eqPos, fxName_Candidate);
					Transform t = this.transform.FindChild(slotFXKey);
					if (t != null)
					{
						xFxCandidate.Add(slotFXKey, t, _pos, _eqPos, true);
					}
				}
			}
		}

		/// <summary>
		/// Position is fixed at 4, so there is no outer loop.
		/// </summary>
		public void CollectPassiveSlotFX_Candidate()
		{
			string slotFXKey;

			byte _group = (byte)ESkillType.Passive;
			byte _pos = 4;
			byte _eqPos = 0;

			_eqPos = 1;
			for (; _eqPos <= 3; ++_eqPos)
			{
				slotFXKey = Singleton<SkillTreeManager>.Ins.MakeSlotFxPath(_group, _pos, _eqPos, fxName_Candidate);
				Transform t = this.transform.FindChild(slotFXKey);
				if (t != null)
				{
					xFxCandidate.Add(slotFXKey, t, _pos, _eqPos, true);
				}
			}
		}

		// Applied
		private bool bCollectedFX_Applied = false;
		/// <summary>
		/// Once-only fill of the applied effects, guarded by bCollectedFX_Applied in the same way
		/// as the candidate list.
		/// </summary>
		public void CollectSlotFXAll_Applied()
		{
			if (bCollectedFX_Applied == true)
			{
				return;
			}

			xFxApplied.Clear();

			CollectActiveSlotFX_Applied();
			CollectPassiveSlotFX_Applied();

			bCollectedFX_Applied = true;
		}

		/// <summary>
		/// Same paths as the candidate collection but with fxName_Applied, and false as the last
		/// argument to Add.
		/// </summary>
		public void CollectActiveSlotFX_Applied()
		{
			string slotFXKey;

			byte _group = (byte)ESkillType.Active;
			byte _pos = 1;
			byte _eqPos = 0;

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 0;
				for (; _eqPos <= 2; ++_eqPos)
				{
					slotFXKey = Singleton<SkillTreeManager>.Ins.MakeSlotFxPath(_group, _pos, _eqPos, fxName_Applied);
					Transform t = this.transform.FindChild(slotFXKey);
					if (t != null)
					{
						xFxApplied.Add(slotFXKey, t, _pos, _eqPos, false);
					}
				}
			}
		}

		/// <summary>
		/// Passive applied effects at position 4, eqPos 1–3.
		/// </summary>
		public void CollectPassiveSlotFX_Applied()
		{
			string slotFXKey;

			byte _group = (byte)ESkillType.Passive;
			byte _pos = 4;
			byte _eqPos = 0;

			_eqPos = 1;
			for (; _eqPos <= 3; ++_eqPos)
			{
				slotFXKey = Singleton<SkillTreeManager>.Ins.MakeSlotFxPath(_group, _pos, _eqPos, fxName_Applied);
				Transform t = this.transform.FindChild(slotFXKey);
				if (t != null)
				{
					xFxApplied.Add(slotFXKey, t, _pos, _eqPos, false);
				}
			}
		}

		/// <summary>
		/// Hiding every candidate effect first leaves, from this call, only the given slot's effect
		/// playing.
		/// </summary>
		public void PlaySlotFX_OnlyOne(UISkillTreeSlot slotInfo)
		{
			xFxCandidate.SetActiveAll(false);
			xFxCandidate.Play(slotInfo.bySlotID, slotInfo.bySkillGroupID);
		}

		/// <summary>
		/// Marks the active slots first, then the passive ones.
		/// </summary>
		public void PlaySlotFX_ICanLearn()
		{
			PlayActiveSlotFX_ICanLearn();
			PlayPassiveSlotFX_ICanLearn();
		}

		// candidate fx
		public void PlayActiveSlotFX_ICanLearn()
		{
			// Plays the candidate effect on each active tree slot that CanILearn allows; other
			// effects are not hidden first, unlike PlayActiveSlotFX_ICanEquip.
			byte _group = (byte)ESkillType.Active;
			byte _pos = 0;
			byte _eqPos = 0;

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 2; ++_eqPos)
				{
					string treeBtnKey = Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(treeBtnKey);
					if (t == null)
					{
						// Slots whose button or component is missing are skipped, so this depends
						// on the slot builders having run.
						continue;
					}

					UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
					if (slotData == null)
					{
						continue;
					}

					if (Singleton<SkillTreeManager>.Ins.CanILearn(slotData))
					{
						xFxCandidate.Play(_pos, _eqPos);
					}
				}
			}
		}

		public void PlayPassiveSlotFX_ICanLearn()
		{
			string treeBtnKey;

			byte _class = 0;
			byte _group = (byte)ESkillType.Passive;
			byte _pos	= 4;
			byte _eqPos = 0;

			// Unlike the active version, this returns early when the class is 0.
			_class = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
			if (_class == 0)
			{
				return;
			}

			_eqPos = 1;
			for (; _eqPos <= 3; ++_eqPos)
			{
				treeBtnKey = Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);

				Transform t = this.transform.FindChild(treeBtnKey);
				if (t == null)
				{
					continue;
				}

				UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
				if (slotData == null)
				{
					continue;
				}

				if (Singleton<SkillTreeManager>.Ins.CanILearn(slotData))
				{
					xFxCandidate.Play(_pos, _eqPos);
				}
			}
		}

		/// <summary>
		/// Hides all candidate effects, then marks each active tree slot that has a record at its
		/// current level and passes CanIEquip_Learned; unlearned slots normally have no record and
		/// are skipped.
		/// </summary>
		public void PlayActiveSlotFX_ICanEquip()
		{
			string treeBtnKey;

			byte _group = (byte)ESkillType.Active;
			byte _pos	= 0;
			byte _eqPos = 0;

			xFxCandidate.SetActiveAll(false);

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 2; ++_eqPos)
				{
					treeBtnKey = Singleton<SkillTreeManager>.Ins.MakeSlotBtnPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(treeBtnKey);
					if (t == null)
					{
						continue;
					}

					UISkillTreeSlot slotData = t.gameObject.GetComponent<UISkillTreeSlot>();
					if (slotData == null)
					{
						continue;
					}

					RecSkillLevelTable rec = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(slotData.byClass,
						slotData.bySkillType, slotData.bySlotID, slotData.bySkillGroupID, slotData.bySkillLevel);

					if (rec == null)
					{
						continue;
					}

					if (Singleton<SkillTreeManager>.Ins.CanIEquip_Learned(slotData, rec))
					{
						xFxCandidate.Play(_pos, _eqPos);
					}
				}
			}
		}

		// slot locker
		public void CollectAllSlot_Lock()
		{
			// Fills xLock once from OnInitialize; the slot builders store indices from it.
			CollectActiveSlot_Lock();
			CollectPassiveSlot_Lock();
		}

		/// <summary>
		/// Includes eqPos 0, so lock objects of the equipped row are collected when the prefab has
		/// them.
		/// </summary>
		public void CollectActiveSlot_Lock()
		{
			string treeLockKey;

			byte _group = (byte)ESkillType.Active;
			byte _pos = 0;
			byte _eqPos = 0;

			_pos = 1;
			for (; _pos <= 3; ++_pos)
			{
				_eqPos = 0;
				for (; _eqPos <= 2; ++_eqPos)
				{
					treeLockKey = Singleton<SkillTreeManager>.Ins.MakeSlotLockPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(treeLockKey);
					if (t != null)
					{
						xLock.Add(treeLockKey, t);
					}
				}
			}
		}

		/// <summary>
		/// Passive lock objects at position 4, eqPos 1–3.
		/// </summary>
		public void CollectPassiveSlot_Lock()
		{
			string treeLockKey;

			byte _group = (byte)ESkillType.Passive;
			byte _pos = 4;
			byte _eqPos = 0;

			_pos = 4;
			for (; _pos <= 4; ++_pos)
			{
				_eqPos = 1;
				for (; _eqPos <= 3; ++_eqPos)
				{
					treeLockKey = Singleton<SkillTreeManager>.Ins.MakeSlotLockPath(_group, _pos, _eqPos);
					Transform t = this.transform.FindChild(treeLockKey);
					if (t != null)
					{
						xLock.Add(treeLockKey, t);
					}
				}
			}
		}
	}
}
