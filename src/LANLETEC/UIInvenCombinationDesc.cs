/*
 * Lets the player choose two items to merge, shows the gold cost, sends a compose request to the
 * server and plays a merge animation before showing the resulting item. SetSlot checks each item
 * through IsActiveItem and IsCombination, fills the main slot first and then the material slot,
 * and enables the merge button only when both slots are filled and the player's gold covers a
 * positive cost. Click_Combination sends the request and starts RecvItemComposite, which installs
 * a reply handler and polls a shared local state each frame until the reply arrives. On success,
 * StartEffect animates the merge, removes both items from local character data and refreshes the
 * inventory page, which every slot change and close also updates.
 */
using System;
using System.Collections;
using Net;
using Nettention.Proud;
using UnityEngine;

namespace LANLETEC
{
	public class UIInvenCombinationDesc : UIDialog
	{
		/// <summary>
		/// Fetched in OnCreate. OnDisable, Click_Close and SetItemSlot1 all dereference it.
		/// </summary>
		public UIInventory ItemInventory { get; private set; }

		/// <summary>
		/// Main slot. A TID of 0 means empty, and this item's table record decides both the cost
		/// and which material items are accepted.
		/// </summary>
		public UIInvenItemSlot Slot1 { get; private set; }

		public UIInvenItemSlot Slot2 { get; private set; }

		private UILabel slotName1 = null;

		private UILabel slotName2 = null;

		private UILabel combinationCost;

		private UIImageButton combinationBtn;

		/// <summary>
		/// Read once from a prefab label in OnCreate and later passed to the result popup as its
		/// title.
		/// </summary>
		private string resultPopupName;


		protected override void OnCreate()
		{
			base.OnCreate();

			//아이템 슬롯
			Slot1 = AddComponent<UIInvenItemSlot>("View/Anchor_Left/Item1Slot");
			Slot2 = AddComponent<UIInvenItemSlot>("View/Anchor_Left/Item2Slot");
			SetChildButtonMessage("View/Anchor_Left/Item1Slot", "ClickMainSlot");
			SetChildButtonMessage("View/Anchor_Left/Item2Slot", "ClickSubSlot");

			//슬롯 아이템 명
			this.slotName1 = this.transform.Find("View/Anchor_Left/Item1Name").GetComponent<UILabel>();
			this.slotName2 = this.transform.Find("View/Anchor_Left/Item2Name").GetComponent<UILabel>();

			//강화비 명
			combinationCost = transform.Find("View/Anchor_Left/GoldCost").GetComponent<UILabel>();

			//닫기
			SetChildButtonMessage("View/Anchor_Left/Btn_Close", "Click_Close");

			//합성 버튼
			combinationBtn = SetChildButtonMessage("View/Anchor_Left/Btn_Combination", "Click_Combination").GetComponent<UIImageButton>();

			//아이템 인벤토리
			ItemInventory = CUIHomeManager.Ins.GetPage( HOMESTATE.STATE_ITEMINVEN ) as UIInventory;
			resultPopupName = transform.Find("View/Anchor_Left/Frame_Group/Alpha/Alpha_text").GetComponent<UILabel>().text;
		}

		/// <summary>
		/// Unity calls this whenever the dialog is deactivated, including from Click_Close and
		/// after a successful compose, so the inventory always goes back to its normal state with a
		/// full refresh and an enabled sell button.
		/// </summary>
		private void OnDisable()
		{
			ItemInventory.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
			ItemInventory.UpdateInvenItems(true);
			ItemInventory.multiSelectInfoBox.EnabledSellBtn( true );
		}

		//합성그룹 표시
		public void Init()
		{
			//슬롯 비워주기
			SetItemSlot1(null);
			SetItemSlot2(null);

			SetChildLabel("View/Anchor_Left/MaxEnchant", "-");
			combinationCost.text = "-";
			// Stays disabled until SetSlot sees both slots filled.
			combinationBtn.isEnabled = false;
		}

