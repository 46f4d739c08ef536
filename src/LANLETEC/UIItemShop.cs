/*
 * Runs the home-state item shop screen: it wires tab buttons to their panels, shows slide arrows
 * for the panels, asks the player to confirm a purchase and then buys through the game server.
 * Non-cash items, and cash items when KSystemInfo.IsBusiness is true, go straight to
 * BuyShopItemReq and StartBuy. Other cash items take a GoogleIAB round trip: SendBuyReq gets a
 * developer payload, RecvPayloadRet starts the store purchase and saves the SKU and price in
 * purchaseData, and the billing listener's purchaseSucceededEvent sends the receipt to the server,
 * which RecvPurchase waits on. Each coroutine sets its own single reply handler on the shared
 * network stub and polls a local ServerState every frame until that handler moves it off Ready.
 */
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0162 // Unreachable code.

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ABI;

namespace LANLETEC
{
    //ItemShop, in Home State
    public class UIItemShop : UIBaseRoot
    {
        /// <summary>
        /// SKU and price of the store purchase in progress, saved by RecvPayloadRet and read back
        /// by RecvPurchase for consuming and tracking once the server accepts the receipt.
        /// </summary>
        struct PurchaseData{
            public string purchaseSKU;
            public float productPrice;
        }

        // Fields
        //-------------------------------------------------------------------------------------
        SHOP_TAB currentTab;
        /// <summary>
        /// Only one purchase is held at a time; starting a second store purchase before the first
        /// is confirmed overwrites these values.
        /// </summary>
        PurchaseData purchaseData = new PurchaseData();
        
        /// <summary>
        /// Four slide-arrow buttons, down and up, each with a left and a right. OnCreate hides
        /// them, and panels show them and choose their click target through SetSlide_Up and
        /// SetSlide_Down.
        /// </summary>
        UIButtonMessage slideDLMsg;
        UIButtonMessage slideDRMsg;
        UIButtonMessage slideULMsg;
        UIButtonMessage slideURMsg;


        /// <summary>
        /// Both arrays are indexed by the SHOP_TAB value cast to int, so every SHOP_TAB used here
        /// must be below 10. Slots with no tab stay null.
        /// </summary>
        UIToggle[] tabButtons = new UIToggle[10];
        UIBaseRoot[] tabPanels = new UIBaseRoot[10];

        // MonoBehaviour Event
        //-------------------------------------------------------------------------------------
        public SHOP_TAB CurrentTab
        {
            get { return this.currentTab; }
        }

