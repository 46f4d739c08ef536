/*
 * Drives the item-enchant panel, where one main item is fed up to ten source items to gain
 * experience and levels. The main item and its sources go into slots. Every change to the sources
 * goes through UpdateEnchantGoldAndExp, which rebuilds the cost, the projected level and the
 * experience gauge, then redraws the stat comparison through SetitemSetStats. ClickEnchant sends
 * the request to the server. The StartEnchant coroutine waits for the reply and hands a success to
 * ResultEnchant, which plays the animation and calls InitEnchant again with the upgraded item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Nettention.Proud;
using Shared;

namespace LANLETEC
{
    /// <summary>
    /// A panel under UIBaseRoot, built in OnCreate. It shares selection state with the inventory
    /// page by marking and unmarking the items placed in its source slots.
    /// </summary>
    public class UIInvenItemCompound : UIBaseRoot
    {
        private UIInvenItemSlot enchantItemSlot;
        /// <summary>
        /// The item being enchanted. UpdateEnchantGoldAndExp reads its level and experience, so
        /// InitEnchant must set it before any source item is added.
        /// </summary>
        private Shared.ItemInfo enchantItemInfo;
        /// <summary>
        /// Fixed at ten slots. OnCreate binds them to the children slot_item1 to slot_item10, and
        /// ShowEnchantEffect pairs slot i with effect i + 1.
        /// </summary>
        private UIInvenItemSlot[] enchantItemSourceSlot = new UIInvenItemSlot[10];      //인첸트 대상 아이템
        private UILabel itemNameLabel;
        private UIGaugeGroup expGauge;
        private UILabel addExpLabel;
        private UILabel enchantGold;
        private UILabel enchantCurLv;
        private UILabel enchantCurMainStatus;
        private UILabel enchantCurSubStatus;
        private UILabel enchantNextMainStatus;
        private UILabel enchantNextSubStatus;

        // 이펙트 요소
        private Animation animation;
        /// <summary>
        /// Effect instances created on first use in ShowEnchantEffect. Index 0 belongs to the main
        /// slot and indices 1 to 10 belong to the source slots.
        /// </summary>
        private LANLETECTextureUVAnimation[] enchantEFT;
        /// <summary>
        /// The inventory page that holds the item list, used to mark, unmark and refresh items that
        /// are in use as sources.
        /// </summary>
        private UIInventory inventoryPage;

        public UIInvenItemCompound()
        {

        }

        public UIInvenItemSlot EnchantItemSlot { get { return this.enchantItemSlot; } }

        /// <summary>
        /// Caches every label, slot and gauge by its hierarchy path. A path that is missing from
        /// the prefab makes GetComponent or AddComponent fail here.
        /// </summary>
        protected override void OnCreate()
        {
            this.animation = this.gameObject.GetComponent<Animation>();
            // The animation is stopped at creation, so Item_EnchantAnim only runs when
            // ResultEnchant plays it.
            this.animation.Stop();

            this.itemNameLabel = transform.Find("Camera/view/Anchor_Left/item_enchant/itemname").GetComponent<UILabel>();
            this.enchantItemSlot = transform.Find("Camera/view/Anchor_Left/item_enchant/slot_enchant_item").gameObject.AddComponent<UIInvenItemSlot>();
            
            for(int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                // The child names are one-based, so index 0 binds to slot_item1. Each source slot
                // is also wired to send ClickSourceSlot on click.
                this.enchantItemSourceSlot[i] = transform.Find(string.Format("Camera/view/Anchor_Left/item_enchant/slot_item{0}", i + 1)).gameObject.AddComponent<UIInvenItemSlot>();
                SetChildButtonMessage(string.Format("Camera/view/Anchor_Left/item_enchant/slot_item{0}", i + 1), "ClickSourceSlot", string.Empty, UIPlaySound.Trigger.OnClick);
            }
            
            this.expGauge = transform.Find("Camera/view/Anchor_Left/item_enchant/exp").gameObject.AddComponent<UIGaugeGroup>();
            this.expGauge.InitGauge("gauge/Bar", "gauge/Value", string.Empty);

            this.addExpLabel = transform.Find("Camera/view/Anchor_Left/item_enchant/exp/totalexp").GetComponent<UILabel>();
            // The added-experience label stays hidden until UpdateEnchantGoldAndExp finds a source
            // that gives experience.
            this.addExpLabel.gameObject.SetActive(false);

            this.enchantCurLv = transform.Find("Camera/view/Anchor_Left/item_enchant/Status_Current").GetComponent<UILabel>();
            this.enchantCurMainStatus = transform.Find("Camera/view/Anchor_Left/item_enchant/Status_Current/main_status").GetComponent<UILabel>();
            this.enchantCurSubStatus = transform.Find("Camera/view/Anchor_Left/item_enchant/Status_Current/sub_status").GetComponent<UILabel>();

            this.enchantNextMainStatus = transform.Find("Camera/view/Anchor_Left/item_enchant/Status/main_status").GetComponent<UILabel>();
            this.enchantNextSubStatus = transform.Find("Camera/view/Anchor_Left/item_enchant/Status/sub_status").GetComponent<UILabel>();
            this.enchantGold = transform.Find("Camera/view/Anchor_Left/item_enchant/enchantGold").GetComponent<UILabel>();

            SetChildButtonMessage("Camera/view/Anchor_Left/item_enchant/close_btn", "ClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_Left/item_enchant/item_enchant_btn", "ClickEnchant", string.Empty, UIPlaySound.Trigger.OnClick);

            // Looks up the inventory page once. SetSourceItem, ClickClose, ClickSourceSlot and
            // ResultEnchant all depend on it.
            this.inventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMINVEN) as UIInventory;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // The back key is blocked while the panel is open, and OnDisable clears the flag
            // again.
            KGlobalData.Ins.IsNoBackKey = true;
        }

        void OnDisable()
        {
            KGlobalData.Ins.IsNoBackKey = false;

            // Closing the panel empties every source slot, so a reopened panel starts with no
            // sources. The null check tolerates slots that were never bound.
            for (int nInx = 0; nInx < this.enchantItemSourceSlot.Length; ++nInx) 
            {
                if (this.enchantItemSourceSlot[nInx] != null)
                {
                    this.enchantItemSourceSlot[nInx].NoneSlot();
                }
            }
        }        

        // 인첸트 할 대상 아이템 세팅
        public void InitEnchant(Shared.ItemInfo itemInfo)
        {
            // Resets the panel for a new main item. The name, gauge and stats are filled from its
            // table records, and any previous sources are dropped.
            this.enchantItemInfo = itemInfo;
            this.enchantItemSlot.SetItemData(this.enchantItemInfo);

            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord((int)itemInfo.ItemTID);
            this.itemNameLabel.text = itemTable.Name;

            // With the sources cleared, the gold cost starts at zero.
            this.enchantGold.text = "0";

            for (int nInx = 0; nInx < this.enchantItemSourceSlot.Length; ++nInx) 
            {
                this.enchantItemSourceSlot[nInx].NoneSlot();
            }
            
            // The gauge is scaled to the experience needed at the item's current level. For
            // example, a level 3 item with 80 of 100 experience shows an 80/100 bar.
            RecItemExpTable recItemExp = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetRecord(itemTable.ItemExpGroupID, itemTable.Rare, itemInfo.ItemLv);
            this.expGauge.MaxValue = recItemExp.Exp;
            this.expGauge.BarValue = itemInfo.CurExp;
            this.addExpLabel.gameObject.SetActive(false);

            this.SetitemSetStats(itemInfo, itemInfo.ItemLv);
        }

        /// <summary>
        /// Despite the parameter name, nextLv is the level whose stats fill the current column,
        /// which is the item's own level or the level projected from the sources. The next column
        /// shows the difference for one level above it.
        /// </summary>
        public void SetitemSetStats(Shared.ItemInfo itemInfo, byte nextLv)
        {
            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord((int)itemInfo.ItemTID);

            RecExItemEnchantVariableTable itemEnchantVariableTable = SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.GetRecord((int)itemTable.Rare);
            int maxEnchanceLv = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetEnchantMax(itemTable.ItemExpGroupID, itemTable.Rare);

            // 현재 스텟정보
            KClient.ITEMOPTIONTYPE itemMainStatType = KClient.ITEMOPTIONTYPE.max;
            // Returns the display name at index 0 and the formatted value at index 1 for the main
            // stat at that level. itemMainStatType is filled in by reference.
            string[] mainAttributeName = KGlobalData.Ins.GetItemMainstats(itemTable, nextLv, ref itemMainStatType);

            this.enchantCurLv.text = string.Format(Singleton<KLangManager>.Ins.GetData("UI_Home_ItemEnchant_Label_EnchantValue"), nextLv);
            // The current main stat is shown as the name and value separated by tabs.
            this.enchantCurMainStatus.text = string.Format("{0} \t\t {1} ", mainAttributeName[0], mainAttributeName[1]);

            // 서브옵션
            KClient.ItemAttributeValue optionAttributeValue = itemInfo.GetSubStatsAttributeValue();
            RecItemOptionTable itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option1);

            // The shared stringBuilder is emptied before each use, because other methods reuse it.
            this.stringBuilder.Remove(0, this.stringBuilder.Length);

            itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option1);
            // Each of the three options adds one line for the chosen level. An option with no
            // table gives an empty string and adds nothing.
            this.stringBuilder.Append(this.GetLevelSubAttributeString(itemInfo, itemOptionTable, nextLv));

            itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option2);
            this.stringBuilder.Append(this.GetLevelSubAttributeString(itemInfo, itemOptionTable, nextLv));

            itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option3);
            this.stringBuilder.Append(this.GetLevelSubAttributeString(itemInfo, itemOptionTable, nextLv));

            this.enchantCurSubStatus.text = this.stringBuilder.ToString();

            // The increase is only shown while one more level stays below the enchant cap. For
            // example, with a cap of 10, level 8 checks 9 < 10 and shows increases, while level 9
            // shows the max-enchant message.
            if (nextLv + 1 < maxEnchanceLv)
            {
                string[] nextMainAttributeName = KGlobalData.Ins.GetItemMainstats(itemTable, (byte)(nextLv + 1), ref itemMainStatType);
                // The percent signs are stripped so the values parse as numbers. For example,
                // "12.5%" becoming "14%" shows ▲ 1.5.
                string nextMainValue = nextMainAttributeName[1].Replace("%", string.Empty);
                string mainValue = mainAttributeName[1].Replace("%", string.Empty);

                float nextValue = Convert.ToSingle(nextMainValue) - Convert.ToSingle(mainValue);
                this.enchantNextMainStatus.text = string.Format("[00FF00]▲ {0:F1}[-]", nextValue);

            #region 수정
                // 돌파 옵션은 퍼센티지 단위였음
                if (!optionAttributeValue.IsZero())
                {
                    // The next-level option lines are only built when the item has non-zero
                    // sub-stat values. Otherwise the column is blanked.
                    itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option1);

                    this.stringBuilder.Remove(0, this.stringBuilder.Length);
                    this.stringBuilder.Append(this.GetNextLevelSubAttributeString(itemInfo, itemOptionTable, itemEnchantVariableTable, (byte)(nextLv + 1)));

                    itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option2);
                    this.stringBuilder.Append(this.GetNextLevelSubAttributeString(itemInfo, itemOptionTable, itemEnchantVariableTable, (byte)(nextLv + 1)));

                    itemOptionTable = optionAttributeValue.MakeItemOptionTable(itemInfo.Option3);
                    this.stringBuilder.Append(this.GetNextLevelSubAttributeString(itemInfo, itemOptionTable, itemEnchantVariableTable, (byte)(nextLv + 1)));

                    this.enchantNextSubStatus.text = this.stringBuilder.ToString();
                }
                else
                {
                    this.enchantNextSubStatus.text = string.Empty;
                }
            #endregion
            }
            else
            {
                // At the cap, the main column shows the localized max-enchant text and the sub
                // column is cleared.
                this.enchantNextMainStatus.text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_InvenItemDesc_MaxEnchant"), string.Empty);
                this.enchantNextSubStatus.text = string.Empty;
            }
        }

        #region 수정
        // 돌파 옵션 증가수치
        public string GetNextLevelSubAttributeString(Shared.ItemInfo itemInfo, RecItemOptionTable itemOptionTable, RecExItemEnchantVariableTable itemEnchantVariableTable, byte nextLv)
        {
            // A null option table stands for an absent option and gives an empty string.
            if (itemOptionTable != null)
            {
                RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord((int)itemInfo.ItemTID);
                // The per-rarity enchant variable is chosen by the option's type.
                uint variable = itemEnchantVariableTable.GetItemEnchantVariable((KClient.ITEMOPTIONTYPE)itemOptionTable.Type);

                // Compares the option value one level below nextLv with the value at nextLv. The
                // lower level is clamped at 0.
                int lv = nextLv - 1 < 0 ? 0 : nextLv - 1;
                float val1 = KGlobalData.Ins.GetItemEnchantVariable(lv, itemOptionTable.MaxValue, itemEnchantVariableTable.Rare, variable);
                float val2 = KGlobalData.Ins.GetItemEnchantVariable(nextLv, itemOptionTable.MaxValue, itemEnchantVariableTable.Rare, variable);

                // A ValueType of 1 is shown as the difference of the truncated integers. For
                // example, 12.7 to 15.2 gives (int)15 - (int)12 = 3.
                if (itemOptionTable.ValueType == 1)
                {
                    return string.Format("[00FF00]▲{0}\n[-]", (int)val2 - (int)val1);
                }

                // Other value types are scaled by 0.01 and shown to two decimals. For example, 150
                // to 175 shows ▲0.25.
                return string.Format("[00FF00]▲{0:F2}\n[-]", (val2 - val1)*.01f);
            }

            return string.Empty;
        }
        #endregion

        // 해당 서브옵션 레벨에서의 수치
        public string GetLevelSubAttributeString(Shared.ItemInfo itemInfo, RecItemOptionTable itemOptionTable, byte lv)
        {
            if(itemOptionTable != null)
            {
                // Works on a copy with the level overridden, so the real item's level is not
                // changed while the text is formatted.
                Shared.ItemInfo tempInfo = itemInfo.CopyData();
                tempInfo.ItemLv = lv;
                string optionStr = KGlobalData.Ins.GetItemOptionString(tempInfo, itemOptionTable, false);
                // Inner newlines become tabs, so each option takes exactly one line before the
                // trailing newline is added.
                optionStr = optionStr.Replace("\n", "\t");
                tempInfo = null;
                return string.Format("{0} \n", optionStr);
            }

            return string.Empty;
        }

        // 인첸트 할 소스 아이템이냐
        public bool IsSourceItem(int itemUID)
        {
            // Matches by UID. Empty slots have a UID of zero or less, so they never match a real
            // item.
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].UID == itemUID)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Reports true when any source slot holds an item, that is, when its UID is non-zero.
        /// </summary>
        public bool IsUsedSourceItem()
        {
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].UID != 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsMainEnchantItem(int UID)
        { 
            if(this.enchantItemSlot.UID == UID)
            {
                return true;
            }

            return false;
        }

        // 인첸트 할 아이템과 소스 아이템 동시에 안됨.
        public bool SetSourceItem(Shared.ItemInfo itemInfo)
        {
            // The main item can't also be a source, and the same item can't fill two slots. Both
            // cases are refused.
            if(this.enchantItemSlot.UID == itemInfo.ItemUID || this.IsSourceItem(itemInfo.ItemUID))
            {
                return false;
            }

            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                // Fills the first empty slot, where the UID is zero or less. When all ten are
                // full, the method returns false without changing anything.
                if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].UID <= 0)
                {
                    this.enchantItemSourceSlot[i].SetItemData(itemInfo);
                    // Marks the item in the inventory list as in use. ClickSourceSlot and
                    // ClickClose release the mark.
                    this.inventoryPage.SetCompoundSourceItem(itemInfo.ItemUID, true);
                    return true;
                }
            }

            return false;
        }
        
        // 소스 아이템에 따른 강화비용, 경험치
        public void UpdateEnchantGoldAndExp()
        {
            // Projects the level and experience the main item would reach if every current source
            // were used. It starts from the item's real level and experience.
            byte nextLv = this.enchantItemInfo.ItemLv;
            
            RecItemTable itemRecord = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(this.enchantItemInfo.ItemTID);
            RecItemExpTable itemExpTable = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetRecord(itemRecord.ItemExpGroupID, itemRecord.Rare, this.enchantItemInfo.ItemLv);

            int maxEnchanceLv = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetEnchantMax(itemRecord.ItemExpGroupID, itemRecord.Rare);

            int addGold = 0;
            int curExp = this.enchantItemInfo.CurExp;
            int addExp = 0;

            // With no sources, the gauge falls back to the item's real level requirement and
            // current experience.
            if (this.IsUsedSourceItem())
            {
                for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
                {
                    // Each filled source, detected by TID here, adds its gold cost and experience
                    // from its table record.
                    if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].TID > 0)
                    {
                        RecItemTable sourceRecord = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(this.enchantItemSourceSlot[i].TID);
                        addGold += sourceRecord.NeedGold;
                        addExp += sourceRecord.ItemExp;
                        curExp += sourceRecord.ItemExp;

                        // Only levels up while below the cap. Once the cap is reached, later
                        // sources still add gold and experience.
                        if (nextLv < maxEnchanceLv)
                        {
                            RecItemExpTable recItemExp;
                            // Carries overflow across as many levels as the experience covers. For
                            // example, at level 3 with 80 of 100, a source giving 50 makes 130,
                            // which rises to level 4 with 30 left. If level 4 needs 200, the loop
                            // stops.
                            while (curExp >= itemExpTable.Exp)
                            {
                                ++nextLv;
                                recItemExp = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetRecord(itemRecord.ItemExpGroupID, itemRecord.Rare, nextLv);

                                // A missing record for the next level ends the climb. The level is
                                // rolled back and the remaining experience is left uncarried.
                                if (recItemExp != null)
                                {
                                    this.expGauge.MaxValue = recItemExp.Exp;
                                    // Subtracts the requirement of the level just completed, which
                                    // itemExpTable still holds, before the table moves on to the
                                    // new level.
                                    curExp -= (int)itemExpTable.Exp;
                                    this.expGauge.BarValue = curExp;

                                    itemExpTable = recItemExp;
                                }
                                else
                                {
                                    --nextLv;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // At the cap, the gauge scale is set to zero.
                            this.expGauge.MaxValue = 0;
                            this.expGauge.BarValue = 0;
                        }
                    }
                }
            }
            else
            {
                this.expGauge.MaxValue = itemExpTable.Exp;
                this.expGauge.BarValue = this.enchantItemInfo.CurExp;
            }

            this.stringBuilder.Remove(0, this.stringBuilder.Length);
            this.stringBuilder.AppendFormat("{0:n0}", addGold);
            this.enchantGold.text = this.stringBuilder.ToString();

            // The bar always ends at the projected remaining experience, after any value set
            // inside the loop.
            this.expGauge.BarValue = curExp;
            // The added-experience label is only shown when the sources give positive experience,
            // for example "+1,250".
            if (addExp > 0)
            {
                this.addExpLabel.gameObject.SetActive(true);

                this.stringBuilder.Remove(0, this.stringBuilder.Length);
                this.stringBuilder.AppendFormat("+{0:n0}", addExp);
                this.addExpLabel.text = this.stringBuilder.ToString();
            }
            else
            {
                this.addExpLabel.gameObject.SetActive(false);
            }

            // Redraws the stat columns for the projected level, so the preview follows every
            // change to the sources.
            this.SetitemSetStats(this.enchantItemInfo, nextLv);
        }

        public void ShowEnchantEffect()
        {
            // Effects are loaded and attached once, then reused on later enchants.
            if (this.enchantEFT == null)
            {                
                // Eleven entries: one for the main slot plus one for each of the ten source slots.
                this.enchantEFT = new LANLETECTextureUVAnimation[11];

                GameObject effectResource1 = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Enchant_EFT1", false, ".txt") as GameObject;
                this.enchantEFT[0] = NGUITools.AddChild(this.enchantItemSlot.gameObject, effectResource1).GetComponent<LANLETECTextureUVAnimation>();
                this.enchantEFT[0].transform.localPosition = Vector3.zero;

                GameObject effectResource2 = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Enchant_EFT2", false, ".txt") as GameObject;
                // The source-slot effects start hidden and are only turned on for filled slots in
                // the loop below.
                for (int i = 0; i < 10; ++i)
                {
                    this.enchantEFT[i + 1] = NGUITools.AddChild(this.enchantItemSourceSlot[i].gameObject, effectResource2).GetComponent<LANLETECTextureUVAnimation>();
                    this.enchantEFT[i + 1].transform.localPosition = Vector3.zero;

                    this.enchantEFT[i + 1].gameObject.SetActive(false);
                }
            }

            this.enchantEFT[0].gameObject.SetActive(true);
            this.enchantEFT[0].Play();
            // The main effect always plays. A source effect only plays when its slot holds an
            // item, by TID.
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                if (this.enchantItemSourceSlot[i].TID > 0)
                {
                    this.enchantEFT[i + 1].gameObject.SetActive(true);
                    this.enchantEFT[i + 1].Play();
                }
            }
        }

        /// <summary>
        /// Empties every source slot first, then hides every effect that was created. This expects
        /// ShowEnchantEffect to have run, because the effect array is read without a null check.
        /// </summary>
        public void HideEnchantEffect()
        {
            //이펙트가 나왔다면 재료 아이템을 비워줍니다.
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
                this.enchantItemSourceSlot[i].NoneSlot();

            for (int i = 0; i < this.enchantEFT.Length; ++i)
            {
                if (this.enchantEFT[i] != null)
                {
                    this.enchantEFT[i].gameObject.SetActive(false);
                }                
            }
        }

        // 재료로 사용한 아이템의 UID
        public void UnlockSourceItemSlot(int UID)
        {
            // Empties only the first slot holding this UID and then recomputes the cost and
            // projection. The inventory mark is not changed here.
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].UID == UID)
                {
                    this.enchantItemSourceSlot[i].NoneSlot();
                    this.UpdateEnchantGoldAndExp();
                    break;
                }
            }
        }

        public void ClickClose()
        {
            // Releases all compound marks in the inventory and returns it to its normal state.
            // Deactivating the panel then runs OnDisable, which empties the slots.
            this.inventoryPage.SetCompoundFreeMarkAll();
            this.inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
            this.gameObject.SetActive(false);
        }

        public void ClickEnchant()
        {
            // Collects the UIDs of the filled source slots in slot order. This list is sent as the
            // materials of the request.
            List<int> arrayUID = new List<int>();
            for (int i = 0; i < this.enchantItemSourceSlot.Length; ++i)
            {
                if (this.enchantItemSourceSlot[i] != null && this.enchantItemSourceSlot[i].UID > 0)
                {
                    arrayUID.Add(this.enchantItemSourceSlot[i].UID);
                }
            }

            // Sends the build-up request for the main item's UID along with the source UIDs.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.BuildUpItemReq(HostID.HostID_Server, RmiContext.ReliableSend, this.enchantItemSlot.UID, arrayUID);
            arrayUID = null;

            // The coroutine body runs up to its first yield inside this call, so the reply handler
            // is installed before ClickEnchant returns.
            StartCoroutine("StartEnchant");
        }

        public void ClickSourceSlot(GameObject obj)
        {
            // A click on an empty slot does nothing. A filled slot is unmarked in the inventory,
            // emptied, and the preview is recomputed.
            UIInvenItemSlot slot = obj.GetComponent<UIInvenItemSlot>();
            if (slot != null && slot.UID > 0)
            {
                this.inventoryPage.SetCompoundSourceItem(slot.UID, false);
                slot.NoneSlot();
                this.UpdateEnchantGoldAndExp();
            }
        }

        /// <summary>
        /// Shows the wait popup, installs a reply handler that records the result in captured
        /// locals, and polls once per frame until the state leaves Ready.
        /// </summary>
        IEnumerator StartEnchant()
        {
            int resultItemUID = 0;
            int resultExp = 0;
            byte resultCurLv = 0;
            ServerState serverState = ServerState.Ready;

            CUIHomeManager.Ins.OpenNetWaitPopup();
            // The handler records the error code first, so ParseMsg can build the failure message.
            // On success it keeps the returned UID, experience and level.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.BuildUpItemRet = delegate (HostID remote, RmiContext rmiContext, int errorCode, int itemUID, int curExp, byte curLv)
            {
                KErrorCodeMgr.SetErrorCode(errorCode);

                if (errorCode == 0)
                {
                    serverState = ServerState.Success;

                    resultItemUID = itemUID;
                    resultExp = curExp;
                    resultCurLv = curLv;
                }
                else
                {
                    serverState = ServerState.Fail;
                }

                return true;
            };

            // Waits one frame at a time. If no reply ever arrives, the popup stays open.
            while (serverState == ServerState.Ready)
            {
                yield return null;
            }

            // The popup closes on both success and failure, before the outcome is handled.
            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success)
            {
                // Looks up the upgraded item in the player's own data by the UID the server
                // returned. It is then passed to ResultEnchant and used for the quest report.
                Shared.ItemInfo item = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(resultItemUID, false);

                StartCoroutine(this.ResultEnchant(item, resultCurLv, resultExp));

                SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Item, EQAimSubCategory.Stage_SingleClear, (int)item.ItemTID, (int)item.ItemUID, (int)item.ItemLv);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
        }

        /// <summary>
        /// Plays the enchant animation to its end, then applies the server's level and experience
        /// to the item and reinitialises the panel before showing the result box.
        /// </summary>
        IEnumerator ResultEnchant(Shared.ItemInfo resultItem, byte resultCurLv, int resultExp)
        {
            this.animation.Play("Item_EnchantAnim");

            while(this.animation.isPlaying)
                yield return null;

            // The server's values are written into the held ItemInfo. InitEnchant then resets the
            // gauge, stats and source slots for the new level.
            if (resultItem != null)
            {
                resultItem.ItemLv = resultCurLv;
                resultItem.CurExp = resultExp;
                this.InitEnchant(resultItem);
            }

            // When the result box is confirmed, inventory marks are cleared and the list is
            // refreshed. The preview is then recomputed from the slots, which InitEnchant has
            // already emptied.
            KMessageBoxUI.ins.ShowItemEnchantResult(resultItem, "UI/IxroLia/Inventory/Enchant_EFT3", delegate(bool ok)
            {
                if (resultItem != null)
                {
                    this.inventoryPage.SetCompoundFreeMarkAll();
                    this.inventoryPage.UpdateInvenItems(true);
                }

                this.UpdateEnchantGoldAndExp();
            });
        }
    }
}
