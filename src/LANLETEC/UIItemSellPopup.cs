using Shared;
using UnityEngine;

namespace LANLETEC
{
	/// <summary>
	/// UIItemSellPopup.
	/// </summary>
	public class UIItemSellPopup : UIBaseRoot
	{
		private UIInvenItemSlot itemSlot = null;
		private UILabel itemName = null;
		private UILabel sellGold = null;

		//--------------------------------------------------------------------------
		protected override void OnCreate()
		{
			// event handler
			itemSlot = transform.Find("Camera/View/Anchor_Center/Slot_Item").gameObject.AddComponent<UIInvenItemSlot>();
			itemName = transform.Find("Camera/View/Anchor_Center/ItemName").GetComponent<UILabel>();
			sellGold = transform.Find("Camera/View/Anchor_Center/sell_gold").GetComponent<UILabel>();

			// These button paths use "Anchor_Center", like the lookups above.
			// The child path must match the hierarchy exactly.
			SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "ClickOK", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/View/Anchor_Center/cancle_btn", "ClickCancle", string.Empty, UIPlaySound.Trigger.OnClick);
		}

		/// <summary>
		/// Inits the sell popup.
		/// </summary>
		/// <param name="itemInfo">Item info.</param>
		public void InitSellPopup(ItemInfo itemInfo)
		{
			itemSlot.SetItemData(itemInfo);
			// The record is used without a null check, so the item's ItemTID must exist in
			// ItemTable.
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
			itemName.text = record.Name;
			// n0 adds group separators and no decimals, so 12500 shows as "12,500".
			sellGold.text = string.Format("{0:n0}", record.SalePrice);
		
		}
		
		public void ClickOK()
		{
		}

		public void ClickCancle()
		{
			gameObject.SetActive(false);
		}
	}
}
