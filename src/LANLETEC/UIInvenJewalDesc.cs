/*
 * Shows a detail panel for one item and sends the action the player picks for it to the game
 * server. InitDesc fills the labels from the item's table record and picks which action buttons
 * are visible for the given mode. OnCreate wires each button to a Click method by name. Each
 * action confirms through KMessageBoxUI, sends a request through the server proxy, and starts a
 * coroutine by name. That coroutine registers the matching reply handler on the stub, waits frame
 * by frame behind a wait popup, then refreshes the item or pet inventory page, chosen from
 * CUIHomeManager's HomeState. InitDesc must run before any Click method, because every action
 * works on selectItemInfo.
 */
namespace LANLETEC {
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Shared;

    public class UIInvenJewalDesc : UIBaseRoot {
        /// <summary>
        /// Picks the button set in InitDesc. Sell and Notting have no branch of their own, so they
        /// fall into the final else and hide all four action buttons.
        /// </summary>
        public enum JEWALDESCMODE {
            EquipMode,
            SellAndEnchantMode,
            OutMode,
            Sell,
            SellAndEquipMode,
            Notting,
        }

        /// <summary>
        /// Both inventory pages are cached once in OnCreate. The click handlers and coroutines then
        /// read the jewel equip window and the slot ids from whichever page matches the current
        /// HomeState.
        /// </summary>
        private UIInventory inventoryPage;
        private UIPetInventory petInventoryPage;
        /// <summary>
        /// Holds the item the panel currently describes. It is set only by InitDesc, and every
        /// Click method checks it for null before acting.
        /// </summary>
        private Shared.ItemInfo selectItemInfo;
        private UILabel name;
        private UILabel stats;
        private UILabel value;
        private UILabel grade;
        private UIInvenItemSlot itemSlot;

        private UIImageButton equipBtn; 
        private UIImageButton sellBtn;
        private UIImageButton compoundBtn;
        private UIImageButton outBtn; 

        private UIInventoryBase.InventoryDelegate senderDelegate;

        /// <summary>
        /// Reused for every sale. It is cleared and refilled with exactly one entry before each
        /// SellItemReq, so no earlier sale is sent again.
        /// </summary>
        private List<Shared.SellItemInfo> sellItemInfoList = new List<Shared.SellItemInfo>();

