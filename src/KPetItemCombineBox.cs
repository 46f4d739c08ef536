/*
 * Lets the player pick a pet item recipe under a rarity tab, shows the finished item and up to
 * three materials, and asks the server to combine them. Switching tabs clears every slot and
 * rebuilds the recipe list in a coroutine. Clicking a recipe calls SetCombineData, which fills the
 * slots and enables the combine button only when gold and materials both suffice. ClickCombine
 * sends the request, and StartCombine polls until the reply handler records an outcome. On success
 * it refreshes the chosen recipe and every list slot so that they reflect the spent materials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Nettention.Proud;
using Shared;
using Net;
using ABI;
using LANLETEC;

public class KPetItemCombineBox : KMessageBox {

	/// <summary>
	/// Tab order; CreateItemList matches value plus 2 against item rarity, so HIGH (0) lists rarity
	/// 2 and LEGEND (3) lists rarity 5.
	/// </summary>
	public enum ITEMTYPE {
		HIGH,
		MAGIC,
		RARE,
		LEGEND,
	}

	ITEMTYPE itemTabType;
	/// <summary>
	/// Set by ClickSlot and sent by ClickCombine; the combine button stays disabled until
	/// SetCombineData has set it.
	/// </summary>
	RecPetItemCombineTable selectItemCombineTable;

	/// <summary>
	/// Sized from the last enum value plus one, so each tab's value indexes its toggle directly.
	/// </summary>
	UIToggle[] tabButtons = new UIToggle[(int)ITEMTYPE.LEGEND + 1];
	UIScrollView scrollView;
	UIGrid grid;
	UIInvenItemSlot combineDest;
	/// <summary>
	/// One slot per recipe material position (MaterialItem1 to 3); slot i binds to child
	/// CombineSource(i + 1).
	/// </summary>
	UIInvenItemSlot[] combineSource = new UIInvenItemSlot[3];
	UIImageButton combineButton;
	UILabel combineGold;

	protected override void OnCreate() {
		UIUtils.AttachBackBoxCollider(this.gameObject, true);

		//진급석 리스트
		scrollView = transform.Find("Camera/View/Anchor_Center/ItemList_Group/ScrollView").GetComponent<UIScrollView>();
		grid = transform.Find("Camera/View/Anchor_Center/ItemList_Group/ScrollView/Grid").GetComponent<UIGrid>();

		//탭버튼 리스트
		tabButtons[(int)ITEMTYPE.HIGH] = SetChildButtonMessage("Camera/View/Anchor_Center/Btn_High", "ClickHightItem").GetComponent<UIToggle>();
		tabButtons[(int)ITEMTYPE.MAGIC] = SetChildButtonMessage("Camera/View/Anchor_Center/Btn_Magic", "ClickMagicItem").GetComponent<UIToggle>();
		tabButtons[(int)ITEMTYPE.RARE] = SetChildButtonMessage("Camera/View/Anchor_Center/Btn_Rare", "ClickRareItem").GetComponent<UIToggle>();
		tabButtons[(int)ITEMTYPE.LEGEND] = SetChildButtonMessage("Camera/View/Anchor_Center/Btn_Legend", "ClickLegendItem").GetComponent<UIToggle>();
		SetChildButtonMessage("Camera/View/Anchor_Center/Cancel_Btn", "ClickClose");

		//조합된 아이템
		combineDest = transform.Find("Camera/View/Anchor_Center/CombineDest").gameObject.AddComponent<UIInvenItemSlot>();
		UIButtonMessage btnMessage = combineDest.gameObject.AddComponent<UIButtonMessage>();
		btnMessage.target = this.gameObject;
		btnMessage.functionName = "ClickItemSlot";
		//조합에 필요한 소재들
		for (int i = 0; i < combineSource.Length; i++) {
			combineSource[i] = transform.Find(string.Format("Camera/View/Anchor_Center/CombineSource{0}", i + 1)).gameObject.AddComponent<UIInvenItemSlot>();
			btnMessage = combineSource[i].gameObject.AddComponent<UIButtonMessage>();
			btnMessage.target = this.gameObject;
			btnMessage.functionName = "ClickItemSlot";
		}
		combineButton = SetChildButtonMessage("Camera/View/Anchor_Center/Btn_Combine", "ClickCombine").GetComponent<UIImageButton>();
		combineGold = transform.Find("Camera/View/Anchor_Center/Btn_Combine/Label").GetComponent<UILabel>();
	}

	protected override void OnInitialize() {
		SelectItemType(ITEMTYPE.HIGH);
	}

	/// <summary>
	/// Clears the result, the materials, the button and the gold text, because a recipe chosen
	/// under the old tab no longer applies.
	/// </summary>
	void SelectItemType(ITEMTYPE itemType) {
		itemTabType = itemType;

		this.combineDest.NoneSlot();
		for (int i = 0; i < combineSource.Length; i++) {
			this.combineSource[i].NoneSlot();
		}
		this.combineButton.isEnabled = false;
		this.combineGold.text = "0";

		StartCoroutine(CreateItemList(itemTabType));
	}

	/// <summary>
	/// Removes the old list slots, then walks recipe records 1 to count and adds a slot for each
	/// recipe whose finished item's rarity equals the tab value plus 2; for example, RARE (2) keeps
	/// rarity 4.
	/// </summary>
	IEnumerator CreateItemList(ITEMTYPE itemType) {
		//기존의 슬롯들 확인
		UIPetItemCombineSlot[] slots = grid.GetComponentsInChildren<UIPetItemCombineSlot>();
		for (int i = 0; i < slots.Length; i++) {
			// Unity defers this destruction to the end of the frame, so the old slots are still
			// children while the new ones are added.
			Object.DestroyObject(slots[i].gameObject);
		}

		//새로 아이템슬롯을 만든다
		GameObject go = AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_CombineSlot", false, ".txt") as GameObject;
		int totalCnt = SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>.Ins.GetCount();

		for (int i = 0; i < totalCnt; i++) {
			RecPetItemCombineTable table = SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>.Ins.GetRecord(i + 1);//테이블 인덱스는 1부터 시작
			RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(table.FinishItem);

			if (itemTable.Rare == ((int)itemType) + 2) {//테이블에 있는 아이템을 찾기위한 처리. 나중에 레어리티 값이 바뀌면 여기도 바뀌어야함
				UIPetItemCombineSlot slot = NGUITools.AddChild(grid.gameObject, go).AddComponent<UIPetItemCombineSlot>();
				slot.InitSlot(itemType, table, itemTable);
				// Marks whether the player currently holds every material this recipe needs.
				slot.SetCombine(IsCreateItem(table));

				UIButtonMessage btnMessage = slot.AddComponent<UIButtonMessage>();
				btnMessage.target = this.gameObject;
				btnMessage.functionName = "ClickSlot";
			}
		}
		scrollView.relativePositionOnReset = Vector2.zero;
		// Waiting one frame lets the destroyed slots leave the grid, so Reposition lays out only
		// the new ones.
		yield return null;
		grid.Reposition();
	}

	/// <summary>
	/// Re-checks material ownership for every listed recipe without rebuilding the list, for use
	/// after inventory changes.
	/// </summary>
	public void UpdateCombineSlot() {
		UIPetItemCombineSlot[] slots = grid.GetComponentsInChildren<UIPetItemCombineSlot>();

		for (int i = 0; i < slots.Length; i++) {
			slots[i].SetCombine(IsCreateItem(slots[i].PetItemCombineTable));
		}
	}

	/// <summary>
	/// Shows the chosen recipe's result as a single item, its gold cost and its materials.
	/// </summary>
	public void SetCombineData(RecPetItemCombineTable petItemCombineTable) {
		selectItemCombineTable = petItemCombineTable;

		ItemInfo itemInfo = new ItemInfo();
		itemInfo.ItemTID = petItemCombineTable.FinishItem;
		itemInfo.Stack = 1;
		this.combineDest.SetItemData(itemInfo);
		itemInfo = null;
		// n0 adds digit grouping with no decimals; for example, 12500 shows as 12,500 under a
		// comma-grouping culture.
		this.combineGold.text = string.Format("{0:n0}", petItemCombineTable.NeedGold);

		// Gold and all materials are both required; NeedGold is widened to long for the comparison
		// with the wallet.
		if (KGlobalData.Ins.MyUserData.MyWallet.Gold >= (long)petItemCombineTable.NeedGold && IsCreateItem(petItemCombineTable)) {
			combineButton.isEnabled = true;
		} else {
			combineButton.isEnabled = false;
		}

		SetCombineSource(0, petItemCombineTable.MaterialItem1, petItemCombineTable.MaterialCount1);
		SetCombineSource(1, petItemCombineTable.MaterialItem2, petItemCombineTable.MaterialCount2);
		SetCombineSource(2, petItemCombineTable.MaterialItem3, petItemCombineTable.MaterialCount3);
	}

	/// <summary>
	/// A material TID of 0 or below means that position is empty and is skipped. The method returns
	/// false at the first shortfall, so a recipe with no materials returns true.
	/// </summary>
	public bool IsCreateItem(RecPetItemCombineTable petItemCombineTable) {
		if (petItemCombineTable.MaterialItem1 > 0
		    && KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(petItemCombineTable.MaterialItem1, petItemCombineTable.MaterialCount1) == false) {
			return false;
		}

		if (petItemCombineTable.MaterialItem2 > 0
		    && KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(petItemCombineTable.MaterialItem2, petItemCombineTable.MaterialCount2) == false) {
			return false;
		}

		if (petItemCombineTable.MaterialItem3 > 0
		    && KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(petItemCombineTable.MaterialItem3, petItemCombineTable.MaterialCount3) == false) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Shows the required count in the slot and flags the slot when the player holds fewer than
	/// that count; an empty position clears the slot instead.
	/// </summary>
	public void SetCombineSource(int slotIdx, int itemTID, int needCnt) {
		if (itemTID > 0) {
			ItemInfo itemInfo = new ItemInfo();
			itemInfo.ItemTID = itemTID;
			itemInfo.Stack = needCnt;
			combineSource[slotIdx].SetItemData(itemInfo);

			if (KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(itemTID, needCnt)) {
				combineSource[slotIdx].CompoundNothingMark(false);
			} else {
				combineSource[slotIdx].CompoundNothingMark(true);
			}

			itemInfo = null;
		} else {
			combineSource[slotIdx].NoneSlot();
		}
	}

	/// <summary>
	/// Does nothing for a TID of 0 or below; the count is stored as a byte, so it must stay within
	/// 0 to 255.
	/// </summary>
	public void AddCommodityItem(ref List<CommodityItem> list, int itemTID, int itemCnt) {
		if (itemTID > 0) {
			int itemUID = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemUID(itemTID, itemCnt);
			CommodityItem commodityItem = new CommodityItem();
			commodityItem.itemUID = itemUID;
			commodityItem.itemCount = (byte)itemCnt;
			list.Add(commodityItem);
		}
	}

	public void ClickClose() {
		DestroySelf();
	}

	public void ClickHightItem() {
		SelectItemType(ITEMTYPE.HIGH);
	}

	public void ClickMagicItem() {
		SelectItemType(ITEMTYPE.MAGIC);
	}

	public void ClickRareItem() {
		SelectItemType(ITEMTYPE.RARE);
	}

	public void ClickLegendItem() {
		SelectItemType(ITEMTYPE.LEGEND);
	}

	/// <summary>
	/// Unhighlights every slot, then highlights the clicked one, so only one recipe appears
	/// selected.
	/// </summary>
	public void ClickSlot(GameObject obj) {
		UIPetItemCombineSlot[] slots = grid.GetComponentsInChildren<UIPetItemCombineSlot>();
		UIPetItemCombineSlot slot = obj.GetComponent<UIPetItemCombineSlot>() as UIPetItemCombineSlot;

		//슬롯박스는 전부 내리고
		for (int i = 0; i < slots.Length; i++) {
			slots[i].SelectBox(false);
		}

		//선택한 박스만 올린다.
		slot.SelectBox(true);


		SetCombineData(slot.PetItemCombineTable);
	}

	public void ClickItemSlot(GameObject obj) {
		UIInvenItemSlot invenItemSlot = obj.gameObject.GetComponent<UIInvenItemSlot>();
		// Only a slot that holds an item opens a description; empty slots report TID 0.
		if (invenItemSlot.TID > 0) {
			RecItemTable table = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(invenItemSlot.TID);
			KMessageBoxUI.ins.ShowPetItemDesc(table, null);
		}
	}

	public void ClickCombine() {
		// StartCoroutine runs StartCombine up to its first yield at once, so the reply handler is
		// installed within this same call.
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CombinePetItemReq(HostID.HostID_Server, RmiContext.ReliableSend, selectItemCombineTable.TID);
		StartCoroutine("StartCombine");
	}

	IEnumerator StartCombine() {
		int resultTID = 0;
		ServerState serverState = ServerState.Ready;

		LANLETEC.CUIHomeManager.Ins.OpenNetWaitPopup();
		// Replaces any earlier handler and writes the outcome into locals that the loop below
		// polls.
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CombinePetItemRet = delegate(HostID remote, RmiContext rmiContext, int errorCode, int outPetItemTID, List<CommodityItem> commodityItems) {
			KErrorCodeMgr.SetErrorCode(errorCode);
			if (errorCode == (int)ErrorCode.Success) {
				resultTID = outPetItemTID;
				serverState = ServerState.Success;
			} else {
				serverState = ServerState.Fail;
				KMessageBoxUI.ins.Show(((ErrorCode)errorCode).ToString());
			}

			return true;
		};

		// Waits frame by frame until the handler sets Success or Fail; there is no timeout, so the
		// wait popup stays open until a reply comes.
		while (serverState == ServerState.Ready) {
			yield return null;
		}

		LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

		// Shows the new item, then re-runs SetCombineData and UpdateCombineSlot so that the button
		// and the marks reflect the spent gold and materials.
		if (serverState == ServerState.Success) {
			RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(resultTID);
			KMessageBoxUI.ins.ShowItemBuyResult(Singleton<KLangManager>.Ins.GetData("Client_PetItemCombineBox_CombineSuccess"), null, itemTable);

			SetCombineData(selectItemCombineTable);
			UpdateCombineSlot();
		} else {
			KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
		}
	}
}
