/*
 * Draws one inventory slot. It finds its child widgets once in OnCreate, most of them optional. It
 * then fills them either from an owned item instance or from a bare item-table record, or clears
 * them to an empty state. Both fill paths set the inherited UID and TID, the icon, the grade frame
 * (skipped for gems), the enchant text, the count and the equip and gem indicators, then hide all
 * marks. NoneSlot is the common reset, used at creation, on null input and when the slot is
 * locked. Callers can then toggle the lock overlay, the NonEquip mark and the three compound marks
 * one at a time.
 */
using UnityEngine;
using System.Collections;
using Shared;

namespace LANLETEC
{
    public class UIInvenItemSlot : UIBaseInvenSlot
    {
        private UISprite itemSlot = null;
        private string itemSlotOriginName = null;
        private UILabel itemSlotLabel = null;

        private UILabel enchantLevel = null;
        private UILabel itemCount = null;
        private UISprite itemEquip = null;

        private UISprite itemIcon = null;
        private UISprite itemGrade = null;
        private UILabel itemGradeLabel = null;

        private UIItemSlotGemGroup gemGroup = null;

        private UISprite nonEquipMark = null;
        private UISprite compoundTargetMark = null;
        private UISprite compoundNothingMark = null;
        private UISprite compoundSourceMark = null;

        private GameObject lockGroup = null;

        /// <summary>
        /// Frame sprites indexed by grade through SetGrade: index 0 is the gear box and 1 to 5 are
        /// the icon boxes; an index of 6 or more has no entry.
        /// </summary>
        private string[] ItemGradeSpriteName =
        {
            "ItemBox_gear",
	        "IconBox_common",
            "IconBox_uncommon",
            "IconBox_rare",
            "IconBox_epic",
            "IconBox_legendary"
        };

        /// <summary>
        /// True only while the compound-source mark exists and is itself active; a slot built
        /// without that child always reports false.
        /// </summary>
        public bool ISCompoundMark
        {
            get
            {
                if(compoundSourceMark == null)
                    return false;

                return compoundSourceMark.gameObject.activeSelf;
            }
        }
        protected override void OnCreate()
        {
            itemSlot = transform.Find("Unlock/Item_Slot").GetComponent<UISprite>();
            // Captured before any SetGrade call, so that SetGrade(-1) can restore the prefab's own
            // frame sprite.
            itemSlotOriginName = itemSlot.spriteName;

            // Every child except Item_Slot and Item_icon is optional; a missing one stays null,
            // and each setter checks for it before use.
            if (transform.Find("Unlock/Item_Slot/Label"))
            {
                itemSlotLabel = transform.Find("Unlock/Item_Slot/Label").GetComponent<UILabel>();
            }

            if (transform.Find("Unlock/EnchantValue") != null)
            {
                enchantLevel = transform.Find("Unlock/EnchantValue").GetComponent<UILabel>();
            }
			itemIcon = transform.Find("Unlock/Item_icon").GetComponent<UISprite>();
            if (transform.Find("Unlock/Equiped") != null)
            {
                itemEquip = transform.Find("Unlock/Equiped").GetComponent<UISprite>();
            }
            if (transform.Find("Unlock/Item_Count") != null)
            {
                itemCount = transform.Find("Unlock/Item_Count").GetComponent<UILabel>();
                itemCount.gameObject.SetActive(false);

            }

            if (transform.Find("Unlock/Gem") != null)
            {
                // The gem group is added as a component at runtime rather than found, set up with
                // two hole names and started with a null item.
                gemGroup = transform.Find("Unlock/Gem").gameObject.AddComponent<UIItemSlotGemGroup>();
                gemGroup.InitGemGroup(new string[] { "Slot1", "Slot2" });
                gemGroup.ActiveHole(null);
            }

            if (transform.Find("Unlock/NonEquip") != null)
            {
                nonEquipMark = transform.Find("Unlock/NonEquip").GetComponent<UISprite>();
                nonEquipMark.gameObject.SetActive(false);
            }


            if (transform.Find("Unlock/CompoundTarget") != null)
            {
                compoundTargetMark = transform.Find("Unlock/CompoundTarget").GetComponent<UISprite>();
                compoundTargetMark.gameObject.SetActive(false);
            }


            if (transform.Find("Unlock/CompoundSource") != null)
            {
                compoundSourceMark = transform.Find("Unlock/CompoundSource").GetComponent<UISprite>();
                compoundSourceMark.gameObject.SetActive(false);
            }

            if (transform.Find("Unlock/CompoundNothing") != null)
            {
                compoundNothingMark = transform.Find("Unlock/CompoundNothing").GetComponent<UISprite>();
                compoundNothingMark.gameObject.SetActive(false);
            }

            if (transform.Find("Unlock/Grade") != null)
            {
                itemGrade = transform.Find("Unlock/Grade").GetComponent<UISprite>();
                // The Value label is assumed to exist whenever Grade does.
                itemGradeLabel = transform.Find("Unlock/Grade/Value").GetComponent<UILabel>();
            }
            if(transform.Find("Lock") != null)
            {
                lockGroup = transform.Find("Lock").gameObject;
                lockGroup.gameObject.SetActive(false);
            }

            itemUID = 0;
            itemTID = 0;

            // Creation ends in the empty state, so the slot shows nothing until SetItemData is
            // called.
            NoneSlot();            
        }

