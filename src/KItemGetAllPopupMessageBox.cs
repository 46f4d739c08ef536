/*
 * Popup listing every item received at once, such as all the mail items taken together.
 * SetItemSlot fills the item group's slots from the item table IDs and keeps the title; OK goes
 * to the inherited OnClickOK, which reports true and destroys the popup.
 */
using System.Collections.Generic;

public class KItemGetAllPopupMessageBox : KMessageBox
{
	public string desc;

	private List<LANLETEC.UIInvenItemSlot> itemSlots = new List<LANLETEC.UIInvenItemSlot>();

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		// The group's slots are named 1, 2, 3 and so on; as many as the prefab holds are used.
		for (int i = 1; base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i)) != null; i++)
		{
			itemSlots.Add(base.transform.Find(string.Format("Camera/View/Anchor_Center/ItemGroup/{0}", i)).gameObject.AddComponent<LANLETEC.UIInvenItemSlot>());
		}
		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickOK", string.Empty);
	}

	protected override void OnInitialize()
	{
		SetChildLabel("Camera/View/Anchor_Center/Title", title);
		SetChildLabel("Camera/View/Anchor_Center/desc", desc);
	}

	/// <summary>
	/// Items past the last slot are not shown; slots past the last item are left empty.
	/// </summary>
	public void SetItemSlot(string strTitle, string strDesc, List<int> itemTIDList)
	{
		title = strTitle;
		desc = strDesc;

		for (int i = 0; i < itemSlots.Count; i++)
		{
			if (i < itemTIDList.Count)
			{
				itemSlots[i].SetItemData(SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTIDList[i]));
			}
			else
			{
				itemSlots[i].NoneSlot();
			}
		}
	}
}
