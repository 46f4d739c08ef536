/*
 * Purchase question for shop goods that hold several items, an equipment group or an item set.
 * InitData lists the items of the goods in the group rows and shows the price; OK or cancel
 * reports true or false to the caller before destroying the popup.
 */
using System.Collections.Generic;

public class KGroupItemShopBuyMessageBox : KMessageBox
{
	private List<LANLETEC.UIItemShopGroupItem> groupItems = new List<LANLETEC.UIItemShopGroupItem>();

	private RecShopTable shopTable;

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		// The rows are named 1, 2, 3 and so on under the item group.
		for (int i = 1; base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i)) != null; i++)
		{
			groupItems.Add(base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i)).gameObject.AddComponent<LANLETEC.UIItemShopGroupItem>());
		}
		SetChildButtonMessage("Camera/View/Anchor_Center/OK_Btn", "ClickOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/Cancel_Btn", "ClickCancle", string.Empty);
	}

	protected override void OnInitialize()
	{
		SetChildLabel("Camera/View/Anchor_Center/Title", shopTable.Desc);
		SetChildLabel("Camera/View/Anchor_Center/Price", string.Format("{0:n0}", shopTable.PurchasePrice));
	}

	/// <summary>
	/// ItemType is one higher than the shop tab: goods of the equipment group tab are item sets
	/// whose record names up to four items; other goods show their one item. Rows past the items
	/// are hidden.
	/// </summary>
	public void InitData(RecShopTable table)
	{
		shopTable = table;

		List<int> itemTIDs = new List<int>();
		if (table.ItemType - 1 == (int)LANLETEC.SHOP_TAB.EQUIPGROUP)
		{
			RecItemSetTable itemSetTable = SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.GetRecord(table.ItemTID);
			int[] setItemTIDs = new int[] { itemSetTable.ItemTID1, itemSetTable.ItemTID2, itemSetTable.ItemTID3, itemSetTable.ItemTID4 };
			for (int i = 0; i < setItemTIDs.Length; i++)
			{
				if (setItemTIDs[i] > 0)
				{
					itemTIDs.Add(setItemTIDs[i]);
				}
			}
		}
		else
		{
			itemTIDs.Add(table.ItemTID);
		}

		for (int i = 0; i < groupItems.Count; i++)
		{
			RecItemTable itemTable = i < itemTIDs.Count ? SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTIDs[i]) : null;
			groupItems[i].gameObject.SetActive(itemTable != null);
			if (itemTable != null)
			{
				groupItems[i].InitItem(itemTable);
			}
		}
	}

	public void ClickOK()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(true);
		}
		DestroySelf();
	}

	public void ClickCancle()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(false);
		}
		DestroySelf();
	}
}