        /// <summary>
        /// Fills the slot from an owned item; a null item falls back to NoneSlot. The table record
        /// is looked up by the item's TID to get its type, icon, rarity and class.
        /// </summary>
        public void SetItemData(ItemInfo item)
        {
            if(null != item)
            {
                RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(item.ItemTID);

                itemUID = item.ItemUID;
				itemTID = item.ItemTID;

				// Clears any lock overlay first; SetLock(false) never calls NoneSlot, so it cannot
				// wipe the values set below.
				SetLock(false);

                // Skill-stone packages show no enchant text; for other items the level goes
                // through SetEnchantLevel, where level 0 is hidden.
                if (itemTable.Type == (int)KItemData.ITEM_TYPE.PCKG_SKILL_STONE)
                    SetEnchantLevel(string.Empty);
                else
                    SetEnchantLevel(item.ItemLv.ToString());

                SetItemIcon(itemTable.ItemIcon);
                // Gems skip SetGrade, so the frame keeps whatever sprite it had before this call.
                if (itemTable.Type != (int)KItemData.ITEM_TYPE.PCKG_GEM)
                {
                    SetGrade(itemTable.Rare);
                }

                if (itemEquip)
                {
                    // The equipped mark shows whenever EquipPos is anything other than NONE.
                    itemEquip.gameObject.SetActive((item.EquipPos == (int)KEquipData.EQUIP_POS.NONE) ? false : true);
                }

                if (itemCount)
                {
                    // A stack of 1 hides the count, so only stacks of 2 or more show a number, for
                    // example 5.
                    if (item.Stack > 1)
                    {
                        itemCount.gameObject.SetActive(true);
                        itemCount.text = item.Stack.ToString();
                    }
                    else
                    {
                        itemCount.gameObject.SetActive(false);
                    }
                }

                // Only table type 1 shows the grade badge, with the Rare value as its text; every
                // other type hides it.
                if (itemTable.Type == 1)
                {
                    if (itemGrade != null)
                    {
                        if (!itemGrade.gameObject.activeSelf)
                        {
                            itemGrade.gameObject.SetActive(true);
                        }

                        itemGradeLabel.text = itemTable.Rare.ToString();
                    }
                }
                else
                {
                    if (itemGrade != null)
                    {
                        if (itemGrade.gameObject.activeSelf)
                        {
                            itemGrade.gameObject.SetActive(false);
                        }
                    }
                }

				if(itemTable.Class == KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class ||
					itemTable.Class == KPlayerCharacter.CLASS_PUBLIC)
				{
					SetNonEquip(false);
				}
				else
				{
					SetNonEquip(true);
				}
                // The empty-slot label is hidden while an item is shown; NoneSlot shows it again.
                if (itemSlotLabel)
                {
                    itemSlotLabel.gameObject.SetActive(false);
                }

                if(gemGroup)
                {
                    // Passes this instance to the gem group, whereas the table-only overload
                    // passes null.
                    gemGroup.ActiveHole(item);
                }

                CheckMarkAllHide();
            }
            else
            {
                NoneSlot();
            }
        }

