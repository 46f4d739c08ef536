/*
 * A message-box popup describing a pet item: its slot icon, name, experience value, sale price,
 * where it is obtained, and a scrollable list of stage bars. One InitData overload takes an owned
 * ItemInfo and enables selling, and the other takes only a table record and disables it. Both
 * rebuild the stage list in the CreateStageList coroutine. Selling goes through ClickSell's count
 * and confirmation dialogs, sends SellItemReq, then SellPetItem waits for SellItemRet before
 * showing the result and refreshing the open inventory page. Each stage bar sends ClickSlot back
 * here, which either opens a stage page or the combine popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ABI;
using Nettention.Proud;

namespace LANLETEC{
	public class UIPetItemDesc : KMessageBox{
		/// <summary>
		/// Set only by the ItemInfo overload of InitData, and ClickSell reads it.
		/// </summary>
		private Shared.ItemInfo selectItemInfo;
		private RecItemTable selectItemTable;
		private UIInvenItemSlot itemSlot;
		private UILabel itemName;
		private UILabel itemExp;
		private UILabel itemSale;
		private UILabel itemPickupKind;
		private UIImageButton sellButton;
		private UIScrollView scrollView;
		private UIGrid grid;

		/// <summary>
		/// Reused for every sale and cleared before each request, so a request always carries
		/// exactly one entry.
		/// </summary>
		private List<Shared.SellItemInfo> sellItemInfoList = new List<Shared.SellItemInfo>();

		protected override void OnCreate(){
			itemSlot = transform.Find("Camera/view/Anchor_Right/ItemSlot").gameObject.AddComponent<UIInvenItemSlot>();
			itemName = transform.Find("Camera/view/Anchor_Right/Item_Stats/Desc").GetComponent<UILabel>();
			itemExp = transform.Find("Camera/view/Anchor_Right/Item_Stats/Exp").GetComponent<UILabel>();
			itemSale = transform.Find("Camera/view/Anchor_Right/Item_Stats/price").GetComponent<UILabel>();
			itemPickupKind = transform.Find("Camera/view/Anchor_Right/Item_Stats/Kind").GetComponent<UILabel>();

			scrollView = transform.Find("Camera/view/Anchor_Right/list_box/ScrollView").gameObject.GetComponent<UIScrollView>();
			grid = transform.Find("Camera/view/Anchor_Right/list_box/ScrollView/Grid").gameObject.GetComponent<UIGrid>();

			SetChildButtonMessage("Camera/view/Anchor_Right/close_btn", "ClickClose");
			sellButton = SetChildButtonMessage("Camera/view/Anchor_Right/sell_btn", "ClickSell").GetComponent<UIImageButton>();

		}
		protected override void OnInitialize(){
		
		}

		public void InitData(Shared.ItemInfo itemInfo){
			selectItemInfo = itemInfo;
			RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
			itemSlot.SetItemData(itemInfo);
			itemName.text = itemTable.Name;
			itemExp.text = itemTable.ItemExp.ToString();

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0:n0}", itemTable.SalePrice);
			itemSale.text = stringBuilder.ToString();

			// Kind 1 shows the stage source text. Every other Kind shows the combine text.
			if(itemTable.Kind == 1){
				//펫 흭득처
				itemPickupKind.text = KLangManager.Ins.GetData("Client_PetItemDesc_Stage");
			}else{
				//펫 흭득처
				itemPickupKind.text = KLangManager.Ins.GetData("Client_PetItemDesc_Combine");
			}

			// Selling is allowed only for an owned item. The table-only overload turns it off.
			sellButton.isEnabled = true;

			StartCoroutine(CreateStageList(itemTable));
		}

		public void InitData(RecItemTable itemTable){
			selectItemTable = itemTable;
			itemSlot.SetItemData(itemTable);
			itemName.text = itemTable.Name;
			itemExp.text = itemTable.ItemExp.ToString();

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0:n0}", itemTable.SalePrice);
			itemSale.text = stringBuilder.ToString();

			sellButton.isEnabled = false;

			if(itemTable.Kind == 1){
				itemPickupKind.text = KLangManager.Ins.GetData("Client_PetItemDesc_Stage");
			}else{
				itemPickupKind.text = KLangManager.Ins.GetData("Client_PetItemDesc_Combine");
			}

			StartCoroutine(CreateStageList(itemTable));
		}

		private IEnumerator CreateStageList(RecItemTable itemTable){
			// Removes bars left from an earlier InitData call so they don't pile up in the grid.
			UIPetItemStageBar[] stageBar = grid.GetComponentsInChildren<UIPetItemStageBar>();
			for(int i = 0; i < stageBar.Length; ++i){
				Destroy(stageBar[i].gameObject);
			}

			scrollView.relativePositionOnReset = Vector2.zero;

			// Unity applies Destroy after the current frame, so this yield lets the old bars go
			// before new ones are added.
			yield return null;

			List<RecPetItemStageTable> list = SingletonSD<PetItemStageTable, int, RecPetItemStageTable>.Ins.GetStageList(itemTable.TID);

			GameObject go = AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_GetPlace") as GameObject;
			// Kind 2 items get one extra leading bar with null data, which becomes the
			// combine-move bar.
			if(itemTable.Kind == 2){
				GameObject newOBJ = NGUITools.AddChild(grid.gameObject, go);
				UIPetItemStageBar itemStageBar = newOBJ.AddComponent<UIPetItemStageBar>();
				itemStageBar.InitData(null);
				// Each bar sends ClickSlot to this popup's object when clicked.
				itemStageBar.SetChildButtonMessage(gameObject, "ClickSlot");
			}
			
			for(int i = 0; i < list.Count; ++i){
				GameObject newOBJ = NGUITools.AddChild(grid.gameObject, go);
				UIPetItemStageBar itemStageBar = newOBJ.AddComponent<UIPetItemStageBar>();
				itemStageBar.InitData(list[i]);
				itemStageBar.SetChildButtonMessage(gameObject, "ClickSlot");
			}

			list.Clear();
			list = null;

			yield return null;

			// Reposition runs one frame after the bars are added.
			grid.Reposition();
		}

		public void ClickClose(){
			DestroySelf();
		}

		public void ClickSell(){
			// A stack larger than one asks for a count first and puts that count in the request.
			// Otherwise the whole stack is sold after a single confirmation.
			if(selectItemInfo.Stack > 1){
				KMessageBoxUI.ins.ShowCountPopup(selectItemInfo.Stack, delegate(int count) {
					sellItemInfoList.Clear();
					sellItemInfoList.Add(new Shared.SellItemInfo(selectItemInfo.ItemUID, count, false));
					KMessageBoxUI.ins.ShowItemSellQuestion(selectItemInfo, count, delegate(bool ok) {
						if (ok) {
							Net.GameServerEvent.Ins.Proxy.SellItemReq(HostID.HostID_Server, RmiContext.ReliableSend, sellItemInfoList);
							// The coroutine is started by name, so this string must match the
							// SellPetItem method.
							StartCoroutine("SellPetItem");
						}
					});
				});
			}else{
				KMessageBoxUI.ins.ShowItemSellQuestion(selectItemInfo, selectItemInfo.Stack, delegate(bool ok) {
					if (ok) {
						sellItemInfoList.Clear();
						sellItemInfoList.Add(new Shared.SellItemInfo(selectItemInfo.ItemUID, selectItemInfo.Stack, false));
						Net.GameServerEvent.Ins.Proxy.SellItemReq(HostID.HostID_Server, RmiContext.ReliableSend, sellItemInfoList);
						StartCoroutine("SellPetItem");
					}
				});
			}
		}

		public void ClickSlot(GameObject obj){
			UIPetItemStageBar itemStageBar = obj.GetComponent<UIPetItemStageBar>();
			// The bar component is read before the popup closes, and its data is used afterwards.
			ClickClose();
			if(itemStageBar.isCombineSlot == false){
				// A stage bar opens the stage page for its book-detail TID and removes any open
				// combine popup.
				CUIHomeManager.Ins.GoStageSelectByPage(itemStageBar.recBookDetailTable.TID);
				KMessageBoxUI.ins.DestroyItems("PETITEMCOMBINE", true);
			}else{
				// The combine bar opens the combine popup only if one isn't already active.
				if(KMessageBoxUI.ins.IsActiveItems("PETITEMCOMBINE") == false){
					KMessageBoxUI.ins.ShowPetItemCombine(null);
				}
			}
		}

		private IEnumerator SellPetItem(){
			ServerState serverState = ServerState.Ready;
			int resultSellToatlGold = 0;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			// Replaces any earlier SellItemRet handler, and it stores the result in locals this
			// coroutine is polling.
			Net.GameServerEvent.Ins.Stub.SellItemRet = delegate (HostID remote, RmiContext rmiContext, int errorCode, int sellTotalGold) {
				// The error code is stored so ParseMsg can build the failure message shown below.
				KErrorCodeMgr.SetErrorCode(errorCode);
				if(errorCode == 0){
					serverState = ServerState.Success;
					resultSellToatlGold = sellTotalGold;
				}else{
					serverState = ServerState.Fail;
				}
				return true;
			};
			
			// Waits frame by frame until the handler moves the state away from Ready.
			while(serverState == ServerState.Ready){
				yield return null;
			}
			
			CUIHomeManager.Ins.CloseNetWaitPopup();

			if (serverState == ServerState.Success){
				KMessageBoxUI.ins.ShowItemSellResult(resultSellToatlGold, delegate(bool ok) {
					// Refreshes whichever inventory page is current. Other home states refresh
					// nothing.
					if(CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PETINVEN){
						((CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN)) as UIPetInventory).UpdateItemSlots();
					}else if(CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN){
						((CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMINVEN)) as UIInventory).UpdateInvenItems(true);
					}
					ClickClose();
				});
			}else{
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
	}

	/// <summary>
	/// One row in the obtain-place list. Null data turns it into the combine-move row.
	/// </summary>
	public class UIPetItemStageBar : UIBaseRoot{
		private UILabel stageName;
		private RecBookDetailTable bookDetailTable;
		private RecBookContentsTable bookContentsTable;
		private bool combineSlot;

		/// <summary>
		/// ClickSlot uses this to decide between stage navigation and the combine popup.
		/// </summary>
		public bool isCombineSlot{
			get{
				return combineSlot;
			}
		}

		public RecBookDetailTable recBookDetailTable{
			get{
				return bookDetailTable;
			}
		}

		protected override void OnCreate(){
			stageName = transform.Find("Label").GetComponent<UILabel>();
			combineSlot = false;
		}

		public void InitData(RecPetItemStageTable petItemStageTable){
			if(petItemStageTable != null){
				bookDetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(petItemStageTable.BookDetail);
				bookContentsTable = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(bookDetailTable.BookID);

				string text = string.Empty;

				// Level 1 is easy, 2 is normal, and any other value is shown as hard.
				if(bookDetailTable.Level == 1){
					text = KLangManager.Ins.GetData("Client_PetItemStageBar_Easy");
				}else if(bookDetailTable.Level == 2){
					text = KLangManager.Ins.GetData("Client_PetItemStageBar_Normal");
				}else{
					text = KLangManager.Ins.GetData("Client_PetItemStageBar_Hard");
				}

				stringBuilder.Remove(0, stringBuilder.Length);
				// Produces "name subname difficulty" from the contents record and the localized
				// difficulty text.
				stringBuilder.AppendFormat("{0} {1} {2}", bookContentsTable.Name, bookContentsTable.SubName, text);
				stageName.text = stringBuilder.ToString();
			}else{
				// A combine row loads no book tables, so recBookDetailTable stays null for it.
				combineSlot = true;
				stageName.text = KLangManager.Ins.GetData("Client_PetItemStageBar_CombineMove");
			}
		}
	}
}
