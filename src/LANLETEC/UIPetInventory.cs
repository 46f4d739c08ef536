/*
 * Drives a pet inventory screen with a pet tab and an item tab. Each tab is a recycled draggable
 * panel whose slots are bound on demand by OnChangePet or OnChangeItem from the user's global pet
 * list and equip item list. Bound slot GameObjects are renamed to the UID they show, or "-1" when
 * empty, and the click handlers and highlight code parse that name back into a UID. Side popups
 * for pet description, growth, evolution and position are loaded from asset bundles on first use
 * and then kept, and whichever is open changes which slots are enabled. Server requests go out
 * through the proxy, and a coroutine then installs a stub callback, waits each frame behind a wait
 * popup until the reply arrives, and applies the result to local data and the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Nettention.Proud;

namespace LANLETEC
{
	/// <summary>
	/// Adds pet-specific tabs, popups and server round trips on top of UIInventoryBase, from which
	/// stringBuilder, jewalEquip and ShowJewalDesc come.
	/// </summary>
	public class UIPetInventory : UIInventoryBase{
		/// <summary>
		/// Records which panel is visible. ActiveTab sets it, and ItemSort reads it to choose which
		/// global list to sort and refresh.
		/// </summary>
		public enum TabState
		{
			TAB_PET,
			TAB_ITEM
		};

		/// <summary>
		/// Switching to MULTI through SetSelectMode empties multiSelect, so a multi selection
		/// always starts out empty.
		/// </summary>
		public enum PetSelectMode
		{
			SINGLE,
			MULTI
		};
		
		
		private TabState tabState = TabState.TAB_PET;
		public TabState Tab	{get{return tabState;}}
		
		private PetSelectMode selectMode = PetSelectMode.SINGLE;
		private int petSlotMax = 0;
		// ----------- Pet tab
		private UIToggle tabPet;
		private UIDraggablePanel2 petDraggablePanel;
		private UIPetPosition petPositionPopup;
		
		// ItemTab
		private UIToggle tabItem;
		private UIDraggablePanel2 itemDraggablePanel;
		private GameObject itemTab_ButtonGroup;
		
		// PetItemGrown
		private GameObject itemButtonGroup;
		private UIImageButton grownCancelBtn;
		private UIImageButton grownOKBtn;
		private UILabel grownItemCnt;
		
		// Equip
		
		private List<int> multiSelect = new List<int>();						// 선택된 펫 리스트

		Shared.ItemInfo selectJewalInfo = new Shared.ItemInfo();
		
		// 선택된 펫 UID
		public int selectPetUID
		{
			// A value of -1 means no pet is selected. UpdateSelectPet highlights nothing for any
			// value of zero or less.
			get; set;
		}
		
		private UIPetInventoryDesc petInvenDesc;
		private UIPetExpUpDesc petGrownDesc;
		private UIPetCombinationDesc petCombinationDesc;
		/// <summary>
		/// OnChangePet sets this to the last bound pet whose EquipPos is above zero. CreatePetSlots
		/// then uses it as the starting selection.
		/// </summary>
		private int currentPetUID;
		
		private UILabel gradeStoneLabel;
		
		// 정화 효과
		private GameObject petPurifyObject;
		private Animation petPurifyAnim;
		
		// 펫 진화 효과
		private GameObject petUpgradeObject;
		private UIPetUpgradeGroup petUpgradeGroup;

		/// <summary>
		/// Set while the purify animation and its result dialog run. ClickBack returns early while
		/// it is true, so the screen cannot be left in the middle of the effect.
		/// </summary>
		private bool b_PurifyAction = false;

		// 시작
		protected override void OnCreate()
		{
			//--------------- Pet tab
			tabPet = transform.Find("Camera/view/Anchor_Right/Tab_Pet").GetComponent<UIToggle>();
			// Both tab toggles send their clicks to ClickTab, which tells the tabs apart by
			// GameObject name.
			SetChildButtonMessage("Camera/view/Anchor_Right/Tab_Pet", "ClickTab", string.Empty, UIPlaySound.Trigger.OnClick );
			petDraggablePanel = transform.Find("Camera/view/Anchor_Right/Tab_Pet/Inven_Area").GetComponent<UIDraggablePanel2>();
			
			//--------------- Item tab
			tabItem = transform.Find("Camera/view/Anchor_Right/Tab_Item").GetComponent<UIToggle>();
			SetChildButtonMessage("Camera/view/Anchor_Right/Tab_Item", "ClickTab", string.Empty, UIPlaySound.Trigger.OnClick );

			itemDraggablePanel = transform.Find("Camera/view/Anchor_Right/Tab_Item/Inven_Area").GetComponent<UIDraggablePanel2>();
			
			// This is the same path as itemButtonGroup below, so both fields refer to one object,
			// which starts hidden.
			itemTab_ButtonGroup = transform.Find("Camera/view/Anchor_Right/Tab_Item/itemButton_Group").gameObject;
			itemTab_ButtonGroup.gameObject.SetActive(false);

			// Pet 변경 팝업
			petPositionPopup = transform.Find("Camera/view/Anchor_Left/Selected_Popup").gameObject.AddComponent<UIPetPosition>();
			petPositionPopup.SetPetInvntory(this);
			petPositionPopup.gameObject.SetActive(false);
			
			// pet_Stone
			gradeStoneLabel = transform.Find("Camera/view/Anchor_Left/Stone/Label").GetComponent<UILabel>();
			
			// 경험치 관련 버튼 그룹 활성/비활성
			itemButtonGroup = transform.Find("Camera/view/Anchor_Right/Tab_Item/itemButton_Group").gameObject;
			itemButtonGroup.gameObject.SetActive(false);
			
			grownCancelBtn	= SetChildButtonMessage("Camera/view/Anchor_Right/Tab_Item/itemButton_Group/Btn_P_Cancel", "ClickGrownItemCancel", string.Empty, UIPlaySound.Trigger.OnClick ).GetComponent<UIImageButton>();
			grownOKBtn 		= SetChildButtonMessage("Camera/view/Anchor_Right/Tab_Item/itemButton_Group/Btn_P_OK", "ClickGrownItemOK", string.Empty, UIPlaySound.Trigger.OnClick ).GetComponent<UIImageButton>();
			grownItemCnt	= transform.Find("Camera/view/Anchor_Right/Tab_Item/itemButton_Group/select_value").GetComponent<UILabel>();
			
			SetChildButtonMessage("Camera/view/Anchor_Left/Btn_ItemCombine", "ClickPetItemCombine", string.Empty, UIPlaySound.Trigger.OnClick);
			
			SetChildButtonMessage("Camera/view/Anchor_Left/Btn_Collection", "ClickPetCollection", string.Empty, UIPlaySound.Trigger.OnClick);	
			
			// 선택장착 버튼
			SetChildButtonMessage("Camera/view/Anchor_Left/Btn_Selected", "ClickPetSelectedEquip", string.Empty, UIPlaySound.Trigger.OnClick);
		
			// 진화 버튼
			SetChildButtonMessage("Camera/view/Anchor_Left/Btn_Evolution", "ClickEvolution", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Left/Back_Btn", "ClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
			
			// Copied once when the screen is created, not on each enable.
			petSlotMax = KGlobalData.PET_SLOT_MAX;
		}

		/// <summary>
		/// Each time the screen opens, slots are rebuilt one frame later by CreateSlots. The
		/// selection reset to -1 below therefore lands before CreatePetSlots runs, and
		/// CreatePetSlots then replaces it with currentPetUID.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			StartCoroutine("CreateSlots");
			Shared.DbPetData mainData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);

			SetSelectMode(PetSelectMode.SINGLE);
			UpdateGradeStone();
			selectPetUID = -1;
			b_PurifyAction = false;
		}

		/// <summary>
		/// Hiding both panels makes the activeSelf guards in the slot callbacks skip binding until
		/// the panels are shown again.
		/// </summary>
		private void OnDisable()
		{
			petDraggablePanel.gameObject.SetActive(false);
			itemDraggablePanel.gameObject.SetActive(false);
			DisableAllPopup();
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
		/// Invites are allowed only when no UIDialog exists in the scene, no tutorial is running,
		/// and neither the pet description popup nor the growth popup is open.
		/// </summary>
		private bool CanInviteState()
		{
			bool result	= false;
			UIDialog[] dialog = FindObjectsOfType<UIDialog>();
			result		= (dialog.Length <= 0) && !KGlobalData.Ins.isTutorial;
			dialog		= null;
			
			if(petInvenDesc && petInvenDesc.gameObject.activeSelf) {
				result	= false;
			}
			
			if(petGrownDesc && petGrownDesc.gameObject.activeSelf){
				result = false;
			}
			return result;
		}

		public void UpdateGradeStone()
		{
			stringBuilder.Remove(0, stringBuilder.Length);
			// The format adds digit grouping and drops decimals, so a count of 12345 shows as
			// 12,345 under an English culture.
			stringBuilder.AppendFormat("{0:n0}", KGlobalData.Ins.MyUserData.MyWallet.PetUpgradeStone);
			gradeStoneLabel.text = stringBuilder.ToString();
		}
		
		/// <summary>
		/// Returns true if the base class or any of the four pet popups closed something. ClickBack
		/// relies on this to choose between closing popups and leaving the screen.
		/// </summary>
		public override bool DisableAllPopup()
		{
			bool result = base.DisableAllPopup();
			
			if( petPositionPopup != null && petPositionPopup.gameObject.activeSelf ){
				petPositionPopup.gameObject.SetActive(false);
				result = true;
			}
			
			if( petInvenDesc != null && petInvenDesc.gameObject.activeSelf ){
				petInvenDesc.gameObject.SetActive(false);
				result = true;
			}

			if( petGrownDesc != null && petGrownDesc.gameObject.activeSelf ){
				petGrownDesc.gameObject.SetActive(false);
				result = true;
			}
			
			if( petCombinationDesc != null && petCombinationDesc.gameObject.activeSelf ){
				petCombinationDesc.gameObject.SetActive(false);
				result = true;
			}
			
			return result;
		}

		void OnDestroy()
		{
			multiSelect.Clear();			multiSelect = null;
		}

		/// <summary>
		/// The one-frame wait comes first. The item panel is then built before the pet panel, and
		/// ActiveTab finishes by sorting and refreshing the pet tab.
		/// </summary>
		private IEnumerator CreateSlots()
		{
			yield return null;
			CreatePetitemSlots();
			CreatePetSlots();
			ActiveTab(TabState.TAB_PET);
		}

		#region Create Slot

		// 펫
		public void CreatePetSlots()
		{
			// The slot template comes from an asset bundle. Init registers OnChangePet as the
			// callback that binds each recycled slot.
			petDraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_PetSlot",false,".txt") as GameObject;

			petDraggablePanel.Init( 100, false, OnChangePet );
			petDraggablePanel.UpdateCurrentPosition();	
			// The selection starts on the equipped pet OnChangePet last saw. If no equipped pet
			// has been bound yet this is 0, and UpdateSelectPet highlights nothing.
			selectPetUID = currentPetUID;
			UpdateSelectPet(currentPetUID);
		}

		public void UpdatePetSlots()
		{
			// Passes index 0 to SetIndexHeadtoTail and then rebinds the visible slots through the
			// callback given to Init. Any change to PetList or to a popup's state must be followed
			// by this call before the slots reflect it.
			petDraggablePanel.SetIndexHeadtoTail(0);
			petDraggablePanel.UpdateCurrentPosition();
		}
		
		// 아이템
		public void CreatePetitemSlots()
		{
			itemDraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Inventory_ItemSlot",false,".txt") as GameObject;

			itemDraggablePanel.Init( 100, false, OnChangeItem );
			
			itemDraggablePanel.UpdateCurrentPosition();
		}
		
		public void UpdateItemSlots()
		{
			itemDraggablePanel.SetIndexHeadtoTail(0);
			itemDraggablePanel.UpdateCurrentPosition();
		}

		/// <summary>
		/// Clears the compound-source mark on every item slot under the item panel, whether or not
		/// it is visible.
		/// </summary>
		public void CleanMarkItemSlot()
		{
			UIInvenItemSlot[] invenSlots = itemDraggablePanel.GetComponentsInChildren<UIInvenItemSlot>();
			for(int i=0; i<invenSlots.Length; ++i)
			{
				invenSlots[i].CompoundSourceMark(false);
			}
		}

		// 펫 장비 슬롯
		void OnChangePet(UIListItem item, int idx)
		{
			// Returns while the pet panel is hidden, so no binding happens for a tab that is not
			// shown.
			if(!petDraggablePanel.gameObject.activeSelf)
				return;
			
			UIPetInvnSlot objSlot = item.Target.GetComponent<UIPetInvnSlot>();
			if(objSlot == null)
			{
				objSlot = item.Target.AddComponent<UIPetInvnSlot>();
			}
			
			// Every pet slot sends its click to ClickSelectPet with the slot object, whose name
			// carries the UID.
			if(item.Target.GetComponent<UIButtonMessage>() == null)
			{
				UIButtonMessage bm = item.Target.AddComponent<UIButtonMessage>();
				bm.target = gameObject;
				bm.functionName = "ClickSelectPet";
			}

			if(idx < KGlobalData.Ins.MyUserData.PetList.Count)
			{
				Shared.DbPetData data = KGlobalData.Ins.MyUserData.PetList[idx];
				objSlot.SetSlotData(data);
				// An EquipPos above zero means the pet is equipped. When several equipped pets are
				// bound, the last one bound becomes currentPetUID.
				if(data.EquipPos > 0)
				{
					currentPetUID = data.PetUID;
				}
				// ClickSelectPet and both UpdateSelectPet overloads read this name back with
				// Convert.ToInt32.
				objSlot.gameObject.name = data.PetUID.ToString();
				// While the evolution popup is open, only pets its IsActivePet accepts stay
				// enabled, and the rest are greyed out. Otherwise every pet is enabled.
				if(petCombinationDesc != null && petCombinationDesc.gameObject.activeSelf)
				{
					if(petCombinationDesc.IsActivePet(data) == true)
					{
						objSlot.PetDisable(false);
					}else{
						objSlot.PetDisable(true);
					}
				}else{
					objSlot.PetDisable(false);
					
				}
			}else{
				objSlot.SetSlotData(null);
				objSlot.gameObject.name = "-1";
			}
			
			// A recycled slot may still carry the highlight of the pet it showed before, so the
			// highlight is applied again from the current selection.
			UpdateSelectPet(selectPetUID);
		}
		
		// 아이템 슬롯
		void OnChangeItem(UIListItem item, int idx)
		{
			if(!itemDraggablePanel.gameObject.activeSelf)	return;
			
			UIInvenItemSlot objSlot = item.Target.GetComponent<UIInvenItemSlot>();
			
			// 펫 아이템 삼석돌 두개
			// 펫 성장 관련 아이템 한개
			if(objSlot == null)
			{
				objSlot = item.Target.AddComponent<UIInvenItemSlot>();
			}
			
			// Item slot clicks go to ClickPetItem, which reads the item UID from the slot name.
			if(item.Target.GetComponent<UIButtonMessage>() == null)
			{
				UIButtonMessage bm = item.Target.AddComponent<UIButtonMessage>();
				bm.target = gameObject;
				bm.functionName = "ClickPetItem";
			}
			
			// Items of other types inside range and indices past the end both call NoneSlot.
			if(idx < KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count)
			{
				Shared.ItemInfo data = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList[idx];
				
				RecItemTable itemTable	= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(data.ItemTID);
				
				if(	itemTable.Type == (byte)Shared.eItemType.Pet ||
					itemTable.Type == (byte)Shared.eItemType.Stone ||
					itemTable.Type == (byte)Shared.eItemType.Gem	||
					itemTable.Type == (byte)Shared.eItemType.JemStone ||
					itemTable.Type == (byte)Shared.eItemType.Collection)
				{
					objSlot.SetItemData(data);
					objSlot.gameObject.name = data.ItemUID.ToString();
					
					// The growth popup takes priority over the jewel equip view, and the NORMAL
					// rules apply when neither is open.
					if(petGrownDesc != null && petGrownDesc.gameObject.activeSelf){
						UpateItemSlotState(objSlot, (Shared.eItemType)itemTable.Type, ActiveItemType.COLLATION);
					}else if( jewalEquip != null && jewalEquip.gameObject.activeSelf ){
						UpateItemSlotState(objSlot, (Shared.eItemType)itemTable.Type, ActiveItemType.JEMSTONE);
					}else{
						UpateItemSlotState(objSlot, (Shared.eItemType)itemTable.Type, ActiveItemType.NORMAL);
					}
				}
				else
				{
					objSlot.NoneSlot();
					objSlot.gameObject.name = "-1";
				}
			}
			else
			{
				objSlot.NoneSlot();
				objSlot.gameObject.name = "-1";
			}
		}
		#endregion
		
		/// <summary>
		/// Selects which item types UpateItemSlotState leaves enabled. The body of that method
		/// decides this, not the labels here.
		/// </summary>
		public enum ActiveItemType
		{
			NORMAL,     /* 일반 */           // 성장 동결석, 보석, 잼
			JEMSTONE,
			COLLATION   /* 엘리먼트 합성 */  // 성장 동결석, 보석
		}
		
		/// <summary>
		/// Calls SetNonEquip(false) for allowed types and SetNonEquip(true) for the rest. NORMAL
		/// allows Collection and JemStone, COLLATION allows only Collection, and any other value,
		/// JEMSTONE here, allows only JemStone. A Gem slot is therefore greyed out in every mode.
		/// </summary>
		public void UpateItemSlotState(UIInvenItemSlot invenItemSlot, Shared.eItemType itemType, ActiveItemType activeType)
		{
			if(activeType == ActiveItemType.NORMAL)
			{
				if(itemType == Shared.eItemType.Collection || itemType == Shared.eItemType.JemStone)
					invenItemSlot.SetNonEquip(false);
				else
					invenItemSlot.SetNonEquip(true);
			}
			else if(activeType == ActiveItemType.COLLATION)
			{
				if(itemType == Shared.eItemType.Collection)
					invenItemSlot.SetNonEquip(false);
				else
					invenItemSlot.SetNonEquip(true);
			}else{
				
				if(itemType == Shared.eItemType.JemStone)
					invenItemSlot.SetNonEquip(false);
				else
					invenItemSlot.SetNonEquip(true);
			}
		}
		
		#region Active Tab
		
		/// <summary>
		/// Updates the toggle and shows one panel while hiding the other. Selecting the pet tab
		/// also closes the growth popup first, so item slots rebind with the NORMAL rules.
		/// </summary>
		public void ActiveTab(TabState tab)
		{
			tabState = tab;
			if( tabState == TabState.TAB_PET )
			{
				tabPet.value	= true;
				ClosePetGrownDesc();
				petDraggablePanel.gameObject.SetActive(true );
				itemDraggablePanel.gameObject.SetActive(false );
				UpdatePetSlots();
			}
			else if( tabState == TabState.TAB_ITEM )
			{
				tabItem.value	= true;
				petDraggablePanel.gameObject.SetActive(false );
				itemDraggablePanel.gameObject.SetActive(true );
				UpdateItemSlots();
			}
			
			// The tab just shown has its list sorted and its panel refreshed a second time, now in
			// sorted order.
			ItemSort();
		}
		
		// 멀티 or 싱글 선택
		public void SetSelectMode(PetSelectMode mode)
		{
			selectMode = mode;
			if(mode == PetSelectMode.SINGLE)
			{
			}
			else
			{
				multiSelect.Clear();
			}
		}
		#endregion
		
		public void SetSelectPetStatus( Shared.DbPetData petData)
		{
			RecPetTable recPetTable  = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord( petData.PetTID );
			RecPetLevelTable recPetLvTable = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord( petData.LevelTID );
			
			KClient.ItemAttributeValue socketValue = new KClient.ItemAttributeValue();
			socketValue.Init();
			
			if( petData.SocketCnt > 0 )
			{
				if( petData.SocketCnt >= 1 && petData.Socket1 > 0 )
				{
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( petData.Socket1 );
					
					Shared.ItemInfo itemInfo = new Shared.ItemInfo();
					itemInfo.ItemTID = itemTable.TID;
					itemInfo.HoleCnt = 0;
					socketValue.SetSocketVaule(petData.Socket1);
				}
				
				if( petData.SocketCnt >= 2 && petData.Socket2 > 0 )
				{
					RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( petData.Socket2 );
					Shared.ItemInfo itemInfo = new Shared.ItemInfo();
					itemInfo.ItemTID = itemTable.TID;
					itemInfo.HoleCnt = 0;
					socketValue.SetSocketVaule(petData.Socket2);
				}
			}
		}

		#region Update Equip Slot

		/// <summary>
		/// Marks a pet slot as in use when its pet has EquipPos above zero. Only slot objects that
		/// exist under the panel are touched.
		/// </summary>
		public void UpdatePetEquip()
		{
			UIPetInvnSlot[] petSlots = petDraggablePanel.GetComponentsInChildren<UIPetInvnSlot>();
			
			for(int i=0; i<petSlots.Length;++i)
			{
				if( petSlots[i].DBPetData != null && petSlots[i].DBPetData.EquipPos > 0)
					petSlots[i].SetUsed(true);
				else
					petSlots[i].SetUsed(false);
			}
		}
		
		// 펫 선택
		public void UpdateSelectPet(int petUID)
		{
			UIPetInvnSlot[] petSlots = petDraggablePanel.GetComponentsInChildren<UIPetInvnSlot>();
			
			for(int i=0; i<petSlots.Length;++i)
			{
				if(petUID > 0 && Convert.ToInt32(petSlots[i].name) == petUID)
				{
					petSlots[i].ActiveSelect(true);
				}
				else
					petSlots[i].ActiveSelect(false);
			}
		}
		
		/// <summary>
		/// Highlights each slot whose UID appears in selectPetList. Empty slots, which are named
		/// "-1", are always cleared.
		/// </summary>
		public void UpdateSelectPet(List<int> selectPetList)
		{
			UIPetInvnSlot[] petSlots = petDraggablePanel.GetComponentsInChildren<UIPetInvnSlot>();
			
			for(int i=0; i<petSlots.Length;++i)
			{
				int petUID = Convert.ToInt32(petSlots[i].name);
				
				if(petUID > 0)
				{					
					if( selectPetList.Contains(petUID) == true)
						petSlots[i].ActiveSelect(true);
					else
						petSlots[i].ActiveSelect(false);
				}
				else
					petSlots[i].ActiveSelect(false);
			}
		}

		/// <summary>
		/// 펫 부착(변경)
		/// </summary>
		/// <param name="petUID">어떤 펫을</param>
		/// <param name="equipIdx">어떤 곳에</param>
		public void ChangePet(int petUID, byte equipIdx)
		{
			Shared.DbPetData data = KGlobalData.Ins.MyUserData.GetPetData(petUID);
			if(data != null)
			{
				CUIHomeManager.Ins.HomeMap.ChangeUIPet(data, (PETPOSITION)equipIdx);
				UpdatePetEquip();
			}
		}

		public void ChangePet(Shared.DbPetData mainPetData, Shared.DbPetData subPetData)
		{
			CUIHomeManager.Ins.HomeMap.ChangeUIPet(mainPetData, subPetData);
			UpdatePetEquip();			
		}

		// 펫 해제(강제로 메인 펫으로)
		public void TakeOffPet(byte equipIdx)
		{
			Shared.DbPetData oldPetData = KGlobalData.Ins.MyUserData.GetSelectPetData((PETPOSITION)equipIdx);
			//설치된 펫이라면
			if(oldPetData != null)
			{
				CUIHomeManager.Ins.HomeMap.RemoveUIPet((PETPOSITION)equipIdx);
				oldPetData.EquipPos = 0;
				UpdatePetEquip();
			}
		}

		// 이전 펫의 장착 위치를 함께 변경
		public bool UpdateDbPetData(int togetherPetUID, int leavePetUID, byte equipPos)
		{
			bool isSwap = false;

			Shared.DbPetData togetherData	= null;
			Shared.DbPetData leaveData		= null;
			
			togetherData = KGlobalData.Ins.MyUserData.GetPetData(togetherPetUID);
			if(leavePetUID > 0)
				leaveData = KGlobalData.Ins.MyUserData.GetPetData(leavePetUID);
			
			if(togetherData.EquipPos > 0 && leaveData != null && leaveData.EquipPos > 0)
				isSwap = true;
			
			if(isSwap)
			{
				byte orignPos = togetherData.EquipPos;
				togetherData.EquipPos = equipPos;
				leaveData.EquipPos = orignPos;
				
			}else{
				togetherData.EquipPos = equipPos;
				if(leaveData != null)
					leaveData.EquipPos = 0;
			}
			
			UpdatePetEquip();
			
			return isSwap;
		}

		/// <summary>
		/// Sets both the button's normal sprite and its current sprite, then resizes the sprite to
		/// its pixel size.
		/// </summary>
		public void SetTabChangeState(UIImageButton imageButton, string spriteName)
		{
			imageButton.normalSprite = spriteName;
			imageButton.target.spriteName = spriteName;
			imageButton.target.MakePixelPerfect();
		}

		#endregion
		
		#region PetItemDescSlot

		// 펫 경험치 상승
		public void ShowPetGrownDesc(Shared.DbPetData dbPetData)
		{
			ActiveTab(TabState.TAB_ITEM);
			SetSelectMode(PetSelectMode.MULTI);
			
			if(petGrownDesc == null)
			{
				GameObject tempPrefabGrown = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_Grown",false,".txt") as GameObject;
				petGrownDesc = (GameObject.Instantiate( tempPrefabGrown, new Vector3(-5, -10, 0), Quaternion.identity ) as GameObject).AddComponent<UIPetExpUpDesc>();
			}
			
			itemTab_ButtonGroup.gameObject.SetActive(false);
			petGrownDesc.gameObject.SetActive(true);
			petGrownDesc.initData(dbPetData);
			
			UpdateItemSlots();
		}

		// 펫 경험치 상승 닫기
		public void ClosePetGrownDesc()
		{
			if(petGrownDesc != null && petGrownDesc.gameObject.activeSelf )
			{
				petGrownDesc.ClearItemSlot();
				petGrownDesc.gameObject.SetActive(false);
				UpdateItemSlots();
				CleanMarkItemSlot();
			}
		}
		#endregion
		
		#region Send Server

		// 단일 펫 장착 관리
		public void SendPetEquip(byte equipPos)
		{
			Net.GameServerEvent.Ins.Proxy.PetTogetherReq(HostID.HostID_Server, RmiContext.ReliableSend, selectPetUID, equipPos);
			StartCoroutine("StartEquipPet");
		}
		
		// 펫 위치 변경
		public void SendPetSwap()
		{
			Shared.DbPetData mainData	= KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
			
			Shared.DbPetData subData	= KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
			
			if(mainData != null && subData != null)
			{
				
				Net.GameServerEvent.Ins.Proxy.PetTogetherReq(HostID.HostID_Server, RmiContext.ReliableSend, mainData.PetUID, subData.EquipPos);
				StartCoroutine("StartEquipPet");
			}
		}
		
		// 펫 분리
		public void SendPetTakeOff()
		{
			Shared.DbPetData mainData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
			
			if(mainData != null)
			{
				Net.GameServerEvent.Ins.Proxy.TakeOffSubPetReq(HostID.HostID_Server, RmiContext.ReliableSend);
				StartCoroutine("StartTakeOffPet");
			}
		}

		#endregion
		
		#region Popup
		
		// 펫 위치 잡기
		public void ShowPetPositionPopup()
		{
			petPositionPopup.gameObject.SetActive(true);
			petPositionPopup.UpdatePetSlot();
		}
		
		
		#endregion
		
		#region Message

		
		/// <summary>
		/// Ignored during the purify effect. Otherwise the first press closes any open popups and
		/// clears item marks, and only a press with nothing open leaves the screen.
		/// </summary>
		public void ClickBack()
		{
			if(b_PurifyAction)
				return;

			if(DisableAllPopup())
			{
				CleanMarkItemSlot();
			}else{
				CUIHomeManager.Ins.BackState();
			}
		}

		public override void OnBackKey()
		{
			ClickBack();
		}
		
		/// <summary>
		/// Any clicked object whose name does not contain the pet tab's name is treated as the item
		/// tab.
		/// </summary>
		public void ClickTab(GameObject obj)
		{
			if(obj.name.Contains(tabPet.name) == true)
			{
				ActiveTab(TabState.TAB_PET);
			}else{
				ActiveTab(TabState.TAB_ITEM);
			}
		}
		
		/// <summary>
		/// 합성 버튼
		/// </summary>
		public void ClickPurify()
		{
			SetSelectMode(PetSelectMode.MULTI);
			UpdateSelectPet(multiSelect);			
		}
		
		/// <summary>
		/// 합성 취소 버튼
		/// </summary>
		public void ClickPurifyCancel()
		{
			SetSelectMode(PetSelectMode.SINGLE);
			UpdateSelectPet(selectPetUID);
		}
		
		/// <summary>
		/// 펫 슬롯 선택
		/// </summary>
		public void ClickSelectPet(GameObject obj)
		{
			int petUID = Convert.ToInt32(obj.name);
			// Empty slots are named "-1" and stop here.
			if(petUID <= 0)		return;

			if(petCombinationDesc != null && petCombinationDesc.gameObject.activeSelf)
			{
				UIPetInvnSlot slot = obj.GetComponent<UIPetInvnSlot>();
				
				// Pets greyed out by OnChangePet for the evolution popup cannot be added.
				if(slot.IsDisable)		return;
				
				if(petCombinationDesc.SetSlot(KGlobalData.Ins.MyUserData.GetPetData(petUID)))
				{
					// The pet slots are rebound only when SetSlot accepts the pet, so the disabled
					// states are recomputed against the popup's new contents.
					UpdatePetSlots();
				}
				
				
			}else{
				selectPetUID = petUID;

				UpdateSelectPet(selectPetUID);
				Shared.DbPetData data = KGlobalData.Ins.MyUserData.GetPetData(selectPetUID);
				if(data != null && data.EquipPos <= 0)
				{
					// An unequipped pet is only previewed on the home map as MAIN. Its EquipPos
					// stays unchanged, and equipped pets are not moved.
					CUIHomeManager.Ins.HomeMap.ChangeUIPet(data, PETPOSITION.MAIN);
				}
				
				if(petPositionPopup.gameObject.activeSelf == false)
				{
					if(petInvenDesc == null)
					{
						GameObject desc = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_PetDesc",false,".txt") as GameObject;
						petInvenDesc = (GameObject.Instantiate( desc, new Vector3(0, -10, 0), Quaternion.identity ) as GameObject).AddComponent<UIPetInventoryDesc>();
					}
					
					data = KGlobalData.Ins.MyUserData.GetPetData(selectPetUID);
					petInvenDesc.gameObject.SetActive(true);
					petInvenDesc.SetPetData(data);
				}else{
					petPositionPopup.UpdatePetSlot();
				}
			}
		}
		
		/// <summary>
		/// 펫용 아이템 슬롯 선택(펫 성장치, 엘리먼트 합성)
		/// </summary>
		public void ClickPetItem(GameObject obj)
		{
			int itemUID = Convert.ToInt32(obj.name);
			if(itemUID > 0)
			{
				Shared.ItemInfo data		= KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(itemUID, false);
				RecItemTable itemTable	= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(data.ItemTID);
				
				UIInvenItemSlot selectSlot = obj.GetComponent<UIInvenItemSlot>();
				
				if(petGrownDesc != null && petGrownDesc.gameObject.activeSelf)
				{
					// 펫경험치 획득 관련
					if(itemTable.Type != (int)Shared.eItemType.Collection)
						return;
					
					
					// Clicking a slot that is already marked takes the item back out of the growth
					// popup and removes the mark.
					if(selectSlot.ISCompoundMark)
					{
						int count = 0;
						petGrownDesc.OutItemSlot (data.ItemUID, ref count);
						selectSlot.CompoundSourceMark(false);
					}else{
						
						int itemCnt = 0;
						if(data.Stack > 1)
						{
							// 소비성 아이템
							KMessageBoxUI.ins.ShowCountPopup(data.Stack, (count)=>
							                                 {
								itemCnt = count;
								petGrownDesc.SetSourceItems(data, ref itemCnt);
								// The mark is set only when SetSourceItems lowers the count below
								// the amount chosen. For example, choosing 3 and getting 1 back
								// marks the slot, while getting 3 back leaves it unmarked.
								if(itemCnt < count)
								{
									selectSlot.CompoundSourceMark(true);
								}else{
									
								}
							});
						}else{
							// 장비
							itemCnt = data.Stack;
							petGrownDesc.SetSourceItems(data, ref itemCnt);
							// A single item is offered whole. After the call, a count below its
							// stack means it was taken and the slot is marked.
							if(itemCnt < data.Stack)
							{
								selectSlot.CompoundSourceMark(true);
							}
						}
					}
					
				}
				else if(itemTable.Type == (int)Shared.eItemType.JemStone)
				{
					// 잼스톤 장착 관련
					if(jewalEquip != null && jewalEquip.gameObject.activeSelf)
					{
						ShowJewalDesc(data, UIInvenJewalDesc.JEWALDESCMODE.EquipMode, null);
					}else{
						ShowJewalDesc(data, UIInvenJewalDesc.JEWALDESCMODE.SellAndEnchantMode, null);
					}
					
				}else if(itemTable.Type == (int)Shared.eItemType.Collection)
				{
					KMessageBoxUI.ins.ShowPetItemDesc(data, null);
				}
			}
		}
		
		/// <summary>
		/// 펫 경험치 상승 - 취소
		/// </summary>
		public void ClickGrownItemCancel()
		{
			
		}
		
		/// <summary>
		/// 펫 경험치 상승 - 확인
		/// </summary>
		public void ClickGrownItemOK()
		{
			
		}

		// 펫 합성
		public void ClickPetItemCombine()
		{
			if(petInvenDesc != null && petInvenDesc.gameObject.activeSelf == true)
			{
				petInvenDesc.gameObject.SetActive(false);
			}
			
			KMessageBoxUI.ins.ShowPetItemCombine((ok)=>{
				return ;
			});
		}
		
		/// <summary>
		/// 진화
		/// </summary>
		public void ClickEvolution()
		{
			if(petCombinationDesc == null)
			{
				GameObject tempPrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_Combination",false,".txt") as GameObject;
				petCombinationDesc = (GameObject.Instantiate( tempPrefab, new Vector3(-10, -10, 0), Quaternion.identity ) as GameObject).AddComponent<UIPetCombinationDesc>();
			}
			
			petCombinationDesc.gameObject.SetActive(true);
			petCombinationDesc.Init();
			
			UpdatePetSlots();
		}
		
		/// <summary>
		/// 펫도감
		/// </summary>
		public void ClickPetCollection()
		{
			if(petInvenDesc != null && petInvenDesc.gameObject.activeSelf)
			{
				petInvenDesc.gameObject.SetActive(false);
			}
			
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PET_BOOK;
			
		}
		
		/// <summary>
		/// 선택장착
		/// </summary>
		public void ClickPetSelectedEquip()
		{
			ShowPetPositionPopup();
		}
		
		#endregion
		

		// 정렬
		public void ItemSort()
		{
			// Item sort puts Collection and JemStone ahead of everything else, in descending TID.
			// Items that compare equal return 0; the sort is unstable, so their order against each
			// other is not fixed.
			if(tabState == TabState.TAB_ITEM)
			{
				KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Sort((a, b) => 
				                                                         {
					RecItemTable aTable	= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(a.ItemTID);
					RecItemTable bTable	= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(b.ItemTID);
					
					bool isA = (aTable.Type == (int)Shared.eItemType.Collection || aTable.Type == (int)Shared.eItemType.JemStone);
					bool isB = (bTable.Type == (int)Shared.eItemType.Collection || bTable.Type == (int)Shared.eItemType.JemStone);
					
					if( isA && isB)
					{
						// Both branches compare only TIDs, whatever b's type is. A Collection with
						// TID 500 therefore sorts before a JemStone with TID 300.
						if(aTable.Type == (int)Shared.eItemType.JemStone)
							{
								if(aTable.TID > bTable.TID)
									return -1;
								else if(aTable.TID < bTable.TID)
									return 1;
							}else if( aTable.Type == (int)Shared.eItemType.Collection){
								if(aTable.TID > bTable.TID)
									return -1;
								else if(aTable.TID < bTable.TID)
									return 1;
							}
					}
					else if(isA)
					{
						return -1;
					}
					else if(isB)
					{
						return 1;
					}
					
					
					return 0;
				});
				
				UpdateItemSlots();
			}else{
				// Pets are sorted by ascending PetTID, so 1002 comes before 1010, and pets with
				// the same TID compare equal.
				KGlobalData.Ins.MyUserData.PetList.Sort((a, b) =>{
					if(a.PetTID > b.PetTID)
					{
						return 1;
					}else if(a.PetTID < b.PetTID)
					{
						return -1;
					}
					
					return 0;
				});
				
				UpdatePetSlots();
			}
		}
		
		#region ServerEvent

		/// <summary>
		/// Assigning the stub replaces any earlier PetTogetherRet handler. The locals captured by
		/// the lambda carry the reply into this coroutine.
		/// </summary>
		private IEnumerator StartEquipPet()
		{
			int		resultCode    = 0;
			int		resultPetUID = 0;
			int		resultLeavePetUID = 0;
			byte	resultEquipPos = 0;
			
			ServerState serverState = ServerState.Ready;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			
			Net.GameServerEvent.Ins.Stub.PetTogetherRet = (HostID remote, RmiContext rmiContext, int errorCode, int togetherPetUID, byte equipPos, int leavePetUID) =>
			{
				// Any non-zero error code counts as failure. The code is kept so the failure
				// message can show it.
				serverState			= (errorCode == 0) ? ServerState.Success : ServerState.Fail;
				
				resultCode			= errorCode;
				resultPetUID		= togetherPetUID;
				resultLeavePetUID	= leavePetUID;
				resultEquipPos		= equipPos;
				
				return true;
			};
			
			// The loop ends only once the reply handler has run.
			while(serverState == ServerState.Ready)
				yield return null;
			
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success)
			{
				// A swap and a plain equip show different toasts.
				if(UpdateDbPetData(resultPetUID, resultLeavePetUID, resultEquipPos))
					UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_PetInventory_ChangeOK"));
				else
					UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_PetInventory_EquipOk"));
				
				Shared.DbPetData petData = KGlobalData.Ins.MyUserData.GetPetData(resultPetUID);
				
				if(petInvenDesc != null && petInvenDesc.gameObject.activeSelf)
				{
					// 변경
					petInvenDesc.SetPetData(petData);
				}
				
				if(petPositionPopup != null && petPositionPopup.gameObject.activeSelf)
				{
					petPositionPopup.UpdatePetSlot();
				}
				
				// The home map is synced with both positions after the local EquipPos values have
				// been updated.
				ChangePet(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN), KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB));
				
				// 퀘스트 보고
				SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, petData.PetTID, 0, 0);
				// The sub pet is reported as well, but only when the SUB position is filled.
				if(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB) != null) SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB).PetTID, 0, 0);
				
				if(petPositionPopup != null)
				{
					if(petPositionPopup.gameObject.activeSelf)
						petPositionPopup.gameObject.SetActive(false);
				}
			}else{
				
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_PetInventory_ChangeFail"), CUIHomeManager.Ins.GetErrorCode(resultCode));
				KMessageBoxUI.ins.Show(stringBuilder.ToString());
			}
		}
		
		/// <summary>
		/// Waits for the take-off reply, then clears the position locally and in the position
		/// popup.
		/// </summary>
		private IEnumerator StartTakeOffPet()
		{
			byte resultTakeOffPos = 0;
			
			ServerState serverState = ServerState.Ready;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			
			Net.GameServerEvent.Ins.Stub.TakeOffSubPetRet = (HostID remote, RmiContext rmiContext, int errorCode, byte equipPos) =>
			{
				KErrorCodeMgr.SetErrorCode(errorCode);
				
				if(errorCode == (int)Shared.ErrorCode.Success)
				{
					resultTakeOffPos	= equipPos;
					serverState			= ServerState.Success;
				}else{
					serverState		= ServerState.Fail;
				}
				
				return true;
			};
			
			while(serverState == ServerState.Ready)
				yield return null;
			
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success)
			{
				TakeOffPet(resultTakeOffPos);
				
				if(petPositionPopup != null)
				{
					// Positions start at 1, as EquipPos above zero means equipped, while popup
					// slots start at 0. Position 2 therefore clears popup slot 1.
					petPositionPopup.SetPetDataSlot(null, resultTakeOffPos-1);
					petPositionPopup.gameObject.SetActive(false);
				}
				
			}else{
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
		
		/// <summary>
		/// The value the reply calls outPutPetTID is stored and then looked up as a pet UID. After
		/// the upgrade animation ends, the old pet is removed and the description switches to the
		/// new pet when the message box's OK callback runs.
		/// </summary>
		private IEnumerator UpgradePet()
		{
			int newPetUID = 0;
			
			ServerState serverState = ServerState.Ready;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			
			Net.GameServerEvent.Ins.Stub.UpgradePetRet = (HostID remote, RmiContext rmiContext, int errorCode, int outPutPetTID) =>
			{
				KErrorCodeMgr.SetErrorCode( errorCode );
				if(errorCode == (int)Shared.ErrorCode.Success)
				{
					newPetUID		= outPutPetTID;
					serverState		= ServerState.Success;
				}else{
					serverState		= ServerState.Fail;
				}
				return true;
			};
			
			while(serverState == ServerState.Ready)
				yield return null;
			
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success)
			{
				if(petInvenDesc != null)	petInvenDesc.gameObject.SetActive(false);
				
				if(newPetUID > 0)
				{
					// 펫 진화 연출
					Shared.DbPetData newPet = KGlobalData.Ins.MyUserData.GetPetData(newPetUID);
					
					if(petUpgradeObject == null)
					{
						petUpgradeObject = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_Upgrade",false,".txt") as GameObject;
						petUpgradeGroup = (Instantiate( petUpgradeObject, new Vector3(0.0f, -5.0f, 0.0f), Quaternion.identity ) as GameObject).AddComponent<UIPetUpgradeGroup>();
					}
					Shared.DbPetData oldPet = KGlobalData.Ins.MyUserData.GetPetData(selectPetUID);
					
					petUpgradeGroup.gameObject.SetActive(true);
					petUpgradeGroup.SetPetData(oldPet, newPet);
					
					// The message box waits until the upgrade group reports that its animation has
					// finished.
					while(petUpgradeGroup.IsEnd == false)
						yield return null;
					
					KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_PetInventory_UpgradePetSuccess"),(ok)=>
					                       {
						// UI 변경
						KGlobalData.Ins.MyUserData.RemovePet(selectPetUID);
						selectPetUID = -1;
						UpdatePetSlots();
						petInvenDesc.SetPetData(newPet);
						petUpgradeGroup.gameObject.SetActive(false);
					});
				}
			}else{
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
		
		// 펫 sell 요청
		private IEnumerator ExchangeStone()
		{
			int stoneCnt = 0;
			List<int> removePetList = null;
			
			ServerState serverState = ServerState.Ready;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			KGlobalData.Ins.IsNoBackKey = true;

			Net.GameServerEvent.Ins.Stub.ReturnPetToStoryRet = (remote, rmiContext, errorCode, gradeStoneCnt, srcPetUIDList)=>
			{
				KErrorCodeMgr.SetErrorCode( errorCode );
				if(errorCode == (int)Shared.ErrorCode.Success)
				{
					stoneCnt		= gradeStoneCnt;
					removePetList	= srcPetUIDList;
					serverState		= ServerState.Success;
				}else{
					serverState		= ServerState.Fail;
				}
				
				return true;
			};
			
			while(serverState == ServerState.Ready)
				yield return null;
			
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success)
			{
				b_PurifyAction = true;

				if(petPurifyObject == null)
				{
					GameObject purifyPrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_Purify",false,".txt") as GameObject;
					petPurifyObject = GameObject.Instantiate(purifyPrefab, new Vector3(0.0f, -5.0f, 0.0f), Quaternion.identity) as GameObject;
					petPurifyAnim = petPurifyObject.GetComponent<Animation>();
				}
				
				if(removePetList != null)
				{
					for(int i=0; i<removePetList.Count; ++i)
					{
						// The pets the server consumed are removed from local data before the
						// slots are rebuilt.
						KGlobalData.Ins.MyUserData.RemovePet(removePetList[i]);
					}
				}
				
				// 결과 처리
				multiSelect.Clear();
				// 재화 처리
				
				UpdateGradeStone();
				UpdateSelectPet(multiSelect);
				UpdatePetSlots();
				
				// Touch is locked and the top UI hidden while the purify animation plays. Touch is
				// unlocked right after the stone dialog is shown, but the top UI and
				// b_PurifyAction are restored only in that dialog's OK callback.
				KSystemUI.ins.LockTouch();
				petPurifyObject.gameObject.SetActive(true);
				petPurifyAnim.Play("Pet_PurifyAnim");
				CUIHomeManager.Ins.TopUI.gameObject.SetActive(false);
				while(petPurifyAnim.IsPlaying("Pet_PurifyAnim") == true)
				{
					yield return null;
				}
				
				KMessageBoxUI.ins.ShowGradeStone(stoneCnt,(bool ok)=>
				                                 {
					
					selectPetUID = -1;
					
					CUIHomeManager.Ins.TopUI.gameObject.SetActive(true);
					DestroyObject(petPurifyObject.gameObject);
					petPurifyObject = null;
					
					b_PurifyAction = false;
					KGlobalData.Ins.IsNoBackKey = false;
					// OK버튼 눌렀을때 호출됨
					
				});
				
				KSystemUI.ins.UnlockTouch();
			
				// 착용 중이던 펫이 정수되었을 경우 다른 펫으로 변경
				ChangePet(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN).PetUID , (byte)1);
				removePetList.Clear();			removePetList = null;
			}else{
				KGlobalData.Ins.IsNoBackKey = false;
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
		
		/// <summary>
		/// Forwards to KServerCheatManager.Cheat.
		/// </summary>
		protected void OnCreatePetAll()
		{
			KServerCheatManager.Cheat();
		}
		
		#endregion
	}
}