        protected override void OnCreate() {
            // The labels and the slot are found by fixed child paths under the panel's camera.
            // Renaming a child in the prefab makes Find return null, and the GetComponent call
            // then throws.
            this.name = this.transform.Find("Camera/view/Anchor_Right/Jewal_Stats/jewalname").GetComponent<UILabel>();
            this.stats = this.transform.Find("Camera/view/Anchor_Right/Jewal_Stats/stats").GetComponent<UILabel>();
            this.value = this.transform.Find("Camera/view/Anchor_Right/Jewal_Stats/value").GetComponent<UILabel>();
            this.grade = this.transform.Find("Camera/view/Anchor_Right/Jewal_Stats/grade").GetComponent<UILabel>();
            this.itemSlot = this.transform.Find("Camera/view/Anchor_Right/JewalSlot").gameObject.AddComponent<UIInvenItemSlot>();

            // SetChildButtonMessage binds each button to a method name passed as a string. The
            // names here, including ClickEqip, must stay spelled exactly like the public methods
            // below, or the click reaches nothing.
            SetChildButtonMessage("Camera/view/Anchor_Right/close_btn", "ClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
            equipBtn = SetChildButtonMessage("Camera/view/Anchor_Right/equip_btn", "ClickEqip", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            sellBtn = SetChildButtonMessage("Camera/view/Anchor_Right/sell_btn", "ClickSell", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            compoundBtn = SetChildButtonMessage("Camera/view/Anchor_Right/compound_Btn", "ClickCompound", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            outBtn = SetChildButtonMessage("Camera/view/Anchor_Right/out_btn", "ClickOut", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();

            // The pages are cast with as, so a page of another type leaves the field null. Later
            // code uses these fields without checking them.
            inventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMINVEN) as UIInventory;
            petInventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory;
        }
        
        public void InitDesc(Shared.ItemInfo itemInfo, JEWALDESCMODE mode, UIInventoryBase.InventoryDelegate sendDelegate) {
            // Looks up the table record by the item's TID. The name, the stat lines and the level
            // text all come from this record rather than from the ItemInfo itself.
            RecItemTable itemTable = ItemTable.Ins.GetRecord(itemInfo.ItemTID);
            this.selectItemInfo = itemInfo;
            this.senderDelegate = sendDelegate;

            this.itemSlot.SetItemData(itemInfo);
            this.name.text = itemTable.Name;
            this.stats.text = GetStatsString(itemTable);
            this.value.text = GetStatsValueString(itemTable);
            
            // stringBuilder is shared with GetStatsString and GetStatsValueString, which both ran
            // just above. It has to be emptied before the level text is formatted into it.
            stringBuilder.Remove(0, stringBuilder.Length);
            // The localized format string gets the record's Level as argument {0}.
            stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_Level"), itemTable.Level);
            this.grade.text = stringBuilder.ToString();
            
            // Each branch sets all four action buttons explicitly, so nothing left over from the
            // previous mode stays visible. The close button is never toggled here.
            if (mode == JEWALDESCMODE.EquipMode) {
                equipBtn.gameObject.SetActive(true);
                sellBtn.gameObject.SetActive(false);
                compoundBtn.gameObject.SetActive(false);
                outBtn.gameObject.SetActive(false);
            }
            else if (mode == JEWALDESCMODE.OutMode) {
                outBtn.gameObject.SetActive(true);
                equipBtn.gameObject.SetActive(false);
                sellBtn.gameObject.SetActive(false);
                compoundBtn.gameObject.SetActive(false);
            }
            else if (mode == JEWALDESCMODE.SellAndEnchantMode) {
                sellBtn.gameObject.SetActive(true);
                compoundBtn.gameObject.SetActive(true);
                equipBtn.gameObject.SetActive(false);
                outBtn.gameObject.SetActive(false);
            }
            else if (mode == JEWALDESCMODE.SellAndEquipMode) {
                equipBtn.gameObject.SetActive(true);
                sellBtn.gameObject.SetActive(true);
                compoundBtn.gameObject.SetActive(false);
                outBtn.gameObject.SetActive(false);
            }
            else {
                sellBtn.gameObject.SetActive(false);
                compoundBtn.gameObject.SetActive(false);
                equipBtn.gameObject.SetActive(false);
                outBtn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Builds the label column for the stat lines. GetStatsValueString checks the same stats in
        /// the same order: HP, MP, AP, SP, DP, MR, CD, CR. Each label therefore lines up with its
        /// value as long as each localized label takes one line. A stat of zero or below is left
        /// out of both columns.
        /// </summary>
        public string GetStatsString(RecItemTable itemTable) {
            stringBuilder.Remove(0, stringBuilder.Length);
            if (itemTable.HP > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_HP"));
            }
            if (itemTable.MP > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_MP"));
            }
            if (itemTable.AP > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_AP"));
            }
            if (itemTable.SP > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_SP"));
            }
            if (itemTable.DP > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_DP"));
            }
            if (itemTable.MR > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_MR"));
            }
            if (itemTable.CD > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_CD"));
            }
            if (itemTable.CR > 0) {
                stringBuilder.Append(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_CR"));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the value column. The first six stats are printed as they are. CD and CR are
        /// scaled by 0.01 and printed with one decimal and a percent sign, so a CD of 250 becomes
        /// 2.5 and shows as "2.5%".
        /// </summary>
        public string GetStatsValueString(RecItemTable itemTable) {
            stringBuilder.Remove(0, stringBuilder.Length);
            if (itemTable.HP > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.HP);
            }
            if (itemTable.MP > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.MP);
            }
            if (itemTable.AP > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.AP);
            }
            if (itemTable.SP > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.SP);
            }
            if (itemTable.DP > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.DP);
            }
            if (itemTable.MR > 0) {
                stringBuilder.AppendFormat("{0}\n", itemTable.MR);
            }
            if (itemTable.CD > 0) {
                stringBuilder.AppendFormat("{0:f1}%\n", itemTable.CD*0.01f);
            }
            if (itemTable.CR > 0) {
                stringBuilder.AppendFormat("{0:f1}%\n", itemTable.CR*0.01f);
            }
            return stringBuilder.ToString();
        }

        public void ClickEqip() {
            if (this.selectItemInfo != null) {
                // The flow depends on which home page is open. In any other HomeState the click
                // does nothing.
                if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN) {
                    RecItemTable itemTable = ItemTable.Ins.GetRecord(selectItemInfo.ItemTID);
                    // A record of type 9 goes into a socket. A record of type 3 only shows a
                    // message when its Kind is neither 7 nor 8, and for Kind 7 or 8 nothing is
                    // sent.
                    if (itemTable.Type == 9) {
                        // GetNullSlot returns a zero-based index of a free socket, and a negative
                        // value when none is free. The request sends that index plus one, so free
                        // index 0 goes out as slot 1.
                        if (inventoryPage.JewalEquipWindow.GetNullSlot() >= 0) {
                            Net.TemplateServerEvent<
                                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                            >.Ins.Proxy.InsertJemOnSocketReq(
                                Nettention.Proud.HostID.HostID_Server,
                                Nettention.Proud.RmiContext.ReliableSend,
                                this.inventoryPage.JewalEquipWindow.ItemSlotUID,
                                this.selectItemInfo.ItemUID,
                                (byte)(this.inventoryPage.JewalEquipWindow.GetNullSlot() + 1)
                            );
                            // The coroutine is started by its name string, so renaming JewalEquip
                            // breaks this call without any compile error.
                            StartCoroutine("JewalEquip");
                        }
                        else {
                            KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_NotEquip"), null);
                        }
                    }
                    else if (itemTable.Type == 3) {
                        if (itemTable.Kind != 7 && itemTable.Kind != 8) {
                            KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_InvenJewalDesc_ItemNotEquip"), null);
                        }
                    }
                }
                else if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PETINVEN) {
                    // The pet path sends the pet's slot UID and the free socket index plus one, in
                    // the same way as the item path. Its reply is handled by PetJewalEquip.
                    Net.TemplateServerEvent<
                        Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                    >.Ins.Proxy.InsertJemOnSocketToPetReq(
                        Nettention.Proud.HostID.HostID_Server,
                        Nettention.Proud.RmiContext.ReliableSend,
                        this.petInventoryPage.JewalEquipWindow.PetSlotUID,
                        this.selectItemInfo.ItemUID,
                        (byte)(this.petInventoryPage.JewalEquipWindow.GetNullSlot() + 1)
                    );
                    StartCoroutine("PetJewalEquip");
                }
            }
        }

        public void ClickSell() {
            if (this.selectItemInfo != null) { // 판매 확인 Show (count > 1 ? 수량 변경 : 메시지박스)
                // A stack above one first asks for a quantity through a count popup. The chosen
                // count then goes to both the sell entry and the confirmation question.
                if (selectItemInfo.Stack > 1) {
                    KMessageBoxUI.ins.ShowCountPopup(selectItemInfo.Stack, (count) => {
                        // The list is rebuilt inside the count callback, so it holds the count
                        // that was actually chosen when SellItemReq reads it.
                        this.sellItemInfoList.Clear();
                        this.sellItemInfoList.Add(new Shared.SellItemInfo(this.selectItemInfo.ItemUID, count, false));

                        KMessageBoxUI.ins.ShowItemSellQuestion(this.selectItemInfo, count, (ok) => {
                            if (ok) {
                                //서버 요청
                                Net.TemplateServerEvent<
                                    Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                                >.Ins.Proxy.SellItemReq(
                                    Nettention.Proud.HostID.HostID_Server,
                                    Nettention.Proud.RmiContext.ReliableSend,
                                    sellItemInfoList
                                );
                                StartCoroutine("SellJewal");
                            }
                        });
                    });
                }
                else {
                    // With a stack of one or less, the whole Stack value is offered and sold
                    // without asking for a quantity.
                    KMessageBoxUI.ins.ShowItemSellQuestion(selectItemInfo, selectItemInfo.Stack, (ok) => {
                        if (ok) {
                            //서버 요청
                            this.sellItemInfoList.Clear();
                            this.sellItemInfoList.Add(new Shared.SellItemInfo(this.selectItemInfo.ItemUID, this.selectItemInfo.Stack, false));

                            Net.TemplateServerEvent<
                                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                            >.Ins.Proxy.SellItemReq(
                                Nettention.Proud.HostID.HostID_Server,
                                Nettention.Proud.RmiContext.ReliableSend,
                                sellItemInfoList
                            );

                            // The sell reply handler is cleared here. SellJewal assigns its own
                            // handler as soon as it starts, and that handler is the one that sets
                            // the state the coroutine waits on.
                            Net.TemplateServerEvent<
                                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                            >.Ins.Stub.SellItemRet = null;

                            StartCoroutine("SellJewal");
                        }
                    });
                }
            }
        }

        public void ClickCompound() {
            if (this.selectItemInfo != null) {
                // Compounding sends only the item's UID. The result item is worked out on the
                // client in CompoundJewal after the reply.
                KMessageBoxUI.ins.ShowItemCompoundQuestion(this.selectItemInfo, (ok) => {
                    if (ok) {
                        //서버 요청

                        //protocol
                        Net.TemplateServerEvent<
                            Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                        >.Ins.Proxy.JemStoneComposeReq(
                            Nettention.Proud.HostID.HostID_Server,
                            Nettention.Proud.RmiContext.ReliableSend,
                            this.selectItemInfo.ItemUID
                        );

                        StartCoroutine("CompoundJewal");
                    }
                });
            }
        }
        
        public void ClickOut() {
            if (this.selectItemInfo != null) {
                KMessageBoxUI.ins.ShowItemJewalOutQuestion(this.selectItemInfo, (ok) => {
                    if (ok) {
                        // Extraction addresses the socket by the equip window's SelectSlotIdx, not
                        // by the described item. The item page uses its item slot UID and the pet
                        // page uses its pet slot UID.
                        if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN) {
                            //protocol
                            Net.TemplateServerEvent<
                                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                            >.Ins.Proxy.ExtractJemStoneReq(
                                Nettention.Proud.HostID.HostID_Server,
                                Nettention.Proud.RmiContext.ReliableSend,
                                this.inventoryPage.JewalEquipWindow.ItemSlotUID,
                                this.inventoryPage.JewalEquipWindow.SelectSlotIdx
                            );
                            StartCoroutine("ItemInventoryJewalOut");
                        }
                        else if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PETINVEN) {
                            //protocol
                            Net.TemplateServerEvent<
                                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
                            >.Ins.Proxy.ExtractJemStoneToPetReq(
                                Nettention.Proud.HostID.HostID_Server,
                                Nettention.Proud.RmiContext.ReliableSend,
                                this.petInventoryPage.JewalEquipWindow.PetSlotUID,
                                this.petInventoryPage.JewalEquipWindow.SelectSlotIdx
                            );
                            StartCoroutine("PetInventoryJewalOut");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// In the item inventory the page returns to its plain inventory state, unless it is in the
        /// jewel state, which is kept. The panel is then hidden in every case.
        /// </summary>
        public void ClickClose() {
            if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN) {
                if (inventoryPage.InventroyState != UIInventory.INVENTORYSTATE.STATE_JEWAL) {
                    inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
                }
            }
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// All six coroutines follow the same pattern. A local ServerState starts at Ready and is
        /// captured by the reply handler, which records the error code and flips the state to
        /// Success or Fail. The loop yields once per frame until that happens, and the wait popup
        /// stays open for the whole wait.
        /// </summary>
        private IEnumerator SellJewal() {
            ServerState serverState = ServerState.Ready;
            int resultSellTotalGold = 0;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.SellItemRet = (remote, rmiContext, errorCode, sellTotalGold) => {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0) {
                    serverState = ServerState.Success;
                    // The gold total is copied out of the handler so the success dialog after the
                    // loop can show it.
                    resultSellTotalGold = sellTotalGold;
                }
                else {
                    serverState = ServerState.Fail;
                }

                // Every handler here returns true after recording the result.
                return true;
            };
            while (serverState == ServerState.Ready) {
                yield return null;
            }
            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success) {
                // The inventory refresh and the close wait until the player dismisses the sell
                // result dialog.
                KMessageBoxUI.ins.ShowItemSellResult(resultSellTotalGold, (ok) => {
                    if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN) {
                        inventoryPage.UpdateInvenItems(true);
                    }
                    else if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PETINVEN) {
                        petInventoryPage.UpdateItemSlots();
                    }

                    ClickClose();
                });
            }
            else {
                // On failure the message comes from the error code that the handler stored in
                // KErrorCodeMgr.
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        private IEnumerator CompoundJewal() {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.JemStoneComposeRet = (remote, rmiContext, errorCode) => {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0) {
                    serverState = ServerState.Success;
                }
                else {
                    serverState = ServerState.Fail;
                }

                return true;
            };
            while (serverState == ServerState.Ready) {
                yield return null;
            }
            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success) {
                RecItemTable itemTable = ItemTable.Ins.GetRecord(this.selectItemInfo.ItemTID);
                // The result item is looked up as the record with the same Type and Kind and the
                // next Level. A level 3 item is shown as the level 4 record. The byte cast wraps
                // around if Level is 255.
                RecItemTable compoundItemTable = ItemTable.Ins.GetRecord(itemTable.Type, itemTable.Kind, (byte)(itemTable.Level + 1));

                // This ItemInfo is built only to feed the result dialog. It carries a TID and a
                // level and no UID.
                Shared.ItemInfo itemInfo = new Shared.ItemInfo();
                itemInfo.ItemTID = compoundItemTable.TID;
                itemInfo.ItemLv = compoundItemTable.Level;
                KMessageBoxUI.ins.ShowItemCompoundResult(itemInfo, (ok) => {
                    //CloseUI
                    ClickClose();
                });
            }
            else {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        private IEnumerator JewalEquip() {
            ServerState serverResult = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.InsertJemOnSocketRet = (remote, rmiContext, errorCode) => {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0) {
                    serverResult = ServerState.Success;
                }
                else {
                    serverResult = ServerState.Fail;
                }

                return true;
            };
            while (serverResult == ServerState.Ready) {
                yield return null;
            }

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverResult == ServerState.Success) {
                // ClickClose runs first, so the inventory state is reset before the status and the
                // socket slots are redrawn.
                ClickClose();
                inventoryPage.UpdateStatus(0, false);
                inventoryPage.JewalEquipWindow.UpdateSlots();
            }
            else {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        private IEnumerator PetJewalEquip() {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.InsertJemOnSocketToPetRet = (remote, rmiContext, errorCode, petData) => {
                KErrorCodeMgr.SetErrorCode(errorCode);
                if (errorCode == 0) {
                    serverState = ServerState.Success;
                    // The returned pet data is copied into the global user data first. The equip
                    // window is then rebuilt from that stored copy, and only if it exists and is
                    // active.
                    KGlobalData.Ins.MyUserData.CopyPetData(petData);

                    if (this.petInventoryPage.JewalEquipWindow != null && this.petInventoryPage.JewalEquipWindow.gameObject.activeSelf) {
                        Shared.DbPetData dbPetData = KGlobalData.Ins.MyUserData.GetPetData(petData.PetUID);
                        this.petInventoryPage.JewalEquipWindow.InitItemData(dbPetData);
                    }

                    // Setting petData to null only clears the handler's own parameter. The copy
                    // kept in the user data is not affected.
                    petData = null;
                }
                else {
                    serverState = ServerState.Fail;
                }

                return true;
            };
            while (serverState == ServerState.Ready) {
                yield return null;
            }
            
            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success) {
                // On success the panel only closes. The equip window was already refreshed inside
                // the handler.
                ClickClose();
            }
            else {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        private IEnumerator ItemInventoryJewalOut() {
            ServerState serverResult = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.ExtractJemStoneRet = (remote, rmiContext, errorCode) => {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0) {
                    serverResult = ServerState.Success;
                }
                else {
                    serverResult = ServerState.Fail;
                }

                return true;
            };
            while (serverResult == ServerState.Ready) {
                yield return null;
            }

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverResult == ServerState.Success) {
                // The socket slots are redrawn at once. The panel hides and the status refreshes
                // only after the result dialog is dismissed. Hiding goes straight through
                // SetActive rather than ClickClose, so the inventory state is left unchanged.
                inventoryPage.JewalEquipWindow.UpdateSlots();
                //탈착 알림
                KMessageBoxUI.ins.ShowItemJewalOutResult(selectItemInfo, (ok) => {
                    this.gameObject.SetActive(false);
                    this.inventoryPage.UpdateStatus(0, false);
                });
            }
            else {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        private IEnumerator PetInventoryJewalOut() {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            Net.TemplateServerEvent<
                Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy
            >.Ins.Stub.ExtractJemStoneToPetRet = (remote, rmiContext, errorCode, petData) => {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0) {
                    serverState = ServerState.Success; 
                    // The same copy-then-rebuild step as in PetJewalEquip keeps the global pet
                    // data and an open equip window in line with the server's answer.
                    KGlobalData.Ins.MyUserData.CopyPetData(petData);
                    if (this.petInventoryPage.JewalEquipWindow != null && this.petInventoryPage.JewalEquipWindow.gameObject.activeSelf) {
                        Shared.DbPetData dbPetData = KGlobalData.Ins.MyUserData.GetPetData(petData.PetUID);
                        this.petInventoryPage.JewalEquipWindow.InitItemData(dbPetData);
                    }
                    petData = null;
                }
                else {
                    serverState = ServerState.Fail;
                }

                return true;
            };
            while (serverState == ServerState.Ready) {
                yield return null;
            }

            CUIHomeManager.Ins.CloseNetWaitPopup();
            
            if (serverState == ServerState.Success) {
                //탈착 알림
                petInventoryPage.SetSelectPetStatus(KGlobalData.Ins.MyUserData.GetSelectPetData(
                    PETPOSITION.MAIN));
                // The pet slot list is redrawn only while the pet tab is shown.
                if (petInventoryPage.Tab == UIPetInventory.TabState.TAB_PET) {
                    petInventoryPage.UpdatePetSlots();
                }
                KMessageBoxUI.ins.ShowItemJewalOutResult(selectItemInfo, (ok) => {
                    this.gameObject.SetActive(false);
                });
            }
            else {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }
    }
}