        /// <summary>
        /// Each tab button sends ClickTab to this object, and each panel gets its shop component
        /// added here, so the panels exist as soon as the shop is created.
        /// </summary>
        protected override void OnCreate()
        {
            //Common
            SetChildButtonMessage("Camera/view/Anchor_Left/Back_Btn", "ClickBack");
            // Runs before the tabs are wired so that only the tab set for the current platform
            // stays visible.
            SwitchPlatform();


            // 탭버튼
            this.tabButtons[(int)SHOP_TAB.EQUIPGROUP] = SetChildButtonMessage("Camera/view/Anchor_Center/EquipGroup_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.EQUIP] = SetChildButtonMessage("Camera/view/Anchor_Center/Equip_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.CUSTOM] = SetChildButtonMessage("Camera/view/Anchor_Center/Custom_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.POTION] = SetChildButtonMessage("Camera/view/Anchor_Center/Potion_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.RUBY] = SetChildButtonMessage("Camera/view/Anchor_Center/Ruby_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.GIFT] = SetChildButtonMessage("Camera/view/Anchor_Center/Gift_Tab", "ClickTab").GetComponent<UIToggle>();
            this.tabButtons[(int)SHOP_TAB.PET] = SetChildButtonMessage("Camera/view/Anchor_Center/Pet_Tab", "ClickTab").GetComponent<UIToggle>();


            // The panel component is picked per tab. The EQUIP slot, for example, gets the gamble
            // panel.
            this.tabPanels[(int)SHOP_TAB.EQUIPGROUP] = transform.Find("Camera/view/Anchor_Center/EquipGroup_Panel").gameObject.AddComponent<UIItemShopEquipGroup>();
            this.tabPanels[(int)SHOP_TAB.EQUIP] = transform.Find("Camera/view/Anchor_Center/Equip_Panel").gameObject.AddComponent<UIItemShopGamble>();
            this.tabPanels[(int)SHOP_TAB.CUSTOM] = transform.Find("Camera/view/Anchor_Center/Custom_Panel").gameObject.AddComponent<UIItemShopCustom>();
            this.tabPanels[(int)SHOP_TAB.POTION] = transform.Find("Camera/view/Anchor_Center/Potion_Panel").gameObject.AddComponent<UIItemShopPotion>();
            this.tabPanels[(int)SHOP_TAB.RUBY] = transform.Find("Camera/view/Anchor_Center/Ruby_Panel").gameObject.AddComponent<UIItemShopCurrency>();
            this.tabPanels[(int)SHOP_TAB.GIFT] = transform.Find("Camera/view/Anchor_Center/Gift_Panel").gameObject.AddComponent<UIItemShopGift>();
            this.tabPanels[(int)SHOP_TAB.PET] = transform.Find("Camera/view/Anchor_Center/Pet_Panel").gameObject.AddComponent<UIItemShopPet>();

            // The two down arrows share one message, as do the two up arrows. Which side was
            // clicked is not passed on, only that an arrow of that direction was.
            this.slideDLMsg = SetChildButtonMessage("Camera/view/Anchor_Center/Slide_DL", "OnClickSlideD");
            this.slideDLMsg.gameObject.SetActive(false);
            this.slideDRMsg = SetChildButtonMessage("Camera/view/Anchor_Center/Slide_DR", "OnClickSlideD");
            this.slideDRMsg.gameObject.SetActive(false);
            this.slideULMsg = SetChildButtonMessage("Camera/view/Anchor_Center/Slide_UL", "OnClickSlideU");
            this.slideULMsg.gameObject.SetActive(false);
            this.slideURMsg = SetChildButtonMessage("Camera/view/Anchor_Center/Slide_UR", "OnClickSlideU");
            this.slideURMsg.gameObject.SetActive(false);


            // Sets this shop as the billing listener's single success callback, replacing whatever
            // handler was there before.
            IAB.GoogleBillingListner.PurchaseSucceed = purchaseSucceededEvent;

        }

        /// <summary>
        /// Keeps one of two parallel tab sets. On iPhone the plain tab objects are hidden, and on
        /// other platforms the listed "_ios" objects are hidden. tabButtons are always taken from
        /// the plain names.
        /// </summary>
        public void SwitchPlatform()
        {
            // iOS
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                transform.Find("Camera/view/Anchor_Center/EquipGroup_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Equip_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Custom_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Potion_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Ruby_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Gift_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Pet_Tab").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/TabBackground").gameObject.SetActive(false);

            }
            // Other platforms
            else
            {
                transform.Find("Camera/view/Anchor_Center/EquipGroup_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Equip_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Custom_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Potion_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Ruby_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/Pet_Tab_ios").gameObject.SetActive(false);
                transform.Find("Camera/view/Anchor_Center/TabBackground_ios").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Records the tab, sets its toggle on and shows its panel. A tab whose button slot is null
        /// throws here.
        /// </summary>
        public void ActiveTab(SHOP_TAB tabType )
        {
            this.currentTab = tabType;

            this.tabButtons[(int)this.currentTab].value = true;
            ActiveTabPanel(this.currentTab);
        }

        /// <summary>
        /// Shows the panel whose index equals tabType and hides every other non-null panel. A
        /// tabType with no panel hides them all.
        /// </summary>
        public void ActiveTabPanel(SHOP_TAB tabType)
        {
            for (int i = 0; i < this.tabPanels.Length; i++)
            {
                if ( this.tabPanels[i] != null)
                {
                    if (i == (int)tabType)
                    {
                        this.tabPanels[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        this.tabPanels[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Called by a panel to show or hide the up arrows and make their OnClickSlideU message go
        /// to eventTarget. An arrow whose reference is null is left alone.
        /// </summary>
        public void SetSlide_Up(GameObject eventTarget, bool leftActive, bool rightActive)
        {
            if (this.slideULMsg)
            {
                this.slideULMsg.gameObject.SetActive(leftActive);
                this.slideULMsg.target = eventTarget;
            }
            if (this.slideURMsg)
            {
                this.slideURMsg.gameObject.SetActive(rightActive);
                this.slideURMsg.target = eventTarget;
            }
        }
        public void SetSlide_Down(GameObject eventTarget, bool leftActive, bool rightActive)
        {
            if (this.slideDLMsg)
            {
                this.slideDLMsg.gameObject.SetActive(leftActive);
                this.slideDLMsg.target = eventTarget;
            }
            if (this.slideDRMsg)
            {
                this.slideDRMsg.gameObject.SetActive(rightActive);
                this.slideDRMsg.target = eventTarget;
            }
        }
       

        public void ShowBuyPopup(RecShopTable shopTable)
        {
            // 장비그룹 제외0 아이템셋 제외6
            if (shopTable.ItemType-1 == 6 || shopTable.ItemType-1 == 0)
			{
				// ItemType is offset by one from the enum it is compared with, so ItemType 1 or 7
				// (0 or 6 after subtracting) gets the group-item question and every other type
				// gets the per-tab question. Every branch calls ItemBuyProcess only when the
				// player confirms.
				KMessageBoxUI.ins.ShowGroupItemShopBuyQuestion (shopTable, (bool ok) => 
				{
					if (ok) ItemBuyProcess (shopTable);
				});
            }
            // 펫
            else if (shopTable.ItemType - 1 == 5)
            {
                KMessageBoxUI.ins.ShowItemShopBuyQuestion(this.currentTab, shopTable, (bool ok) =>
                {
                    if (ok) ItemBuyProcess(shopTable);
                });
            }
            else
            {
                KMessageBoxUI.ins.ShowItemShopBuyQuestion (this.currentTab, shopTable, (bool ok) =>
                {
                    if (ok) ItemBuyProcess (shopTable);
                });
            }
        }


        /// <summary>
        /// Picks the purchase route: cash items go through the GoogleIAB payload flow unless
        /// IsBusiness is true, and everything else is sent to the server as BuyShopItemReq with the
        /// shop TID.
        /// </summary>
        public void ItemBuyProcess(RecShopTable shopTable)
        {
            //결제아이템
            if (shopTable.BuyType == (int)SHOP_BUYTYPE.CASH)
            {
                //Guest로그인 경우
                if (KGlobalData.Ins.IsGuestLogin)
                {
                    //결제시 Guest계정을 정식계정으로 변경 할 것인지 여부에 대한 것.
                    KMessageBoxUI.ins.ShowGuestAccountPopup((int idx) =>
                    {
                        // In the guest popup, choice 1 opens the guest-to-SNS account popup
                        // without buying, choice 2 continues the purchase, and any other choice
                        // does nothing.
                        if (idx == 1)
                        {
                            var obj = AssetBundleMgr.LoadBundle ("UI/IxroLia/Option/GuestToSNSPopup");
                            GameObject setPopup = (GameObject)GameObject.Instantiate (obj);
                            setPopup.AddComponent<UIGuestToSNSPopup> ();
                            return;
                        }
                        else if (idx == 2) // ok
                        {
                            SendBuyReq(shopTable);
                        }
                    });
                }
                //업로드 아닌 경우
                else if (KSystemInfo.IsBusiness == false)
                {
                    SendBuyReq(shopTable);
                }
                else
                {
                    // With IsBusiness true a cash item takes the same direct server purchase as a
                    // non-cash item.
                    Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.BuyShopItemReq((Nettention.Proud.HostID.HostID_Server),Nettention.Proud.RmiContext.ReliableSend,(int)shopTable.TID);
                    StartCoroutine(StartBuy(shopTable));
                }
            }
            //결제가 아닌아이템
            else
            {
                Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.BuyShopItemReq((Nettention.Proud.HostID.HostID_Server),Nettention.Proud.RmiContext.ReliableSend,(int)shopTable.TID);
                StartCoroutine(StartBuy(shopTable));
            }
        }
        /// <summary>
        /// Asks the server for a developer payload with account argument 0, then lets
        /// RecvPayloadRet wait for it and start the store purchase.
        /// </summary>
        public void SendBuyReq(RecShopTable shopTable)
        {
            Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.GetGoogleIABDevPayloadReq((Nettention.Proud.HostID.HostID_Server),Nettention.Proud.RmiContext.ReliableSend,0);
            StartCoroutine (RecvPayloadRet (shopTable));
        }
        /// <summary>
        /// Gift version of SendBuyReq. The chosen friend's account UID is sent in place of 0, and
        /// the payload reply then starts the same store purchase.
        /// </summary>
        public void ShowGiftFriendList(RecShopTable shopTable)
        {

            CUIHomeManager.OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.SHOP, null, (accountUID) =>
            {
                Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.GetGoogleIABDevPayloadReq((Nettention.Proud.HostID.HostID_Server),Nettention.Proud.RmiContext.ReliableSend,accountUID);
                StartCoroutine(RecvPayloadRet(shopTable));
                CUIHomeManager.CloseFriendListPopup();
                // Returning true tells the friend popup that the selection was handled. The popup
                // is closed right after the payload request goes out.
                return true;
            });
        }
        /// <summary>
        /// Shows one result box for each output: an Item output shows that item's record, an
        /// ItemSet output shows a generic set message, and other output types show nothing.
        /// </summary>
        public void ShowBuyItemListPopup(List<Shared.GambleItemOutput> resultItemList, RecShopTable shoptable)
        {
            for (int i = 0; i < resultItemList.Count; i++)
            {
                var output_ = resultItemList[i];
                if (output_.OutputType == (int)Shared.EOutputType.Item)
                {
                    var record = SingletonSD<ItemTable,int,RecItemTable>.Ins.GetRecord(output_.Value);
                    KMessageBoxUI.ins.ShowItemBuyResult(Singleton<KLangManager>.Ins.GetData("Client_ItemShop_BuySuccess"), shoptable, record, null);
                }
                else if (output_.OutputType == (int)Shared.EOutputType.ItemSet) //Set
                {
                    var recordSet = SingletonSD<ItemSetTable,int,RecItemSetTable>.Ins.GetRecord(output_.Value);
                    KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_ItemShop_SetItemBuySuccess"), null);
                }
            }
        }

        /// <summary>
        /// Billing listener callback. Only a Purchased state forwards the receipt JSON and
        /// signature to the server for checking. Any other state ends the flow with no message.
        /// </summary>
        void purchaseSucceededEvent(GooglePurchase purchase)
        {
            if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
            {
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GoogleIABPurchaseReq((Nettention.Proud.HostID.HostID_Server), Nettention.Proud.RmiContext.ReliableSend, purchase.originalJson, purchase.signature);
                Debug.Log("GoogleIABPurchaseReq");
                StartCoroutine(RecvPurchase());
            }
        }
        
        /// <summary>
        /// Waits for the payload reply behind the network wait popup, then starts the store
        /// purchase using the shop TID as the SKU.
        /// </summary>
        IEnumerator RecvPayloadRet(RecShopTable buyShopTable)
        {
            string payload = string.Empty;

            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            // Assigning the stub's handler replaces any earlier one. Since StartCoroutine runs
            // this body up to the first yield at once, the handler is in place before the caller
            // returns.
            Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Stub.GetGoogleIABDevPayloadRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string debPayload)
            {
                payload = debPayload;
                serverState = ServerState.Success;
                Debug.Log("GetGoogleIABDevPayloadRet");
                return true;
            };
                
            // Only the reply handler changes serverState, so without a reply the coroutine keeps
            // the wait popup open and polls every frame.
            while (serverState ==ServerState.Ready) {
                yield return null;
            }
            CUIHomeManager.Ins.CloseNetWaitPopup();
        
            if( serverState == ServerState.Success)
            {
                // The SKU is consumed before it is purchased again, so an earlier purchase of it
                // that was never consumed does not stop the new one.
                GoogleIAB.consumeProduct(buyShopTable.TID.ToString());
                GoogleIAB.purchaseProduct(buyShopTable.TID.ToString(),payload); 
                // Kept for RecvPurchase, which runs in a later coroutine started from the billing
                // callback.
                purchaseData.purchaseSKU = buyShopTable.TID.ToString();
                purchaseData.productPrice = buyShopTable.PurchasePrice;
            }
        }
        IEnumerator RequestProductData(RecShopTable shopTable)
        {
            string productIdentifier = string.Empty;

            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            
            while (serverState ==ServerState.Ready) {
                yield return null;
            }
        }
        
        /// <summary>
        /// Waits for the server's verdict on the store receipt. On success it shows a toast,
        /// consumes the SKU and reports the saved price in USD to the tracker. On failure it shows
        /// the server's error message.
        /// </summary>
        IEnumerator RecvPurchase()
        {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.IABPurchaseRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
                {
                    // The error code is stored before branching so that KErrorCodeMgr.ParseMsg can
                    // later build the failure text from it.
                    KErrorCodeMgr.SetErrorCode(errorCode);
                    if(errorCode == (int)Shared.ErrorCode.Success){
                        serverState = ServerState.Success;
                    }
                    else{
                        serverState = ServerState.Fail;
                    }
                    return true;
            };
                
            while (serverState ==ServerState.Ready) {
                yield return null;
            }
            CUIHomeManager.Ins.CloseNetWaitPopup();

			if(serverState == ServerState.Success)
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_CashPurchaseSuccess"));
                GoogleIAB.consumeProduct (purchaseData.purchaseSKU);
                KSingleton<KTuneManager>.ins.Track_Purchase (purchaseData.purchaseSKU, KDefine.USD, purchaseData.productPrice);
            }
			else
			{
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
        }
        /// <summary>
        /// Waits for the reply to a gift request. On success it looks up the friend by UID so their
        /// nickname can go into the gift message. Unlike the buy coroutines it opens no wait popup.
        /// </summary>
        IEnumerator StartGiftSend(int friendUID)
        {
            int friendAccountUID = friendUID;

            ServerState serverState = ServerState.Ready;
            List<Shared.GambleItemOutput> resultList = null;
            Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Stub.PresentShopItemRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode,List<Shared.GambleItemOutput> outputList)
                {
                    KErrorCodeMgr.SetErrorCode(errorCode);
                    if( errorCode == (int)Shared.ErrorCode.Success){
                        serverState = ServerState.Success;
                        resultList = outputList;
                    }
                    else{
                        serverState = ServerState.Fail;
                    }
                    return true;
            };
                
            while (serverState ==ServerState.Ready) {
                yield return null;
            }
            if (serverState == ServerState.Success)
            {
                Shared.FriendData friendData = KGlobalData.Ins.FindFriend(friendAccountUID); 
                KMessageBoxUI.ins.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_ItemShop_TakeGift"),friendData.CharInfo.Nickname));
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
            
        }
        
		/// <summary>
		/// Waits for BuyShopItemRet and shows the result. The animation shown depends on the shop
		/// item type and on what the server returned.
		/// </summary>
		IEnumerator StartBuy(RecShopTable shopTable)
		{
            ServerState serverState = ServerState.Ready;
            List<Shared.GambleItemOutput> resultItemList = null;
            CUIHomeManager.Ins.OpenNetWaitPopup();
			// The output list is kept only on success, and a successful reply with a null list
			// shows nothing at all.
			Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Stub.BuyShopItemRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode,List<Shared.GambleItemOutput> outputList)
                {
                    KErrorCodeMgr.SetErrorCode(errorCode);
                    if( errorCode == (int)Shared.ErrorCode.Success){
                        resultItemList = outputList;
                        serverState = ServerState.Success;
                    }
                    else{
                        serverState = ServerState.Fail;
                    }
                    return true;
            };

			while (serverState ==ServerState.Ready) {
				yield return null;
			}
			
            CUIHomeManager.Ins.CloseNetWaitPopup();
            
            //구입 했을시
			if(serverState == ServerState.Success)
            {
                //아이템을 받았을 시
                if( resultItemList != null )
                {
                    //아이템이 한종류가 나오는 경우
                    if (shopTable.ItemType - 1 == (int)Shared.EGambleItemTabType.EquipmentCharacter && resultItemList.Count == 1 && resultItemList[0].OutputType == (int)Shared.EOutputType.Item)
                    {
                        //아이템을 한종류 받았을 경우에만 연출이 나옴. 그 외는 그냥 받은 4-5개 아이템을 한번에 출력 해줌.
                        var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(resultItemList[0].Value);
                            // This effect plays only for a character-equipment item whose reply is
                            // exactly one Item output. For example, a reply with two outputs falls
                            // through to the next branches.
                            var buyEffectOBJ = AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyItem_Effect") as GameObject;
                            ShopBuyEffectAnim buyEffectAnim = (GameObject.Instantiate(buyEffectOBJ, new Vector3(0f, -15f, 0f), Quaternion.identity) as GameObject).AddComponent<ShopBuyEffectAnim>();
                        buyEffectAnim.SetItemBoxType((SHOP_BUYTYPE)shopTable.BuyType);
                            // The result box opens only after the effect animation ends, and
                            // closing it destroys the effect object.
                            buyEffectAnim.StartEffectAnim(() =>
                            {
                                KMessageBoxUI.ins.ShowItemBuyResult(Singleton<KLangManager>.Ins.GetData("Client_ItemShop_BuySuccess"), shopTable, itemTable, (ok) =>
                                {
                                    GameObject.DestroyObject(buyEffectAnim.gameObject);
                                });
                            });
                    }
                    //보물가챠
                    else if (shopTable.ItemType - 1 == (int)Shared.EGambleItemTabType.TreasureGaugeChar)
                    {
                        // The output values are copied into a TID array, one per output and in
                        // reply order, for the group effect.
                        int[] itemTIDs = new int[resultItemList.Count];
                        for (int i = 0; i < itemTIDs.Length; i++) itemTIDs[i] = resultItemList[i].Value;

                        var EffectObj = AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyGroupItem_Effect") as GameObject;
                        ShopGroupBuyEffectAnim effectAnim = (GameObject.Instantiate(EffectObj, new Vector3(0f, -15f, 0f), Quaternion.identity) as GameObject).AddComponent<ShopGroupBuyEffectAnim>();
                        effectAnim.SetItems(itemTIDs);
                        itemTIDs = null;
                    }
                    //펫 가챠
                    else if (shopTable.ItemType - 1 == (int)Shared.EGambleItemTabType.Pet)
                    {
                        int[] petTIDs = new int[resultItemList.Count];
                        for (int i = 0; i < petTIDs.Length; i++) petTIDs[i] = resultItemList[i].Value;
                        var resOBJ = AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_GambleEffect") as GameObject;
                        ShopPetGambleEffectAnim effectAnim = (GameObject.Instantiate(resOBJ, new Vector3(0,-5,0), Quaternion.identity) as GameObject).AddComponent<ShopPetGambleEffectAnim>();

                        // The pet effect destroys its own object through this callback once it is
                        // finished.
                        effectAnim.SetPetData(petTIDs, delegate() {
                            GameObject.DestroyObject(effectAnim.gameObject);
                            effectAnim = null;
                        });
                        petTIDs = null;
                    }
                    else //나머지 경우 처리 
                    {
                        // Every other item type, including equipment that returned several
                        // outputs, shows one result box per output.
                        ShowBuyItemListPopup(resultItemList, shopTable);
                    }
                }
            }
            //구입 실패했을 시
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
		}
        
        //-------------------------------------------------------------------------------------
        // UIEvent
        //-------------------------------------------------------------------------------------

        public void ClickBack ()
        {
            // Leaves the shop by returning the home manager to its previous state.
            CUIHomeManager.Ins.BackState();
		}
	
		/// <summary>
		/// Finds the tab whose button name matches the clicked object and activates it, stopping at
		/// the first match. An unmatched name changes nothing.
		/// </summary>
		public void ClickTab (GameObject obj)
		{
            for (int i = 0; i < 10; ++i)
            {
                if (this.tabButtons[i] != null && obj.name.CompareTo(tabButtons[i].name) == 0)
                {
                    ActiveTab((SHOP_TAB)i);
                    break;
                }
            }
		}
    }
}