		/// <summary>
		/// The count is shown only above 1; SetItemCount reactivates the label that the call above
		/// has just hidden.
		/// </summary>
		public void SetItemData(RecItemTable itemTable, int itemCount)
		{
			SetItemData(itemTable);
			if(itemCount > 1)
				SetItemCount(itemCount);
		}
        
        /// <summary>
        /// Fills the slot from a table record alone: UID stays 0, and the enchant text, equip mark,
        /// count, gem holes and grade badge are all hidden.
        /// </summary>
        public void SetItemData(RecItemTable itemTable)
        {
            if(itemTable != null)
            {
				itemUID = 0;
                itemTID = itemTable.TID;

				SetLock(false);

                SetEnchantLevel(string.Empty);
                SetItemIcon(itemTable.ItemIcon);
                if (itemTable.Type != (int)KItemData.ITEM_TYPE.PCKG_GEM)
                {
                    SetGrade(itemTable.Rare);
                }

                if (itemEquip)
                {
                    itemEquip.gameObject.SetActive(false);
                }

                if (itemCount)
                {
                    itemCount.gameObject.SetActive(false);
                }

                if (itemSlotLabel)
                {
                    itemSlotLabel.gameObject.SetActive(false);
                }

				if(gemGroup)
				{
					gemGroup.ActiveHole(null);
				}

                if (itemGrade != null)
                {
                    if (itemGrade.gameObject.activeSelf)
                    {
                        itemGrade.gameObject.SetActive(false);
                    }
                }
                CheckMarkAllHide();
            }
            else
            {
                NoneSlot();
            }
        }

        /// <summary>
        /// Sets a sprite on the named child through the base class, and activates that child only
        /// when a sprite comes back.
        /// </summary>
        public void SetBoxData(string spriteName, string iconName)
        {
            UISprite img = SetChildSpriteName(spriteName, iconName);
            if(img != null)
            {
                SetActive(spriteName, true);
            }
        }

		/// <summary>
		/// Resets the slot to empty: both IDs go to 0, the icon and enchant text are hidden,
		/// SetGrade(-1) restores the original frame, and the placeholder label becomes visible.
		/// </summary>
		public void NoneSlot()
		{
			itemUID = 0;
			itemTID = 0;

			SetEnchantLevel(string.Empty);
			SetItemIcon(string.Empty);
			SetGrade(-1);
			if(itemEquip)
			{
				itemEquip.gameObject.SetActive(false);
			}

			if(itemCount)
			{
				itemCount.gameObject.SetActive(false);
			}
            CheckMarkAllHide();
			if(itemSlotLabel)
			{
				itemSlotLabel.gameObject.SetActive(true);
			}

			if (itemGrade != null)
			{
				if (itemGrade.gameObject.activeSelf)
				{
					itemGrade.gameObject.SetActive(false);
				}
			}

			if(gemGroup)
			{
				gemGroup.ActiveHole(null);
			}
		}

