/*
 * A pet-encyclopedia screen that lists every pet record in a scrolling panel, either on a fixed
 * grid taken from each record's slot coordinates or as a list sorted by grade. OnEnable wires the
 * buttons, picks the default sort and calls OnDisplayUpdate. That call restarts the coroutine for
 * the current sort by name, and the coroutine feeds the panel a per-cell callback. The callback
 * fills each cell through CreateUIPetBookItem, which also decides the gacha and combine markers.
 * Clicking a cell that is level-unlocked or already in the pet-book history opens the description
 * page for that pet.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace LANLETEC
{
	/// <summary>
	/// A single grid cell; RecPet is null for blank filler cells.
	/// </summary>
	public class UIPetBookSlotData
	{
		public const int			LineCount = 10;
		
		public int					SlotX { get; set; }
		public int					SlotY { get; set; }
		
		public RecPetTable			RecPet { get; set; }
		
		/// <summary>
		/// Row-major index with 10 cells per row, so SlotX 3 and SlotY 2 give 23. A negative
		/// coordinate gives -1.
		/// </summary>
		public int GetPosition()
		{
			if (SlotX < 0 || SlotY < 0)
				return -1;
			return SlotY * LineCount + SlotX;
		}
	};
	
	public class UIPetBook : UIBaseRootEx
	{
		public EPetBookSortType PetBookSortType { get; private set; }

		private UnityEngine.Object mItemAssetObj;



		public void OnEnable()
		{
			base.OnEnable();
			mItemAssetObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_BookItemSlot",false,".txt");

			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");
			SetChildButtonMessage("View/Anchor_Left/SortCollect_Btn", "OnClickSortCollectionNo");
			SetChildButtonMessage("View/Anchor_Left/SortGrade_Btn", "OnClickSortGradeNo");

			// The property survives disable, so only the first enable defaults to collection
			// order; later enables keep the last chosen sort.
			if (PetBookSortType == EPetBookSortType.None)
				PetBookSortType = EPetBookSortType.CollectionNo;

			OnDisplayUpdate();
		}

		private void OnClickSortCollectionNo()
		{
			// Redraws only when the sort actually changes, so repeated clicks on the active sort
			// do nothing.
			if (PetBookSortType != EPetBookSortType.CollectionNo)
			{
				PetBookSortType = EPetBookSortType.CollectionNo;
				OnDisplayUpdate();
			}
		}

		private void OnClickSortGradeNo()
		{
			if (PetBookSortType != EPetBookSortType.GradeNo)
			{
				PetBookSortType = EPetBookSortType.GradeNo;
				OnDisplayUpdate();
			}
		}

		protected void OnDisplayUpdate()
		{
			if (PetBookSortType == EPetBookSortType.CollectionNo)
			{				
				// StopCoroutine with a string only stops coroutines started by that same name, so
				// both calls use the name; this cancels a build in progress before starting a
				// fresh one.
				StopCoroutine ("Diplay_CollectionNo");
                StartCoroutine("Diplay_CollectionNo");
			}
			else if (PetBookSortType == EPetBookSortType.GradeNo)
			{
				StopCoroutine ("Diplay_GradeNo");
				StartCoroutine("Diplay_GradeNo");
			}
		}
		
		/// <summary>
		/// Builds the collection-order grid. Records with SlotX or SlotY of 0 are left out, and the
		/// rest are converted from 1-based to 0-based coordinates and keyed by cell position. Two
		/// records on the same cell make Dictionary.Add throw.
		/// </summary>
		private IEnumerator Diplay_CollectionNo()
		{
			yield return null;
			
			UIDraggablePanel2			DraggablePanel = GetComponentInChildren<UIDraggablePanel2>();
			DraggablePanel.SetDragAmount(0f, 0f, false);
			
			List<RecPetTable>			petTableList = SingletonSD<PetTable, int, RecPetTable>.Ins.GetList();
			List<Shared.DbPetData>		petList = KGlobalData.Ins.MyUserData.PetList;
			int							characterLevel = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
			
			Transform					gridTransform = transform.Find("ScrollView_CollectionNo/Grid");
			
			// Shows how many pets are in the pet book against the total number of table records,
			// including records left off the grid.
			SetChildLabel("View/Anchor_Right/makePet/Value", string.Format("{0}/{1}", KGlobalData.Ins.petbook.Count, petTableList.Count));
			
			// Must match UIPetBookSlotData.LineCount, because keys come from GetPosition while the
			// filler loop below uses this value.
			int							LineCount = 10;
			
			Dictionary<int, UIPetBookSlotData>		PetSlotList = new Dictionary<int,UIPetBookSlotData>();
			
			for (int i = 0; i < petTableList.Count; i++)
			{
				if (petTableList[i].SlotX == 0 || petTableList[i].SlotY == 0)
					continue;
				
				UIPetBookSlotData		PetBookSlotData = new UIPetBookSlotData();
				
				PetBookSlotData.SlotX = (int)petTableList[i].SlotX - 1;
				PetBookSlotData.SlotY = (int)petTableList[i].SlotY - 1;
				PetBookSlotData.RecPet = petTableList[i];
				
				PetSlotList.Add(PetBookSlotData.GetPosition(), PetBookSlotData);
			}
			
			// Turns the highest 0-based row into a row count. A highest SlotY of 4 gives 5 rows,
			// or 50 cells. With no placed records it still gives one row of 10 blank cells.
			int MaxSlotY = 0;
			foreach (KeyValuePair<int, UIPetBookSlotData> Pair in PetSlotList)
			{
				if (MaxSlotY < Pair.Value.SlotY)
					MaxSlotY = Pair.Value.SlotY;
			}
			MaxSlotY++;
			
			// Fills every missing position so the keys run without gaps from 0 to rows × 10 − 1.
			// The panel's index can then be used directly as a key.
			for (int Y = 0; Y < MaxSlotY; Y++)
			{
				for (int X = 0; X < LineCount; X++)
				{
					int Position = Y * LineCount + X;
					if (PetSlotList.ContainsKey(Position) == false)
					{
						UIPetBookSlotData		PetBookSlotData = new UIPetBookSlotData();
						
						PetBookSlotData.SlotX = X;
						PetBookSlotData.SlotY = Y;
						PetBookSlotData.RecPet = null;
						
						PetSlotList.Add(Position, PetBookSlotData);
					}
				}
			}
			
			
			DraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_BookPetSlot",false,".txt") as GameObject;
			// idx is both the panel index and the dictionary key; blank cells are named "None" so
			// OnClickItem ignores them.
			DraggablePanel.Init(PetSlotList.Count, false, (UIListItem item, int idx) =>{
				if (idx >= PetSlotList.Count)
					return;
				
				UIPetBookItem		PetBookItem = item.Target.GetComponent<UIPetBookItem>();
				if (PetBookItem == null)
					PetBookItem = item.Target.AddComponent<UIPetBookItem>();
				
				if (PetSlotList[idx].RecPet == null)
				{
					PetBookItem.NoneSlot();
					PetBookItem.name = "None";
				}
				else
				{
					bool	existHistory = KGlobalData.Ins.petbook.Contains(PetSlotList[idx].RecPet.TID);
					
					CreateUIPetBookItem(PetBookItem, PetSlotList[idx].RecPet, characterLevel, existHistory);
				}
			});
			
			DraggablePanel.UpdateCurrentPosition();
			DraggablePanel.SetDragAmount(0f, 0f, false);
			yield return null;
		}
		
		/// <summary>
		/// Lists every table record, with no blank cells, ordered by Grade and then by SlotY;
		/// List.Sort is not stable, so fully equal records may appear in any order.
		/// </summary>
		private IEnumerator Diplay_GradeNo()
		{
			yield return null;
			
			UIDraggablePanel2			DraggablePanel = GetComponentInChildren<UIDraggablePanel2>();
			DraggablePanel.SetDragAmount(0f, 0f, false);
			
			List<RecPetTable>			RecPetList = SingletonSD<PetTable, int, RecPetTable>.Ins.GetList();
			
			RecPetList.Sort((RecPetTable Left, RecPetTable Right) => {
				int Compare = Left.Grade.CompareTo(Right.Grade);
				if (Compare == 0)
					Compare = Left.SlotY.CompareTo(Right.SlotY);
				
				return Compare;
			});
			
			List<Shared.DbPetData>		petList = KGlobalData.Ins.MyUserData.PetList;
			int							characterLevel = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
			
			SetChildLabel("View/Anchor_Right/makePet/Value", string.Format("{0}/{1}", KGlobalData.Ins.petbook.Count, RecPetList.Count));
			
			
			DraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_BookPetSlot",false,".txt") as GameObject;
			DraggablePanel.Init(RecPetList.Count, false, (UIListItem item, int idx) =>{
				if (idx >= RecPetList.Count)
					return;
				
				UIPetBookItem		PetBookItem = item.Target.GetComponent<UIPetBookItem>();
				if (PetBookItem == null)
					PetBookItem = item.Target.AddComponent<UIPetBookItem>();
				
				bool				existHistory = KGlobalData.Ins.petbook.Contains(RecPetList[idx].TID);
				
				CreateUIPetBookItem(PetBookItem, RecPetList[idx], characterLevel, existHistory);				
			});
			
			DraggablePanel.UpdateCurrentPosition();
			DraggablePanel.SetDragAmount(0f, 0f, false);
		}
		
		public void OnClickBack()
		{
			CUIHomeManager.Ins.BackState();
		}
		
		/// <summary>
		/// Blank cells are skipped by name. The item is searched from the clicked object upward, so
		/// a child of the cell also works.
		/// </summary>
		public void OnClickItem(GameObject clickedObject)
		{
			if (clickedObject.name == "None")
				return;
			
			UIPetBookItem		PetBookItem = clickedObject.GetComponentInParent<UIPetBookItem>();
			
			// The selected TID is stored, and the state is switched before the description page is
			// fetched and initialized.
			if (PetBookItem.IsLevelUnlock == true || PetBookItem.IsExistHistory == true)
			{
				KGlobalData.Ins.lastSelectPetBookTID = PetBookItem.PetTableData.TID;
				CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETBOOK_DESC;
				UIPetBookDesc uIPetBookDesc = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETBOOK_DESC) as UIPetBookDesc;
				uIPetBookDesc.InitPetBookDesc(PetBookItem.PetTableData.TID);
			}
		}
		
		/// <summary>
		/// Names the cell with its TID, which keeps it apart from "None" blank cells. It routes
		/// clicks to this screen's OnClickItem and registers the cell under "PETBOOKITEM". The
		/// gacha marker comes from IsGocha, which is called even when no create record exists.
		/// </summary>
		public UIPetBookItem CreateUIPetBookItem(UIPetBookItem PetBookItem, RecPetTable recPetTable, int characterLevel, bool existHistory)
		{
			PetBookItem.SetItemData(recPetTable, characterLevel, existHistory);
			PetBookItem.name = recPetTable.TID.ToString();

            RecPetCreateTable recPetCreateTable = SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.GetRecordByPetTID
                (recPetTable.TID);
            if (recPetCreateTable == null)
            {
                Debug.LogError("멍청아 1:1이라며!! : " + recPetTable.TID);
            }

            PetBookItem.SetChildEnable("Slot/Gacha", SingletonSD<PetCreateTable, int , RecPetCreateTable>.Ins.IsGocha
                (recPetCreateTable));

            PetBookItem.SetChildButtonMessage(this.gameObject, "OnClickItem");
			AddItem("PETBOOKITEM", PetBookItem);

            if (recPetCreateTable != null)
            {
                // Up to six material pairs. A pair counts only when both its TID and count are
                // non-zero; with ItemTID1 = 501 and ItemCount1 = 2 and the rest 0, one requirement
                // remains.
                int[] itemTIDs = new int[] { recPetCreateTable.ItemTID1, recPetCreateTable.ItemTID2, recPetCreateTable.ItemTID3, recPetCreateTable.ItemTID4, recPetCreateTable.ItemTID5, recPetCreateTable.ItemTID6 };
                int[] itemCounts = new int[] { recPetCreateTable.ItemCount1, recPetCreateTable.ItemCount2, recPetCreateTable.ItemCount3, recPetCreateTable.ItemCount4, recPetCreateTable.ItemCount5, recPetCreateTable.ItemCount6 };

                List<int> needItemTids = new List<int>();
                List<int> needItemCounts = new List<int>();

                for (int i = 0; i < itemCounts.Length; i++)
                {
                    if (itemTIDs[i] != 0 && itemCounts[i] != 0)
                    {
                        needItemTids.Add(itemTIDs[i]);
                        needItemCounts.Add(itemCounts[i]);
                    }
                }

                // Combine starts enabled and is switched off at the first material the character
                // lacks in the needed count. With no requirements, or no create record, it stays
                // off.
                PetBookItem.SetChildEnable("Slot/Combine", true);
                if (needItemTids.Count > 0)
                {
                    for (int i = 0; i < needItemTids.Count; i++)
                    {
                        if (KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(needItemTids[i], needItemCounts[i]) == false)
                        {
                            PetBookItem.SetChildEnable("Slot/Combine", false);
                            break;
                        }
                    }
                }
                else
                {
                    PetBookItem.SetChildEnable("Slot/Combine", false);
                }
            }
            else
            {
                PetBookItem.SetChildEnable("Slot/Combine", false);
            }

			return PetBookItem;
		}
	}
}
