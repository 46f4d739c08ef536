/*
 * Shows one equipment item or one pet with its two gem sockets, and lets the player pick a
 * socketed gem to view. Both InitItemData overloads store the source, show the matching target
 * slot, and call InitGemHole to fill, empty or lock each socket from the hole count and the socket
 * TIDs. UpdateSlots repeats this from the stored source. GetNullSlot and InsertGem find the first
 * open socket by the same rule. ClickGemSlot fills a shared ItemInfo and asks the active inventory
 * page to describe that gem. ClickClose, which OnDisable also calls, hides the panel and restores
 * that page, using the pages that OnEnable fetched.
 */
using UnityEngine;

using Shared;

namespace LANLETEC
{
	public class UIInvenJewalEquip : UIBaseRoot
	{
        public enum EQUIPTYPE
        {
            ITEM = 0,
            PET,
        }
        UIInventory inventoryPage;
        UIPetInventory petInventoryPage;
        /// <summary>
        /// Only InitItemData sets this, and it decides which source field GetNullSlot, GetHoleCnt
        /// and UpdateSlots read.
        /// </summary>
        EQUIPTYPE equipType = EQUIPTYPE.ITEM;
        ItemInfo sourceItemInfo = null;
        DbPetData sourcePetData = null;
        UILabel itemName;
        UIInvenItemSlot itemSlot;
        UIPetInvnSlot petSlot;
        UIInvenItemSlot[] gemSlots = new UIInvenItemSlot[2];
        UISprite[] gemActive = new UISprite[2];
        /// <summary>
        /// Reused on every gem click: its TID and UID are overwritten, so the description page
        /// always receives this same instance.
        /// </summary>
        ItemInfo selectOutSlot = new ItemInfo();
        /// <summary>
        /// Counts from 1: 1 or 2 for a chosen socket, 0 when nothing is chosen.
        /// </summary>
        byte selectSlotIdx = 0;      // 아무것도 선택안되었을 때.

        public int ItemSlotUID { get { return itemSlot.UID; } }
        public int PetSlotUID { get { return petSlot.UID; } }
        public byte SelectSlotIdx { get { return selectSlotIdx; } }
        public EQUIPTYPE EquipKind { get { return equipType; } }
        public ItemInfo CurrentItmeInfo { get { return sourceItemInfo; } }

        protected override void OnCreate()
        {
            itemName = transform.Find("Camera/view/Anchor_Left/equip_target_name").GetComponent<UILabel>();
            itemSlot = transform.Find("Camera/view/Anchor_Left/equipParts_target_slot").gameObject.AddComponent<UIInvenItemSlot>();
            petSlot = transform.Find("Camera/view/Anchor_Left/equipPet_target_slot").gameObject.AddComponent<UIPetInvnSlot>();

            for (int i = 0; i < gemSlots.Length; ++i)
            {
                // Object names count from 1, so array index 0 is slot_item1; ClickGemSlot maps
                // these names back to its selection index.
                gemSlots[i] = transform.Find(string.Format("Camera/view/Anchor_Left/slot_item{0}", i + 1)).gameObject.AddComponent<UIInvenItemSlot>();
                gemActive[i] = transform.Find(string.Format("Camera/view/Anchor_Left/slotitem_Active{0}", i + 1)).GetComponent<UISprite>();
                SetChildButtonMessage(string.Format("Camera/view/Anchor_Left/slot_item{0}", i + 1), "ClickGemSlot", string.Empty, UIPlaySound.Trigger.OnClick);
                gemSlots[i].NoneSlot();
                gemActive[i].gameObject.SetActive(false);
            }
            SetChildButtonMessage("Camera/view/Anchor_Left/close_btn", "ClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
        }

        protected override void OnEnable()
        {
            inventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMINVEN) as UIInventory;
            petInventoryPage = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory;
        }

        void OnDisable()
        {
            ClickClose();
        }

        public void InitGemHole(int targetUID, int holeCnt, int holeTID1, int holeTID2)
        {
            for (int i = 0; i < gemSlots.Length; ++i)
            {
                // Sockets at or past holeCnt are locked. For example, holeCnt 1 leaves index 0
                // usable and locks index 1.
                if (holeCnt > i)  // hole수.
                {
                    bool isContaintGem = false;
                    int GemTID = 0;
                    // && binds tighter than ||, so each index checks only its own TID; a TID of
                    // zero or less means the socket is empty.
                    if (i == 0 && holeTID1 > 0 || i == 1 && holeTID2 > 0)        // 쥴(보석): TID
                    {
                        isContaintGem = true;
                        if (i == 0)
                            GemTID = holeTID1;
                        else if (i == 1)
                            GemTID = holeTID2;
                    }

                    if (isContaintGem)
                    {
                        ItemInfo itemInfo = new ItemInfo();
                        itemInfo.ItemTID = GemTID;
                        // The slot takes the target's UID, not the gem's, so a UID above zero
                        // marks the socket as filled for GetNullSlot, InsertGem and ClickGemSlot.
                        itemInfo.ItemUID = targetUID;
                        gemSlots[i].SetItemData(itemInfo);
                        itemInfo = null;
                    }
                    else
                    {
                        gemSlots[i].SetLock(false);
                        gemSlots[i].NoneSlot();
                    }
                    
                    gemActive[i].gameObject.SetActive(false);
                }
                else
                {
                    gemSlots[i].SetLock(true);
                    gemActive[i].gameObject.SetActive(false);
                }
            }
        }

