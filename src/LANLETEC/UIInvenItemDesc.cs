/*
 * Shows the detail panel for one selected inventory item and drives its action buttons.
 * SetItemInfo stores the item, then fills the name, class, main stat, sub-stat, socket, set-bonus,
 * enchant-cap and experience labels, and enables or hides buttons based on the item's position,
 * type and class. Button clicks either hand control to the owning inventory page (combine,
 * enchant, gem) or send an equip, take-off or sell request. After a request, a coroutine polls
 * each frame until the server reply callback sets a result. After a successful reply, local item
 * positions are updated, the page is refreshed and CheckActiveButtons recomputes the buttons.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace LANLETEC
{
    public class UIInvenItemDesc : UIBaseRoot
    {
        /// <summary>
        /// Owning inventory page, looked up at the end of OnCreate; OnDisable, the click handlers
        /// and the reply coroutines all call into it, so it must be found before any of them run.
        /// </summary>
        private UIInventory inventoryPage = null;
        /// <summary>
        /// Localized class names filled in OnCreate. SetItemInfo reads entry Class - 1, so table
        /// classes 1 to 4 map to entries 0 to 3, while class 9 uses a separate 'everyone' text.
        /// </summary>
        private string[] className = new string[4];

        //label / value
        UILabel itemNameLabel;
        UILabel statsLabel;
        UILabel statsValue;
        UILabel statsClass;
        UILabel statsEnchantMax;
        UILabel subStats;
        UILabel setStats2;
        UILabel setStats4;

        /// <summary>
        /// Experience bar; SetItemInfo sets its maximum from the level's experience record and its
        /// bar from the item's current experience.
        /// </summary>
        UIGaugeGroup expGauge;
        UIInvenItemSlot itemSlot;

        /// <summary>
        /// Reusable request list for selling; it is cleared and refilled with exactly one entry
        /// right before each SellItemReq.
        /// </summary>
        List<Shared.SellItemInfo> sellItemInfoList = new List<Shared.SellItemInfo>();
        /// <summary>
        /// Item currently shown; set only by SetItemInfo and read by the click handlers, the
        /// coroutines and GetItemSetStatsString.
        /// </summary>
        Shared.ItemInfo selectItemInfo = null;

        StringBuilder statsValueString = new StringBuilder();

        //button
        UIImageButton jewalEquipBtn;
        UIImageButton compoundBtn;
        UIImageButton enchantBtn;
        UIImageButton sellBtn;
        UIImageButton equipBtn;
        UIImageButton disarmBtn;

        /// <summary>
        /// Delegate passed into SetItemInfo, stored here alongside the shown item.
        /// </summary>
        UIInventoryBase.InventoryDelegate inventoryDelegate = null;

        protected override void OnCreate()
        {
            // Four entries are loaded by key; the array must cover every class value other than 9
            // that SetItemInfo looks up.
            className[0] = KLangManager.Ins.GetData("Client_InvenItemDesc_ClassName1");
            className[1] = KLangManager.Ins.GetData("Client_InvenItemDesc_ClassName2");
            className[2] = KLangManager.Ins.GetData("Client_InvenItemDesc_ClassName3");
            className[3] = KLangManager.Ins.GetData("Client_InvenItemDesc_ClassName4");

            // Paths are relative to this object and must match the prefab hierarchy; if a child is
            // missing, Find returns null and the chained call throws. The slot and gauge
            // components are added at runtime, not read from the prefab.
            itemSlot = transform.Find("Camera/view/Anchor_Right/Slot_Item").gameObject.AddComponent<UIInvenItemSlot>();
            itemNameLabel = transform.Find("Camera/view/Anchor_Right/Item_Stats/itemname").GetComponent<UILabel>();
            statsLabel = transform.Find("Camera/view/Anchor_Right/Item_Stats/stats").GetComponent<UILabel>();
            statsValue = transform.Find("Camera/view/Anchor_Right/Item_Stats/value").GetComponent<UILabel>();
            statsClass = transform.Find("Camera/view/Anchor_Right/Item_Stats/class").GetComponent<UILabel>();
            statsEnchantMax = transform.Find("Camera/view/Anchor_Right/Item_Stats/enchant_maxcount").GetComponent<UILabel>();
            subStats = transform.Find("Camera/view/Anchor_Right/sub_stats/Label").GetComponent<UILabel>();
            setStats2 = transform.Find("Camera/view/Anchor_Right/2set_stats/Label").GetComponent<UILabel>();
            setStats4 = transform.Find("Camera/view/Anchor_Right/4set_stats/Label").GetComponent<UILabel>();
            expGauge = transform.Find("Camera/view/Anchor_Right/Item_Stats/Status_Exp").gameObject.AddComponent<UIGaugeGroup>();
            expGauge.InitGauge("gauge/bar", "valueLabel", string.Empty);

            //Button Event
            SetChildButtonMessage("Camera/view/Anchor_Right/close_btn", "CloseItemDesc", string.Empty, UIPlaySound.Trigger.OnClick);
            // Equip and disarm both route to ClickEquip, which picks an equip or a take-off
            // request from the item's position; the code keeps only one of the two buttons active
            // at a time.
            equipBtn = SetChildButtonMessage("Camera/view/Anchor_Right/equip_btn", "ClickEquip", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            disarmBtn = SetChildButtonMessage("Camera/view/Anchor_Right/disarm_btn", "ClickEquip", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            compoundBtn = SetChildButtonMessage("Camera/view/Anchor_Right/compound_btn", "ClickCombination", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            enchantBtn = SetChildButtonMessage("Camera/view/Anchor_Right/enchant_btn", "ClickEnchant", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            jewalEquipBtn = SetChildButtonMessage("Camera/view/Anchor_Right/gem_btn", "ClickGem", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            sellBtn = SetChildButtonMessage("Camera/view/Anchor_Right/sell_btn", "ClickSell", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();

            // The cast yields null if the page registered for the item inventory state is not a
            // UIInventory.
            inventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMINVEN) as UIInventory;
        }

        /// <summary>
        /// Runs whenever the panel is deactivated, including by CloseItemDesc and the Click
        /// handlers, and asks the page to restore its original parts.
        /// </summary>
        public void OnDisable()
        {
            inventoryPage.ChangeOriginParts();
        }

        /// <summary>
        /// Fills every label for itemInfo and sets the button states. selectItemInfo is stored
        /// first because UpdateItemSlot and the set-bonus text read it. The button rules run in
        /// sequence, so the later checks (type 3, wrong class, costume) can only switch off what
        /// the position check switched on. For example, an unequipped costume below its level cap
        /// first gets enchant enabled, and the costume check then disables it.
        /// </summary>
        public void SetItemInfo(Shared.ItemInfo itemInfo, UIInventoryBase.InventoryDelegate equipDelegate)
        {
            selectItemInfo = itemInfo;

            // The combine button state comes from UIInvenCombinationDesc's own rule for this item.
            SetChildImageButtonEnable("Camera/view/Anchor_Right/compound_btn", UIInvenCombinationDesc.IsCombination(selectItemInfo));

            var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(selectItemInfo.ItemTID);

            itemNameLabel.text = itemTable.Name;

            UpdateItemSlot();

            // Class 9 shows the 'everyone' text; any other class indexes className with Class - 1,
            // so Class 2 reads className[1].
            if (itemTable.Class == 9)
            {
                statsClass.text = KLangManager.Ins.GetData("Client_InvenItemDesc_EveryOne");
            }
            else
            {
                statsClass.text = className[itemTable.Class - 1];
            }

            //Main stat
            stringBuilder.Remove(0, stringBuilder.Length);
            statsValueString.Remove(0, statsValueString.Length);

            KClient.ITEMOPTIONTYPE optionType = KClient.ITEMOPTIONTYPE.max;
            // Returns the label text in entry 0 and the value text in entry 1 for the item at its
            // current level; optionType is passed by reference and may be set by the call.
            var mainStats = KGlobalData.Ins.GetItemMainstats(itemTable, itemInfo.ItemLv, ref optionType);

            // With no main-stat label, an item with a use skill shows that skill's cost kind (HP
            // when CostType is 0, otherwise MP) and its DotValue as a percent, so DotValue 30
            // shows '30%'. With neither, both labels keep the text from the previous item.
            if (!string.IsNullOrEmpty(mainStats[0]))
            {
                statsLabel.text = mainStats[0];
                statsValue.text = mainStats[1];
            }
            else
            {
                if (itemTable.UseSkill > 0)
                {
                    var skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(itemTable.UseSkill);

                    if (skillTable.CostType == 0)
                    {
                        statsLabel.text = KLangManager.Ins.GetData("Client_InvenItemDesc_HPStats");
                    }
                    else
                    {
                        statsLabel.text = KLangManager.Ins.GetData("Client_InvenItemDesc_MPStats");
                    }

                    statsValue.text = string.Format("{0}%", skillTable.DotValue);
                }
            }

            mainStats = null;

            //SubStat
            SetitemSetStats(itemInfo);

            //Item MaxLevel
            int enchantMax = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetEnchantMax(itemTable.ItemExpGroupID, itemTable.Rare);
            // enchantMax comes from the item's experience group and rarity, and the label shows
            // one less than it. For example, enchantMax 10 prints 9, and a value of 0 or below
            // fills the format with an empty string.
            stringBuilder.Remove(0, stringBuilder.Length);
            if (enchantMax > 0)
            {
                stringBuilder.AppendFormat(KLangManager.Ins.GetData("Client_InvenItemDesc_MaxEnchant"), enchantMax - 1);
            }
            else
            {
                stringBuilder.AppendFormat(KLangManager.Ins.GetData("Client_InvenItemDesc_MaxEnchant"), string.Empty);
            }

            statsEnchantMax.text = stringBuilder.ToString();

            //ExpGague
            var itemExpRecord = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetRecord(itemTable.ItemExpGroupID, itemTable.Rare, itemInfo.ItemLv);
            // If there is no experience record for this group, rarity and level, the gauge is
            // zeroed rather than left showing the last item's values.
            if (itemExpRecord != null)
            {
                expGauge.MaxValue = itemExpRecord.Exp;
                expGauge.BarValue = itemInfo.CurExp;
            }
            else
            {
                expGauge.MaxValue = 0;
                expGauge.BarValue = 0;
            }

            // The gem button is usable only when the item has at least one socket hole.
            if (selectItemInfo.HoleCnt > 0)
            {
                jewalEquipBtn.isEnabled = true;
            }
            else
            {
                jewalEquipBtn.isEnabled = false;
            }

            // EquipPos 0 is treated as 'in the bag': sell and equip are enabled, and the equip
            // button is shown in place of disarm. Enchant turns off once ItemLv reaches enchantMax
            // - 1, so with enchantMax 10 a level 9 item cannot be enchanted.
            if (selectItemInfo.EquipPos == 0)
            {
                sellBtn.isEnabled = true;
                equipBtn.isEnabled = true;

                equipBtn.gameObject.SetActive(true);
                disarmBtn.gameObject.SetActive(false);
                if (selectItemInfo.ItemLv >= enchantMax - 1)
                {
                    enchantBtn.isEnabled = false;
                }
                else
                {
                    enchantBtn.isEnabled = true;
                }
            }
            else
            {
                // A worn item cannot be sold or enchanted here; only the disarm button is shown.
                sellBtn.isEnabled = false;
                enchantBtn.isEnabled = false;

                disarmBtn.isEnabled = true;
                equipBtn.gameObject.SetActive(false);
                disarmBtn.gameObject.SetActive(true);
            }

            // Type 3 items never allow enchant, whatever their level.
            if (itemTable.Type == 3)
            {
                enchantBtn.isEnabled = false;
            }

            // Items for another character class, unless public, cannot be equipped or removed from
            // here; the buttons stay visible but are disabled.
            if (itemTable.Class != KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class
                && itemTable.Class != KPlayerCharacter.CLASS_PUBLIC)
            {
                equipBtn.isEnabled = false;
                disarmBtn.isEnabled = false;
            }

            if (itemTable.Type == (int)Shared.eItemType.Costume)
            {
                enchantBtn.isEnabled = false;
            }

            // Only items in the bag ask the page to preview stats for this UID, with the costume
            // flag chosen by type.
            if (selectItemInfo.EquipPos == 0)
            {
                inventoryPage.UpdateStatus(itemInfo.ItemUID, (itemTable.Type == (int)Shared.eItemType.Costume) ? true : false);
            }

            inventoryDelegate = equipDelegate;
        }

        /// <summary>
        /// Appends one line per positive socket attribute to whatever subStats already shows, so it
        /// must run after the sub-stat text is set, as SetitemSetStats does. Each line is the
        /// attribute name, a tab, a space and the value; a value of 15 in slot i adds "name\t 15"
        /// and a newline. A null item or an item without holes leaves the label unchanged.
        /// </summary>
        public void SetItemSocketState(Shared.ItemInfo itemInfo)
        {
            if (itemInfo != null && itemInfo.HoleCnt > 0)
            {
                KClient.ItemAttributeValue socketAttribute = itemInfo.GetSocketAttributeValue();
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder.Append(subStats.text);

                // The loop index serves both as the option type and as the index into the name
                // table, so both must follow the order of the attribute array.
                for (int i = 0; i < socketAttribute.attribute.Length; i++)
                {
                    if (socketAttribute.GetValue((KClient.ITEMOPTIONTYPE)i) > 0)
                    {
                        stringBuilder.AppendFormat("{0}\t {1}\n",
                            KClient.ItemAttributeValue.ITEMOPTRIONTYPE_NAME[i], socketAttribute.GetValue((KClient.ITEMOPTIONTYPE)i));
                    }
                }

                subStats.text = stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Rebuilds the sub-stat, socket and set-bonus labels for itemInfo. Sub-stats show up to
        /// three option texts in white, or a gray 'zero' text when every sub-stat value is zero.
        /// For a set item, both set labels first get gray bonus text; equipped pieces are then
        /// counted, and the reached tiers turn white.
        /// </summary>
        public void SetitemSetStats(Shared.ItemInfo itemInfo)
        {
            int itemSetTID;
            var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

            KClient.ItemAttributeValue subStatsValue = itemInfo.GetSubStatsAttributeValue();
            if (!subStatsValue.IsZero())
            {
                stringBuilder.Remove(0, stringBuilder.Length);

                // Each of the three option slots is turned into an option record from the sub-stat
                // values; a null result is skipped, so only filled slots add text.
                var option = subStatsValue.MakeItemOptionTable(itemInfo.Option1);
                if (option != null)
                    stringBuilder.Append(KGlobalData.Ins.GetItemOptionString(itemInfo, option, false));

                option = subStatsValue.MakeItemOptionTable(itemInfo.Option2);
                if (option != null)
                    stringBuilder.Append(KGlobalData.Ins.GetItemOptionString(itemInfo, option, false));

                option = subStatsValue.MakeItemOptionTable(itemInfo.Option3);
                if (option != null)
                    stringBuilder.Append(KGlobalData.Ins.GetItemOptionString(itemInfo, option, false));

                SetLabelColor(subStats, stringBuilder.ToString(), Color.white);
            }
            else
            {
                SetLabelColor(subStats, KLangManager.Ins.GetData("Client_InvenItemDesc_Zero"), Color.gray);
            }

            //Socket Equip
            SetItemSocketState(itemInfo);

            //Set Stats from Equip
            if (SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.IsHave(itemTable.Class, itemTable.TID, out itemSetTID))
            {
                // The first set label takes the group entry for count 2, and the second label
                // takes the entry for count 3.
                string setStatsString = GetItemSetStatsString(itemSetTID, 2);
                SetLabelColor(setStats2, setStatsString, Color.gray);

                setStatsString = GetItemSetStatsString(itemSetTID, 3);
                SetLabelColor(setStats4, setStatsString, Color.gray);

                int sameCnt = 0;

                // Equipped items are read from the costume slots when the item type is 2,
                // otherwise from the normal slots.
                bool bCostume = (itemTable.Type == 2) ? true : false;
                Shared.ItemInfo charItemInfo = null;

                var itemSetOptionTable = SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.GetRecord(itemSetTID);

                // Walks equip slots 0 to 8 and counts those holding any of the set's four item
                // IDs. The check runs after every slot, so the first label turns white once the
                // count is 2 and the second once it is 3; three matching pieces end with both
                // labels white. A count of 4 rewrites neither label, so the earlier state stays.
                for (int i = 0; i < 9; ++i)
                {
                    charItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)i, bCostume);

                    if (charItemInfo != null)
                    {
                        if (itemSetOptionTable.ItemTID1 == charItemInfo.ItemTID || itemSetOptionTable.ItemTID2 == charItemInfo.ItemTID
                            || itemSetOptionTable.ItemTID3 == charItemInfo.ItemTID || itemSetOptionTable.ItemTID4 == charItemInfo.ItemTID)
                        {
                            sameCnt++;
                        }
                    }

                    if (sameCnt == 2 || sameCnt == 3)
                    {
                        setStatsString = GetItemSetStatsString(itemSetTID, sameCnt);

                        if (sameCnt == 2)
                        {
                            SetLabelColor(setStats2, setStatsString, Color.white);
                        }
                        else
                        {
                            SetLabelColor(setStats4, setStatsString, Color.white);
                        }
                    }
                }
            }
            else
            {
                //Not set item
                SetLabelColor(setStats2, KLangManager.Ins.GetData("Client_InvenItemDesc_Zero"), Color.gray);
                SetLabelColor(setStats4, KLangManager.Ins.GetData("Client_InvenItemDesc_Zero"), Color.gray);
            }
        }

        /// <summary>
        /// Builds the bonus text for a set group and piece count from up to three option records,
        /// in option order, skipping records that are not found. Returns an empty string when the
        /// group has no entry for setCnt. The result comes from ToString, so callers can keep it
        /// while the shared builder is reused.
        /// </summary>
        public string GetItemSetStatsString(int itemSetTID, int setCnt)
        {
            var itemSetOption = SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>.Ins.GetRecord(itemSetTID, setCnt);
            stringBuilder.Remove(0, stringBuilder.Length);

            if (itemSetOption != null)
            {
                RecItemOptionTable[] optionTable = new RecItemOptionTable[3];

                optionTable[0] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(itemSetOption.Option1);
                optionTable[1] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(itemSetOption.Option2);
                optionTable[2] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(itemSetOption.Option3);

                for (int j = 0; j < 3; ++j)
                {
                    if (optionTable[j] != null)
                    {
                        // Options are formatted against the shown item with the last argument
                        // true, whereas the sub-stat text passes false.
                        stringBuilder.Append(KGlobalData.Ins.GetItemOptionString(selectItemInfo, optionTable[j], true));
                    }
                }

                optionTable = null;
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The slot shows whatever item SetItemInfo stored last, so the coroutines call this after
        /// changing that item's position.
        /// </summary>
        public void UpdateItemSlot()
        {
            itemSlot.SetItemData(selectItemInfo);
        }

        /// <summary>
        /// Recomputes equip, disarm, sell and enchant after an equip change. The item counts as
        /// worn only when the slot for its Kind (costume or normal, by type) holds the same UID;
        /// otherwise the equip button is shown. isAllDisable greys the visible buttons instead of
        /// applying the normal rules. The compound and gem buttons are left as they are.
        /// </summary>
        public void CheckActiveButtons(Shared.ItemInfo itemInfo, bool isAllDisable = false)
        {
            var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

            Shared.ItemInfo equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)itemTable.Kind, itemTable.Type == (int)Shared.eItemType.Costume ? true : false);

            if (equipItemInfo == null || (equipItemInfo != null && equipItemInfo.ItemUID != itemInfo.ItemUID))
            {
                equipBtn.gameObject.SetActive(true);
                disarmBtn.gameObject.SetActive(false);

                if (isAllDisable)
                {
                    equipBtn.isEnabled = false;
                    sellBtn.isEnabled = false;
                    enchantBtn.isEnabled = false;
                }
                else
                {
                    int enchantMax = SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.GetEnchantMax(itemTable.ItemExpGroupID, itemTable.Rare);
                    equipBtn.isEnabled = true;
                    sellBtn.isEnabled = true;

                    // Uses the same level, type 3 and costume limits as SetItemInfo; with
                    // enchantMax 5, enchant is allowed up to level 3.
                    if (itemInfo.ItemLv < enchantMax - 1 && itemTable.Type != 3 && itemTable.Type != (int)Shared.eItemType.Costume)
                    {
                        enchantBtn.isEnabled = true;
                    }
                    else
                    {
                        enchantBtn.isEnabled = false;
                    }
                }
            }
            else
            {
                equipBtn.gameObject.SetActive(false);
                disarmBtn.gameObject.SetActive(true);

                if (isAllDisable)
                {
                    disarmBtn.isEnabled = false;
                }
                else
                {
                    disarmBtn.isEnabled = true;
                }

                sellBtn.isEnabled = false;
                enchantBtn.isEnabled = false;
            }
        }

        /// <summary>
        /// Deactivates all six action buttons. SetItemInfo and CheckActiveButtons reactivate only
        /// equip or disarm; nothing in this class reactivates compound, enchant, gem or sell.
        /// </summary>
        public void HideAllButtons()
        {
            equipBtn.gameObject.SetActive(false);
            disarmBtn.gameObject.SetActive(false);
            compoundBtn.gameObject.SetActive(false);
            enchantBtn.gameObject.SetActive(false);
            jewalEquipBtn.gameObject.SetActive(false);
            sellBtn.gameObject.SetActive(false);
        }

        public void SetLabelColor(UILabel label, string msg, Color color)
        {
            label.text = msg;
            label.color = color;
        }

        /// <summary>
        /// Returns the page to the plain inventory state and clears its stat preview with UID 0
        /// before hiding the panel, which also triggers OnDisable.
        /// </summary>
        public void CloseItemDesc()
        {
            inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
            inventoryPage.UpdateStatus(0, false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Switches the page to combination mode and refreshes its list, then opens the combination
        /// dialog; the dialog callback reads selectItemInfo when it runs.
        /// </summary>
        public void ClickCombination()
        {
            inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_COMBINATION;
            inventoryPage.UpdateInvenItems(false);
            inventoryPage.ClickCombination();

            UIDialog.Action<UIInvenCombinationDesc>((Dialog) =>
            {
                Dialog.SetSlot(selectItemInfo);
            });
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Puts the page in enchant mode, registers the item's UID, then shows the compound popup
        /// initialised with the item before refreshing the list and hiding this panel.
        /// </summary>
        public void ClickEnchant()
        {
            inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_ENCHANT;
            inventoryPage.SetCompoundNothing(Shared.eItemType.Parts);
            inventoryPage.SetCompoundItem(selectItemInfo.ItemUID);

            inventoryPage.CompoundPopup.gameObject.SetActive(true);
            inventoryPage.CompoundPopup.InitEnchant(selectItemInfo);

            inventoryPage.UpdateInvenItems(false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Puts the page in jewel mode and opens the gem screen for the item; nothing happens if no
        /// item is selected.
        /// </summary>
        public void ClickGem()
        {
            if (selectItemInfo != null)
            {
                inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_JEWAL;
                inventoryPage.ShowJewalEquip(selectItemInfo);
                inventoryPage.SetCompoundNothing(Shared.eItemType.JemStone);

                inventoryPage.SetCompoundItem(selectItemInfo.ItemUID);
                inventoryPage.SetCompoundNothing(selectItemInfo.ItemUID, false);

                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only items still in the bag can be sold. The coroutine is started by its name string, so
        /// that string must match the method name.
        /// </summary>
        public void ClickSell()
        {
            if (selectItemInfo != null)
            {
                if (selectItemInfo.EquipPos != (int)Shared.eItemPosition.Inven)
                    return;

                StartCoroutine("SellGemQuation");
            }
        }

        /// <summary>
        /// Anything not in the bag gets a take-off request with its costume flag. Bag items get a
        /// costume or normal equip request for the slot given by Kind. Each request is followed by
        /// the coroutine that waits for its reply.
        /// </summary>
        public void ClickEquip()
        {
            if (selectItemInfo != null)
            {
                var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(selectItemInfo.ItemTID);
                if (selectItemInfo.EquipPos != (int)Shared.eItemPosition.Inven)
                {
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.TakeOffEquipitemReq(
                        Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
                        selectItemInfo.ItemUID,
                        (itemTable.Type == (int)Shared.eItemType.Costume) ? true : false);

                    StartCoroutine("StartTakeoffItem");
                }
                else
                {
                    if (itemTable != null)
                    {
                        if (itemTable.Type == (int)Shared.eItemType.Costume)
                        {
                            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.EquipCostumeItemReq(
                                Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
                                selectItemInfo.ItemUID, itemTable.Kind);

                            StartCoroutine("StartCostumeEquip");
                        }
                        else
                        {
                            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.EquipItemReq(
                                Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
                                selectItemInfo.ItemUID, itemTable.Kind);

                            StartCoroutine("StartEquipItem");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the wait popup, replaces the stub's reply handler, and yields each frame until the
        /// handler moves serverResult off Ready. On success, the new item takes its Kind as
        /// position, any item it replaced goes back to the bag, and then the labels, slot, page
        /// lists and buttons are refreshed. The handler is replaced by assignment, so only the
        /// handler set most recently receives the reply.
        /// </summary>
        private IEnumerator StartEquipItem()
        {
            ServerState serverResult = ServerState.Ready;

            int newEquipUID = 0;
            int oldEquipUID = 0;

            CUIHomeManager.Ins.OpenNetWaitPopup();

            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.EquipItemRet =
                new GameS2C.Stub.EquipItemRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int equitItemUID, int unringItemUID, byte equipPos) =>
                {
                    KErrorCodeMgr.SetErrorCode(errorCode);

                    // errorCode 0 means success; the reply's UIDs are kept for the new item and
                    // for the one it displaced.
                    if (errorCode == 0)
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
                });

            while (serverResult == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverResult == ServerState.Success)
            {
                var newItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(newEquipUID, false);
                var oldItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(oldEquipUID, false);
                var itemtable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(newItem.ItemTID);
                if (itemtable != null)
                {
                    SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Item, EQAimSubCategory.Stage_SingleEnter, newItem.ItemTID);
                }

                newItem.EquipPos = itemtable.Kind;

                if (oldItem != null)
                {
                    oldItem.EquipPos = (int)Shared.eItemPosition.Inven;
                }

                // The model parts change only when no costume is worn in that slot.
                var costumeItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)itemtable.Kind, true);
                if (costumeItem == null)
                {
                    inventoryPage.EquipParts(newItem.ItemTID);
                }

                // Set labels are rebuilt for the newly equipped item, since the count of worn set
                // pieces may have changed.
                SetitemSetStats(newItem);

                UpdateItemSlot();
                inventoryPage.UpdateInvenItems(false);
                inventoryPage.UpdateCharacterEpuipSlot(false);
                inventoryPage.UpdateStatus(0, false);

                CheckActiveButtons(newItem);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
        }

        /// <summary>
        /// Uses the same waiting pattern as StartEquipItem, for costumes. The current costume is
        /// read from the slot before newItem's position is written, and is moved to the bag. Unlike
        /// a normal equip, the model parts are always updated.
        /// </summary>
        private IEnumerator StartCostumeEquip()
        {
            ServerState serverResult = ServerState.Ready;

            int newEquipUID = 0;

            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.EquipCostumeItemRet =
                    new GameS2C.Stub.EquipCostumeItemRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int equipItemUID, byte equipPos) =>
                    {
                        KErrorCodeMgr.SetErrorCode(errorCode);
                        if (errorCode == 0)
                        {
                            serverResult = ServerState.Success;
                            newEquipUID = equipItemUID;
                        }
                        else
                        {
                            serverResult = ServerState.Fail;
                        }

                        return true;
                    });

            while (serverResult == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverResult == ServerState.Success)
            {
                var newItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(newEquipUID, true);
                var itemtable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(newItem.ItemTID);
                if (itemtable != null)
                {
                    SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Item, EQAimSubCategory.Stage_SingleEnter, newItem.ItemTID);
                }

                var oldItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)itemtable.Kind, true);
                if (oldItem != null)
                {
                    oldItem.EquipPos = (int)Shared.eItemPosition.Inven;
                }

                newItem.EquipPos = itemtable.Kind;

                inventoryPage.EquipParts(newItem.ItemTID);
                SetitemSetStats(newItem);

                UpdateItemSlot();
                inventoryPage.UpdateInvenItems(false);
                inventoryPage.UpdateCharacterEpuipSlot(true);
                inventoryPage.UpdateStatus(0, false);

                CheckActiveButtons(newItem);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
        }

        /// <summary>
        /// Waits for the take-off reply, then updates the model from what remains in that slot.
        /// Removing a costume shows the normal item beneath it if one is worn, otherwise it
        /// detaches the parts. Removing a normal item detaches the parts only when no costume is
        /// worn there.
        /// </summary>
        private IEnumerator StartTakeoffItem()
        {
            ServerState serverResult = ServerState.Ready;

            bool resultCostume = false;
            int resultItemUID = 0;

            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.TakeOffEquipitemRet =
                    new GameS2C.Stub.TakeOffEquipitemRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int itemUID, bool isCostume) =>
                    {
                        KErrorCodeMgr.SetErrorCode(errorCode);
                        if (errorCode == 0)
                        {
                            resultCostume = isCostume;
                            resultItemUID = itemUID;
                            serverResult = ServerState.Success;
                        }
                        else
                        {
                            serverResult = ServerState.Fail;
                        }

                        return true;
                    });

            while (serverResult == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverResult == ServerState.Success)
            {
                var takeOffParts = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(resultItemUID, resultCostume);

                Shared.ItemInfo baseParts = null;
                if (resultCostume)
                {
                    //mybag : Costume & Item : cur : Costume
                    //mybag : Remove Costume : load Parts for takeOff Costume
                    baseParts = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)takeOffParts.EquipPos, false);
                    if (baseParts != null)
                    {
                        inventoryPage.EquipParts(baseParts.ItemTID);
                    }
                    else
                    {
                        inventoryPage.DetachParts(takeOffParts);
                        SetitemSetStats(takeOffParts);
                    }
                }
                else
                {
                    //mybag : Costume&&Item : cur : Parts
                    //mybag : Remove Parts : Remain costume
                    baseParts = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)takeOffParts.EquipPos, true);
                    if (baseParts == null)
                    {
                        inventoryPage.DetachParts(takeOffParts);
                    }
                }

                // Reset only after the slot lookups above, because they use the item's old
                // position.
                takeOffParts.EquipPos = (int)Shared.eItemPosition.Inven;

                inventoryPage.UpdateInvenItems(false);
                SetitemSetStats(takeOffParts);
                UpdateItemSlot();

                inventoryPage.UpdateCharacterEpuipSlot(resultCostume);
                inventoryPage.UpdateStatus(resultItemUID, resultCostume);

                CheckActiveButtons(takeOffParts);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
        }

        /// <summary>
        /// Asks before selling. btnKind starts at -1, and the coroutine waits until a callback or
        /// the direct path sets it. Answer 1 continues to the count and confirmation prompts, 2
        /// opens the gem screen, and any other value ends without selling.
        /// </summary>
        private IEnumerator SellGemQuation()
        {
            int btnKind = -1;
            int itemCnt = 0;

            // A hole alone does not trigger the gem warning; one of the two sockets must also hold
            // a value above 0.
            if (selectItemInfo != null && selectItemInfo.HoleCnt > 0
                && (selectItemInfo.Socket1 > 0 || selectItemInfo.Socket2 > 0))
            {
                KMessageBoxUI.ins.ShowGemWarningQuestion((btn) =>
                {
                    btnKind = btn;
                });
            }
            else
            {
                btnKind = 1;
            }

            while (btnKind < 0)
                yield return null;

            if (btnKind == 1)
            {
                var itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(selectItemInfo.ItemTID);

                // Stacks above one ask for a count; a single item sells its stack size. The wait
                // below holds until itemCnt is positive.
                if (selectItemInfo.Stack > 1)
                {
                    KMessageBoxUI.ins.ShowCountPopup(selectItemInfo.Stack, (cnt) =>
                    {
                        itemCnt = cnt;
                    });
                }
                else
                    itemCnt = selectItemInfo.Stack;

                while (itemCnt <= 0)
                    yield return null;

                // Confirming sends one SellItemInfo with the chosen count and the costume flag,
                // then starts SellItem to wait for the reply.
                KMessageBoxUI.ins.ShowItemSellQuestion(selectItemInfo, itemCnt, (bool ok) =>
                {
                    if (ok)
                    {
                        sellItemInfoList.Clear();
                        sellItemInfoList.Add(new Shared.SellItemInfo(selectItemInfo.ItemUID, itemCnt,
                            (itemTable.Type == (int)Shared.eItemType.Costume) ? true : false));

                        Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.SellItemReq(
                            Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
                            sellItemInfoList);

                        StartCoroutine("SellItem");
                    }
                });
            }
            else if (btnKind == 2)
            {
                ClickGem();
            }
        }

        /// <summary>
        /// Waits for the sell reply like the equip coroutines do. On success, the gold total is
        /// shown; when that box is answered, the inventory list is refreshed and the panel closes.
        /// On failure, the message from KErrorCodeMgr is shown.
        /// </summary>
        private IEnumerator SellItem()
        {
            int resultSellToatalGold = 0;
            ServerState serverState = ServerState.Ready;

            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.SellItemRet =
                new GameS2C.Stub.SellItemRetDelegate((Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int sellTotalGold) =>
                    {
                        KErrorCodeMgr.SetErrorCode(errorCode);
                        if (errorCode == 0)
                        {
                            resultSellToatalGold = sellTotalGold;
                            serverState = ServerState.Success;
                        }
                        else
                        {
                            serverState = ServerState.Fail;
                        }

                        return true;
                    });

            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success)
            {
                KMessageBoxUI.ins.ShowItemSellResult(resultSellToatalGold, (bool ok) =>
                {
                    RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(selectItemInfo.ItemTID);
                    inventoryPage.UpdateInvenItems(true);
                    CloseItemDesc();
                });
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }
        }
    }
}