		//슬롯1에 아이템을 세팅할 경우 true리턴
		public bool SetSlot(Shared.ItemInfo ItemInfo)
		{
			if (ItemInfo == null)
				return false;

			if (!IsActiveItem(ItemInfo))
				return false;

			//슬롯1은 메인슬롯
			if (Slot1.TID == 0)
			{
				SetItemSlot1(ItemInfo);

				//현재 레벨 표시하기
				SetChildLabel("View/Anchor_Left/MaxEnchant", ItemInfo.ItemLv.ToString());

				// Returns 0 when Kind is not 1 to 5, and that shows as "-". For example, a cost of
				// 12345 with "{0:n0}" shows as 12,345 in a culture that groups with commas.
				int cost = GetMainSlotCombinationCost();
				if (cost > 0)
					combinationCost.text = string.Format("{0:n0}", cost);
				else
					combinationCost.text = "-";
			}
			//슬롯2는 재료슬롯
			else
			{
				SetItemSlot2(ItemInfo);
			}

			//합성버튼 등록 가능 여부
			if (Slot1.TID != 0 && Slot2.TID != 0)
			{
				int cost = GetMainSlotCombinationCost();
				if ((KGlobalData.Ins.MyUserData.MyWallet.Gold >= cost) && (cost > 0))
				{
					combinationBtn.isEnabled = true;
				}
				else
				{
					combinationBtn.isEnabled = false;
				}
			}
			else
			{
				combinationBtn.isEnabled = false;
			}

			// Returns true whenever the item was placed, in either slot.
			return true;
		}

		private void SetItemSlot1(Shared.ItemInfo ItemInfo)
		{
			if (ItemInfo != null)
			{
				Slot1.SetItemData(ItemInfo);

				RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ItemInfo.ItemTID);
				slotName1.text = recItemTable.Name;
			}
			else
			{
				Slot1.NoneSlot();
				slotName1.text = string.Empty;
			}

			// The inventory list is redrawn after each main slot change. SetItemSlot2 does not
			// redraw it.
			ItemInventory.UpdateInvenItems(false);
		}

