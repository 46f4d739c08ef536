/*
 * Drives the pet growth panel, where up to ten material item slots are filled from the inventory.
 * Every change to the slots recomputes the gold cost and the pending exp, shown as the gauge's
 * sub-bar. ClickGrown groups the slotted items by UID into counts and sends a use request.
 * StartPetItem then waits for the reply and plays each slot's effect. It updates the level and
 * gauge from the server's values, then clears the slots and the inventory's marks. A collider
 * blocks input while the effects play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DBDATA;

using Shared;
using Net;
using Nettention.Proud;
using ABI;

namespace LANLETEC
{
	public class UIPetExpUpDesc : UIBaseRoot	{
		DbPetData dbPetData;
		UIPetInvnSlot petSlot;
		GameObject petSlotEFT;
		GameObject notInputCollider;
		
		UILabel petLevel;
		UIGaugeGroup expGauge;
		UILabel adjustExp;
		
		/// <summary>
		/// Holds ten slots; one UID may fill several of them, one slot per unit of its stack.
		/// </summary>
		UIInvenItemSlot[] petItemSources = new UIInvenItemSlot[10];
		LANLETECTextureUVAnimation[] petItemSourcesEFT = new LANLETECTextureUVAnimation[10];
		UIImageButton grownBtn;
		UILabel grownGoldVale;
		
		protected override void OnCreate()
		{
			petSlot = transform.Find("Camera/view/Anchor_Left/Pet_PetSlot").gameObject.AddComponent<UIPetInvnSlot>();
			petSlotEFT = transform.Find("Camera/view/Anchor_Left/Pet_PetSlot/FX_Camera").gameObject;
			petSlotEFT.SetActive(false);
			
			notInputCollider = transform.Find("Camera/view/Anchor_Center/NotInputCollider").gameObject;
			notInputCollider.gameObject.SetActive(false);
			
			petLevel = transform.Find("Camera/view/Anchor_Left/Level").GetComponent<UILabel>();
			expGauge = transform.Find("Camera/view/Anchor_Left/Exp").gameObject.AddComponent<UIGaugeGroup>();
			expGauge.InitGauge("Bar", "Value", "getExpbar");
			
			adjustExp = transform.Find("Camera/view/Anchor_Left/AdjustExpVal").GetComponent<UILabel>();
			
			for(int i = 0; i < petItemSources.Length; ++i) {
				petItemSources[i] = transform.Find(string.Format("Camera/view/Anchor_Left/Pet_ItemMeterial{0}", i)).gameObject.AddComponent<UIInvenItemSlot>();
				petItemSources[i].NoneSlot();
				petItemSourcesEFT[i] = transform.Find(string.Format("Camera/view/Anchor_Left/Pet_ItemMeterial{0}/Enchant_EFT5", i)).GetComponent<LANLETECTextureUVAnimation>();
				petItemSourcesEFT[i].gameObject.SetActive(false);
			}
			grownBtn = SetChildButtonMessage("Camera/view/Anchor_Left/Grown_btn", "ClickGrown", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
			grownGoldVale = transform.Find("Camera/view/Anchor_Left/Grown_btn/Label").GetComponent<UILabel>();
			
			SetChildButtonMessage("Camera/view/Anchor_Left/Close_btn", "ClcikClose", string.Empty, UIPlaySound.Trigger.OnClick);
		}
		
		/// <summary>
		/// Needs OnCreate to have run. The gauge shows the exp gained within the current level, not
		/// the total.
		/// </summary>
		public void initData(DbPetData petData) 
		{
			dbPetData = petData;
			
			RecPetTable petTable = SingletonSD<PetTable, 
											   int, 
											   RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
			RecPetExpTable petExpTable = SingletonSD<PetExpTable, 
													 int, 
													 RecPetExpTable>.Ins.GetRecord(dbPetData.Level, petTable.Grade);
			
			petSlot.SetSlotData(dbPetData);
			
			expGauge.MaxValue = petExpTable.Exp;
			// Example: with AccrueExp 300 and Exp 100, the level starts at 200, so a CurExp of 250
			// gives a bar of 50 out of 100.
			expGauge.BarValue = dbPetData.CurExp - (petExpTable.AccrueExp - petExpTable.Exp);
			expGauge.SubBarValue = 0;
			
			adjustExp.text = "0";
			
			#region 레벨 업 UI
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("Lv.{0}", dbPetData.Level);
			petLevel.text = stringBuilder.ToString();
			#endregion				
			
			CheckNeedGold();
			notInputCollider.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Puts itemInfo into empty slots (UID 0 or below), one per unit, and decrements count for
		/// each. The count left over tells the caller how many did not fit; e.g. count 3 with 2
		/// free slots leaves 1. A starting count of zero or less still fills the first empty slot,
		/// because the check comes after the fill.
		/// </summary>
		public void SetSourceItems(ItemInfo itemInfo, ref int count) {
			for(int i = 0; i < petItemSources.Length; ++i) {
				if(petItemSources[i].UID <= 0) {
					petItemSources[i].SetItemData(itemInfo);
					count--;
				}
				
				if(count <= 0)
					break;
			}
			CheckNeedGold();
		}
		
		public int GetEquipSlotItem() {
			int equipCount = 0;
			for(int i = 0; i < petItemSources.Length; ++i) {
				if(petItemSources[i].UID > 0)
					equipCount++;
			}
			return equipCount;
		}
		
		/// <summary>
		/// Empties every slot that holds UID and adds one to outItemCnt per slot, so the caller
		/// learns how many units came back.
		/// </summary>
		public void OutItemSlot(int UID, ref int outItemCnt) {
			for(int i = 0; i < petItemSources.Length; ++i) {
				if(petItemSources[i].UID == UID) {
					petItemSources[i].NoneSlot();
					outItemCnt++;
				}
			}
			CheckNeedGold();
		}
		
		public void ClearItemSlot() {
			for(int i = 0; i < petItemSources.Length; ++i)
				petItemSources[i].NoneSlot();
			
			CheckNeedGold();
		}
		
		/// <summary>
		/// Sums NeedGold and ItemExp over the filled slots, counting each slot once. Example: two
		/// slots of an item with NeedGold 100 and ItemExp 50 give 200 gold and 100 exp. With no
		/// slot filled, the button is disabled and the cost shows 0.
		/// </summary>
		public void CheckNeedGold() {
			int sourceCount = GetEquipSlotItem();
			int reExp = 0;
			if(sourceCount > 0) {
				grownBtn.isEnabled = true;
				int needGold = 0;
				for(int i = 0; i < petItemSources.Length; ++i) {
					if(petItemSources[i].UID > 0) {
						RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(petItemSources[i].TID);
						needGold += itemTable.NeedGold;
						reExp += itemTable.ItemExp;
					}
				}
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.AppendFormat("{0:n0}", needGold);
				grownGoldVale.text = stringBuilder.ToString();
			} else {
				grownBtn.isEnabled = false;
				grownGoldVale.text = "0";
			}
			// The sub-bar shows the pending exp; an empty selection resets it to 0.
			expGauge.SubBarValue = reExp;
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0:n0}", reExp);
			adjustExp.text = stringBuilder.ToString();
		}
		
		/// <summary>
		/// Closes through the pet inventory page instead of deactivating itself, then switches that
		/// page to the pet tab.
		/// </summary>
		public void ClcikClose() {
			(CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ClosePetGrownDesc();
			(CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ActiveTab(UIPetInventory.TabState.TAB_PET);
		}
	 	
		/// <summary>
		/// Merges slots by UID, so three slots holding the same UID become one CommodityItem with a
		/// count of 3.
		/// </summary>
		public void ClickGrown() {
			List<CommodityItem> spendPetItems = new List<CommodityItem>();
			
			for(int i = 0; i < petItemSources.Length; ++i) {
				
				if(petItemSources[i].UID > 0) {
					
					bool newItemOut = true;
					for(int j = 0; j < spendPetItems.Count; ++j) {
						if(spendPetItems[j].itemUID == petItemSources[i].UID) {
							spendPetItems[j].itemCount++;
							newItemOut = false;
							break;
						}
					}
					
					if(newItemOut) {
						CommodityItem commodity = new CommodityItem();
						commodity.itemUID = petItemSources[i].UID;
						commodity.itemCount = 1;
						spendPetItems.Add(commodity);
					}
				}
			}
			
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.UsePetItemReq(HostID.HostID_Server,
																									   RmiContext.ReliableSend,
																									   petSlot.UID,
																									   spendPetItems);
			StartCoroutine("StartPetItem");
			
			spendPetItems.Clear();
			spendPetItems = null;
		}
		
		IEnumerator StartPetItem() {
			byte resultLevel = 0;
			int resultExp = 0;
			
			ServerState serverState = ServerState.Ready;
			
			CUIHomeManager.Ins.OpenNetWaitPopup();
			// The handler is assigned before the wait starts. On success it also updates the HUD
			// level of the matching UIPet in the scene right away.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.UsePetItemRet =
			delegate(HostID remote, 
				RmiContext rmiContext, 
				int errorCode, 
				int srcPetUID, 
				byte currentLevel, 
				int currentExp) {
				
				KErrorCodeMgr.SetErrorCode(errorCode);
				if(errorCode == 0)
				{
					serverState = ServerState.Success;
					resultLevel = currentLevel;
					resultExp = currentExp;
					
					List<UIPet> petList = new List<UIPet> (FindObjectsOfType<UIPet>());
					for(int i = 0; i < petList.Count; ++i){
						if(petList[i].UniqID == srcPetUID){
							petList[i].HomeHUD.Lv = currentLevel;
							break;
						}
					}
				}
				else {
					serverState = ServerState.Fail;
				}
				return true;					
			};
			
			while(serverState == ServerState.Ready) {
				yield return null;
			}
			CUIHomeManager.Ins.CloseNetWaitPopup();
			
			if(serverState == ServerState.Success) {
				// Blocks input until the effects and the slot clearing finish.
				notInputCollider.gameObject.SetActive(true);
				
				yield return StartCoroutine(StartGrownEffect(resultLevel, resultExp));
				
				ClearItemSlot();
				(CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).CleanMarkItemSlot();
				
				notInputCollider.gameObject.SetActive(false);				
			} else {
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
			
		}
		
		/// <summary>
		/// Plays each filled slot's effect in turn, waiting until its object deactivates before
		/// emptying that slot, so the effects run one after another.
		/// </summary>
		IEnumerator StartGrownEffect(byte resultLevel, int resultExp) {
			//아이템 사용 이펙트
			for(int i = 0; i < petItemSources.Length; ++i) {
				if(petItemSources[i].UID > 0) {
					petItemSourcesEFT[i].Play(false);
					while(petItemSourcesEFT[i].gameObject.activeSelf) {
						yield return null;
					}
					petItemSources[i].NoneSlot();
				} else {
					continue;
				}
			}
			
			yield return StartCoroutine(StartExpGauge(resultLevel, resultExp));
			
			petSlotEFT.SetActive(true);
			yield return new WaitForSeconds(2f);
			petSlotEFT.SetActive(false);
		}
		
		/// <summary>
		/// Fetches the pet again from user data by UID and writes the server's level and exp into
		/// it. It then recomputes the gauge as initData does, using the new level's table row.
		/// </summary>
		IEnumerator StartExpGauge(byte resultLevel, int resultExp) {
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("Lv.{0}", resultLevel);
			petLevel.text = stringBuilder.ToString();
			
			dbPetData = KGlobalData.Ins.MyUserData.GetPetData(dbPetData.PetUID);
			
			RecPetTable petTable = SingletonSD<PetTable, 
											   int, 
											   RecPetTable>.Ins.GetRecord(dbPetData.PetTID);

			dbPetData.Level = resultLevel;
			dbPetData.CurExp = resultExp;
			
			RecPetExpTable petExpTable = SingletonSD<PetExpTable, 
													 int, 
													 RecPetExpTable>.Ins.GetRecord(dbPetData.Level, petTable.Grade);
			
			expGauge.MaxValue = petExpTable.Exp;
			// SubBarValue is not reset here; the later ClearItemSlot sets it to 0 through
			// CheckNeedGold.
			expGauge.BarValue = dbPetData.CurExp - (petExpTable.AccrueExp - petExpTable.Exp);
			
			petSlot.SetLevel(dbPetData.Level);
			
			yield return null;
		}
	}
}
