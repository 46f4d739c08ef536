/*
 * Creates two inventory popups from asset bundle prefabs the first time each is asked for: an item
 * description window and an equip window. Later calls reuse the same instance, reactivating it and
 * initializing it again with the new data. Both equip overloads share one window and differ only
 * in the data they pass to it. DisableAllPopup hides whichever popups are open, and derived
 * classes may override it.
 */
using UnityEngine;

using Shared;
using Net;
using ABI;

namespace LANLETEC
{	
	public class UIInventoryBase : UIBaseRoot {
		
		public delegate void InventoryDelegate();
		
		protected UIInvenJewalDesc 	jewalDesc;
		protected UIInvenJewalEquip jewalEquip;
		
		public UIInvenJewalDesc JewalDesc { get { return jewalDesc; } }
		public UIInvenJewalEquip JewalEquipWindow { get { return jewalEquip; } }

		/// <summary>
		/// Returns true only if at least one popup was open and got hidden, so a caller can tell
		/// whether a close request was used up. A popup that was never created counts as closed.
		/// </summary>
		public virtual bool DisableAllPopup(){
			bool bDisablePopup = false;
			if(jewalDesc != null && jewalDesc.gameObject.activeSelf){
				jewalDesc.gameObject.SetActive(false);
				bDisablePopup = true;
			}
			if(jewalEquip != null && jewalEquip.gameObject.activeSelf){
				jewalEquip.gameObject.SetActive(false);
				bDisablePopup = true;
			}
			return bDisablePopup;
		}
		
		public void ShowJewalDesc(ItemInfo itemInfo, 
									UIInvenJewalDesc.JEWALDESCMODE mode,
									InventoryDelegate inventoryDelegate = null){
			
			if(jewalDesc == null){
				GameObject prefab = AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Inventory_JewalDesc") as GameObject;
				// The UIInvenJewalDesc component is added at runtime to the fresh instance, so the
				// prefab itself does not need to carry it.
				jewalDesc = (GameObject.Instantiate(prefab, new Vector3(0f, -10f, 0f), Quaternion.identity) as GameObject).AddComponent<UIInvenJewalDesc>();
			}
			// The window is activated before it is initialized, so one path serves both a new
			// instance and a hidden, reused one.
			jewalDesc.gameObject.SetActive(true);
			jewalDesc.InitDesc(itemInfo, mode, inventoryDelegate);
		}
		
		public void ShowJewalEquip(ItemInfo itemInfo){
			
			if(jewalEquip == null){
				GameObject prefab = AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Inventory_jewalEquip") as GameObject;
				jewalEquip = (GameObject.Instantiate(prefab, new Vector3(-5f, -10f, 0f), Quaternion.identity) as GameObject).AddComponent<UIInvenJewalEquip>();
			}
			jewalEquip.gameObject.SetActive(true);
			jewalEquip.InitItemData(itemInfo);
		}
		
		/// <summary>
		/// Uses the same jewalEquip window as the ItemInfo overload; only the data handed to
		/// InitItemData differs.
		/// </summary>
		public void ShowJewalEquip(DbPetData dbPetData){
			
			if(jewalEquip == null){
				GameObject prefab = AssetBundleMgr.LoadBundle("UI/IxroLia/Inventory/Inventory_jewalEquip") as GameObject;
				jewalEquip = (GameObject.Instantiate(prefab, new Vector3(-5f, -10f, 0f), Quaternion.identity) as GameObject).AddComponent<UIInvenJewalEquip>();
			}
			jewalEquip.gameObject.SetActive(true);
			jewalEquip.InitItemData(dbPetData);
		}
		
	}
}
