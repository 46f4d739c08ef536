/*
 * Drives the pet combination panel. The first pet picked fills the main slot and sets the gold
 * cost by its grade; the second fills the sub slot. The combine button is enabled only when both
 * slots are filled and the player's gold covers the cost. IsActivePet tells the pet inventory
 * which pets may still be picked. Combining sends a composite request and waits in a coroutine for
 * the reply. It then plays the effect, removes both source pets from user data and closes the
 * panel, and OnDisable then refreshes the inventory.
 */
using UnityEngine;
using System.Collections;

using Shared;
using Net;
using Nettention.Proud;
using ABI;

using DBDATA;

namespace LANLETEC {
	public class UIPetCombinationDesc : UIBaseRoot {
		UIPetInventory petInventory;
		UIPetInvnSlot slot1;
		UIPetInvnSlot slot2;
		UILabel slotName1;
		UILabel slotName2;
		UILabel combinationCost;
		
		UIImageButton combinationBtn;
		
		/// <summary>
		/// Caches the child widgets and the pet inventory page. OnDisable and every click handler
		/// use petInventory, so OnCreate must have run first.
		/// </summary>
		protected override void OnCreate()
		{
			slot1 = transform.Find("View/Anchor_Left/Pet_PetSlot01").gameObject.AddComponent<UIPetInvnSlot>();
			slot2 = transform.Find("View/Anchor_Left/Pet_PetSlot02").gameObject.AddComponent<UIPetInvnSlot>();
			
			SetChildButtonMessage("View/Anchor_Left/Pet_PetSlot01", "ClickMainSlot");
			SetChildButtonMessage("View/Anchor_Left/Pet_PetSlot02", "ClickSubSlot");
			
			slotName1 = transform.Find("View/Anchor_Left/Pet1Name").GetComponent<UILabel>();
			slotName2 = transform.Find("View/Anchor_Left/Pet2Name").GetComponent<UILabel>();
			
			combinationCost = transform.Find("View/Anchor_Left/GoldCost").GetComponent<UILabel>();
			
			SetChildButtonMessage("View/Anchor_Left/Btn_Close", "Click_Close");
			combinationBtn = SetChildButtonMessage("View/Anchor_Left/Btn_Combination", "Click_Combination").GetComponent<UIImageButton>();
			
			petInventory = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory;
		}
		
		/// <summary>
		/// Runs on every close, whether by button or after a successful combination, so the
		/// inventory redraws pets whose selection state changed.
		/// </summary>
		void OnDisable () {
			petInventory.UpdatePetSlots();
		}
		
		public void Init() {
			SetPetSlot1(null);
			SetPetSlot2(null);
			combinationCost.text = "0";
			combinationBtn.isEnabled = false;
		}
		
		/// <summary>
		/// Fills slot1 first and slot2 after it; any further call overwrites slot2. Returns false
		/// only for null.
		/// </summary>
		public bool SetSlot(DbPetData petData)
		{
			if(petData == null)
				return false;
			
			if(slot1.DBPetData == null) {
				SetPetSlot1(petData);
				RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
				// The cost comes from the main pet's grade and is shown with group separators,
				// e.g. 12500 becomes "12,500" under an English culture.
				combinationCost.text = string.Format("{0:n0}", SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.GetGradeCost(recPetTable.Grade));
			} else {
				SetPetSlot2(petData);
			}
			
			if(slot1.DBPetData != null &&
			   slot2.DBPetData != null) {
				// The cost is recomputed from slot1 here rather than read back from the label.
				RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(slot1.DBPetData.PetTID);
				int costGold = SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.GetGradeCost(recPetTable.Grade);
				// Example: with a cost of 5000, gold of 4999 leaves the button disabled, while
				// 5000 enables it.
				if(KGlobalData.Ins.MyUserData.MyWallet.Gold >= costGold)
					combinationBtn.isEnabled = true;
				else
					combinationBtn.isEnabled = false;
			} else {
				combinationBtn.isEnabled = false;
			}
			
			return true;
		}
		
		void SetPetSlot1(DbPetData petData)
		{
			if(petData != null) {
				RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
				slot1.SetSlotData(petData);
				slotName1.text = recPetTable.Name;
			} else {
				slot1.SetSlotData(null);
				slotName1.text = string.Empty;
			}
		}
		
		void SetPetSlot2(DbPetData petData)
		{
			if(petData != null) {
				RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
				slot2.SetSlotData(petData);
				slotName2.text = recPetTable.Name;
			} else {
				slot2.SetSlotData(null);
				slotName2.text = string.Empty;
			}
		}
		
