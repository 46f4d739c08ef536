/*
 * UIPetPositionSlot fills one pet card with the pet's slot box, name, level, experience gauge,
 * grade sprites and one of three type icons. UIPetPosition holds two of these cards, main and sub,
 * filled from the user's selected-pet data. It tracks which frame the player picked in
 * currentSlotIdx and passes OK, Cancel and Change presses to the UIPetInventory given through
 * SetPetInvntory. That inventory must be set before any frame or button is clicked. Each time the
 * panel is enabled, the selection resets to none, and OK and Cancel start disabled until a frame
 * is clicked.
 */
using UnityEngine;

using Net;





namespace LANLETEC

{
	public class UIPetPositionSlot : UIBaseRoot

	{

		private UILabel petName;

		private UILabel petLevle;







		private UIPetInvnSlot petSlotBox;

		private UIGaugeGroup expGauge;

		/// <summary>
		/// Index i is shown only when the pet's Type equals i + 1.
		/// </summary>
		private GameObject[] typeIcon = new GameObject[3];

		/// <summary>
		/// Sized to KGlobalData.GRADE_MAX, and SetPetData shows the first petTable.Grade entries.
		/// </summary>
		private UISprite[] grade = new UISprite[KGlobalData.GRADE_MAX];





		/// <summary>
		/// Null marks an empty card, and UIPetPosition reads it to enable the swap and cancel
		/// buttons.
		/// </summary>
		public Shared.DbPetData DbPetData{ get; set;}





		protected override void OnCreate()

		{

			petSlotBox = transform.Find("Pet_PetSlot").gameObject.AddComponent<UIPetInvnSlot>();

			petName = transform.Find("PetName").GetComponent<UILabel>();

			petLevle = transform.Find("Level_Value").GetComponent<UILabel>();

			expGauge = transform.Find("Exp").gameObject.AddComponent<UIGaugeGroup>();

			expGauge.InitGauge("bar", "Value", string.Empty);



			for(int i = 0; i < grade.Length; i++)

			{

				// Child names are one-based, "Grade/1" through "Grade/N", while the array is
				// zero-based.
				grade[i] = transform.Find(string.Format("Grade/{0}", i+1)).GetComponent<UISprite>();

			}



			typeIcon[0] = transform.Find("Attacker_icon").gameObject;

			typeIcon[1] = transform.Find("Deffenser_icon").gameObject;

			typeIcon[2] = transform.Find("Hitter_icon").gameObject;

		}



		public void SetPetData(Shared.DbPetData dbPetData)

		{

			DbPetData = dbPetData;



			petSlotBox.SetSlotData(dbPetData);



			RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);

			RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(petTable.ActSkill);



			RecPetLevelTable petLevelTable = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(dbPetData.LevelTID);

			// The experience record is keyed by both the pet's current level and its grade.
			RecPetExpTable petExpTable = SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.GetRecord(dbPetData.Level, petTable.Grade);



			expGauge.MaxValue = petExpTable.Exp;

			// Shows experience earned inside the current level, where AccrueExp is the total up to
			// and including this level. With AccrueExp 300, Exp 100 and CurExp 250, the bar shows
			// 250 - 200 = 50 out of 100.
			expGauge.BarValue =  dbPetData.CurExp - (petExpTable.AccrueExp - petExpTable.Exp);



			petName.text = petTable.Name;

			petLevle.text = string.Format("Lv.{0}", dbPetData.Level);



			for(int i = 0; i < grade.Length; ++i){

				if(i < petTable.Grade){

					grade[i].gameObject.SetActive(true);

				}else{

					grade[i].gameObject.SetActive(false);

				}

			}



