/*
 * Builds the item shop's tab panels and their NGUI rows: custom costume sets and their pieces,
 * equipment groups, gamble equipment, ruby gifts and a plain item row. Each panel caches its grid
 * and scroll view in OnCreate. When it is enabled, or once at creation for the gift tab, it
 * destroys the old row components, waits one frame and loads a row prefab from an asset bundle. It
 * then adds one child per shop record, attaches a row component that InitItem fills, and
 * repositions the grid. Rows find the enclosing UIItemShop with GetComponentInParent and hand it
 * their record when bought. In the custom tab, clicking a set row rebuilds the piece grid and
 * moves the highlight through the panel's public methods.
 */
namespace LANLETEC
{
    using ABI;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Custom tab with two grids: set rows for the player's class, and the piece rows of whichever
    /// set is selected.
    /// </summary>
    public class UIItemShopCustom : UIBaseRoot
    {
        private UIItemShop itemShop;
        private UIScrollView setGridScrollView;
        private UIGrid setGrid;
        private UIScrollView onePriceScrollView;
        private UIGrid onePieceGrid;
        /// <summary>
        /// The selected set record, or null when nothing is selected. SetonePieceCustom compares
        /// against its TID to decide whether the piece grid must be rebuilt.
        /// </summary>
        private RecShopTable selectCustomSet;

        //세트 선택시에 칠 수 있는 정보
        public RecShopTable SelectCustomShopTable { set { this.selectCustomSet = value; } }
        /// <summary>
        /// Transform.Find returns null for a missing child, so a prefab without these paths throws
        /// here.
        /// </summary>
        protected override void OnCreate()
        {
            this.setGridScrollView = this.transform.Find("Set").GetComponent<UIScrollView>();
            this.setGrid = this.transform.Find("Set/Grid").GetComponent<UIGrid>();
            this.onePriceScrollView = this.transform.Find("OnePiece").GetComponent<UIScrollView>();
            this.onePieceGrid = this.transform.Find("OnePiece/Grid").GetComponent<UIGrid>();
            // OnEnable reads CurrentTab from this parent shop, so the panel must sit under a
            // UIItemShop.
            this.itemShop = this.gameObject.GetComponentInParent<UIItemShop>();
        }
        protected override void OnEnable()
        {
            // The set grid is built only while the shop's active tab is CUSTOM.
            if (this.itemShop.CurrentTab == SHOP_TAB.CUSTOM)
            {
                // A rebuild happens when no set is selected, or when the stored set belongs to a
                // class other than the player's current one; otherwise the existing rows and
                // selection are kept as they are.
                if (this.selectCustomSet == null || ((this.selectCustomSet != null) && (this.selectCustomSet.Class != KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class)))
                {
                    // Clearing the selection first makes SetSetCustom fall back to the first
                    // record, and lets SetonePieceCustom's TID check accept it.
                    this.selectCustomSet = null;
                    // The string form finds the coroutine by method name, so renaming SetSetCustom
                    // stops this call from finding it, and the compiler gives no error.
                    StartCoroutine("SetSetCustom");
                }
            }
        }
        /// <summary>
        /// Clears the set grid, adds one row per record, then waits for the piece grid of the
        /// default selection before highlighting that selection.
        /// </summary>
        IEnumerator SetSetCustom()
        {
            //리스트 초기화 해주는 부분
            UIItemShopCustomSetItem[] delectSetItems = this.setGrid.GetComponentsInChildren<UIItemShopCustomSetItem>();
            if (delectSetItems != null)
            {
                for (int i = 0; i < delectSetItems.Length; i++)
                {
                    // Unity defers destruction to the end of the frame, so the yield below lets
                    // these rows actually leave the grid before new rows are added and Reposition
                    // runs.
                    UnityEngine.Object.DestroyObject(delectSetItems[i].gameObject);
                    delectSetItems[i] = null;
                }

                // Makes the next scroll view reset go back to the start of the list.
                this.setGridScrollView.relativePositionOnReset = Vector2.zero;
            }
            yield return null;

            // The player's class narrows the records. An empty list makes shopTableList[0] below
            // throw.
            List<RecShopTable> shopTableList = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.CUSTOM, 1, (int)KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);

