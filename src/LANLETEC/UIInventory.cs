/*
 * Runs the inventory screen, which has a character panel of equipped slots and stat rows and a
 * scrolling grid of owned items. OnCreate finds child widgets by path, wires their button messages
 * to this class's handlers and attaches slot and status components. OnEnable sorts the item list,
 * refreshes the equipped slots and starts a coroutine that fills the grid one frame later and sets
 * isReady, which the tab handlers wait for. A click on a grid slot is routed by the multi-select
 * mode and by InventroyState to a description popup, enchant material picking, gem socketing,
 * combination or sell selection. Sell selection gathers up to ten entries, sends one request and
 * waits in a coroutine for the reply callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
	/// <summary>
	/// Screen controller built on UIInventoryBase, extending its DisableAllPopup. Popups are
	/// created lazily from asset bundles, so each field that refers to a popup may be null and is
	/// null-checked before use.
	/// </summary>
	public class UIInventory : UIInventoryBase
	{
		/// <summary>
		/// TAB_COS and TAB_ALL hand the grid the character's costume list and equip list as they
		/// are. The other three filter the equip list by the item table Type (see
		/// GetTabTypeItemList).
		/// </summary>
		public enum INVENTORYTYPE
		{
			TAB_COS,	// 코스튬

			TAB_ALL,	// 전체
			TAB_EQUIP,	// 장비
			TAB_ETC,	// 기타
			TAB_GEM		// 보석
		}
		/// <summary>
		/// Selects which list fills the grid and whether the first character slots show costume or
		/// normal items. OnCreate sets it to TAB_ALL, and it keeps its value when the screen is
		/// disabled and enabled again.
		/// </summary>
		private INVENTORYTYPE currentTabType;

		public enum INVENTORYSTATE
		{
			STATE_INVENTORY,	// 인벤토리
			STATE_DESC,			// 정보
			STATE_ENCHANT,		// 강화
			STATE_JEWAL,		// 보석
			STATE_COMBINATION	// 아이템 결합조합
		}
		/// <summary>
		/// Writing through the InventroyState property also switches the multi-select mode.
		/// OnEnable and ClickBack write this field directly, which skips that side effect.
		/// </summary>
		private INVENTORYSTATE inventroyState;

		private UILabel characterName;
		private UIGaugeGroup characterExp;

		private UIStatusGroup hpStatus;
		private UIStatusGroup mpStatus;
		private UIStatusGroup apStatus;
		private UIStatusGroup spStatus;
		private UIStatusGroup dpStatus;
		private UIStatusGroup mrStatus;
		private UIStatusGroup crStatus;
		private UIStatusGroup cdStatus;
		private UIStatusGroup hprStatus;
		private UIStatusGroup mprStatus;
		private UIStatusGroup sdStatus;
		private UIStatusGroup ctStatus;

		/// <summary>
		/// Normal equipment slots, filled in OnCreate in this order: hat, weapon, armor, ring,
		/// necklace, item1, item2. Index 3 (ring) shares its index with the wing costume slot.
		/// </summary>
		UIInvenItemSlot[] characterEquipSlot = new UIInvenItemSlot[7];
		/// <summary>
		/// Costume slots, in this order: hat, weapon, armor, wing. Indexes 0 to 2 are shown in
		/// place of the matching normal slot, while index 3 is always shown.
		/// </summary>
		UIInvenItemSlot[] characterCosSlot = new UIInvenItemSlot[4];

		private UIToggle equipItemTab;
		private UIToggle equipCostumeTab;

		private UIToggle invenCosTab;
		private UIToggle invenAllTab;
		private UIToggle invenEquipTab;
		private UIToggle invenEtcTab;
		private UIToggle invenGemTab;
		/// <summary>
		/// Recycling list that holds the grid rows. SetInvenItems gives it a row count and a
		/// callback that binds each row index to an item.
		/// </summary>
		private UIDraggablePanel2 itemDraggablePanel;

		private UIInvenItemDesc itemDesc;
		private UIInvenItemDesc equipItemDesc;
		private UIInvenItemCompound compoundPopup;

		private UIInvenCombinationDesc invenCombinationDesc;

		/// <summary>
		/// Item last put on the preview character by ShowItemDesc, so that ChangeOriginParts can
		/// undo the preview. ChangeOriginParts clears it afterwards, and OnEnable also clears it.
		/// </summary>
		private Shared.ItemInfo tempItemInfos;

		public enum MULTISELECT
		{
			SELECT_NONE,
			SELECT_MULTI,
			SELECT_NOTUSED
		}
		/// <summary>
		/// NONE and NOTUSED let grid clicks follow InventroyState, and MULTI sends them to
		/// MultiSelectProcess. NOTUSED differs from NONE only in keeping the sell button disabled.
		/// </summary>
		private MULTISELECT multiSelectMode;

		/// <summary>
		/// Creates the enchant popup from its bundle the first time the property is read. The
		/// compoundPopup field stays null until then, which is why the other code null-checks the
		/// field before touching it.
		/// </summary>
		public UIInvenItemCompound CompoundPopup {
			get {
				if (compoundPopup == null)
				{
					GameObject resource = ABI.AssetBundleMgr.LoadBundle( "UI/IxroLia/Inventory/ItemEnchant", false ) as GameObject;
					compoundPopup = ((GameObject)Object.Instantiate( (Object)resource, new Vector3( -5, -5, 0 ), Quaternion.identity )).AddComponent<UIInvenItemCompound>();
				}
				
				return compoundPopup;
			}
		}
		private UIInvenItemMultiSell multiSellBox;
		/// <summary>
		/// Pending sell entries, one per ItemUID. The list is emptied by ActiveMultiSelect, by
		/// OnEnable and after a successful sale, and MultiSelectProcess limits it to 10 entries.
		/// </summary>
		private List<Shared.SellItemInfo> multiSelectList = new List<Shared.SellItemInfo>();
		/// <summary>
		/// False from OnDisable until SetAllInvetorySlots has filled the grid. CharInveTab and
		/// InvenItemTab ignore clicks while it is false.
		/// </summary>
		private bool isReady;

		/// <summary>
		/// Add/sell control box, created in OnCreate. ActiveMultiSelect swaps it with multiSellBox,
		/// and it shows the item total against ITEM_SLOT_MAX.
		/// </summary>
		public UIInvenItemMulti multiSelectInfoBox
		{
			get;
			private set;
		}

		public INVENTORYSTATE InventroyState
		{
			get
			{
				return inventroyState;
			}
			// Enchant and gem states set multi-select to NOTUSED, which only disables the sell
			// button, and close the equipped-item description. Any other state returns to NONE,
			// which shows the info box and clears every mark in the grid.
			set
			{
				inventroyState = value;
				if( value == INVENTORYSTATE.STATE_ENCHANT || value == INVENTORYSTATE.STATE_JEWAL )
				{					
					ActiveMultiSelect( MULTISELECT.SELECT_NOTUSED );
					if( equipItemDesc && equipItemDesc.gameObject.activeSelf )
					{
						equipItemDesc.gameObject.SetActive( false );
					}
				}
				else
				{
					ActiveMultiSelect( MULTISELECT.SELECT_NONE );							
				}
			}
		}
		/// <summary>
		/// Caches every widget this screen uses. ActiveMultiSelect dereferences multiSellBox and
		/// multiSelectInfoBox, so both boxes must be found here before that method is called.
		/// </summary>
		protected override void OnCreate()
		{
			SetChildButtonMessage( "Camera/view/Anchor_Left/Back_Btn", "ClickBack" );

			// 인벤토리 필터
			invenCosTab = (UIToggle)transform.Find( "Camera/view/Anchor_Right/Inventory/Tab_cos" ).GetComponent<UIToggle>();			
			invenAllTab = (UIToggle)transform.Find( "Camera/view/Anchor_Right/Inventory/Tab_all" ).GetComponent<UIToggle>();
			invenEquipTab = (UIToggle)transform.Find( "Camera/view/Anchor_Right/Inventory/Tab_equip" ).GetComponent<UIToggle>();
			invenEtcTab = (UIToggle)transform.Find( "Camera/view/Anchor_Right/Inventory/Tab_etc" ).GetComponent<UIToggle>();
			invenGemTab = (UIToggle)transform.Find( "Camera/view/Anchor_Right/Inventory/Tab_gem" ).GetComponent<UIToggle>();

			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Right/Inventory/Tab_cos", "InvenItemTab" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Right/Inventory/Tab_all", "InvenItemTab" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Right/Inventory/Tab_equip", "InvenItemTab" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Right/Inventory/Tab_etc", "InvenItemTab" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Right/Inventory/Tab_gem", "InvenItemTab" );

			//다중 선택
			multiSelectInfoBox = transform.Find( "Camera/view/Anchor_Right/ItemAddFunction" ).gameObject.AddComponent<UIInvenItemMulti>();
			// Both boxes get a back reference so that their buttons can call into this inventory.
			multiSelectInfoBox.inventory = this;
			multiSellBox = transform.Find( "Camera/view/Anchor_Right/ItemSelectFunction" ).gameObject.AddComponent<UIInvenItemMultiSell>();
			multiSellBox.inventory = this;

			// 캐릭터정보 탭(착용중인 아이템)
			equipItemTab = (UIToggle)transform.Find( "Camera/view/Anchor_Left/Char/Container/Tab1_Item" ).GetComponent<UIToggle>();
			equipCostumeTab = (UIToggle)transform.Find( "Camera/view/Anchor_Left/Char/Container/Tab2_Costume" ).GetComponent<UIToggle>();

			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/Container/Tab1_Item", "CharInveTab" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/Container/Tab2_Costume", "CharInveTab" );

			// 캐릭터 착용 아이템 슬롯
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_hat", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_weapon", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_armor", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_ring", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_necklace", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_item1", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_item2", "ClickEquipSlot" );

			// 캐릭터 착용 코스튬 슬롯
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_hat_cos", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_weapon_cos", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_armor_cos", "ClickEquipSlot" );
			SetChildButtonMessage( gameObject, "Camera/view/Anchor_Left/Char/slot_wing_cos", "ClickEquipSlot" );

			// The array order must match the slot indexes used by SetItemEquipSlot and
			// UpdateCharacterEpuipSlot.
			characterEquipSlot[0] = transform.Find( "Camera/view/Anchor_Left/Char/slot_hat" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[1] = transform.Find( "Camera/view/Anchor_Left/Char/slot_weapon" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[2] = transform.Find( "Camera/view/Anchor_Left/Char/slot_armor" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[3] = transform.Find( "Camera/view/Anchor_Left/Char/slot_ring" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[4] = transform.Find( "Camera/view/Anchor_Left/Char/slot_necklace" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[5] = transform.Find( "Camera/view/Anchor_Left/Char/slot_item1" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterEquipSlot[6] = transform.Find( "Camera/view/Anchor_Left/Char/slot_item2" ).gameObject.AddComponent<UIInvenItemSlot>();

			characterCosSlot[0] = transform.Find( "Camera/view/Anchor_Left/Char/slot_hat_cos" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterCosSlot[1] = transform.Find( "Camera/view/Anchor_Left/Char/slot_weapon_cos" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterCosSlot[2] = transform.Find( "Camera/view/Anchor_Left/Char/slot_armor_cos" ).gameObject.AddComponent<UIInvenItemSlot>();
			characterCosSlot[3] = transform.Find( "Camera/view/Anchor_Left/Char/slot_wing_cos" ).gameObject.AddComponent<UIInvenItemSlot>();

		
			// Drag 패널
			itemDraggablePanel = (UIDraggablePanel2)transform.Find(
				"Camera/view/Anchor_Right/Inventory/Item_Area" ).GetComponent<UIDraggablePanel2>();

			// 캐릭터의 이름과 경험치
			characterName = (UILabel)transform.Find(
				"Camera/view/Anchor_Left/Char/characterName" ).GetComponent<UILabel>();
			// The shared builder is emptied before reuse. For example, level 12 with the nickname
			// "Kai" gives "Lv.12 Kai".
			stringBuilder.Remove( 0, stringBuilder.Length );
			stringBuilder.AppendFormat( "Lv.{0} {1}",
				KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level,
				KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName );
			characterName.text = stringBuilder.ToString( );

			characterExp = transform.Find(
				"Camera/view/Anchor_Left/Char/gaugeExp" ).gameObject.AddComponent<UIGaugeGroup>( );
			characterExp.InitGauge(
				"gauge/bar", "Value", string.Empty );

			// The record is looked up by the current level. AccrueExp minus this level's Exp is
			// taken as the experience already used to reach this level.
			RecPcExpTable recPcExpTable = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level );
			characterExp.MaxValue = recPcExpTable.Exp;
			// The bar shows progress within the current level. Example: with Exp 500 and AccrueExp
			// 1500, a total of 1200 gives 1200 - (1500 - 500) = 200 out of a maximum of 500.
			characterExp.BarValue = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp - ( recPcExpTable.AccrueExp - recPcExpTable.Exp );

			// 캐릭터의 최대 스테이터스
			hpStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/HPStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			hpStatus.InitStatusGroup( "Value1", "Value2" );
			hpStatus.SetEstimateValue( 0 );

			mpStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/MPStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			mpStatus.InitStatusGroup( "Value1", "Value2" );
			mpStatus.SetEstimateValue( 0 );

			apStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/APStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			apStatus.InitStatusGroup( "Value1", "Value2" );
			apStatus.SetEstimateValue( 0 );

			spStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/SPStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			spStatus.InitStatusGroup( "Value1", "Value2" );
			spStatus.SetEstimateValue( 0 );

			dpStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/DPStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			dpStatus.InitStatusGroup( "Value1", "Value2" );
			dpStatus.SetEstimateValue( 0 );

			mrStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/MRStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			mrStatus.InitStatusGroup( "Value1", "Value2" );
			mrStatus.SetEstimateValue( 0 );

			crStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/CRStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			crStatus.InitStatusGroup( "Value1", "Value2" );
			crStatus.SetEstimateValue( 0 );

			cdStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/CDStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			cdStatus.InitStatusGroup( "Value1", "Value2" );
			cdStatus.SetEstimateValue( 0 );

			hprStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/HPRStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			hprStatus.InitStatusGroup( "Value1", "Value2" );
			hprStatus.SetEstimateValue( 0 );

			mprStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/MPRStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			mprStatus.InitStatusGroup( "Value1", "Value2" );
			mprStatus.SetEstimateValue( 0 );

			sdStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/SDStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			sdStatus.InitStatusGroup( "Value1", "Value2" );
			sdStatus.SetEstimateValue( 0 );

			ctStatus = transform.Find( "Camera/view/Anchor_Left/Status/Panel/CTStatus" ).gameObject.AddComponent<UIStatusGroup>( );
			ctStatus.InitStatusGroup( "Value1", "Value2" );
			ctStatus.SetEstimateValue( 0 );


			//UI 초기화
			this.currentTabType = INVENTORYTYPE.TAB_ALL;
			// Selecting these toggles makes the visible tabs match currentTabType (TAB_ALL) on
			// first display.
			this.equipItemTab.value = true;
			this.invenAllTab.value = true;

			this.multiSelectMode = MULTISELECT.SELECT_NONE;
		}

		/// <summary>
		/// Resets the screen every time it opens. It drops the preview and the sell picks, sorts,
		/// refreshes the slots, schedules the grid fill, forces the inventory state, hides all
		/// popups, recomputes stats and finally sets multi-select to NONE.
		/// </summary>
		protected override void OnEnable()
		{
			tempItemInfos = null;
			multiSelectList.Clear();

			// Sorting before the grid fill makes the rows follow ascending ItemTID.
			ItemSort();

			// The character slots follow the remembered tab, so costume slots show again if the
			// costume tab was the last one open.
			UpdateCharacterEpuipSlot( currentTabType == INVENTORYTYPE.TAB_COS );
			// The coroutine is started by name and fills the grid one frame later. isReady stays
			// false until it has done so.
			this.StartCoroutine( "SetAllInvetorySlots" );

			// The field is set directly here, and ActiveMultiSelect is called at the end of the
			// method instead of through the property setter.
			inventroyState = INVENTORYSTATE.STATE_INVENTORY;

			if( itemDesc )
			{
				itemDesc.gameObject.SetActive( false );
			}

			if( equipItemDesc )
			{
				equipItemDesc.gameObject.SetActive( false );
			}

			if( jewalDesc )
			{
				jewalDesc.gameObject.SetActive( false );
			}

			if( compoundPopup )
			{
				compoundPopup.gameObject.SetActive( false );
			}

			if( jewalEquip )
			{
				jewalEquip.gameObject.SetActive( false );
			}

			if( invenCombinationDesc )
			{
				invenCombinationDesc.gameObject.SetActive( false );
			}

			// With no arguments UpdateStatus recomputes the base values and resets every estimate
			// to 0.
			UpdateStatus();
			multiSelectMode = MULTISELECT.SELECT_NONE;
			ActiveMultiSelect( multiSelectMode );
		}

		public override bool CanInviteBattle()
		{
			return CanInviteState();
		}

		public override bool CanInvitePVP()
		{
			return CanInviteState();
		}

		/// <summary>
		/// Returns true only when no UIDialog exists in the scene, no tutorial is running and none
		/// of this screen's popups is visible. Any one of these conditions makes the result false.
		/// </summary>
		private bool CanInviteState()
		{
			bool result = false;

			// FindObjectsOfType returns only active objects, so hidden dialogs do not block
			// invites.
			UIDialog[] dialogs = FindObjectsOfType<UIDialog>();
			result = dialogs.Length <= 0 && false == KGlobalData.Ins.isTutorial;
			dialogs = null;

			if( itemDesc && itemDesc.gameObject.activeSelf )
			{
				result = false;
			}

			if( equipItemDesc && equipItemDesc.gameObject.activeSelf )
			{
				result = false;
			}

			if( compoundPopup && compoundPopup.gameObject.activeSelf )
			{
				result = false;
			}

			if( jewalDesc != null && jewalDesc.gameObject.activeSelf )
			{
				result = false;
			}

			if( jewalEquip != null && jewalEquip.gameObject.activeSelf )
			{
				result = false;
			}

			if( invenCombinationDesc != null && invenCombinationDesc.gameObject.activeSelf)
			{
				result = false;
			}

			return result;
		}


		/// <summary>
		/// Hides this screen's description, equipped-description, enchant and combination popups.
		/// It returns true if the base class or any of these four closed something, and ClickBack
		/// uses that result to decide whether to stay or leave.
		/// </summary>
		public override bool DisableAllPopup()
		{
			bool result = base.DisableAllPopup();

			if( itemDesc && itemDesc.gameObject.activeSelf )
			{
				itemDesc.gameObject.SetActive( false );
				result = true;
			}

			if( equipItemDesc && equipItemDesc.gameObject.activeSelf )
			{
				equipItemDesc.gameObject.SetActive( false );
				result = true;
			}

			if( compoundPopup && compoundPopup.gameObject.activeSelf )
			{
				compoundPopup.gameObject.SetActive( false );
				result = true;
			}
			if( invenCombinationDesc && invenCombinationDesc.gameObject.activeSelf )
			{
				invenCombinationDesc.gameObject.SetActive( false );
				result = true;
			}
			
			return result;
		}

		void OnDisable()
		{
			// Popups are hidden here so they do not reappear still open the next time the screen
			// is enabled.
			DisableAllPopup();

			// 강화에서 재료 선택이 이동으로 인해 영구 비활성화 되어서 추가함.
			itemDraggablePanel.gameObject.SetActive( true );
			// This blocks tab clicks on the next opening until the grid coroutine has run again.
			isReady = false;
		}

		/// <summary>
		/// Each switch empties the pending sell list and resets the sell counter first, so changing
		/// mode discards any picks.
		/// </summary>
		public void ActiveMultiSelect( MULTISELECT selectType )
		{
			multiSelectList.Clear();
			multiSellBox.SetSellCnt( multiSelectList.Count );
			if( selectType == MULTISELECT.SELECT_NONE )
			{
				// NONE shows the info box with selling enabled, hides the sell box and clears
				// source, target and nothing marks on every row.
				multiSelectInfoBox.gameObject.SetActive( true );
				multiSelectInfoBox.EnabledSellBtn( true );
				multiSellBox.gameObject.SetActive( false );
				SetCompoundFreeMarkAll();
			}
			else if( selectType == MULTISELECT.SELECT_MULTI )
			{
				// MULTI swaps the two boxes. The row marks stay as they are, so source marks can
				// show selected items.
				multiSelectInfoBox.gameObject.SetActive( false );
				multiSellBox.gameObject.SetActive( true );
			}
			else
			{
				// NOTUSED only disables the sell button and leaves box visibility and row marks
				// unchanged.
				multiSelectInfoBox.EnabledSellBtn( false );
			}
			multiSelectMode = selectType;
		}

		/// <summary>
		/// Refreshes the screen after one item changed. An unknown TID returns without refreshing
		/// anything.
		/// </summary>
		public void UpdateInventorySlots( int TID )
		{
			RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( TID );
			if( recItemTable == null )
			{
				return;
			}
			// The grid is rebound in place rather than rebuilt, and the character slots switch to
			// costume mode only when the item is a costume.
			UpdateInvenItems( false );
			UpdateCharacterEpuipSlot( recItemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME ? true : false );
		}

		/// <summary>
		/// Fills the stat rows. The base comes from the class/level table and the bonus is
		/// worn-item parts plus passive skills. With a positive itemUID it also shows how the stats
		/// would change if that item replaced the item worn in the same slot.
		/// </summary>
		public void UpdateStatus( int itemUID = 0, bool costume = false )
		{
			RecPcLevelTable levelTable = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class,
				KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level );

			KClient.ItemAttributeValue changedItem;
			changedItem = new KClient.ItemAttributeValue();
			changedItem.Init();

			List<int> passiveSkillList = KGlobalData.Ins.MyUserData.mySkillList.PassiveSkillList((int)Shared.ClassDivision.PASSIVE);
			// Passive values are read by index 1 to 12 in the same order as the stat rows below.
			// Index 0 is not used here.
			float[]   passiveAbility = KGlobalData.Ins.GetPassiveSkillValue( passiveSkillList, KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo );
			passiveSkillList.Clear();
			passiveSkillList = null;

			KGlobalData.Ins.MyUserData.MyCharInfo.GetPartsStatus(ref changedItem);
			// The int casts truncate, so a passive HP of 12.7 adds 12. CR, CD, SD and cool time
			// keep fractions through the percent setters.
			hpStatus.SetBaseValue( (int)levelTable.HP, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.HP ) + (int)passiveAbility[1] );
			mpStatus.SetBaseValue( (int)levelTable.MP, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.MP ) + (int)passiveAbility[2] );
			apStatus.SetBaseValue( levelTable.AP, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.AP ) + (int)passiveAbility[3] );
			spStatus.SetBaseValue( levelTable.SP, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.SP ) + (int)passiveAbility[4] );
			dpStatus.SetBaseValue( levelTable.DP, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.DP ) + (int)passiveAbility[5] );
			mrStatus.SetBaseValue( levelTable.MR, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.MR ) + (int)passiveAbility[6] );
			crStatus.SetBasePercentValue( levelTable.CR, (float)changedItem.GetValue( KClient.ITEMOPTIONTYPE.CR ) + passiveAbility[7] );
			cdStatus.SetBasePercentValue( levelTable.CD, (float)changedItem.GetValue( KClient.ITEMOPTIONTYPE.CD ) + passiveAbility[8] );
			hprStatus.SetBaseValue( (int)levelTable.HPRegen, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.HPR ) + (int)passiveAbility[9] );
			mprStatus.SetBaseValue( (int)levelTable.MPRegen, (int)changedItem.GetValue( KClient.ITEMOPTIONTYPE.MPR ) + (int)passiveAbility[10] );
			sdStatus.SetBasePercentValue( levelTable.SD, (float)changedItem.GetValue( KClient.ITEMOPTIONTYPE.SD ) + passiveAbility[11] );
			ctStatus.SetBasePercentValue( levelTable.CoolTime, (float)changedItem.GetValue( KClient.ITEMOPTIONTYPE.CT ) + passiveAbility[12] );

			// 해당 슬롯 템변경 스테이터스 출력
			if( itemUID > 0 )
			{
				// The costume flag chooses which owned list is searched. The item's Kind is cast
				// to eEquipType to find what is worn in the same slot.
				Shared.ItemInfo baseItem = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo( itemUID, costume );
				RecItemTable selectItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( baseItem.ItemTID );
				KClient.ItemAttributeValue selectValue = baseItem.GetItemAttributeValue();
				// Costume or normal is decided here by the item table Type, not by the costume
				// argument.
				Shared.ItemInfo equip = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( (Shared.eEquipType)selectItem.Kind, (selectItem.Type == (int)KClient.ITEMDIVTYPE.COSTUME) ? true : false );
				if( equip != null )
				{
					KClient.ItemAttributeValue equipValue = equip.GetItemAttributeValue();
					float[]   SetAbility = KGlobalData.Ins.GetSetItemAbillity( equip.ItemTID );
					RecItemTable equipItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( equip.ItemTID );

					// [추가노트1] : 셋트 아이템 효과
					// - SetAbility      : 세트 아이템의 추가 효과
						hpStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.HP ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.HP ) + (int)SetAbility[1] ) );
						// Estimate = selected value minus (worn value + set bonus of the worn
						// item). Example: selected HP 300, worn HP 250 and a set bonus of 30 give
						// an estimate of +20.
						mpStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MP ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.MP ) + (int)SetAbility[2] ) );
						apStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.AP ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.AP ) + (int)SetAbility[3] ) );
						spStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.SP ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.SP ) + (int)SetAbility[4] ) );
						dpStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.DP ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.DP ) + (int)SetAbility[5] ) );
						mrStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MR ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.MR ) + (int)SetAbility[6] ) );
						crStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CR ) - ( equipValue.GetValue( KClient.ITEMOPTIONTYPE.CR ) + SetAbility[7] ) );
						cdStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CD ) - ( equipValue.GetValue( KClient.ITEMOPTIONTYPE.CD ) + SetAbility[8] ) );
						hprStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.HPR ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.HPR ) + (int)SetAbility[9] ) );
						mprStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MPR ) - ( (int)equipValue.GetValue( KClient.ITEMOPTIONTYPE.MPR ) + (int)SetAbility[10] ) );
						sdStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.SD ) - ( equipValue.GetValue( KClient.ITEMOPTIONTYPE.SD ) + SetAbility[11] ) );
						ctStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CT ) - ( equipValue.GetValue( KClient.ITEMOPTIONTYPE.CT ) + SetAbility[12] ) );
					SetAbility		= null;
				}
				else
				{
					// When nothing is worn in that slot, the estimate is the selected item's full
					// value.
					hpStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.HP ) );
					mpStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MP ) );
					apStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.AP ) );
					spStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.SP ) );
					dpStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.DP ) );
					mrStatus.SetEstimateValue(  (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MR ) );
					crStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CR ) );
					cdStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CD ) );
					hprStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.HPR ) );
					mprStatus.SetEstimateValue( (int)selectValue.GetValue( KClient.ITEMOPTIONTYPE.MPR ) );
					sdStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.SD ) );
					ctStatus.SetEstimatePercentValue( (float)selectValue.GetValue( KClient.ITEMOPTIONTYPE.CT ) );
				}
			}
			else
			{
				// The percent rows are reset through the integer setter here because the value is
				// 0 either way.
				hpStatus.SetEstimateValue( 0 );
				mpStatus.SetEstimateValue( 0 );
				apStatus.SetEstimateValue( 0 );
				spStatus.SetEstimateValue( 0 );
				dpStatus.SetEstimateValue( 0 );
				mrStatus.SetEstimateValue( 0 );
				crStatus.SetEstimateValue( 0 );
				cdStatus.SetEstimateValue( 0 );
				hprStatus.SetEstimateValue( 0 );
				mprStatus.SetEstimateValue( 0 );
				sdStatus.SetEstimateValue( 0 );
				ctStatus.SetEstimateValue( 0 );
			}

			passiveAbility = null;
		}

		/// <summary>
		/// Destroys every item slot object under the grid. It sets the scroll view's
		/// relativePositionOnReset to zero so that a later reset returns to the start of the list.
		/// </summary>
		public void RemoveItemSlots( UIGrid grid )
		{
			UIScrollView scrollView = grid.GetComponentInParent<UIScrollView>( );

			UIInvenItemSlot[] invenItemSlot = grid.gameObject.GetComponentsInChildren<UIInvenItemSlot>( );
			for( int i = 0; i < invenItemSlot.Length; ++i )
			{
				GameObject.DestroyObject( invenItemSlot[i].gameObject );
				invenItemSlot[i] = null;
			}
			scrollView.relativePositionOnReset = Vector2.zero;
		}

		/// <summary>
		/// Waits one frame before filling the grid, then marks the screen ready and refreshes the
		/// character slots. The total shown is costume count plus equip count against
		/// ITEM_SLOT_MAX.
		/// </summary>
		IEnumerator SetAllInvetorySlots()
		{
			yield return null;

			SetInvenItems( KGlobalData.ITEM_SLOT_MAX );
			isReady = true;
			ActiveCharacterTab( currentTabType );
			multiSelectInfoBox.SetItemTotal( KGlobalData.Ins.MyUserData.MyCharInfo.CostumeItemList.Count + KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count, KGlobalData.ITEM_SLOT_MAX );
		}

		/// <summary>
		/// For TAB_COS and TAB_ALL, the returned list is the character's live list itself, and the
		/// empty list made first is discarded. The filter tabs build a new list, and any other
		/// value returns the empty list.
		/// </summary>
		private List<Shared.ItemInfo> GetTabTypeItemList( INVENTORYTYPE tabType )
		{
			List<Shared.ItemInfo> itemList = new List<Shared.ItemInfo>();
			if( tabType == INVENTORYTYPE.TAB_COS )
			{
				itemList = KGlobalData.Ins.MyUserData.MyCharInfo.CostumeItemList;
			}
			else if( tabType == INVENTORYTYPE.TAB_ALL )
			{
				itemList = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList;
			}
			else if( tabType == INVENTORYTYPE.TAB_EQUIP )
			{
				for( int i=0; i<KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count; i++ )
				{
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i].ItemTID );
					// Each lookup assumes that the item's TID has a table record, because Type is
					// read without a null check.
					if( itemTable.Type == (int)KClient.ITEMDIVTYPE.EQUIP )
					{
						itemList.Add( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i] );
					}
				}
			}
			else if( tabType == INVENTORYTYPE.TAB_ETC )
			{
				for( int i=0; i<KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count; i++ )
				{
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i].ItemTID );
					if( itemTable.Type == (int)KClient.ITEMDIVTYPE.GOODS || itemTable.Type == (int)KClient.ITEMDIVTYPE.PET )
					{
						itemList.Add( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i] );
					}
				}
			}
			else if( tabType == INVENTORYTYPE.TAB_GEM )
			{
				for( int i=0; i<KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count; i++ )
				{
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i].ItemTID );
					if( itemTable.Type == (int)KClient.ITEMDIVTYPE.GEM )
					{
						itemList.Add( KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[i] );
					}
				}
			}
			
			return itemList;
		}

		/// <summary>
		/// Builds slotNum rows and binds each index to the current tab's list. Rows past the end of
		/// the list become empty slots named "-1". The name of a filled row is the ItemUID as text,
		/// which the click handlers parse back.
		/// </summary>
		public void SetInvenItems( int slotNum )
		{
			if( itemDraggablePanel.TemplatePrefab == null )
			{
				// The row template is loaded only once and then kept on the panel.
				itemDraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle( "UI/IxroLia/Inventory/Inventory_ItemSlot", false ) as GameObject;
			}

			// The callback captures this list. For the costume and all tabs it is the live list,
			// so later rebinds see additions and removals; for the filtered tabs it is a snapshot
			// taken now.
			List<Shared.ItemInfo> itemList = GetTabTypeItemList( currentTabType );
			itemDraggablePanel.Init( slotNum, false, ( UIListItem item, int idx ) =>
			{
				UIInvenItemSlot itemSlot = item.Target.GetComponent<UIInvenItemSlot>();
				if( itemSlot == null )
				{
					itemSlot = item.Target.AddComponent<UIInvenItemSlot>();
				}
				
				// Rows are reused, so the button message is added once, but its function name is
				// set again on every bind to follow the current tab.
				UIButtonMessage SlotBtnMsg = item.Target.GetComponent<UIButtonMessage>();
				if( SlotBtnMsg == null )
				{
					SlotBtnMsg = item.Target.AddComponent<UIButtonMessage>();
					SlotBtnMsg.target = this.gameObject;
				}

				if( currentTabType != INVENTORYTYPE.TAB_COS )
				{
					SlotBtnMsg.functionName = "ClickItemSlot";
				}
				else
				{
					SlotBtnMsg.functionName = "ClickcostumeItemSlot";
				}

				if( itemList.Count > idx ) 
				{
					Shared.ItemInfo itemInfo = itemList[idx];
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( itemInfo.ItemTID );
					if( itemTable.Type == (int)KClient.ITEMDIVTYPE.EQUIP 
						|| itemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME
						|| itemTable.Type == (int)KClient.ITEMDIVTYPE.GOODS
						|| itemTable.Type == (int)KClient.ITEMDIVTYPE.GEM
						|| itemTable.Type == (int)KClient.ITEMDIVTYPE.PET)
					{
						itemSlot.SetItemData( itemInfo );
						itemSlot.name = itemInfo.ItemUID.ToString();

						// By default a row shows a source mark when its item is in the pending
						// sell list. This is overwritten below while the enchant popup is open.
						itemSlot.CompoundSourceMark( CheckMultiSelectItem(itemInfo) );
						if( currentTabType != INVENTORYTYPE.TAB_COS )
						{
							// With the gem-equip popup open, the item being socketed gets the
							// target mark and every non-gem item gets the nothing mark.
							if( jewalEquip != null && jewalEquip.gameObject.activeSelf )
							{
								itemSlot.CompoundTargetMark( jewalEquip.CurrentItmeInfo.ItemUID == itemInfo.ItemUID );
								itemSlot.CompoundNothingMark( !SetCompoundNothing(itemInfo, Shared.eItemType.JemStone) );
							}
							else if( compoundPopup != null && compoundPopup.gameObject.activeSelf )
							{
								// With the enchant popup open, the target mark follows the enchant
								// item's UID and the source mark follows the popup's chosen
								// materials.
								itemSlot.CompoundTargetMark( compoundPopup.EnchantItemSlot.UID == itemInfo.ItemUID );
								itemSlot.CompoundSourceMark( compoundPopup.IsSourceItem( itemInfo.ItemUID ) );

								// Only unworn EQUIP items can be enchant materials, so other types
								// or worn items (EquipPos > 0) get the nothing mark.
								if( itemTable.Type != (int)KClient.ITEMDIVTYPE.EQUIP || itemInfo.EquipPos > 0)
								{
									itemSlot.CompoundNothingMark( true );
								}
								else
								{
									itemSlot.CompoundNothingMark( false );
								}
							}
						}
					}
					// This check sits outside the type filter, so in combination state every
					// listed item is checked. Each item gets the nothing mark when the combination
					// dialog reports it as not active.
					if (InventroyState == INVENTORYSTATE.STATE_COMBINATION)
					{
						UIDialog.Action(delegate(UIInvenCombinationDesc Dialog)
						{
							itemSlot.CompoundNothingMark(!Dialog.IsActiveItem(itemInfo));
						});
					}
				}
				else
				{
					itemSlot.NoneSlot();
					itemSlot.name = "-1";
				}
			} );
			// After rebinding, the panel is moved back to the top.
			itemDraggablePanel.UpdateCurrentPosition( );
			itemDraggablePanel.SetDragAmount( 0.0f, 0.0f, false );
		}

		/// <summary>
		/// True rebuilds the rows through SetInvenItems, which re-reads the tab's list. False keeps
		/// the current binding and only resets the head index to 0 and repositions. Either way the
		/// item total is refreshed.
		/// </summary>
		public void UpdateInvenItems(bool bCreate)
		{
			if( bCreate )
			{
				SetInvenItems( KGlobalData.ITEM_SLOT_MAX );
			}
			else
			{
				itemDraggablePanel.SetIndexHeadtoTail( 0 );
				itemDraggablePanel.UpdateCurrentPosition( );
			}

			multiSelectInfoBox.SetItemTotal( KGlobalData.Ins.MyUserData.MyCharInfo.CostumeItemList.Count + KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count, KGlobalData.ITEM_SLOT_MAX );
		}

		/// <summary>
		/// Linear search by ItemUID. The list holds at most about 10 entries because of the cap in
		/// MultiSelectProcess.
		/// </summary>
		public bool CheckMultiSelectItem(Shared.ItemInfo selectItem)
		{
			for( int i=0; i<multiSelectList.Count; i++ )
			{
				if(selectItem.ItemUID == multiSelectList[i].ItemUID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Slots 0 to 3 go through SetItemEquipSlot, which switches between costume and normal.
		/// Ring, necklace and the two potion slots always show non-costume items, whatever the
		/// flag.
		/// </summary>
		public void UpdateCharacterEpuipSlot(bool costume)
		{
			SetItemEquipSlot(0, Shared.eEquipType.Hat, costume);
			SetItemEquipSlot(1, Shared.eEquipType.Weapon, costume);
			SetItemEquipSlot(2, Shared.eEquipType.Armor, costume);
			SetItemEquipSlot(3, Shared.eEquipType.Wing, costume);

			Shared.ItemInfo equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( Shared.eEquipType.Ring, false );
			// characterEquipSlot[3] (ring) is filled here, after SetItemEquipSlot(3, Wing) has
			// used characterCosSlot[3] for the wing.
			characterEquipSlot[3].SetItemData( equipItemInfo );

			equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( Shared.eEquipType.Necklace, false );
			characterEquipSlot[4].SetItemData( equipItemInfo );

			equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( Shared.eEquipType.Potion_Health, false );
			characterEquipSlot[5].SetItemData( equipItemInfo );

			equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( Shared.eEquipType.Potion_Mana, false );
			characterEquipSlot[6].SetItemData( equipItemInfo );

			// The equipped-item description is closed because the item it shows may no longer be
			// in that slot.
			if( equipItemDesc && equipItemDesc.gameObject.activeSelf )
			{
				equipItemDesc.gameObject.SetActive( false );
			}
		}

		/// <summary>
		/// For hat, weapon and armor, it hides both slots at this index and then shows only the
		/// costume or the normal one. For the wing, it always shows the costume slot and leaves the
		/// normal slot at the same index (the ring) alone.
		/// </summary>
		public void SetItemEquipSlot( int slotIdx, Shared.eEquipType equipType, bool isCostume )
		{	
			Shared.ItemInfo equipItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( equipType, isCostume );
			if(equipType != Shared.eEquipType.Wing)
			{	
				characterEquipSlot[slotIdx].gameObject.SetActive(false);
				characterCosSlot[slotIdx].gameObject.SetActive(false);
				if(!isCostume)
				{
					characterEquipSlot[slotIdx].gameObject.SetActive(true);
					characterEquipSlot[slotIdx].SetItemData( equipItemInfo );
				}
				else
				{
					characterCosSlot[slotIdx].gameObject.SetActive(true);
					characterCosSlot[slotIdx].SetItemData( equipItemInfo );
				}
			}
			else
			{
				characterCosSlot[slotIdx].gameObject.SetActive(true);
				characterCosSlot[slotIdx].SetItemData( equipItemInfo );
			}
		}

		/// <summary>
		/// Searches only the rows that currently exist under the panel and marks the first match.
		/// It does nothing if that UID is not bound to any row.
		/// </summary>
		public void SetCompoundItem( int itemUID )
		{
			UIInvenItemSlot[] iventSlot = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>( );
			for( int i=0; i<iventSlot.Length; i++ )
			{
				if( iventSlot[i].UID == itemUID )
				{
					iventSlot[i].CompoundTargetMark( true );
					break;
				}
			}
		}

		/// <summary>
		/// Same row search as SetCompoundItem. It sets or clears the source mark of the first row
		/// with this UID.
		/// </summary>
		public void SetCompoundSourceItem( int itemUID, bool active = true )
		{
			UIInvenItemSlot[] iventSlot = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>( );
			for( int i=0; i<iventSlot.Length; i++ )
			{
				if( iventSlot[i].UID == itemUID )
				{
					iventSlot[i].CompoundSourceMark( active );
					break;
				}
			}
		}

		/// <summary>
		/// Sets the nothing mark on every row whose item type differs from useItemType. Rows whose
		/// TID has no table record get the mark cleared.
		/// </summary>
		public void SetCompoundNothing( Shared.eItemType useItemType )
		{
			UIInvenItemSlot[] iventSlot = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>( );
			RecItemTable itemTable = null;

			for( int i=0; i<iventSlot.Length; i++ )
			{
				itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( iventSlot[i].TID );
				if( itemTable != null && itemTable.Type != (int)useItemType)
				{
					iventSlot[i].CompoundNothingMark( true );
				}
				else
				{
					iventSlot[i].CompoundNothingMark( false );
				}
			}
		}

		/// <summary>
		/// Despite its name, this only tests the item: it returns true when the item's type equals
		/// useItemType. The grid callback negates the result to set the nothing mark.
		/// </summary>
		public bool SetCompoundNothing( Shared.ItemInfo itemInfo, Shared.eItemType useItemType )
		{
			RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( itemInfo.ItemTID );

			if( itemTable != null && itemTable.Type == (int)useItemType )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets or clears the nothing mark of the first existing row with this UID.
		/// </summary>
		public void SetCompoundNothing( int UID, bool active )
		{
			UIInvenItemSlot[] iventSlot = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>( );
			for( int i=0; i<iventSlot.Length; i++ )
			{
				if( iventSlot[i].UID == UID )
				{
					iventSlot[i].CompoundNothingMark( active );
					break;
				}
			}
		}

		/// <summary>
		/// Clears all three marks on every existing row. It is used when leaving a selection mode.
		/// </summary>
		public void SetCompoundFreeMarkAll()
		{
			UIInvenItemSlot[] iventSlot = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>( );
			for( int i=0; i<iventSlot.Length; i++ )
			{				
				iventSlot[i].CompoundSourceMark( false );
				iventSlot[i].CompoundTargetMark( false );
				iventSlot[i].CompoundNothingMark( false );
			}
		}

		/// <summary>
		/// Only refreshes the character slots, using costume mode for TAB_COS. The grid is not
		/// touched.
		/// </summary>
		public void ActiveCharacterTab( INVENTORYTYPE type )
		{
			UpdateCharacterEpuipSlot( type == INVENTORYTYPE.TAB_COS );
		}

		public void EquipParts( int equipPartsTID )
		{
			// Changes the preview character's parts through the home map.
			CUIHomeManager.Ins.HomeMap.ChangeCharacterParts( equipPartsTID );
		}

		public void DetachParts( Shared.ItemInfo itemInfo )
		{
			CUIHomeManager.Ins.HomeMap.TakeOffParts( itemInfo );
		}

		/// <summary>
		/// Undoes the preview started by ShowItemDesc for the slot of the previewed item. A worn
		/// costume in that slot is put back first; otherwise the worn normal item is put back; with
		/// neither, the previewed parts are taken off. Example: a previewed costume hat with only a
		/// normal hat worn re-equips the normal hat.
		/// </summary>
		public void ChangeOriginParts()
		{
			if (tempItemInfos != null)
			{
				RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(tempItemInfos.ItemTID);
				Shared.ItemInfo itemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)itemTable.Kind, true);

				if (itemInfo == null)
				{
					Shared.ItemInfo originItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo((Shared.eEquipType)itemTable.Kind, false);

					if (originItemInfo != null)
					{
						EquipParts(originItemInfo.ItemTID);
					}
					else
					{
						DetachParts(tempItemInfos);
					}
				}
				else
				{
					if(tempItemInfos != null)
					{
						EquipParts(itemInfo.ItemTID);
					}
				}
				tempItemInfos = null;
			}
		}

		/// <summary>
		/// Shows the item description popup, creating it the first time it is needed. It also
		/// previews the item on the character and records it in tempItemInfos so that
		/// ChangeOriginParts can revert it.
		/// </summary>
		public void ShowItemDesc( Shared.ItemInfo itemInfo, InventoryDelegate inventoryDelegate = null)
		{
			if( itemDesc == null )
			{
				GameObject resource = ABI.AssetBundleMgr.LoadBundle( "UI/IxroLia/Inventory/Inventory_ItemDesc", false ) as GameObject;
				itemDesc = ((GameObject)Object.Instantiate( (Object)resource, new Vector3( 0, -10, 0 ), Quaternion.identity )).AddComponent<UIInvenItemDesc>();
				itemDesc.name = resource.name;
			}
			
			itemDesc.gameObject.SetActive( true );
			itemDesc.SetItemInfo( itemInfo, inventoryDelegate );

			RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( itemInfo.ItemTID );
			// 무기나 방어구면 장비 하고 있는 코스튬에 해당 아이템 다이렉트로 착용한다.
			if( itemTable.Type == (int)KClient.ITEMDIVTYPE.EQUIP 
				|| itemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME )
			{
				Shared.ItemInfo costumeItemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( (Shared.eEquipType)itemTable.Kind, true );
				// An EQUIP item is previewed only when no costume is worn in its slot, while a
				// COSTUME item is always previewed.
				if(costumeItemInfo == null || itemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME )
				{
					EquipParts( itemInfo.ItemTID );
					tempItemInfos = itemInfo;
				}
			}
		}
		
		/// <summary>
		/// Keeps the two tab groups in step: the character item tab selects the all tab and the
		/// costume tab selects the costume tab. Clicks before isReady are ignored, and the grid is
		/// then rebound from the top.
		/// </summary>
		public void CharInveTab()
		{
			if( false == isReady )
			{
				return;
			}

			if( equipItemTab.value )
			{
				currentTabType = INVENTORYTYPE.TAB_ALL;
				ActiveCharacterTab( currentTabType );
				invenAllTab.value = true;
			}
			else if( equipCostumeTab.value )
			{
				currentTabType = INVENTORYTYPE.TAB_COS;
				ActiveCharacterTab( currentTabType );
				invenCosTab.value = true;
			}
			itemDraggablePanel.SetDragAmount( 0.0f, 0.0f, false );
			SetInvenItems( KGlobalData.ITEM_SLOT_MAX );
		}

		/// <summary>
		/// Identifies the clicked tab by comparing GameObject names. The costume tab switches the
		/// character panel to costume mode; every other tab switches it to the item tab. A name
		/// that matches no tab leaves currentTabType unchanged but still rebinds.
		/// </summary>
		public void InvenItemTab( GameObject tabObj )
		{
			if( false == isReady )
			{
				return;
			}
			
			if( string.Compare( invenCosTab.name, tabObj.name ) == 0 )
			{
				ActiveCharacterTab( INVENTORYTYPE.TAB_COS );
				currentTabType = INVENTORYTYPE.TAB_COS;
				equipCostumeTab.value = true;
				SetInvenItems( KGlobalData.ITEM_SLOT_MAX );
				// The costume path rebinds and then also resets the head index to 0 through
				// UpdateInvenItems(false).
				UpdateInvenItems( false );
			}
			else
			{
				ActiveCharacterTab( INVENTORYTYPE.TAB_ALL );
				equipItemTab.value = true;
				if ( string.Compare( invenAllTab.name, tabObj.name ) == 0 )
				{
					currentTabType = INVENTORYTYPE.TAB_ALL;
				}
				else if ( string.Compare( invenEquipTab.name, tabObj.name ) == 0 )
				{
					currentTabType = INVENTORYTYPE.TAB_EQUIP;
				}
				else if ( string.Compare( invenEtcTab.name, tabObj.name ) == 0 )
				{
					currentTabType = INVENTORYTYPE.TAB_ETC;
				}
				else if ( string.Compare( invenGemTab.name, tabObj.name ) == 0 )
				{
					currentTabType = INVENTORYTYPE.TAB_GEM;
				}

				SetInvenItems( KGlobalData.ITEM_SLOT_MAX );
			}
		}

		/// <summary>
		/// Adds one sell entry for an item. The costume flag comes from the item table Type.
		/// </summary>
		public void AddSellItemList(UIInvenItemSlot invenItemSlot, Shared.ItemInfo itemInfo)
		{
			RecItemTable sellItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( itemInfo.ItemTID );
			
			// For a stack larger than 1, the entry, the row mark and the counter are added only in
			// the count popup's callback, after the user has picked a count. A single item is
			// added at once with its stack as the count.
			if( itemInfo.Stack > 1 )
			{
				KMessageBoxUI.ins.ShowCountPopup(itemInfo.Stack, delegate(int count)
				{							
					multiSelectList.Add( new Shared.SellItemInfo( itemInfo.ItemUID, count, sellItemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME ? true : false ) );
					invenItemSlot.CompoundSourceMark(true);
					multiSellBox.SetSellCnt( multiSelectList.Count );
				});
			}
			else
			{
				multiSelectList.Add( new Shared.SellItemInfo( itemInfo.ItemUID, itemInfo.Stack, sellItemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME ? true : false ) );
				invenItemSlot.CompoundSourceMark(true);
				multiSellBox.SetSellCnt( multiSelectList.Count );
			}
		}

		/// <summary>
		/// Removes only the first entry with this UID. The caller updates the sell counter.
		/// </summary>
		public void RemoveSellItemList(Shared.ItemInfo itemInfo)
		{
			for( int i=0; i<multiSelectList.Count; i++ )
			{
				if(multiSelectList[i].ItemUID == itemInfo.ItemUID)
				{
					multiSelectList.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Does nothing when the list is empty. After the user confirms, it sends the whole list in
		/// one request and starts SellItemList.
		/// </summary>
		public void SendSellItemList()
		{
			if( multiSelectList.Count > 0 )
			{
				KMessageBoxUI.ins.ShowItemSellQuestion(multiSelectList, delegate(bool ok)
				{
					if(ok)
					{// 서버 전송
						Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Proxy.SellItemReq( (Nettention.Proud.HostID)( 1 ), Nettention.Proud.RmiContext.ReliableSend, multiSelectList );
						// StartCoroutine runs SellItemList up to its first yield at once, so the
						// reply handler is installed during this same call.
						this.StartCoroutine("SellItemList");
					}
				});
			}
		}

		/// <summary>
		/// Sorts the shared equip list in place by ascending ItemTID. List.Sort is not stable, so
		/// items with the same TID may change order between sorts.
		/// </summary>
		public void ItemSort()
		{
			KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Sort( (Shared.ItemInfo L, Shared.ItemInfo R) => 
			{ 
				if(L.ItemTID < R.ItemTID)
				{
					return -1;
				}
				else if(L.ItemTID > R.ItemTID)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			} );
		}

		/// <summary>
		/// When DisableAllPopup closed something, the screen stays open, row marks are cleared and
		/// the state field is reset directly without changing multi-select. Otherwise the home
		/// manager goes back a state.
		/// </summary>
		public void ClickBack()
		{
			if( DisableAllPopup() )
			{
				SetCompoundFreeMarkAll();

				inventroyState = INVENTORYSTATE.STATE_INVENTORY;
			}
			else
			{
				CUIHomeManager.Ins.BackState();
			}
		}

		/// <summary>
		/// Parses the row name back to an ItemUID, so empty rows named "-1" are rejected. Only the
		/// non-costume list is searched; costume rows call ClickcostumeItemSlot instead.
		/// </summary>
		public void ClickItemSlot( GameObject obj )
		{
			int itemUID = System.Convert.ToInt32( obj.name );
			if( itemUID < 0 )
			{
				return;
			}

			Shared.ItemInfo selectInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo( itemUID, false );
			if( selectInfo != null )
			{
				RecItemTable selectItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( selectInfo.ItemTID );
				if( multiSelectMode == MULTISELECT.SELECT_NONE || multiSelectMode == MULTISELECT.SELECT_NOTUSED )
				{					
					if( InventroyState == INVENTORYSTATE.STATE_INVENTORY )
					{
						if(selectItemTable.Type == (int)KClient.ITEMDIVTYPE.PET)
						{
							// Pet items open their own description and leave InventroyState
							// unchanged.
							KMessageBoxUI.ins.ShowPetItemDesc(selectInfo, null);
						}
						else
						{
							// This goes through the property before the popup opens, which sets
							// multi-select back to NONE and clears row marks.
							InventroyState = INVENTORYSTATE.STATE_DESC;

							if( selectItemTable.Type == (int)KClient.ITEMDIVTYPE.GEM )
							{
								ShowJewalDesc( selectInfo, UIInvenJewalDesc.JEWALDESCMODE.SellAndEnchantMode );
							}
							else
							{
								ShowItemDesc( selectInfo );
							}
						}
					}
					else if( InventroyState == INVENTORYSTATE.STATE_ENCHANT )
					{
						if( selectItemTable.Type == (int)KClient.ITEMDIVTYPE.EQUIP )
						{
							// Worn equipment cannot be used as enchant material, so a message is
							// shown instead.
							if( selectInfo.EquipPos != 0 )
							{
								KMessageBoxUI.ins.Show( Singleton<KLangManager>.Ins.GetData( "Client_Invntory_UsedItem" ) );
							}
							else
							{
								// 인첸트창으로 부터 판정을 받는다.
								if( !compoundPopup.SetSourceItem( selectInfo ) )
								{
									if( !compoundPopup.IsMainEnchantItem( selectInfo.ItemUID ) )
									{
										compoundPopup.UnlockSourceItemSlot( selectInfo.ItemUID );
										SetCompoundSourceItem( selectInfo.ItemUID, false );
									}
									else
									{
										KMessageBoxUI.ins.Show( Singleton<KLangManager>.Ins.GetData( "Client_Invntory_NotUsedItem" ) );
									}
								}
							}
							// Gold and experience are recomputed after every EQUIP click, whether
							// or not the selection changed.
							compoundPopup.UpdateEnchantGoldAndExp();
						}

						// Resets the stat estimates back to 0.
						UpdateStatus();
					}
					else if( InventroyState == INVENTORYSTATE.STATE_JEWAL )
					{
						// Only gems open the equip-mode description, and only when the item being
						// socketed has at least one hole.
						if( selectItemTable.Type == (int)KClient.ITEMDIVTYPE.GEM && jewalEquip.GetHoleCnt() > 0 )
						{
							ShowJewalDesc( selectInfo, UIInvenJewalDesc.JEWALDESCMODE.EquipMode );
						}
					}
					else if(InventroyState == INVENTORYSTATE.STATE_COMBINATION)
					{
						// The clicked item is handed to the combination dialog through
						// UIDialog.Action.
						UIDialog.Action( delegate( UIInvenCombinationDesc Dialog )
						{
							Dialog.SetSlot(selectInfo);
						});
					}
				}
				else
				{
					MultiSelectProcess( obj, selectInfo );
				}
			}
		}

		/// <summary>
		/// A TID above 0 means the equipped slot holds an item. The separate equipped-item popup is
		/// created the first time it is needed, looked up in the costume or normal list by type,
		/// and shown with all buttons hidden.
		/// </summary>
		public void ClickEquipSlot( GameObject obj )
		{
			UIInvenItemSlot useSlot = obj.GetComponent<UIInvenItemSlot>();
			if( useSlot.TID > 0 )
			{
				if( equipItemDesc == null )
				{
					GameObject resource = ABI.AssetBundleMgr.LoadBundle( "UI/IxroLia/Inventory/Inventory_EquipItemDesc", false ) as GameObject;
					equipItemDesc = ((GameObject)Object.Instantiate( (Object)resource, new Vector3( 0, -15, 0 ), Quaternion.identity )).AddComponent<UIInvenItemDesc>();
					equipItemDesc.name = resource.name;
				}
				
				RecItemTable useItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( useSlot.TID );
				Shared.ItemInfo itemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo( useSlot.UID, useItemTable.Type == (int)KClient.ITEMDIVTYPE.COSTUME ? true : false );

				equipItemDesc.gameObject.SetActive( true );
				equipItemDesc.SetItemInfo( itemInfo, null );
				equipItemDesc.HideAllButtons();
			}
		}

		/// <summary>
		/// Costume rows search only the costume list, and a UID that is not found does nothing.
		/// Outside multi-select, costumes are refused while the enchant or gem-equip popup is open.
		/// </summary>
		public void ClickcostumeItemSlot( GameObject obj )
		{
			int itemUID = System.Convert.ToInt32( obj.name );
			Shared.ItemInfo itemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo( itemUID, true );

			if(itemInfo != null )
			{
				if( multiSelectMode == MULTISELECT.SELECT_MULTI )
				{
					MultiSelectProcess( obj, itemInfo );
				}
				else
				{
					if( ( compoundPopup != null && compoundPopup.gameObject.activeSelf ) || ( jewalEquip != null && jewalEquip.gameObject.activeSelf ) )
					{
						KMessageBoxUI.ins.Show( Singleton<KLangManager>.Ins.GetData( "Client_Invntory_NotCompoundItem" ) );
						
						return ;
					}

					InventroyState = INVENTORYSTATE.STATE_DESC;
					ShowItemDesc( itemInfo );
				}
			}
		}

		/// <summary>
		/// Toggles an item in the sell selection. Worn items are refused, a marked row is
		/// deselected, and a new pick is refused once 10 entries exist.
		/// </summary>
		public void MultiSelectProcess( GameObject clickOBJ, Shared.ItemInfo itemInfo )
		{
			// 중복해제 못하는 놈들 일딴 확인.
			if(itemInfo.EquipPos != 0)
			{
				KMessageBoxUI.ins.Show( Singleton<KLangManager>.Ins.GetData( "Client_Invntory_NotSellItem" ) );
				return	;
			}

			UIInvenItemSlot invenItemSlot = clickOBJ.GetComponent<UIInvenItemSlot>();

			// The slot's compound mark stands for "already selected" here, because AddSellItemList
			// sets the source mark when it adds an entry.
			if(invenItemSlot.ISCompoundMark)
			{
				invenItemSlot.CompoundSourceMark(false);
				RemoveSellItemList(itemInfo);
				multiSellBox.SetSellCnt( multiSelectList.Count );
				return;
			}

			if( multiSelectList.Count >= 10 )
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Invntory_SellOverCount"));
				return;
			}
			
			AddSellItemList(invenItemSlot, itemInfo);
		}

		/// <summary>
		/// Shows the wait popup and installs a reply handler that writes into the local serverState
		/// and resultSellTotalGold through the closure. It then polls once per frame, and the loop
		/// ends only when the handler changes serverState away from Ready.
		/// </summary>
		IEnumerator SellItemList()
		{
			ServerState serverState = ServerState.Ready;
			int resultSellTotalGold = 0;
			CUIHomeManager.Ins.OpenNetWaitPopup();			
			Net.TemplateServerEvent<Net.GameServerEvent,GameS2C.Stub,GameC2S.Proxy>.Ins.Stub.SellItemRet = delegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int sellTotalGold ) 
			{
				KErrorCodeMgr.SetErrorCode( errorCode );
				if( errorCode == (int)Shared.ErrorCode.Success )
				{
					serverState = ServerState.Success;
					resultSellTotalGold = sellTotalGold;
				}
				else
				{
					serverState = ServerState.Fail;
				}
				return true;
			};

			while( serverState == ServerState.Ready )
			{
				yield return null;
			}
			
			CUIHomeManager.Ins.CloseNetWaitPopup();	
			if( serverState == ServerState.Success )
			{
				// On success, the list is cleared and the grid rebuilt only when the user closes
				// the result box. On failure, the parsed error message is shown and the selection
				// is left as it is.
				KMessageBoxUI.ins.ShowItemSellResult( resultSellTotalGold, delegate(bool ok)
				{
					multiSelectList.Clear();
					multiSellBox.SetSellCnt( multiSelectList.Count );
					UpdateInvenItems(true);
				});
			}
			else
			{
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}

		/// <summary>
		/// Creates the combination dialog the first time it is needed, disables selling, then shows
		/// and initialises the dialog and rebinds the grid. The routine is stopped before being
		/// started by name, so only one instance runs.
		/// </summary>
		public void ClickCombination()
		{
			if( invenCombinationDesc == null )
			{
				GameObject resource = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Item_Combination", false) as GameObject;
				invenCombinationDesc =
					((GameObject)Object.Instantiate((Object)resource, new Vector3(-10, -10, 0), Quaternion.identity)).AddComponent<UIInvenCombinationDesc>();
			}

			multiSelectInfoBox.EnabledSellBtn(false);

			invenCombinationDesc.gameObject.SetActive(true);
			invenCombinationDesc.Init();
			UpdateInvenItems(false);
			this.StopCoroutine( "EquipCombinationRoutine" );
			this.StartCoroutine("EquipCombinationRoutine");
		}

		/// <summary>
		/// Only yields one frame and ends.
		/// </summary>
		private IEnumerator EquipCombinationRoutine()
		{
			yield return null;
		}
		
	}
}
