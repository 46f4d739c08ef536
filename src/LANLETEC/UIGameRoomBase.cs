/*
 * Runs the pre-stage room screen where the player buys stat buffs and potions before a stage or
 * raid. OnCreate wires the six purchase buttons and attaches a UIGameRoomItemSlot to each.
 * OnEnable fills those slots from the raid table if the instance is a UIRaidRoom, or from the book
 * stage table otherwise, then restores their bought marks from buyBuffs. A click asks for
 * confirmation, sends a purchase request to the game server and starts coroutines that wait for
 * the reply handlers and record successes in buyBuffs. LeaveRoom clears those flags so the next
 * room starts with nothing bought.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Net;
using Nettention.Proud;
using Shared;

namespace LANLETEC
{
	public class UIGameRoomBase : UIBaseRootEx
	{
		protected UIGameRoomItemSlot apUP;
		protected UIGameRoomItemSlot dpUP;
		protected UIGameRoomItemSlot mpUP;
		protected UIGameRoomItemSlot hpUP;
		protected UIGameRoomItemSlot hp;
		protected UIGameRoomItemSlot mp;
		/// <summary>
		/// Indexed by PowerUpType values, and SetActiveSlot maps each index to its slot. The flags
		/// persist across OnDisable and OnEnable, so reopening the screen still shows earlier
		/// purchases until LeaveRoom resets them.
		/// </summary>
		protected bool[] buyBuffs = new bool[6];
		

		protected override void OnCreate()
		{
			base.OnCreate();
			
			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Right/Start_Btn", "OnClickStart", string.Empty, UIPlaySound.Trigger.OnClick);
			// All four buff buttons share OnClickBuff and both potion buttons share OnClickItem;
			// each handler tells them apart through the UIGameRoomItemSlot on the clicked object.
			SetChildButtonMessage("View/Anchor_Left/Bottom/APUP", "OnClickBuff", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Left/Bottom/DPUP", "OnClickBuff", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Left/Bottom/MPUP", "OnClickBuff", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Left/Bottom/HPUP", "OnClickBuff", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Left/Bottom/HP", "OnClickItem", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Left/Bottom/MP", "OnClickItem", string.Empty, UIPlaySound.Trigger.OnClick);

			// The slot components are added to the same objects the button messages target, which
			// is what lets OnClickBuff and OnClickItem fetch them with GetComponent.
			apUP = transform.Find("View/Anchor_Left/Bottom/APUP").gameObject.AddComponent<UIGameRoomItemSlot>();
			dpUP = transform.Find("View/Anchor_Left/Bottom/DPUP").gameObject.AddComponent<UIGameRoomItemSlot>();
			mpUP = transform.Find("View/Anchor_Left/Bottom/MPUP").gameObject.AddComponent<UIGameRoomItemSlot>();
			hpUP = transform.Find("View/Anchor_Left/Bottom/HPUP").gameObject.AddComponent<UIGameRoomItemSlot>();
			hp = transform.Find("View/Anchor_Left/Bottom/HP").gameObject.AddComponent<UIGameRoomItemSlot>();
			mp = transform.Find("View/Anchor_Left/Bottom/MP").gameObject.AddComponent<UIGameRoomItemSlot>();

			for (int i = 0; i < buyBuffs.Length; ++i)
			{
				buyBuffs[i] = false;
			}

		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// The runtime type picks the source. A raid room reads the raid record for
			// SelectRaidStageTID, and any other room reads the book stage record for
			// SelectStageTID; both records supply the same buff and potion columns.
			if (this is UIRaidRoom)
			{
				RecRaidContentsTable rt = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(KGlobalData.Ins.SelectRaidStageTID);

				apUP.InitBuffItemSlot((int)rt.BuffSKill1TID, (int)rt.BuffSkill1Gold);
				dpUP.InitBuffItemSlot((int)rt.BuffSKill2TID, (int)rt.BuffSkill2Gold);
				// The HPUP slot gets Skill3's TID with Skill3's gold, and MPUP gets Skill4's TID
				// with Skill4's gold.
				hpUP.InitBuffItemSlot((int)rt.BuffSKill3TID, (int)rt.BuffSkill3Gold);
				mpUP.InitBuffItemSlot((int)rt.BuffSKill4TID, (int)rt.BuffSkill4Gold);

				hp.InitItemSlot((int)rt.HPPotionTID, (int)rt.HPPotionPrice);
				mp.InitItemSlot((int)rt.MPPotionTID, (int)rt.MPPotionPrice);
			}
			else
			{
				RecBookDetailTable rt = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(KGlobalData.Ins.SelectStageTID);

				apUP.InitBuffItemSlot((int)rt.BuffSKill1TID, (int)rt.BuffSkill1Gold);
				dpUP.InitBuffItemSlot((int)rt.BuffSKill2TID, (int)rt.BuffSkill2Gold);
				hpUP.InitBuffItemSlot((int)rt.BuffSKill3TID, (int)rt.BuffSkill3Gold);
				mpUP.InitBuffItemSlot((int)rt.BuffSKill4TID, (int)rt.BuffSkill4Gold);

				hp.InitItemSlot((int)rt.HPPotionTID, (int)rt.HPPotionPrice);
				mp.InitItemSlot((int)rt.MPPotionTID, (int)rt.MPPotionPrice);
			}

			// The Init calls above clear every bought mark, so this loop must run after them to
			// put back the marks for purchases already recorded in buyBuffs.
			for(int i = 0; i < buyBuffs.Length; ++i)
			{
				SetActiveSlot(i, buyBuffs[i]);
			}
	
		}

		/// <summary>
		/// Only the flags are reset here; the visible marks follow on the next OnEnable, which
		/// reinitialises the slots and restores them from these now-false flags.
		/// </summary>
		public override void LeaveRoom()
		{
			for (int i = 0; i < buyBuffs.Length; ++i)
			{
				buyBuffs[i] = false;
			}
		}

		public void SetActiveSlot(int idx, bool bActive)
		{
			// An index with no matching PowerUpType case changes nothing.
			switch (idx)
			{
				case (int)PowerUpType.AP_UP: apUP.Check = bActive; break;
				case (int)PowerUpType.DP_UP: dpUP.Check = bActive; break;
				case (int)PowerUpType.HP_UP: hpUP.Check = bActive; break;
				case (int)PowerUpType.MP_UP: mpUP.Check = bActive; break;
				case (int)PowerUpType.HP_POTION: hp.Check = bActive; break;
				case (int)PowerUpType.MP_POTION: mp.Check = bActive; break;
			}
		}

		public void OnClickBuff(GameObject obj)
		{
			var buffSlot = obj.GetComponent<UIGameRoomItemSlot>();

			// A slot that is already marked as bought ignores further clicks.
			if (buffSlot.Check == false)
			{
				var tableInfo = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord((int)buffSlot.TID);
				GameObject msgbox = KMessageBoxUI.ins.ShowYesNo(string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_BuyStageBuffShopGoodsReq_Qt"), tableInfo.SkillName),
					(bool Okay) =>
					{
						// The request is sent only when the dialog is confirmed. The stage
						// argument is SelectRaidStageTID in a raid room and SelectStageTID
						// otherwise, and the goods type is always Buff.
						if (Okay == true)
						{
							if (this is UIRaidRoom)
							{
                                TemplateServerEvent<GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.BuyStageBuffShopGoodsReq(HostID.HostID_Server, RmiContext.ReliableSend,
									KGlobalData.Ins.SelectRaidStageTID, (int)Shared.eStageShopGoodsType.Buff, (int)buffSlot.TID);
							}
							else
							{
                                TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.BuyStageBuffShopGoodsReq(HostID.HostID_Server, RmiContext.ReliableSend,
									KGlobalData.Ins.SelectStageTID, (int)Shared.eStageShopGoodsType.Buff, (int)buffSlot.TID);
							}
							// The slot is passed to the coroutine so that the right mark is set
							// when the reply arrives.
							StartCoroutine(RecvBuffShop(buffSlot));
						}
					});

					// During the tutorial the dialog's Cancel button is disabled, so it cannot be
					// used to decline the purchase.
					if (KGlobalData.Ins.isTutorial)
						msgbox.transform.Find("Cancel_Btn").GetComponent<UIImageButton>().isEnabled = false;
			}
		}

		public void OnClickItem(GameObject obj)
		{
			var itemSlot = obj.GetComponent<UIGameRoomItemSlot>();
			if (false == itemSlot.Check)
			{
				RecItemTable selectItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord((int)itemSlot.TID);
				GameObject msgbox = KMessageBoxUI.ins.ShowYesNo(string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_BuyStageBuffShopGoodsReq_Qt"), selectItem.Name),
					(bool Okay) =>
					{
						if (Okay == true)
						{
							if (this is UIRaidRoom)
							{
								// The goods type comes from the item's Kind: Potion_Health maps to
								// PotionHealth, and any other kind maps to PotionMana.
								TemplateServerEvent<GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.BuyStageBuffShopGoodsReq(HostID.HostID_Server, RmiContext.ReliableSend
									, KGlobalData.Ins.SelectRaidStageTID, selectItem.Kind == (int)Shared.eEquipType.Potion_Health ? (int)Shared.eStageShopGoodsType.PotionHealth : (int)Shared.eStageShopGoodsType.PotionMana, itemSlot.TID);
							}
							else
							{
								TemplateServerEvent<GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.BuyStageBuffShopGoodsReq(HostID.HostID_Server, RmiContext.ReliableSend
									, KGlobalData.Ins.SelectStageTID, selectItem.Kind == (int)Shared.eEquipType.Potion_Health ? (int)Shared.eStageShopGoodsType.PotionHealth : (int)Shared.eStageShopGoodsType.PotionMana, itemSlot.TID);
							}

							// Two coroutines run side by side. RecvPotionEquip waits for
							// EquipItemRet and records the potion in buyBuffs, while RecvBuffShop
							// waits for BuyStageBuffShopGoodsRet, sets the slot mark and shows the
							// toast.
							StartCoroutine(RecvPotionEquip());
							StartCoroutine(RecvBuffShop(itemSlot));
						}
					});

					if (KGlobalData.Ins.isTutorial)
						msgbox.transform.Find("Cancel_Btn").GetComponent<UIImageButton>().isEnabled = false;
			}
		}

		/// <summary>
		/// Installs a handler for BuyStageBuffShopGoodsRet and polls once per frame until that
		/// handler moves serverState off Ready. The state is a local variable captured by the
		/// lambda, and this is how the reply reaches the coroutine. Assigning the handler replaces
		/// any handler set earlier, so only the most recently started wait sees the reply.
		/// </summary>
		IEnumerator RecvBuffShop(UIGameRoomItemSlot itemSlot)
		{
			var serverState = ServerState.Ready;

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.BuyStageBuffShopGoodsRet
					= (HostID remote, RmiContext rmiContext, int errorCode, int GoodsType, int GoodsTID) =>
					{
						// The error code is stored first, so that ParseMsg in the failure branch
						// can build the toast from it.
						KErrorCodeMgr.SetErrorCode(errorCode);
						if (errorCode == (int)ErrorCode.Success)
						{
							serverState = ServerState.Success;
							
						}
						else
						{
							serverState = ServerState.Fail;
						}

						return true;
					};

			while (serverState == ServerState.Ready)
			{
				yield return null;
			}

			if (serverState == ServerState.Success)
			{
				itemSlot.Check = true;
				// A TID that matches none of the four buff constants leaves buyBuffs unchanged
				// here. Such a slot is still marked as bought and still gets the success toast.
				if (itemSlot.TID == (int)BuffItemType.AP_UP_TID)
				{
					buyBuffs[(int)PowerUpType.AP_UP] = true;
				}
				else if (itemSlot.TID == (int)BuffItemType.DP_UP_TID)
				{
					buyBuffs[(int)PowerUpType.DP_UP] = true;
				}
				else if (itemSlot.TID == (int)BuffItemType.HP_UP_TID)
				{
					buyBuffs[(int)PowerUpType.HP_UP] = true;
				}
				else if (itemSlot.TID == (int)BuffItemType.MP_UP_TID)
				{
					buyBuffs[(int)PowerUpType.MP_UP] = true;
				}

				UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_ItemShop_BuySuccess"));
			}
			else
			{
				UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
		}


		/// <summary>
		/// Waits for EquipItemRet in the same polling way as RecvBuffShop. The reply carries the
		/// UID of the newly equipped item and of the item taken off, and both are copied out
		/// through captured locals.
		/// </summary>
		IEnumerator RecvPotionEquip()
		{
			var serverResult = ServerState.Ready;
			int newEquipUID = 0;
			int oldEquipUID = 0;
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.EquipItemRet
				= (HostID remote, RmiContext rmiContext, int errorCode, int equitItemUID, int unringItemUID, byte equipPos) =>
				{
					KErrorCodeMgr.SetErrorCode(errorCode);
					if (errorCode == (int)ErrorCode.Success)
					{
						serverResult = ServerState.Success;
						newEquipUID = equitItemUID;
						oldEquipUID = unringItemUID;
					}
					else
					{
						serverResult = ServerState.Fail;
					}

					return true;
				};

			while (serverResult == ServerState.Ready)
			{
				yield return null;
			}

			if (serverResult == ServerState.Success)
			{
				// Brings the local item list in line with the reply. The new item's EquipPos
				// becomes its table Kind, and the replaced item, if it is found, gets EquipPos 0.
				// The new UID must exist in MyCharInfo, because its ItemTID is read directly.
				Shared.ItemInfo newItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(newEquipUID, false);
				Shared.ItemInfo oldItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(oldEquipUID, false);
				RecItemTable itemtable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(newItem.ItemTID);
				newItem.EquipPos = (byte)itemtable.Kind;
				if (oldItem != null)
				{
					oldItem.EquipPos = 0;
				}

				// Item kinds other than the two potion types leave buyBuffs unchanged.
				if (itemtable.Kind == (int)Shared.eEquipType.Potion_Health)
				{
					buyBuffs[(int)PowerUpType.HP_POTION] = true;
				}
				else if (itemtable.Kind == (int)Shared.eEquipType.Potion_Mana)
				{
					buyBuffs[(int)PowerUpType.MP_POTION] = true;
				}

			}
			else
			{
				UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
		}
	}

	/// <summary>
	/// One purchasable slot. It holds labels and an icon, the TID of the skill or item it sells,
	/// and a bought mark.
	/// </summary>
	public class UIGameRoomItemSlot : UIBaseRoot
	{
		UILabel desc;
		UILabel value;
		UILabel itemCnt;
		UISprite iconSprite;
		UISprite checkSprite;

		public int TID { get; set; }

		/// <summary>
		/// Check has no backing field. It is the active state of the Buy sprite's object, so
		/// reading it reports that object's own active flag and setting it shows or hides the mark.
		/// </summary>
		public bool Check
		{
			get { return checkSprite.gameObject.activeSelf; }
			set { checkSprite.gameObject.SetActive(value); }

		}

		protected override void OnCreate()
		{
			desc = transform.Find("Desc").GetComponent<UILabel>();
			value = transform.Find("Value").GetComponent<UILabel>();
			iconSprite = transform.Find("Icon").GetComponent<UISprite>();
			checkSprite = transform.Find("Buy").GetComponent<UISprite>();

			// The Count child is optional. When it is absent, itemCnt stays null and both Init
			// methods skip the count label.
			if (transform.Find("Count"))
			{
				itemCnt = transform.Find("Count").GetComponent<UILabel>();
			}
		}

		/// <summary>
		/// Stores a skill TID, which OnClickBuff later looks up in the skill table, and leaves the
		/// icon as authored. The n0 format adds group separators and no decimals; for example,
		/// 12500 becomes "12,500" under a culture that uses comma grouping.
		/// </summary>
		public void InitBuffItemSlot(int skillTableTID, int price)
		{
			var skilltable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTableTID);
			TID = skillTableTID;
			value.text = string.Format("{0:n0}", price);
			desc.text = skilltable.SkillName;
			if (itemCnt)
			{
				itemCnt.text = string.Empty;
			}
			Check = false;
		}

		/// <summary>
		/// Stores an item TID, which OnClickItem later looks up in the item table. The icon, name
		/// and count are filled from the item record.
		/// </summary>
		public void InitItemSlot(int itemTID, int price)
		{
			var itemtable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
			TID = itemTID;
			iconSprite.spriteName = itemtable.ItemIcon;
			value.text = string.Format("{0:n0}", price);
			desc.text = itemtable.Name;
			if (itemCnt)
			{
				itemCnt.text = itemtable.Count.ToString();
			}

			Check = false;
		}
	}
}