            for (int i = 0; i < shopTableList.Count; i++)
            {
                UnityEngine.GameObject sourcePrefab;
                //백그라운드 쓰는 것
                if (i == 0)
                {
                    // The first record is built from the background prefab as a
                    // UIItemShopCustomCommonItem, which keeps only the record's TID.
                    sourcePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreCustomBack", false, ".txt") as UnityEngine.GameObject;

                    UnityEngine.GameObject commonItem = NGUITools.AddChild(this.setGrid.gameObject, sourcePrefab);
                    UIItemShopCustomCommonItem customCommon = commonItem.AddComponent<UIItemShopCustomCommonItem>();
                    customCommon.InitItem(shopTableList[i].TID);
                }
                else
                {
                    // Every later record becomes a full set row that shows the costume for its
                    // class.
                    sourcePrefab = ABI.AssetBundleMgr.LoadBundle(
                        "UI/IxroLia/Store/StoreCustomSet", false, ".txt") as UnityEngine.GameObject;

                    UnityEngine.GameObject item = NGUITools.AddChild(
                        this.setGrid.gameObject, sourcePrefab);

                    UIItemShopCustomSetItem customSet = item.AddComponent<UIItemShopCustomSetItem>();
                    customSet.InitItem(shopTableList[i]);
                }
            }
            this.setGrid.Reposition();

            //시작할때 아이템을 자동으로 선택해준다.
            yield return StartCoroutine("SetonePieceCustom", this.selectCustomSet == null ? shopTableList[0] : this.selectCustomSet);

            // Highlights the row whose TID matches the selection; on first open that is the
            // background entry built from record 0.
            SelectCustom(this.selectCustomSet.TID);