        /// <summary>
        /// Hides the NonEquip mark and all three compound marks; both fill paths end here, so
        /// callers must set marks again after every fill.
        /// </summary>
        public void CheckMarkAllHide()
        {
            if (nonEquipMark)
            {
                nonEquipMark.gameObject.SetActive(false);
            }
            if (compoundTargetMark)
            {
                compoundTargetMark.gameObject.SetActive(false);
            }
            if (compoundSourceMark)
            {
                compoundSourceMark.gameObject.SetActive(false);
            }
            if (compoundNothingMark)
            {
                compoundNothingMark.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the count as a fraction, for example 3 of 10 reads 3/10, activating the label if
        /// needed.
        /// </summary>
        public void SetItemCount(int curCnt, int maxCnt)
        {
            if (itemCount)
            {
                if (!itemCount.gameObject.activeSelf)
                {
                    itemCount.gameObject.SetActive(true);
                }
                itemCount.text = string.Format("{0}/{1}", curCnt, maxCnt);
            }
        }

		/// <summary>
		/// Plain-number count with no threshold, so 1 or 0 is shown too.
		/// </summary>
		public void SetItemCount(int cnt)
		{
			if(itemCount)
			{
				if(!itemCount.gameObject.activeSelf)
				{
					itemCount.gameObject.SetActive(true);
				}
				itemCount.text = cnt.ToString();
			}
		}

        public void SetEnchantLevel(string level)
        {
            if (enchantLevel == null) return;

            // Both empty text and the exact string "0" hide the label; "3" is shown as +3.
            if (string.IsNullOrEmpty(level) || string.Compare(level, "0") == 0)
            {
                enchantLevel.gameObject.SetActive(false);
            }
            else
            {
                enchantLevel.gameObject.SetActive(true);
                enchantLevel.text = string.Format("+{0}", level);
            }
        }

		/// <summary>
		/// itemIcon is required from OnCreate and is not null-checked here; an empty name hides the
		/// icon rather than clearing its sprite.
		/// </summary>
		public void SetItemIcon(string iconName)
		{
			if(string.IsNullOrEmpty(iconName) == false)
			{
				itemIcon.gameObject.SetActive(true);
				itemIcon.spriteName = iconName;
			}
			else
			{
				itemIcon.gameObject.SetActive(false);
			}
		}
		
		public void SetItemIconColor(Color kColor)
		{
			if(itemIcon != null)
			{
				itemIcon.color = kColor;
			}
		}


        /// <summary>
        /// A negative index restores the prefab frame; otherwise the index must be 0 to 5 for
        /// ItemGradeSpriteName, for example 4 gives IconBox_epic. The frame is reactivated in
        /// either case.
        /// </summary>
        public void SetGrade(int gradeIdx)
        {
			if(gradeIdx < 0)
			{
				itemSlot.spriteName = itemSlotOriginName;
				
			}
			else
			{
				itemSlot.spriteName = ItemGradeSpriteName[gradeIdx];
			}

			itemSlot.gameObject.SetActive(true);
        }

		/// <summary>
		/// Without a Lock child this does nothing, not even the reset; with one, locking also
		/// empties the slot through NoneSlot.
		/// </summary>
		public void SetLock(bool slotLock)
		{
			if(lockGroup)
			{
				lockGroup.gameObject.SetActive(slotLock);
				if(slotLock)
				{
					NoneSlot();
				}
			}
		}
		
		/// <summary>
		/// Passing true shows the NonEquip mark and false hides it; without that child nothing
		/// happens.
		/// </summary>
		public void SetNonEquip(bool equip)
		{
			if (nonEquipMark)
			{
				nonEquipMark.gameObject.SetActive(equip);
			}
		}

        /// <summary>
        /// Each compound toggle affects only its own mark and does nothing when the slot was built
        /// without that child.
        /// </summary>
        public void CompoundTargetMark(bool mark)
        {
            if (compoundTargetMark)
            {
                compoundTargetMark.gameObject.SetActive(mark);
            }
        }
        public void CompoundSourceMark(bool mark)
        {
            if (compoundSourceMark)
            {
                compoundSourceMark.gameObject.SetActive(mark);
            }
        }
        public void CompoundNothingMark(bool mark)
        {
            if (compoundNothingMark)
            {
                compoundNothingMark.gameObject.SetActive(mark);
            }
        }
    }
}