        public void InitItemData(ItemInfo itemInfo)
        {
            // The display name comes from the item table record for this TID.
            RecItemTable rec = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

            sourceItemInfo = itemInfo;
            itemName.text = rec.Name;
            equipType = EQUIPTYPE.ITEM;

            // Only one target slot is visible at a time, and the pet overload swaps them back.
            petSlot.gameObject.SetActive(false);
            itemSlot.gameObject.SetActive(true);
            itemSlot.SetItemData(itemInfo);

            InitGemHole(itemInfo.ItemUID, itemInfo.HoleCnt, itemInfo.Socket1, itemInfo.Socket2);
        }

        public void InitItemData(DbPetData dbPetData)
        {
            RecPetTable rec = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);

            sourcePetData = dbPetData;
            equipType = EQUIPTYPE.PET;

            itemSlot.gameObject.SetActive(false);
            petSlot.gameObject.SetActive(true);
            petSlot.SetSlotData(dbPetData);
            itemName.text = rec.Name;

            InitGemHole(dbPetData.PetUID, dbPetData.SocketCnt, dbPetData.Socket1, dbPetData.Socket2);
        }

        /// <summary>
        /// Returns the first socket index with no gem inside the hole count, or -1 if none is open.
        /// For example, with HoleCnt 2 and socket 0 filled, the result is 1.
        /// </summary>
        public int GetNullSlot()
        {
            for (int i = 0; i < gemSlots.Length; ++i)
            {
                if (equipType == EQUIPTYPE.ITEM)
                {
                    if (gemSlots[i].UID <= 0 && sourceItemInfo.HoleCnt > i)
                        return i;
                }
                else
                {
                    if (gemSlots[i].UID <= 0 && sourcePetData.SocketCnt > i)
                        return i;
                }
            }

            return -1;
        }

        public int GetHoleCnt()
        {
            if (equipType == EQUIPTYPE.ITEM)
                return sourceItemInfo.HoleCnt;
            else
                return sourcePetData.SocketCnt;
        }

        /// <summary>
        /// Rebuilds from the stored source object, so the panel shows whatever its fields hold now.
        /// If no source of the current kind was ever set, it does nothing.
        /// </summary>
        public void UpdateSlots()
        {
            if (equipType == EQUIPTYPE.ITEM)
            {
                if (sourceItemInfo != null)
                    InitItemData(sourceItemInfo);
            }
            else
            {
                if (sourcePetData != null)
                    InitItemData(sourcePetData);
            }
        }

        // gemSlots에 장착할 보석을 넣는다
        public bool InsertGem(ItemInfo gemItem)
        {
            // Uses the same first-open rule as GetNullSlot. Only the slot display changes, not the
            // source data, and it returns false when every usable socket holds a gem.
            for (int i = 0; i < gemSlots.Length; ++i)
            {
                if (gemSlots[i].UID <= 0 && GetHoleCnt() > i)
                {
                    gemSlots[i].SetItemData(gemItem);
                    return true;
                }
            }

            return false;
        }

        void OnDestroy()
        {
            gemSlots = null;
            gemActive = null;
            selectOutSlot = null;
        }

        #region Click Event
        public void ClickClose()
        {
            // Hiding the panel also triggers OnDisable, which calls this method, so closing by
            // click or by deactivation both reach the page restoration below.
            gameObject.SetActive(false);
            // Any home state other than the item inventory is treated as the pet inventory.
            if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN)
            {
                inventoryPage.InventroyState = UIInventory.INVENTORYSTATE.STATE_INVENTORY;
                if (inventoryPage.JewalDesc != null && inventoryPage.JewalDesc.gameObject.activeSelf)
                    inventoryPage.JewalDesc.gameObject.SetActive(false);
                inventoryPage.SetCompoundFreeMarkAll();
            }        
            else
            {
                petInventoryPage.ActiveTab(UIPetInventory.TabState.TAB_PET);
                if (petInventoryPage.JewalDesc != null && petInventoryPage.JewalDesc.gameObject.activeSelf)
                    petInventoryPage.JewalDesc.gameObject.SetActive(false);
            }
        }

        public void ClickGemSlot(GameObject obj)
        {
            UIInvenItemSlot slot = obj.GetComponent<UIInvenItemSlot>();

            // Only filled sockets open a description; a click on an empty or locked socket just
            // clears the selection.
            if (slot != null && slot.UID > 0)
            {
                selectOutSlot.ItemTID = slot.TID;
                selectOutSlot.ItemUID = slot.UID;

                if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_ITEMINVEN)
                    inventoryPage.ShowJewalDesc(selectOutSlot, UIInvenJewalDesc.JEWALDESCMODE.OutMode, null);
                else
                    petInventoryPage.ShowJewalDesc(selectOutSlot, UIInvenJewalDesc.JEWALDESCMODE.OutMode, null);

                // The selection index comes from the clicked object's name rather than its array
                // position, which gives 1 for slot_item1 and 2 for slot_item2.
                if (string.Compare("slot_item1", obj.name) == 0)
                    selectSlotIdx = 1;
                else if (string.Compare("slot_item2", obj.name) == 0)
                    selectSlotIdx = 2;
                else
                    selectSlotIdx = 0;
            }
            else
                selectSlotIdx = 0;
        }
        #endregion
    }
}
