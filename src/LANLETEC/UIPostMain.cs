/*
 * Runs a mail screen with three tabs (item, gift, friendship point) that share one scrolling list
 * panel. OnCreate wires the buttons and registers the tab buttons, and OnInitialize subscribes to
 * two events. OnEnable opens the tab saved in PlayerPrefs (Item by default) and then clears that
 * saved value. Display_ByTab records currentTab, sets the toggle and title, and starts a coroutine
 * that waits one frame before filling the list from the user's mail data and marking that tab
 * read. OnUpdate redraws the new-mail badges every frame from the shared postState flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;
using Shared;
using LitJson;

namespace LANLETEC
{
	public class UIPostMain : UIBaseRootEx
	{
		/// <summary>
		/// Badge objects under each tab button; Display_NewImage hides or shows them on every
		/// frame.
		/// </summary>
		protected string strItemNewImage		= "Camera/view/Anchor_Center/Tab_Item/NewImg";
		protected string strGiftNewImage		= "Camera/view/Anchor_Center/Tab_Gift/NewImg";
		protected string strPointNewImage		= "Camera/view/Anchor_Center/Tab_Friend/NewImg";
		
		/// <summary>
		/// Category labels under each tab; Display_Title hides all three and then shows the one for
		/// the chosen tab.
		/// </summary>
		protected string path_ItemTitle 		= "Camera/view/Anchor_Center/Tab_Item/category";
		protected string path_GiftTitle 		= "Camera/view/Anchor_Center/Tab_Gift/category";
		protected string path_FriendShipPointTitle 	= "Camera/view/Anchor_Center/Tab_Friend/category";
		
		/// <summary>
		/// These paths are the click targets in OnCreate, the xTab buttons in order 0, 1, 2 and the
		/// toggles in SelectToggleTab, so a path change here reaches all three uses.
		/// </summary>
		protected string path_TabItem 			= "Camera/view/Anchor_Center/Tab_Item";
		protected string path_TabGift 			= "Camera/view/Anchor_Center/Tab_Gift";
		protected string path_TabFriend 		= "Camera/view/Anchor_Center/Tab_Friend";
				
		protected string path_ScrollView 		= "Camera/ScrollView";
		
		/// <summary>
		/// One list panel is shared by all tabs; each Display_* method swaps its template prefab
		/// and reinitialises it with that tab's mail count.
		/// </summary>
		UIDraggablePanelK itemDraggablePanel = null;
		
		/// <summary>
		/// Holds the tab shown last; it stays None until the first Display_ByTab, and
		/// OnClickAllReceive does nothing while it is None.
		/// </summary>
		EPostTabType currentTab					= EPostTabType.None;
		
		protected UIXTab xTab = new UIXTab ();
		
		protected override void OnCreate()
		{
			base.OnCreate();
			
			// The Display_* methods return early if this component is absent, so the list stays
			// empty.
			itemDraggablePanel = transform.Find(path_ScrollView).GetComponent<UIDraggablePanelK>();
			
			SetChildButtonMessage("Camera/view/Anchor_Left/Back_Btn", "OnClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
			
			SetChildButtonMessage(path_TabItem, "OnClickTabItem", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage(path_TabGift, "OnClickTabGift", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage(path_TabFriend, "OnClickTabPoint", string.Empty, UIPlaySound.Trigger.OnClick);
			
			SetChildButtonMessage("Camera/view/Anchor_Center/Btn_AllReceive", "OnClickAllReceive", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/Btn_Out", "OnClickOut", string.Empty, UIPlaySound.Trigger.OnClick);
			
			Initialize_Tab();
		}
		
		/// <summary>
		/// Buttons are added in the order Item, Gift, Friend, which must match the indices 0, 1, 2
		/// that the tab click handlers pass to xTab.Click.
		/// </summary>
		protected void Initialize_Tab()
		{
			xTab.AddButton(path_TabItem);
			xTab.AddButton(path_TabGift);
			xTab.AddButton(path_TabFriend);
			xTab.CollectInfo(this);
		}
		
		/// <summary>
		/// Localised title for server error messages, loaded in OnInitialize and used by
		/// OnDisplayCurrentMailTab.
		/// </summary>
		protected string strSvrErrTitle = string.Empty;
		protected override void OnInitialize()
		{			
			// Both handlers are registered under the key "UIPostMain", and OnFinalize removes them
			// by the same key and event type, so the two places must stay in step.
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, 
				"UIPostMain", KEventType.DisplayCurrentMailTab, new EventDele.OnDisplayCurrentMailTab(this.OnDisplayCurrentMailTab) 
				);
			
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, 
				"UIPostMain", KEventType.ShowGambleBoxOpenning, new EventDele.OnShowGambleBoxOpenning(this.OnShowGambleBoxOpenning)
				);
			
			strSvrErrTitle = KLangManager.Ins.GetData("Client_UIPostMain_ErrorFromServer");
			
			base.OnInitialize();
		}

		protected override void OnFinalize()
		{
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIPostMain", KEventType.DisplayCurrentMailTab);
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIPostMain", KEventType.ShowGambleBoxOpenning);
			base.OnFinalize();
		}
		
		protected override void OnUpdate (float deltaTime)
		{
			// Badges are recomputed every frame, so flag changes made elsewhere show without an
			// explicit call.
			Display_NewImage();
			
			base.OnUpdate( deltaTime );
		}
		
		/// <summary>
		/// Each badge is hidden first and shown again only when its tab has new mail not yet marked
		/// read; for example, bHasNewMail_Present true and bReadMail_Present false shows the gift
		/// badge.
		/// </summary>
		protected void Display_NewImage()
		{
			SetActiveGB(strItemNewImage, false);
			if(KGlobalData.Ins.MyUserData.postState.bHasNewMail_Item && !KGlobalData.Ins.MyUserData.postState.bReadMail_Item) {
				SetActiveGB(strItemNewImage, true);
			}
			
			SetActiveGB(strGiftNewImage, false);
			if(KGlobalData.Ins.MyUserData.postState.bHasNewMail_Present && !KGlobalData.Ins.MyUserData.postState.bReadMail_Present) {
				SetActiveGB(strGiftNewImage, true);
			}
			
			SetActiveGB(strPointNewImage, false);
			if(KGlobalData.Ins.MyUserData.postState.bHasNewMail_Friendship && !KGlobalData.Ins.MyUserData.postState.bReadMail_Friendship) {
				SetActiveGB(strPointNewImage, true);
			}
		}
		
		/// <summary>
		/// A path that is not found is skipped without throwing.
		/// </summary>
		protected void SetActiveGB(string strPath, bool bActive)
		{
			Transform trans = transform.FindChild(strPath);
			if(trans != null) {
				trans.gameObject.SetActive(bActive);
			}
		}
		
		#region Protected : Display
		
		protected override void OnEnable()
		{
			base.OnEnable();
			
			// Reopens on the saved tab and then clears the key, so a later opening falls back to
			// Item unless something stores a tab again.
			Display_ByTab(GetDefaultTab());
			
			PlayerPrefs.SetString(KDefine.Post_CurrentTab, string.Empty);
		}
		
		/// <summary>
		/// Only the exact strings "Item", "Gift" and "Point" select a tab; an empty string or any
		/// other value gives Item.
		/// </summary>
		protected EPostTabType GetDefaultTab()
		{
			EPostTabType eReturn = EPostTabType.Item;
			string strValue = PlayerPrefs.GetString(KDefine.Post_CurrentTab, string.Empty);
			switch(strValue) {
			case "Item" : eReturn = EPostTabType.Item; break;
			case "Gift" : eReturn = EPostTabType.Gift; break;
			case "Point" : eReturn = EPostTabType.Point; break;
			}
			
			return eReturn;
		}
		
		/// <summary>
		/// None and MaxCount leave the toggles untouched; otherwise all three are cleared before
		/// the chosen one is set, so for Item, Gift or Point exactly one ends selected.
		/// </summary>
		protected void SelectToggleTab(EPostTabType eTabType)
		{
			if(eTabType == EPostTabType.MaxCount) {
				return;
			}
			if(eTabType == EPostTabType.None) {
				return;
			}
			
			SelectChildToggle(path_TabItem, false);
			SelectChildToggle(path_TabGift, false);
			SelectChildToggle(path_TabFriend, false);
			
			switch(eTabType) {
			case EPostTabType.Item : SelectChildToggle(path_TabItem, true); break;
			case EPostTabType.Gift : SelectChildToggle(path_TabGift, true); break;
			case EPostTabType.Point : SelectChildToggle(path_TabFriend, true); break;
			}
		}
		#endregion
		
		#region 버튼 이벤트 처리
		
		protected void OnClickBack(GameObject selectedObject)
		{
			CUIHomeManager.Ins.BackState();
		}
		
		/// <summary>
		/// The item tab's mail types come from Mail_GetMailType_ItemTab, while the gift and point
		/// tabs use one type each. The list is then narrowed to the types the user currently has,
		/// and no popup appears if none remain.
		/// </summary>
		protected void OnClickAllReceive(GameObject selectedObject)
		{
			if(currentTab == EPostTabType.None) {
				return;
			}
			
			List<byte> mailTypeList = new List<byte>();
			switch(currentTab) {
			case EPostTabType.Item :
				mailTypeList = KGlobalData.Ins.MyUserData.Mail_GetMailType_ItemTab();
				break;
			case EPostTabType.Gift : 
				mailTypeList.Add((byte)eMailType.Present);
				break;
			case EPostTabType.Point : 
				mailTypeList.Add((byte)eMailType.Friendship);
				break;
			}
			
			List<byte> currMailTypeList = KGlobalData.Ins.MyUserData.Mail_GetHasMailTypeList(mailTypeList);
			if(currMailTypeList.Count <= 0) {
				return;
			}
			
			string strTitle = KLangManager.Ins.GetData("Client_UI_Post_ReceiveAllTitle");
			string strMsg = KLangManager.Ins.GetData("Client_UI_Post_ReceiveAll");
			
			MsgBoxDisplayFlag eFlag = new MsgBoxDisplayFlag(true, true, false);
						
			KMessageBoxUI.ins.ShowConfirmPopupMsgBox(
			    strTitle, strMsg, string.Empty, string.Empty, eFlag,
			    delegate(bool ok)
			    {
				// After confirmation, one reliable AllDetachMailItemReq goes to the server per
				// remaining mail type, with a wait popup opened for each; two types send two
				// requests.
				if(ok) {
					for(int ix=0; ix<currMailTypeList.Count; ix++) {
						GameC2S.Proxy _proxy = Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
						
						_proxy.AllDetachMailItemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, currMailTypeList[ix]);
						CUIHomeManager.Ins.OpenNetWaitPopup();
					}
				}
			});
		}
				
		protected void OnClickOut(GameObject selectedObject)			{			CUIHomeManager.Ins.BackState();		}
		
		/// <summary>
		/// The index passed to xTab.Click must match the order of buttons in Initialize_Tab.
		/// </summary>
		protected void OnClickTabItem(GameObject selectedObject)	     	{			xTab.Click(0);	Display_ByTab(EPostTabType.Item);				}
		protected void OnClickTabGift(GameObject selectedObject)     	{			xTab.Click(1);	Display_ByTab(EPostTabType.Gift);				}
		protected void OnClickTabPoint(GameObject selectedObject)     	{			xTab.Click(2);	Display_ByTab(EPostTabType.Point);	}
		
		#endregion
		
		#region Protected : Display
		
		protected void Display_ByTab(EPostTabType currTab)
		{
			// currentTab is set before the one-frame delay, so a refresh or an all-receive in that
			// frame already uses the new tab.
			currentTab = currTab;
			
			SelectToggleTab(currTab);
			
			Display_Title(currTab);
			
			// Each call starts its own coroutine and none is stopped here; two calls in one frame
			// both fill the panel on the next frame, in call order.
			StartCoroutine(Display_Data(currTab));
		}
		
		/// <summary>
		/// Waits one frame before filling the list; None and other values fill nothing.
		/// </summary>
		protected IEnumerator Display_Data(EPostTabType currTab)
		{
			yield return null;
			
			switch(currTab) {
			case EPostTabType.Item : Display_Item(); break;
			case EPostTabType.Gift : Display_Gift(); break;
			case EPostTabType.Point : Display_Point(); break;
			}
		}
		
		/// <summary>
		/// Loads the item-tab mails and the item row template, then initialises the panel with one
		/// row per mail. The callback fills the row for a given index and adds UIPostItem_Item only
		/// when the row lacks it. Afterwards the tab is marked read with no new mail, which hides
		/// its badge on the next update.
		/// </summary>
		protected void Display_Item()
		{
			// currentTab is set even when the panel is missing and the method returns early.
			currentTab = EPostTabType.Item;

			if(itemDraggablePanel == null) {
				return;
			}
			
			List<byte> mailTypeList = KGlobalData.Ins.MyUserData.Mail_GetMailType_ItemTab();
			List<MailInfo> mailList = KGlobalData.Ins.MyUserData.Mail_GetList(mailTypeList);
			
			itemDraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Post/PostItem_Item", false, ".txt") as GameObject;
			itemDraggablePanel.Init(mailList.Count, false,
			                        delegate( UIListItem item, int idx) {
				// An empty list or an index past the end leaves the row untouched; each filled
				// mail is also logged.
				if(mailList.Count > 0) {
					UIPostItem_Item itemBox = item.Target.GetComponent<UIPostItem_Item>();
					if(itemBox == null) {
						itemBox = item.Target.AddComponent<UIPostItem_Item>();
					}
					
					if(idx < mailList.Count) {
						itemBox.Process(mailList[idx]);
						KUtil.Log_MailInfo(mailList[idx], null);
					}
				}
			});
			
			itemDraggablePanel.UpdateCurrentPosition();
			
			KGlobalData.Ins.MyUserData.postState.bReadMail_Item = true;
			KGlobalData.Ins.MyUserData.postState.bHasNewMail_Item = false;
		}
		
		/// <summary>
		/// Works like Display_Item, but shows only Present mails with the gift template and clears
		/// the gift flags.
		/// </summary>
		protected void Display_Gift()
		{
			currentTab = EPostTabType.Gift;
			
			if(itemDraggablePanel == null) {
				return;
			}
			
			List<MailInfo> mailList = 
				KGlobalData.Ins.MyUserData.Mail_GetList((byte)eMailType.Present);
				
			itemDraggablePanel.TemplatePrefab =  ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Post/PostItem_Gift", false, ".txt") as GameObject;
			itemDraggablePanel.Init(mailList.Count, false,
			                        delegate( UIListItem item, int idx) {
				if(mailList.Count > 0) {
					UIPostItem_Gift itemBox = item.Target.GetComponent<UIPostItem_Gift>();
					if(itemBox == null) {
						itemBox = item.Target.AddComponent<UIPostItem_Gift>();
					}
					
					if(idx < mailList.Count) {
						itemBox.Process(mailList[idx]);
						KUtil.Log_MailInfo(mailList[idx], null);
					}
				}
			});
			
			itemDraggablePanel.UpdateCurrentPosition();
			
			KGlobalData.Ins.MyUserData.postState.bReadMail_Present = true;
			KGlobalData.Ins.MyUserData.postState.bHasNewMail_Present = false;
		}
		
		/// <summary>
		/// Works like Display_Item, but shows only Friendship mails with the point template and
		/// clears the friendship flags.
		/// </summary>
		protected void Display_Point()
		{
			currentTab = EPostTabType.Point;
			
			if(itemDraggablePanel == null) {
				return;
			}
			
			List<MailInfo> mailList = 
				KGlobalData.Ins.MyUserData.Mail_GetList((byte)eMailType.Friendship);
				
			itemDraggablePanel.TemplatePrefab =  ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Post/PostItem_Point", false, ".txt") as GameObject;
			itemDraggablePanel.Init(mailList.Count, false,
			                        delegate( UIListItem item, int idx) {
				if(mailList.Count > 0) {
					UIPostItem_Point itemBox = item.Target.GetComponent<UIPostItem_Point>();
					if(itemBox == null) {
						itemBox = item.Target.AddComponent<UIPostItem_Point>();
					}
					
					if(idx < mailList.Count) {
						itemBox.Process(mailList[idx]);
						KUtil.Log_MailInfo(mailList[idx], null);
					}
				}
			});
			
			itemDraggablePanel.UpdateCurrentPosition();
			
			KGlobalData.Ins.MyUserData.postState.bReadMail_Friendship = true;
			KGlobalData.Ins.MyUserData.postState.bHasNewMail_Friendship = false;
		}
		
		
		#region 타이틀
		/// <summary>
		/// All titles are hidden first, so only the chosen tab's title stays visible; None shows no
		/// title.
		/// </summary>
		protected void Display_Title(EPostTabType eTabType)
		{
			SetActive_AllTitle(false);
			SetActive_Title(eTabType);
		}
		
		protected void SetActive_AllTitle(bool bIsActive)
		{
			SetActive(path_ItemTitle, bIsActive);
			SetActive(path_GiftTitle, bIsActive);
			SetActive(path_FriendShipPointTitle, bIsActive);
		}
		
		protected void SetActive_Title(EPostTabType eTabType)
		{
			switch(eTabType) {
			case EPostTabType.Item : SetActive(path_ItemTitle, true); break;
			case EPostTabType.Gift : SetActive(path_GiftTitle, true); break;
			case EPostTabType.Point : SetActive(path_FriendShipPointTitle, true); break;
			}
		}
		#endregion
		
		#endregion
		
		#region Local Event fire
		/// <summary>
		/// Shows the server error only when KSystemInfo.IsShowSvrErr is set, then redraws
		/// currentTab whatever errorCode is.
		/// </summary>
		public void OnDisplayCurrentMailTab(int errorCode, int mailUID)
		{
			if(KSystemInfo.IsShowSvrErr) {
				KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
			}
			
			Display_ByTab(currentTab);
		}
		
		/// <summary>
		/// Acts only on gamble-box mail. A single output with a known item record plays the store
		/// effect at (0, -15, 0) and then shows a prize popup; several outputs show one get-all
		/// popup after the same effect. The effect object is destroyed when the popup callback
		/// runs, and an empty list shows nothing.
		/// </summary>
		public void OnShowGambleBoxOpenning(int errorCode, MailInfo mailInfo, List<GambleItemOutput> outputList)
		{
			if(mailInfo.ItemType == (byte)eMailItemType.GambleBox)
			{
				if(outputList.Count == 1)
				{
					GambleItemOutput output = outputList[0];
					
					// The output's Value is the key into the item table; a missing record skips
					// the effect and popup.
					RecItemTable recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(output.Value);
					
					if(recItem != null)
					{
						GameObject go = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyItem_Effect", false, ".txt") as GameObject;
						ShopBuyEffectAnim Anim = ((GameObject)GameObject.Instantiate(go, new Vector3(0f, -15f, 0f), Quaternion.identity)).AddComponent<ShopBuyEffectAnim>();
						Anim.SetItemBoxType(SHOP_BUYTYPE.FRIEND);
						Anim.StartEffectAnim(() => {                
							KMessageBoxUI.ins.ShowItemBuyResult(KLangManager.Ins.GetData("Client_UI_RewardCommon_Popup_PrizeMsg"), (RecShopTable)null, recItem,
								(bool ok) => {
									UnityEngine.Object.DestroyObject(Anim.gameObject);
								});
						});
					}
				}
				else if(outputList.Count > 1)
				{
					// Null entries are skipped; three outputs with one null give two item ids.
					List<int> itemTIDList = new List<int>();
					for(int i=0; i<outputList.Count; i++)
					{
						if(outputList[i] != null) {
							itemTIDList.Add(outputList[i].Value);
						}
					}
					GameObject go = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyItem_Effect", false, ".txt") as GameObject;
					ShopBuyEffectAnim Anim = ((GameObject)GameObject.Instantiate(go, new Vector3(0f, -15f, 0f), Quaternion.identity)).AddComponent<ShopBuyEffectAnim>();
					Anim.SetItemBoxType(SHOP_BUYTYPE.FRIEND);
					Anim.StartEffectAnim(() => {                
						KMessageBoxUI.ins.ShowItemGetAllPopup(KLangManager.Ins.GetData("UI_ItemGetAlllPopup_Label_Title"), itemTIDList,
							(bool ok) => {
								UnityEngine.Object.DestroyObject(Anim.gameObject);
							});
					});
				}
			}
		}
		#endregion
	}
}