			for(int i = 0; i < typeIcon.Length; ++i){

				// Type 1 to 3 selects icon 0 to 2. Any other Type leaves all three icons hidden.
				if(i == dbPetData.Type - 1){

					typeIcon[i].gameObject.SetActive(true);

				}else{

					typeIcon[i].gameObject.SetActive(false);

				}

			}

		}

	}



	public class UIPetPosition : UIBaseRoot

	{

		private UIPetInventory petInventory;

		/// <summary>
		/// Index 0 shows the MAIN position and index 1 shows the SUB position, as filled by
		/// UpdatePetSlot.
		/// </summary>
		private UIPetPositionSlot[] petPosSlot = new UIPetPositionSlot[2];

		private UISprite[] selectPetPosSlot = new UISprite[2];

		/// <summary>
		/// -1 means no frame is selected, 0 is the main frame and 1 is the sub frame.
		/// </summary>
		private short currentSlotIdx;



		private UIImageButton btnClose;

		private UIImageButton btnOK;

		private UIImageButton btnCancel;

		private UIImageButton btnChangePet;



		protected override void OnCreate()

		{

			petPosSlot[0] = transform.Find("Pet_Info_0").gameObject.AddComponent<UIPetPositionSlot>();

			petPosSlot[1] = transform.Find("Pet_Info_1").gameObject.AddComponent<UIPetPositionSlot>();



			// Both frames send the same message, and ClickPetSlot tells them apart by the object's
			// name.
			SetChildButtonMessage("Alpah_Frame", "ClickPetSlot");

			SetChildButtonMessage("Bravo_Frame", "ClickPetSlot");

			selectPetPosSlot[0] = transform.Find("Alpah_Frame/Select").GetComponent<UISprite>();

			selectPetPosSlot[1] = transform.Find("Bravo_Frame/Select").GetComponent<UISprite>();



			btnClose = SetChildButtonMessage("Btn_Close", "ClickClose").GetComponent<UIImageButton>();

			btnOK = SetChildButtonMessage("Btn_Ok", "ClickOK").GetComponent<UIImageButton>();

			btnCancel = SetChildButtonMessage("Btn_Cancel", "ClickCancle").GetComponent<UIImageButton>();

			btnChangePet = SetChildButtonMessage("Btn_ChangePet", "ClickChange").GetComponent<UIImageButton>();

		}



		protected override void OnStart()

		{

			selectPetPosSlot[0].gameObject.SetActive(false);

			selectPetPosSlot[1].gameObject.SetActive(false);

		}



		protected override void OnEnable()

		{

			// Runs on every enable, so a reopened panel never keeps an earlier selection.
			currentSlotIdx = -1;

			SelectPetSlot(currentSlotIdx);



			// OK is enabled again by UpdatePetSlot, and Cancel by ClickPetSlot when the sub frame
			// holds a pet.
			btnOK.isEnabled = false;

			btnCancel.isEnabled = false;

		}



		public void SetPetInvntory(UIPetInventory petInven)

		{

			petInventory = petInven;

		}



		public void UpdatePetSlot()

		{

			Shared.DbPetData dbPetData_0 = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);

			Shared.DbPetData dbPetData_1 = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);



			SetPetDataSlot(dbPetData_0, 0);

			SetPetDataSlot(dbPetData_1, 1);



			// Swapping needs a pet in both positions.
			if(petPosSlot[0].DbPetData != null && petPosSlot[1].DbPetData != null){

				btnChangePet.isEnabled = true;

			}else{

				btnChangePet.isEnabled = false;

			}



			// Blocks OK only when the inventory's selected pet is already equipped, the sub frame
			// is selected and the sub position is empty. Every other case enables OK.
			if(KGlobalData.Ins.MyUserData.IsEquipPet(petInventory.selectPetUID) && currentSlotIdx == 1 && dbPetData_1 == null){

				btnOK.isEnabled = false;

			}else{

				btnOK.isEnabled = true;

			}

		}



		public void SetPetDataSlot(Shared.DbPetData dbPetData, int slotIdx)

		{

			if(dbPetData != null){

				petPosSlot[slotIdx].SetPetData(dbPetData);



				if(petPosSlot[slotIdx].gameObject.activeSelf == false){

					petPosSlot[slotIdx].gameObject.SetActive(true);

				}

			}else{

				// Clears the data before hiding, so later DbPetData null checks treat this card as
				// empty.
				petPosSlot[slotIdx].DbPetData = null;

				petPosSlot[slotIdx].gameObject.SetActive(false);

			}

		}



		public void SelectPetSlot(int slotIdx)

		{

			selectPetPosSlot[0].gameObject.SetActive(false);

			selectPetPosSlot[1].gameObject.SetActive(false);



			// A negative index, such as the -1 set in OnEnable, leaves both highlights hidden.
			if(slotIdx >= 0)

				selectPetPosSlot[slotIdx].gameObject.SetActive(true);

		}



		public void ClickClose()

		{

			gameObject.SetActive(false);

		}



		public void ClickOK()

		{

			if(currentSlotIdx >= 0){

				// The position sent is one-based: frame 0 sends 1 and frame 1 sends 2.
				petInventory.SendPetEquip((byte)(currentSlotIdx + 1));

			}

		}



		public void ClickCancle()

		{

			// Only a filled sub position can be taken off. The main frame never sends a take-off.
			if(currentSlotIdx == 1 && petPosSlot[1].DbPetData != null){

				petInventory.SendPetTakeOff();

			}

		}



		public void ClickChange()

		{

			petInventory.SendPetSwap();

		}



		public void ClickPetSlot(GameObject obj){

			// Any object whose name lacks "Alpah_Frame" is treated as the sub frame.
			if( obj.name.Contains("Alpah_Frame") ) {

				currentSlotIdx = 0;



				// The main position can't be emptied, so Cancel stays off for it.
				btnCancel.isEnabled = false;

			}else{

				currentSlotIdx = 1;



				if(petPosSlot[currentSlotIdx].DbPetData != null){

					btnCancel.isEnabled = true;

				}else{

					btnCancel.isEnabled = false;

				}

			}



			SelectPetSlot(currentSlotIdx);

			// The cards and the OK state are refreshed only when the inventory has a selected pet
			// UID above zero.
			if( petInventory.selectPetUID > 0 ) {

				UpdatePetSlot();

			}

		}

	}

}