		/// <summary>
		/// An equipped pet (EquipPos not 0) is never selectable. With both slots empty, any pet at
		/// maximum level and maximum enchant qualifies. Once a main pet is set, a candidate must
		/// also have a different UID and the same grade. Slot2's occupancy is not checked here.
		/// </summary>
		public bool IsActivePet(DbPetData petData) {
			if(petData.EquipPos != 0)
				return false;
				
			if(slot1.DBPetData == null && slot2.DBPetData == null)
				return IsCombination(petData);

			
			if(slot1.DBPetData != null) {
				if(slot1.DBPetData.PetUID == petData.PetUID)
					return false;
				
				RecPetTable recMainPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(slot1.DBPetData.PetTID);
				RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
				if(recMainPetTable.Grade != recPetTable.Grade) {
					return false;
				}
			}
			
			return IsCombination(petData);
		}
		
		/// <summary>
		/// A pet can be combined only when its level reaches the maximum for its detail table's
		/// level group and its enchant reaches the maximum for its grade.
		/// </summary>
		bool IsCombination(DbPetData petData) {
			RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
			RecPetDetailTable recPetDetailTable = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(petData.PetTID, petData.Type);
			int maxEnchant = SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetMaxEnchant(recPetTable.Grade);
			int maxLevel = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetMaxLevel(recPetDetailTable.LevelGID);
			if(petData.Level >= maxLevel &&
			   petData.Strengthen >= maxEnchant){
				return true;
			}
			return false;
		}
		
		public void Click_Close() {
			this.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Clears both slots and the cost, because the sub pet must match the main pet's grade.
		/// </summary>
		public void ClickMainSlot() {
			Init();
			petInventory.UpdatePetSlots();
		}
		
		/// <summary>
		/// Clears only the sub slot; the cost label stays, since the main pet still sets it.
		/// </summary>
		public void ClickSubSlot() {
			SetPetSlot2(null);
			combinationBtn.isEnabled = false;
			petInventory.UpdatePetSlots();
		}
		
		/// <summary>
		/// Sends the request only when both slots hold a pet; the reply is handled by
		/// RecvPetComposite.
		/// </summary>
		public void Click_Combination(){
			if(slot1.DBPetData == null || slot2.DBPetData == null)
				return;
			
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.PetCompositeReq(HostID.HostID_Server,
																											RmiContext.ReliableSend,
																											slot1.DBPetData.PetUID,
																											slot2.DBPetData.PetUID);
			StartCoroutine(RecvPetComposite());
		}
		
		/// <summary>
		/// The reply handler is assigned on the stub and writes to locals captured by the closure.
		/// The loop polls each frame until the state leaves Ready, and the wait popup stays open
		/// throughout.
		/// </summary>
		IEnumerator RecvPetComposite() {
			ServerState serverState = ServerState.Ready;
			int removePet1 = 0;
			int removePet2 = 0;
			int newPetTID = 0;
			
			CUIHomeManager.Ins.OpenNetWaitPopup();
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.PetCompositeRet = delegate(HostID remote, 
			                                                                                                      RmiContext rmiContext, 
			                                                                                                      int errorCode, 
			                                                                                                      int srcPetUID_1, 
			                                                                                                      int srcPetUID_2, 
			                                                                                                      int createdPetTID) {
				KErrorCodeMgr.SetErrorCode(errorCode);
				if(errorCode == 0) {
					removePet1 = srcPetUID_1;
					removePet2 = srcPetUID_2;
					newPetTID = createdPetTID;
					
					serverState = ServerState.Success;
				} else {
					serverState = ServerState.Fail;
				}
				return true;
			};
			
			while(serverState == ServerState.Ready) {
				yield return null;
			}
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success) {
				GameObject resOBJ = AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_CombinationEffect") as GameObject;
				UIPetCombinationAnim combinationAnim = (GameObject.Instantiate(resOBJ, new Vector3(0f, -5f, 0f), Quaternion.identity) as GameObject).AddComponent<UIPetCombinationAnim>();
				
				// The effect reads both TIDs from the slots before the source pets are removed
				// from user data.
				yield return StartCoroutine(combinationAnim.StartEffect(slot1.DBPetData.PetTID, slot2.DBPetData.PetTID, newPetTID));
				
				KGlobalData.Ins.MyUserData.RemovePet(removePet1);
				KGlobalData.Ins.MyUserData.RemovePet(removePet2);
				petInventory.UpdatePetSlots();

				// After the StartEffect coroutine ends, this keeps waiting while IsPlay stays
				// true, then destroys the effect object.
				while(combinationAnim.IsPlay) {
					yield return null;
				}
				
				GameObject.DestroyObject(combinationAnim.gameObject);
				combinationAnim = null;

				this.gameObject.SetActive(false);
			} else {
				// Shows the message parsed from the error code that the reply handler stored.
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
	}

}