            shopTableList.Clear();
            shopTableList = null;
        }
        /// <summary>
        /// Rebuilds the piece grid only when shopTable's TID differs from the current selection. A
        /// record with a positive ItemTID is treated as a set, and any other record as the common
        /// customization list.
        /// </summary>
        IEnumerator SetonePieceCustom(RecShopTable shopTable)
        {
            //선택정보를 갱신해준다.
            if ((this.selectCustomSet == null) || (
                 (this.selectCustomSet != null) && (this.selectCustomSet.TID != shopTable.TID)))
            {
                // The selection is stored before any yield, so a second click on the same row
                // while this runs fails the TID check and does nothing.
                this.selectCustomSet = shopTable;

                // The positive ItemTID is used as the key into ItemSetTable.
                if (shopTable.ItemTID > 0)
                {
                    //세트일 경우
                    RecItemSetTable itemSetTable = SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.GetRecord(shopTable.ItemTID);

                    RemoveCustomItemGrid();
                    // Gives the rows destroyed by RemoveCustomItemGrid a frame to disappear before
                    // new ones are added.
                    yield return null;

                    // A set holds up to four piece TIDs.
                    int[] itemRecordTIDs = new int[]{itemSetTable.ItemTID1,itemSetTable.ItemTID2,itemSetTable.ItemTID3,
                                              itemSetTable.ItemTID4};

                    UnityEngine.GameObject sourcePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreCustom", false, ".txt") as UnityEngine.GameObject;

                    for (int i = 0; i < itemRecordTIDs.Length; i++)
                    {
                        // Empty slots are skipped: a set with TIDs a, b, 0, 0 yields two rows.
                        if (itemRecordTIDs[i] > 0)
                            AddCustomItemGrid(sourcePrefab, itemRecordTIDs[i]);
                    }

                    this.onePieceGrid.Reposition();
                    itemRecordTIDs = null;
                }
                else
                {
                    //맞춤설정으로만 구성된 머리, 얼굴, 피부는
                    List<RecShopTable> commonTables = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.CUSTOM, 14, 9);

                    RemoveCustomItemGrid();
                    yield return null;

                    UnityEngine.GameObject sourcePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreCustom", false, ".txt") as UnityEngine.GameObject;

                    for (int i = 0; i < commonTables.Count; i++)
                    {
                        AddCustomItemGrid(sourcePrefab, commonTables[i].ItemTID);
                    }

                    this.onePieceGrid.Reposition();
                    commonTables.Clear();
                    commonTables = null;
                }
            }
        }
        /// <summary>
        /// Destroys every piece row and resets the scroll target. It does not wait a frame itself,
        /// so callers yield before adding rows.
        /// </summary>
        public void RemoveCustomItemGrid()
        {
            //리스트 초기화 해주는 부분
            UIItemShopCustomItem[] delectSetItems = this.onePieceGrid.GetComponentsInChildren<UIItemShopCustomItem>();
            if (delectSetItems != null)
            {
                for (int i = 0; i < delectSetItems.Length; i++)
                {
                    UnityEngine.Object.DestroyObject(delectSetItems[i].gameObject);
                    delectSetItems[i] = null;
                }

                this.onePriceScrollView.relativePositionOnReset = Vector2.zero;
            }

        }

        /// <summary>
        /// Adds one piece row under the piece grid and fills it from the shop record found by item
        /// TID. Positioning is left to the caller's Reposition.
        /// </summary>
        public void AddCustomItemGrid(UnityEngine.GameObject prefab, int itemTID)
        {
            UnityEngine.GameObject onePiceSrc = NGUITools.AddChild(
                this.onePieceGrid.gameObject, prefab);

            UIItemShopCustomItem onePicsShopItemEquip = onePiceSrc.AddComponent<UIItemShopCustomItem>();

            // This looks the record up by item TID rather than by shop TID, which is why the set
            // branch can pass the raw ItemSetTable TIDs.
            RecShopTable itemRecord = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetItemTIDRecord(itemTID);

            onePicsShopItemEquip.InitItem(itemRecord);
        }
        /// <summary>
        /// Switches the highlight box on for rows whose TID matches and off for the rest. This
        /// includes the background entry, because it derives from the set row type; duplicate TIDs
        /// would all be lit.
        /// </summary>
        public void SelectCustom(int selectTID)
        {
            UIItemShopCustomSetItem[] setItems = this.setGrid.GetComponentsInChildren<UIItemShopCustomSetItem>();

            for (int i = 0; i < setItems.Length; i++)
            {
                if (setItems[i].recShopTable.TID == selectTID)
                {
                    setItems[i].SelectItme(true);
                }
                else
                {
                    setItems[i].SelectItme(false);
                }
            }
        }
    }

    /// <summary>
    /// Background entry that acts as a selectable set row but carries only a TID.
    /// </summary>
    public class UIItemShopCustomCommonItem : UIItemShopCustomSetItem
    {
        /// <summary>
        /// This replaces the base OnCreate without calling it, so only the highlight box, the click
        /// hook and the panel reference are set up; price, soldout, class objects and itemShop stay
        /// unassigned.
        /// </summary>
        protected override void OnCreate()
        {
            this.selectBox = this.transform.Find("choice").GetComponent<UISprite>();
            
            // UIButtonMessage sends ClickSlot to this object on click; ClickSlot is inherited from
            // UIItemShopCustomSetItem.
            UIButtonMessage onClick = this.gameObject.AddComponent<UIButtonMessage>();
            onClick.target = this.gameObject;
            onClick.functionName = "ClickSlot";

            this.itemShopCustomPanel = this.gameObject.GetComponentInParent<UIItemShopCustom>();
        }

        /// <summary>
        /// Creates a blank record on first use and sets only its TID, so every other field keeps
        /// whatever RecShopTable's constructor gives it when ClickSlot passes it on.
        /// </summary>
        public void InitItem(int TID)
        {
            if (this.shopTable == null)
            {
                this.shopTable = new RecShopTable();
            }
            this.shopTable.TID = TID;
            
        }
    }

    /// <summary>
    /// Purchasable piece row shared by the custom shop, which uses RecShopTable, and the guild
    /// shop, which uses RecGuildShopTable with a guild grade limit.
    /// </summary>
    public class UIItemShopCustomItem : UIItemShopItemBase
    {
        private UIItemShop itemShop;
        private UIGuildDetailShop guildShop;
        private UIInvenItemSlot itemSlot;
        private UISprite soldout;
        private UILabel itemName;
        private UILabel itemDesc;
        private RecGuildShopTable guildShopTable;

        private UISprite limitGrade;
        private UILabel limitLevel;

        protected override void OnCreate()
        {
            base.Load(string.Empty);

            this.itemSlot = this.transform.Find("slot_item").gameObject.AddComponent<UIInvenItemSlot>();
            this.soldout = this.transform.Find("soldout").GetComponent<UISprite>();
            this.itemName = this.transform.Find("Item_name").GetComponent<UILabel>();
            this.itemDesc = this.transform.Find("Item_desc").GetComponent<UILabel>();
            // Both parents are looked up; whichever is absent stays null, and ClickBuy uses that
            // to choose where to send the purchase.
            this.itemShop = this.transform.GetComponentInParent<UIItemShop>();
            this.guildShop = this.transform.GetComponentInParent<UIGuildDetailShop>();

            // Only some prefabs have a Limit_Grade child, so limitGrade may stay null, and
            // SetGuildLimit checks for that.
            if (this.transform.Find("Limit_Grade"))
            {
                this.limitGrade = transform.Find("Limit_Grade").GetComponent<UISprite>();
                this.limitLevel = transform.Find("Limit_Grade/Limit_Value").GetComponent<UILabel>();
            }
        }
        public override void InitItem(RecShopTable table)
        {
            this.shopTable = table;
            // SetItemData resets soldout and the event tag, so the event tag is set afterwards;
            // reversing the order would lose EVENT.
            SetItemData(this.shopTable.ItemTID, this.shopTable.Desc);

            this.SetBuyType((SHOP_BUYTYPE)this.shopTable.BuyType);
            this.SetPrice(this.shopTable);

            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.COSTUME))
                this.SetEventTag(EVENTTAG.EVENT);
            else
                this.SetEventTag(EVENTTAG.NONE);
        }
        /// <summary>
        /// Guild version: the price comes from the guild record, and purchase is gated by guild
        /// grade.
        /// </summary>
        public void InitItem(RecGuildShopTable table, int guildLevel)
        {
            this.guildShopTable = table;
            SetItemData(this.guildShopTable.ItemTID, this.guildShopTable.Desc);
            this.SetBuyType((SHOP_BUYTYPE)guildShopTable.BuyType);
            this.SetPrice((SHOP_BUYTYPE)(int)this.guildShopTable.BuyType, (int)this.guildShopTable.PurchasePrice);

            // The limit badge shows when the guild is below the required grade. At guild level 3
            // with grade 5 the badge shows and buying is disabled; at level 5 it is hidden and
            // enabled.
            SetGuildLimit((guildLevel >= table.GuildGrade) ? false : true, table.GuildGrade);
        }

        /// <summary>
        /// Shared fill step: name, description and slot icon come from the item record, and the
        /// soldout and event markers are cleared.
        /// </summary>
        private void SetItemData(int itemTID, string desc)
        {
            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
            this.itemName.text = itemTable.Name;
            this.itemDesc.text = desc;
            this.itemSlot.SetItemData(itemTable);

            this.soldout.gameObject.SetActive(false);
            this.SetEventTag(EVENTTAG.NONE);
        }
        /// <summary>
        /// Does nothing on prefabs without the limit badge. When the badge is shown, the buy button
        /// is disabled to match.
        /// </summary>
        private void SetGuildLimit(bool active, int level)
        {
            if (this.limitGrade)
            {
                this.limitGrade.gameObject.SetActive(active);
                this.limitLevel.text = level.ToString();
                if (this.buyButton)
                {
                    if (active)
                    {
                        this.buyButton.isEnabled = false;
                    }
                    else
                    {
                        this.buyButton.isEnabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// The item shop takes precedence; the guild shop is used only when no UIItemShop parent
        /// was found.
        /// </summary>
        public override void ClickBuy()
        {
            if (this.itemShop)
                this.itemShop.ShowBuyPopup(this.shopTable);
            else
                this.guildShop.ShowGuildItemBuyPopup(this.guildShopTable);
        }
    }

    /// <summary>
    /// Set row that shows the costume preview for one class, its price and a selection box;
    /// clicking it selects the set.
    /// </summary>
    public class UIItemShopCustomSetItem : UIItemShopItemBase
    {
        protected UIItemShop itemShop;
        protected UIItemShopCustom itemShopCustomPanel;

        protected UILabel itemPrice;
        protected UISprite selectBox;
        protected UISprite soldout;
        //클래스 별로 된 개체를 담고 있음.
        protected UnityEngine.GameObject[] classObjects = new UnityEngine.GameObject[5];
        protected override void OnCreate()
        {
            base.Load(string.Empty);

            this.soldout = this.transform.Find("soldout").GetComponent<UISprite>();
            this.itemPrice = this.transform.Find("price").GetComponent<UILabel>();
            this.selectBox = this.transform.Find("choice").GetComponent<UISprite>();
            this.classObjects[1] = this.transform.Find("Warrior").gameObject;
            this.classObjects[2] = this.transform.Find("Wizard").gameObject;
            this.classObjects[3] = this.transform.Find("Archer").gameObject;
            this.classObjects[4] = this.transform.Find("Assassin").gameObject;

            UIButtonMessage onClick = this.gameObject.AddComponent<UIButtonMessage>();
            onClick.target = this.gameObject;
            onClick.functionName = "ClickSlot";

            this.itemShop = this.transform.GetComponentInParent<UIItemShop>();
            this.itemShopCustomPanel = this.gameObject.GetComponentInParent<UIItemShopCustom>();
        }

        /// <summary>
        /// Shows only the class child whose index equals the record's Class. For Class 3, only
        /// Archer is shown, with its Clothes sprite taken from the set record; a Class outside 1 to
        /// 4 hides all of them.
        /// </summary>
        public override void InitItem(RecShopTable table)
        {
            this.shopTable = table;

            for (int i = 0; i < classObjects.Length; i++)
            {
                if (this.classObjects[i] != null)
                {
                    //옷이 없을때 UI가 깨짐
                    if (i == this.shopTable.Class)
                    {
                        RecItemSetTable itemSetTable = SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.GetRecord(this.shopTable.ItemTID);
                        this.classObjects[i].gameObject.SetActive(true);
                        this.classObjects[i].transform.Find("Clothes").GetComponent<UISprite>().spriteName = itemSetTable.Img_Clothes;

                        // The Label child is optional, so its text is set only when it exists.
                        if (this.classObjects[i].transform.Find("Label"))
                        {
                            this.classObjects[i].transform.Find("Label").GetComponent<UILabel>().text = table.Desc;
                        }
                    }
                    else
                    {
                        this.classObjects[i].gameObject.SetActive(false);
                    }
                }
            }

            // Clears the shared StringBuilder before writing the price, so no text from an earlier
            // use remains.
            this.stringBuilder.Remove(0, this.stringBuilder.Length);
            this.stringBuilder.Append(table.PurchasePrice);
            this.itemPrice.text = this.stringBuilder.ToString();

            // Rows start unselected; SelectCustom turns the box on afterwards.
            this.selectBox.gameObject.SetActive(false);
            this.soldout.gameObject.SetActive(false);

            this.SetPrice(this.shopTable);

            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.COSTUME))
                this.SetEventTag(EVENTTAG.EVENT);
            else
                this.SetEventTag(EVENTTAG.NONE);
        }
        public void SelectItme(bool bSelect)
        {
            this.selectBox.gameObject.SetActive(bSelect);
        }

        /// <summary>
        /// The coroutine must start first. It runs to its first yield at once, compares against the
        /// old selection and stores the new one; setting SelectCustomShopTable first would make the
        /// TIDs match and skip the rebuild.
        /// </summary>
        public void ClickSlot()
        {
            this.itemShopCustomPanel.StartCoroutine("SetonePieceCustom", this.shopTable);
            this.itemShopCustomPanel.SelectCustomShopTable = this.shopTable;
            this.itemShopCustomPanel.SelectCustom(this.shopTable.TID);
        }
        public override void ClickBuy()
        {
            this.itemShop.ShowBuyPopup(this.shopTable);
        }
    }

	/// <summary>
	/// Equipment group tab; unlike the custom and gamble tabs, it rebuilds its rows on every
	/// enable.
	/// </summary>
	public class UIItemShopEquipGroup : UIBaseRoot
	{
		private UIItemShop itemShop;
		private UIScrollView scrollView;
		private UIGrid grid;
		
		protected override void OnCreate()
		{
			this.scrollView = this.gameObject.GetComponent<UIScrollView>();
			this.grid = this.transform.Find("Grid").GetComponent<UIGrid>();
			this.itemShop = this.gameObject.GetComponentInParent<UIItemShop>();
		}

		protected override void OnEnable()
		{
			StartCoroutine("StartSetItemGroup");
		}

		IEnumerator StartSetItemGroup()
		{
			// GetComponentsInChildren returns an empty array when nothing matches, so the loop
			// then does nothing.
			UIItemShopEquipGroupItem[] delectItems = this.grid.GetComponentsInChildren<UIItemShopEquipGroupItem>();
			for (int i = 0; i < delectItems.Length; i++)
			{
				UnityEngine.Object.DestroyObject(delectItems[i].gameObject);
				delectItems[i] = null;
			}
			this.scrollView.relativePositionOnReset = Vector2.zero;
			yield return null;
			
			UnityEngine.GameObject resourcePerfab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_EquipGroup", false, ".txt") as UnityEngine.GameObject;
			// Records for the equipment group tab, narrowed by the player's class.
			List<RecShopTable> items = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.EQUIPGROUP, (int)KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);
			
			for (int i = 0; i < items.Count; i++)
			{
				UnityEngine.GameObject item = NGUITools.AddChild(this.grid.gameObject, resourcePerfab);
				UIItemShopEquipGroupItem ItemShopItemEquip = item.AddComponent<UIItemShopEquipGroupItem>();
				// Renames the instance to the prefab's name, dropping the suffix that
				// instantiation adds.
				item.name = resourcePerfab.name;
				ItemShopItemEquip.InitItem(items[i]);
			}
			this.grid.Reposition();
			
			items.Clear();
			items = null;
		}
	}
	
	/// <summary>
	/// Equipment group row that shows one of three category icons plus the price.
	/// </summary>
	public class UIItemShopEquipGroupItem : UIItemShopItemBase
	{
		private UIItemShop itemShop;
		private UnityEngine.GameObject weaponOBJ;
		private UnityEngine.GameObject armorOBJ;
		private UnityEngine.GameObject accesaryOBJ;
		
		/// <summary>
		/// All three icons start hidden so that InitItem can switch on exactly one.
		/// </summary>
		protected override void OnCreate()
		{
			base.Load("");
			
			this.weaponOBJ = this.transform.Find("Weapon").gameObject;
			this.weaponOBJ.SetActive(false);
			this.armorOBJ = this.transform.Find("Armor").gameObject;
			this.armorOBJ.SetActive(false);
			this.accesaryOBJ = this.transform.Find("Accesary").gameObject;
			this.accesaryOBJ.SetActive(false);
			this.itemShop = this.gameObject.GetComponentInParent<UIItemShop>();
		}
		
		public void InitItem(RecShopTable table)
		{
			this.shopTable = table;
			
			// Category 1 shows the weapon icon, 2 the armor icon, and any other value the
			// accessory icon.
			if (this.shopTable.Category == 1)
			{
				this.weaponOBJ.SetActive(true);
			}
			else if (this.shopTable.Category == 2)
			{
				this.armorOBJ.SetActive(true);
			}
			else
			{
				this.accesaryOBJ.SetActive(true);
			}
			
			this.SetPrice(this.shopTable);
			
			if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.EQUIP_GROUP))
				this.SetEventTag(EVENTTAG.EVENT);
			else
				this.SetEventTag(EVENTTAG.NONE);
		}
		public override void ClickBuy()
		{
			this.itemShop.ShowBuyPopup(this.shopTable);
		}
	}
	
	/// <summary>
	/// Gamble equipment tab; it rebuilds only when the cached class is unset or differs from the
	/// player's class.
	/// </summary>
	public class UIItemShopGamble : UIBaseRoot
	{
		private UIItemShop itemShop;
		/// <summary>
		/// The class of the last built list; zero means not built yet.
		/// </summary>
		private byte itemClass;
		private UIScrollView scrollView;
		private UIGrid grid;
		
		protected override void OnCreate()
		{
			this.scrollView = this.gameObject.GetComponent<UIScrollView>();
			this.grid = this.transform.Find("Grid").GetComponent<UIGrid>();
			this.itemShop = this.gameObject.GetComponentInParent<UIItemShop>();
			
			this.itemClass = 0;
		}

		protected override void OnEnable()
		{
			if ((this.itemClass <= 0) || (this.itemClass != KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class))
				StartCoroutine("StartSetItemEquip");
		}

		IEnumerator StartSetItemEquip()
		{
			UIItemShopGambleItem[] delectItems = this.grid.GetComponentsInChildren<UIItemShopGambleItem>();
			if (delectItems != null)
			{
				for (int i = 0; i < delectItems.Length; i++)
				{
					UnityEngine.Object.DestroyObject(delectItems[i].gameObject);
					delectItems[i] = null;
				}
				this.scrollView.relativePositionOnReset = Vector2.zero;
			}
			yield return null;
			
			UnityEngine.GameObject resourcePerfab = ABI.AssetBundleMgr.LoadBundle(
				"UI/IxroLia/Store/StoreItem_Equip", false,  ".txt") as UnityEngine.GameObject;

			List<RecShopTable> items = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.EQUIP, (int)KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);

			for (int i = 0; i < items.Count; i++)
			{
				UnityEngine.GameObject item = NGUITools.AddChild(
					this.grid.gameObject, resourcePerfab);

				UIItemShopGambleItem ItemShopItemEquip = item.AddComponent<UIItemShopGambleItem>();
				item.name = resourcePerfab.name;
				ItemShopItemEquip.InitItem(items[i]);
				// The last record's Class wins. With an empty list it keeps its old value, so an
				// empty first build repeats on every enable.
				this.itemClass = items[i].Class;
			}
			this.grid.Reposition();

			items.Clear();
			items = null;
			
			yield return null;
		}
	}

	/// <summary>
	/// Gamble row that shows the icon matching its category, with its buy type and price.
	/// </summary>
	public class UIItemShopGambleItem : UIItemShopItemBase
	{
		private UIItemShop itemShop;
		/// <summary>
		/// Category codes matched against RecShopTable.Category in InitItem.
		/// </summary>
		public enum SHOP_CATEGORY: int
		{
			RARE_WEAPOON			= 1,
			RARE_ARMOR				= 2,
			RARE_ACCESSORY			= 3,
			NORMAL_WEAPON			= 11,
			NORMAL_ARMOR			= 12,
			NORMAL_ARMOR_FRIEND		= 99
		}
		/// <summary>
		/// Maps each category code to its icon child. A category missing here leaves every icon
		/// hidden.
		/// </summary>
		private Dictionary<int, UnityEngine.GameObject> categoryItem = new Dictionary<int, UnityEngine.GameObject>();
		
		public RecShopTable ShopTable { get { return this.shopTable; } }

		protected override void OnCreate()
		{
			base.Load("Item_Equip/");
				
			// Dictionary.Add throws on a duplicate key, so OnCreate can fill this only once per
			// instance.
			this.categoryItem.Add((int)SHOP_CATEGORY.RARE_WEAPOON, this.transform.Find("Item_Equip/Weapon_Rare").gameObject);
			this.categoryItem.Add((int)SHOP_CATEGORY.RARE_ARMOR, this.transform.Find("Item_Equip/Armor_Rare").gameObject);
			this.categoryItem.Add((int)SHOP_CATEGORY.RARE_ACCESSORY, this.transform.Find("Item_Equip/Accessory_Rare").gameObject);
			this.categoryItem.Add((int)SHOP_CATEGORY.NORMAL_WEAPON, this.transform.Find("Item_Equip/Weapon_Normal").gameObject);
			this.categoryItem.Add((int)SHOP_CATEGORY.NORMAL_ARMOR, this.transform.Find("Item_Equip/Armor_Normal").gameObject);
			this.categoryItem.Add((int)SHOP_CATEGORY.NORMAL_ARMOR_FRIEND, this.transform.Find("Item_Equip/Armor_Friend").gameObject);
			
			this.itemShop = this.transform.GetComponentInParent<UIItemShop>();
		}

		public override void InitItem(RecShopTable table)
		{
			this.shopTable = table;
			
			// Exactly one icon is active afterwards when the category is known, because every
			// other entry is explicitly deactivated.
			foreach (KeyValuePair<int, UnityEngine.GameObject> item in this.categoryItem)
			{
				if (item.Key == this.shopTable.Category)
				{
					item.Value.gameObject.SetActive(true);
				}
				else
				{
					item.Value.gameObject.SetActive(false);
				}
			}	
			
			this.SetBuyType((SHOP_BUYTYPE)this.shopTable.BuyType);
			this.SetPrice(this.shopTable);
			
			if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.EQUIP))
				this.SetEventTag(EVENTTAG.EVENT);
			else
				this.SetEventTag(EVENTTAG.NONE);
		}
		public override void ClickBuy()
		{
			this.itemShop.ShowBuyPopup(this.shopTable);
		}
	}

    /// <summary>
    /// Ruby gift tab; the rows are built once in OnCreate, and enabling only resets the scroll
    /// position.
    /// </summary>
    public class UIItemShopGift : UIBaseRoot
    {
        private UIScrollView rubyScrollView;
        private UIGrid rubyGrid;

        protected override void OnCreate()
        {
            this.rubyGrid = this.transform.Find("Ruby/Grid").GetComponent<UIGrid>();

            // A fixed query of gift records; this list is not narrowed by class.
            List<RecShopTable> rubyTables = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.GIFT, 1, 9);
            UnityEngine.GameObject sourcePrefab = ABI.AssetBundleMgr.LoadBundle(
                "UI/IxroLia/Store/StoreItem_RubyGift", false, ".txt") as UnityEngine.GameObject;
            for (int i = 0; i < rubyTables.Count; i++)
            {
                UnityEngine.GameObject item = NGUITools.AddChild(this.rubyGrid.gameObject, sourcePrefab);
                UIItemShopGiftItem itemShopItemRuby = item.AddComponent<UIItemShopGiftItem>();
                itemShopItemRuby.InitItem(rubyTables[i]);
            }
        }
        /// <summary>
        /// The scroll view is looked up above the grid after creation, and until then OnEnable
        /// skips the reset through its null check.
        /// </summary>
        protected override void OnStart()
        {
            this.rubyScrollView = this.rubyGrid.GetComponentInParent<UIScrollView>();
        }

        protected override void OnEnable()
        {
            if (this.rubyScrollView)
            {
                this.rubyScrollView.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Gift row that adds a label for the ruby amount on top of the currency row behaviour.
    /// </summary>
    public class UIItemShopGiftItem : UIItemShopCurrencyItem
    {
        protected UILabel friendValue;
        
        protected override void OnCreate()
        {
            base.OnCreate();

            this.friendValue = this.transform.Find("Item/Item_desc").GetComponent<UILabel>();
        }

        /// <summary>
        /// The item record is read for the amount. The event tag is set after base.InitItem so that
        /// the gift event decides it last.
        /// </summary>
        public override void InitItem(RecShopTable table)
        {
            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(table.ItemTID);

            base.InitItem(table);
            
            // n0 adds group separators with no decimals, so a Count of 12000 shows as 12,000 in a
            // culture using commas, inside an NGUI colour tag.
            this.friendValue.text = string.Format("[FFE08C]{0:n0}[-]", itemTable.Count);

            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.RUBY_GIFT))
                this.SetEventTag(EVENTTAG.EVENT);
            else
                this.SetEventTag(EVENTTAG.NONE);
        }

        /// <summary>
        /// Guests first get a popup: choice 1 opens the account-link popup, choice 2 continues to
        /// the friend list, and any other choice does nothing. Other players go straight to the
        /// friend list.
        /// </summary>
        public override void ClickBuy()
        {
            if (KGlobalData.Ins.IsGuestLogin)
                KMessageBoxUI.ins.ShowGuestAccountPopup(delegate(int idx)
                {
                    if (idx == 1)
                    {
                        UnityEngine.Object source = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Option/GuestToSNSPopup", false, ".txt");
                        // The popup is instantiated without a parent and gets its behaviour
                        // component added right after.
                        UnityEngine.GameObject newObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(source);
                        newObj.AddComponent<UIGuestToSNSPopup>();
                    }
                    else if (idx == 2)
                    {
                        base.itemShop.ShowGiftFriendList(base.shopTable);
                    }
                });
            else
                base.itemShop.ShowGiftFriendList(base.shopTable);
        }
    }

     /// <summary>
     /// Simple row showing one item's slot icon and name from an item record.
     /// </summary>
     public class UIItemShopGroupItem : UIBaseRoot
    {
        private UIInvenItemSlot itemSlot;
        private UILabel itemName;

        protected override void OnCreate()
        {
            this.itemSlot = this.transform.Find("Inventory_ItemSlot").gameObject.AddComponent<UIInvenItemSlot>();
            this.itemName = this.transform.Find("Item_name").GetComponent<UILabel>();
        }

        public void InitItem(RecItemTable itemTable)
        {
            this.itemSlot.SetItemData(itemTable);
            this.itemName.text = itemTable.Name;
        }
     }
}
