/*
 * Confirmation popup for item actions and sales. OnCreate attaches slot components to whichever
 * slot children exist and binds OK and cancel; OnInitialize copies the public text fields into
 * labels; the SetItemSlot overloads fill the slots before the player answers. OK goes to the
 * inherited OnClickOK, which reports true, and cancel reports false; both destroy the popup.
 */
using System.Collections.Generic;

public class KItemQuestionMessageBox : KMessageBox
{
	public string itemName;

	public string itemNameSub;

	private UIImageButton okBtn;

	private LANLETEC.UIInvenItemSlot[] itemSlot = new LANLETEC.UIInvenItemSlot[2];

	private LANLETEC.UIInvenItemSlot[] listSellItemSlot = new LANLETEC.UIInvenItemSlot[10];

	protected override void OnCreate()
	{
		// Replaces the base setup without calling it, so the base layer change and its OK_Btn
		// binding do not run here.
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		if (base.transform.Find("Camera/View/Anchor_Center/Slot_Item") != null)
		{
			itemSlot[0] = base.transform.Find("Camera/View/Anchor_Center/Slot_Item").gameObject.AddComponent<LANLETEC.UIInvenItemSlot>();
		}
		if (base.transform.Find("Camera/View/Anchor_Center/Slot_Item_Sub") != null)
		{
			itemSlot[1] = base.transform.Find("Camera/View/Anchor_Center/Slot_Item_Sub").gameObject.AddComponent<LANLETEC.UIInvenItemSlot>();
		}
		for (int i = 0; i < listSellItemSlot.Length; i++)
		{
			if (base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i + 1)) != null)
			{
				listSellItemSlot[i] = base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i + 1)).gameObject.AddComponent<LANLETEC.UIInvenItemSlot>();
			}
		}
		// okBtn is kept so SetJewalCompoundItemSlot can switch it on or off, which needs OnCreate
		// to have run first.
		okBtn = SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickOK", string.Empty).GetComponent<UIImageButton>();
		SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "OnClickCancel", string.Empty);
	}

	protected override void OnInitialize()
	{
		// The same message text goes to both the gold and desc labels.
		SetChildLabel("Camera/View/Anchor_Center/gold", message);
		SetChildLabel("Camera/View/Anchor_Center/desc", message);
		SetChildLabel("Camera/View/Anchor_Center/ItemName", itemName);
		SetChildLabel("Camera/View/Anchor_Center/ItemName_Sub", itemNameSub);
	}

	public void SetItemSlot(Shared.ItemInfo itemInfo1, Shared.ItemInfo itemInfo2)
	{
		if (itemSlot[0] != null)
		{
			itemSlot[0].SetItemData(itemInfo1);
		}
		if (itemSlot[1] != null)
		{
			itemSlot[1].SetItemData(itemInfo2);
		}
	}

	public void SetJewalCompoundItemSlot(Shared.ItemInfo itemInfo1, Shared.ItemInfo itemInfo2)
	{
		if (itemSlot[0] != null)
		{
			itemSlot[0].SetItemData(itemInfo1);
			// OK is allowed only with a stack of at least ten: a stack of 9 disables it, 10
			// enables it.
			if (itemInfo1.Stack < 10)
			{
				okBtn.isEnabled = false;
			}
			else
			{
				okBtn.isEnabled = true;
			}
		}
		if (itemSlot[1] != null)
		{
			itemSlot[1].SetItemData(itemInfo2);
		}
	}

	public void SetItemSlot(List<Shared.ItemInfo> sellItemList)
	{
		// Fills the first Count slots and blanks the rest; past ten items the extras are not
		// shown. All ten slots must have been found in OnCreate.
		for (int i = 0; i < listSellItemSlot.Length; i++)
		{
			if (i < sellItemList.Count)
			{
				listSellItemSlot[i].SetItemData(sellItemList[i]);
			}
			else
			{
				listSellItemSlot[i].NoneSlot();
			}
		}
	}

	public void SetItemSlot(List<Shared.SellItemInfo> sellItemList)
	{
		for (int i = 0; i < listSellItemSlot.Length; i++)
		{
			if (i < sellItemList.Count)
			{
				// The sell entry holds only a UID, so the owned item is looked up for its table
				// id; the count shown comes from the sell entry, not the owned stack.
				Shared.ItemInfo itemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(sellItemList[i].ItemUID);
				RecItemTable recordData = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
				listSellItemSlot[i].SetItemData(recordData);
				listSellItemSlot[i].SetItemCount(sellItemList[i].Count);
			}
			else
			{
				listSellItemSlot[i].NoneSlot();
			}
		}
	}

	protected void OnClickCancel()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(false);
		}
		DestroySelf();
	}
}