		private void SetItemSlot2(Shared.ItemInfo ItemInfo)
		{
			if (ItemInfo != null)
			{
				Slot2.SetItemData(ItemInfo);

				RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ItemInfo.ItemTID);
				slotName2.text = recItemTable.Name;
			}
			else
			{
				Slot2.NoneSlot();

				slotName2.text = string.Empty;
			}

		}

		//활성화 해도 되는 아이템 인가? (같은 그룹, )
		public bool IsActiveItem(Shared.ItemInfo ItemInfo)
		{
			// If the main slot is empty, any item that passes this check is accepted. Otherwise
			// the check rejects the main item's own UID and any item whose Type, Kind, Class or
			// Rare differs from the main item's record.
			if (!IsCombination(ItemInfo))
				return false;

			//재료만 세팅되어있으면 메인슬롯에 끼라고해야되요
			if (Slot1.TID == 0)
				return true;

			//1번슬롯의 Jewelry UID체크
			if (Slot1.UID == ItemInfo.ItemUID)
				return false;

			//2, 3번은 강화 가능한 아이템만 슬롯에 배치되게 한다
			RecItemTable mainItemInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(Slot1.TID);
			RecItemTable itemInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ItemInfo.ItemTID);

			if ((mainItemInfo.Type != itemInfo.Type) || (mainItemInfo.Kind != itemInfo.Kind) ||
				(mainItemInfo.Class != itemInfo.Class) || (mainItemInfo.Rare != itemInfo.Rare))
				return false;

			//합성가능한 정보인지 판단
			return IsCombination(ItemInfo);
		}

		/// <summary>
		/// Kinds 1, 2 and 3 are looked up by Rare and Class, kinds 4 and 5 by Rare only, and any
		/// other Kind gives false.
		/// </summary>
		static bool IsExistSynthesisTable(int ItemTID)
		{
			RecItemTable tableInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ItemTID);

			//무기
			if (tableInfo.Kind == 1)
			{
				return SingletonSD<WeaponSynthesisTable, int, RecWeaponSynthesisTable>.Ins.IsExist(tableInfo.Rare, tableInfo.Class);
			}
			//방어구
			else if (tableInfo.Kind == 2)
			{
				return SingletonSD<ArmorSynthesisTable, int, RecArmorSynthesisTable>.Ins.IsExist(tableInfo.Rare, tableInfo.Class);
			}
			//머리
			else if (tableInfo.Kind == 3)
			{
				return SingletonSD<HeadSynthesisTable, int, RecHeadSynthesisTable>.Ins.IsExist(tableInfo.Rare, tableInfo.Class);
			}
			//목걸이
			else if (tableInfo.Kind == 5)
			{
				return SingletonSD<NecklaceSynthesisTable, int, RecNecklaceSynthesisTable>.Ins.IsExist(tableInfo.Rare);
			}
			//반지
			else if (tableInfo.Kind == 4)
			{
				return SingletonSD<RingSynthesisTable, int, RecRingSynthesisTable>.Ins.IsExist(tableInfo.Rare);
			}

			return false;
		}
		
		#region 인터페이스 영역
		
		// 합성 여부 확인
		public static bool IsCombination(Shared.ItemInfo ItemInfo)
		{
			// 착용중인것/ 조각/ 100레벨 아래 그룹 리턴
			RecItemTable itemTableInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ItemInfo.ItemTID);

			// Requires Type 1, the maximum level for its Kind and Rare at ItemLv, EquipPos 0 and
			// an existing synthesis entry. ItemInfo must not be null here; SetSlot checks for null
			// before calling.
			if (itemTableInfo.Type != 1)
				return false;
			
			if (!SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.IsMaxLevel(itemTableInfo.Kind, itemTableInfo.Rare, ItemInfo.ItemLv))
				return false;

			if (ItemInfo.EquipPos != 0)
				return false;

			if (!IsExistSynthesisTable(ItemInfo.ItemTID))
				return false;

			return true;
		}

		#endregion


		#region 버튼 이벤트 리스너 영역


		public void Click_Close()
		{
			ItemInventory.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
			ItemInventory.UpdateInvenItems(false);
			
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// Init empties both slots, because the material only qualifies relative to the main item.
		/// </summary>
		public void ClickMainSlot()
		{
			Init();
			ItemInventory.UpdateInvenItems(false);
		}

		/// <summary>
		/// Only the material slot is cleared. The main item and the shown cost stay.
		/// </summary>
		public void ClickSubSlot()
		{
			SetItemSlot2(null);
		}

		//합성
		public void Click_Combination()
		{
			if (Slot1.TID == 0 || Slot2.TID == 0)
				return;

			//합성 서버로 요청
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ItemComposeReq(HostID.HostID_Server, RmiContext.ReliableSend, Slot1.UID, Slot2.UID);

			//합성 결과확인(결과창 띄우기)
			StartCoroutine(RecvItemComposite());
		}
		
		IEnumerator RecvItemComposite()
		{
			// Captured by the reply lambda. The loop below waits until the handler changes it from
			// Ready.
			ServerState serverState = ServerState.Ready;
			int ResultItemTableID = 0;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			// Assigning replaces any handler previously set on the shared stub.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.ItemComposeRet
				= (HostID RemoteHostID, RmiContext RmiContext,
				   int ErrorCode,
				   int ItemUID_1, int ItemUID_2, int ResultItemTID) =>
				{
					KErrorCodeMgr.SetErrorCode(ErrorCode);
					if (KErrorCodeMgr.IsSuccess())
					{
						serverState = ServerState.Success;

						ResultItemTableID = ResultItemTID;
					}
					else
						serverState = ServerState.Fail;
					return true;
				};

			//서버 결과 대기
			while (serverState == ServerState.Ready)
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			//합성 출력 연출(결혼용 반지 애니 참조)
			if (serverState == ServerState.Success)
			{
				// A result TID of 0 skips the animation, but the dialog still closes.
				if (ResultItemTableID > 0)
					yield return StartCoroutine(StartEffect(ResultItemTableID));

				// Deactivating runs OnDisable, which resets and refreshes the inventory.
				this.gameObject.SetActive(false);
			}
			else
			{
				// On failure the dialog stays open with both slots still filled.
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
			}
		}

		IEnumerator StartEffect(int ResultItemTableID)
		{
			SetChildEnable("AnimView", true);

			// The effect is switched off first so that turning it on after one second starts it
			// fresh.
			Transform FXTransform = transform.Find("Camera3D/Pet_Upgrade_New_FX01");
			FXTransform.gameObject.SetActive(false);

			//합성 대상 아이템 이미지
			UIInvenItemSlot AnimSlot1 = AddComponent<UIInvenItemSlot>("AnimView/Anchor_Center/Item1Slot");
			AnimSlot1.gameObject.SetActive(true);
			AnimSlot1.SetItemData(SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(Slot1.TID));

			TweenPosition TweenPosition1 = AnimSlot1.GetComponent<TweenPosition>();
			TweenPosition1.enabled = true;
			// Rewinding the tweens makes each compose replay the slide-in from its start.
			TweenPosition1.ResetToBeginning();

			UIInvenItemSlot AnimSlot2 = AddComponent<UIInvenItemSlot>("AnimView/Anchor_Center/Item2Slot");
			AnimSlot2.gameObject.SetActive(true);
			AnimSlot2.SetItemData(SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(Slot2.TID));

			TweenPosition TweenPosition2 = AnimSlot2.GetComponent<TweenPosition>();
			TweenPosition2.enabled = true;
			TweenPosition2.ResetToBeginning();

			yield return new WaitForSeconds(1f);

			FXTransform.gameObject.SetActive(true);

			yield return new WaitForSeconds(0.8f);

			AnimSlot1.gameObject.SetActive(false);
			AnimSlot2.gameObject.SetActive(false);

			FXTransform.gameObject.SetActive(false);

			// Both consumed items leave the local data before the refresh. The result item is not
			// added here.
			KGlobalData.Ins.MyUserData.MyCharInfo.RemoveItem(Slot1.UID, false);
			KGlobalData.Ins.MyUserData.MyCharInfo.RemoveItem(Slot2.UID, false);

			ItemInventory.UpdateInvenItems(true);

			RecItemTable RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ResultItemTableID);
			// The popup shows the result record with a count of 1. AnimView stays visible until
			// the popup's callback runs, while this coroutine returns immediately.
			KMessageBoxUI.ins.ShowItemBuyResult(resultPopupName, RecItem, 1, (bool Okay) => {
				SetChildEnable("AnimView", false);
			});

		}

		/// <summary>
		/// Uses the same Kind-to-table mapping as IsExistSynthesisTable, but passes Class for kinds
		/// 4 and 5 as well. An empty main slot or an unknown Kind gives 0.
		/// </summary>
		public int GetMainSlotCombinationCost()
		{
		    if (Slot1.TID != 0)
		    {
		        RecItemTable itemRecord = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(Slot1.TID);

		        if (itemRecord.Kind == 1) //weapon
		        {
		            return SingletonSD<WeaponSynthesisTable, int, RecWeaponSynthesisTable>.Ins.GetCost(itemRecord.Rare, itemRecord.Class);
		        }
		        else if (itemRecord.Kind == 2) // armor
		        {
		            return SingletonSD<ArmorSynthesisTable, int, RecArmorSynthesisTable>.Ins.GetCost(itemRecord.Rare, itemRecord.Class);
		        }
		        else if (itemRecord.Kind == 3) // head
		        {
		            return SingletonSD<HeadSynthesisTable, int, RecHeadSynthesisTable>.Ins.GetCost(itemRecord.Rare, itemRecord.Class);
		        }
		        else if (itemRecord.Kind == 5) // necklace
		        {
		            return SingletonSD<NecklaceSynthesisTable, int, RecNecklaceSynthesisTable>.Ins.GetCost(itemRecord.Rare, itemRecord.Class);
		        }
		        else if (itemRecord.Kind == 4) //ring
		        {
		            return SingletonSD<RingSynthesisTable, int, RecRingSynthesisTable>.Ins.GetCost(itemRecord.Rare, itemRecord.Class);
		        }
		    }
		    return 0;
		}

		#endregion
	}
}
