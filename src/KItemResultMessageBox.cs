/*
 * Result popup for an item that was bought, compounded, enchanted or taken out. The SetItemSlot
 * overloads fill the slot and keep the title and description, OnInitialize copies them and the
 * item name (the message) into the labels, and UseEffect plays an effect prefab over the slot.
 * OK goes to the inherited OnClickOK, which reports true and destroys the popup.
 */
using UnityEngine;

public class KItemResultMessageBox : KMessageBox
{
	public string desc;

	private LANLETEC.UIInvenItemSlot itemSlot;

	protected override void OnCreate()
	{
		// Replaces the base setup, as the other item popups do: these prefabs keep their
		// widgets under Camera/View/Anchor_Center.
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		itemSlot = base.transform.Find("Camera/View/Anchor_Center/Slot_Item").gameObject.AddComponent<LANLETEC.UIInvenItemSlot>();
		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickOK", string.Empty);
	}

	protected override void OnInitialize()
	{
		SetChildLabel("Camera/View/Anchor_Center/Title", title);
		SetChildLabel("Camera/View/Anchor_Center/desc", desc);
		SetChildLabel("Camera/View/Anchor_Center/ItemName", message);
	}

	public void SetItemSlot(string strTitle, Shared.ItemInfo itemInfo)
	{
		title = strTitle;
		itemSlot.SetItemData(itemInfo);
	}

	public void SetItemSlot(string strTitle, string strDesc, RecItemTable itemTable)
	{
		title = strTitle;
		desc = strDesc;
		itemSlot.SetItemData(itemTable);
	}

	public void SetItemSlot(string strTitle, string strDesc, int itemCount, RecItemTable itemTable)
	{
		title = strTitle;
		desc = strDesc;
		itemSlot.SetItemData(itemTable, itemCount);
	}

	/// <summary>
	/// The effect is a child of the slot, so it goes away with the popup.
	/// </summary>
	public void UseEffect(string effectPath)
	{
		GameObject effect = ABI.AssetBundleMgr.LoadBundle(effectPath, false, ".txt") as GameObject;
		if (effect != null)
		{
			NGUITools.AddChild(itemSlot.gameObject, effect);
		}
	}
}
