/*
 * Purchase preview popup for the shop. OnCreate attaches a preview component to each preview child
 * and collects the pet icons. InitData or InitGuildData then hides everything and shows the one
 * preview that matches the entry. OnInitialize raises every widget above lower popups, and OK or
 * cancel reports true or false to the caller before destroying the popup.
 */
using UnityEngine;

public class KItemShopBuyMessageBox : KMessageBox
{
	public enum ITEMSHOPTYPE
	{
		EQUIP,
		CUSTOM,
		CUSTOMSET,
		STAMINA,
		HPOTION,
		MPOTION,
		RUBY,
		GOLD,
		GUILD,
		MAX
	}

	/// <summary>
	/// Indexed in ITEMSHOPTYPE order, EQUIP at 0 to GUILD at 8, so MAX equals the length of 9.
	/// </summary>
	private LANLETEC.UIItemShopItemBase[] itemBox = new LANLETEC.UIItemShopItemBase[9];

	/// <summary>
	/// Order: high set, high unit, normal gold, normal friend.
	/// </summary>
	private GameObject[] petIcons = new GameObject[4];

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		itemBox[0] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_Equip").gameObject.AddComponent<LANLETEC.UIItemShopGambleItem>();
		itemBox[1] = base.transform.Find("Camera/View/Anchor_Center/StoreCustom").gameObject.AddComponent<LANLETEC.UIItemShopCustomItem>();
		itemBox[2] = base.transform.Find("Camera/View/Anchor_Center/StoreCustomSet").gameObject.AddComponent<LANLETEC.UIItemShopCustomSetItem>();
		itemBox[3] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_Stamina").gameObject.AddComponent<LANLETEC.UIItemShopStaminaItem>();
		itemBox[4] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_HPotion").gameObject.AddComponent<LANLETEC.UIItemShopPotionItem>();
		itemBox[5] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_MPotion").gameObject.AddComponent<LANLETEC.UIItemShopPotionItem>();
		itemBox[6] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_Ruby").gameObject.AddComponent<LANLETEC.UIItemShopCurrencyItem>();
		itemBox[7] = base.transform.Find("Camera/View/Anchor_Center/StoreItem_Gold").gameObject.AddComponent<LANLETEC.UIItemShopCurrencyItem>();
		itemBox[8] = base.transform.Find("Camera/View/Anchor_Center/GuildStore_Custom").gameObject.AddComponent<LANLETEC.UIItemShopCustomItem>();
		petIcons[0] = base.transform.Find("Camera/View/Anchor_Center/StorePet/HighPetSet").gameObject;
		petIcons[1] = base.transform.Find("Camera/View/Anchor_Center/StorePet/HighPetUnit").gameObject;
		petIcons[2] = base.transform.Find("Camera/View/Anchor_Center/StorePet/NormalPetGold").gameObject;
		petIcons[3] = base.transform.Find("Camera/View/Anchor_Center/StorePet/NormalPetFriend").gameObject;
		SetChildButtonMessage("Camera/View/Anchor_Center/OK_Btn", "ClickOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/Cancel_Btn", "ClickCancle", string.Empty);
	}

	protected override void OnInitialize()
	{
		// Scales depth by ten and adds it to every child widget, so depth 3 adds 30. Base
		// OnInitialize is not called, so no labels are set here.
		depth *= 10;
		UIWidget[] componentsInChildren = GetComponentsInChildren<UIWidget>();
		if (componentsInChildren != null && componentsInChildren.Length != 0)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].depth += depth;
			}
		}
	}

	/// <summary>
	/// Leaves exactly one preview visible, chosen by tab and then by Category. Any tab not handled
	/// below returns with everything hidden.
	/// </summary>
	public void InitData(LANLETEC.SHOP_TAB tabType, RecShopTable shopTable)
	{
		for (int i = 0; i < itemBox.Length; i++)
		{
			itemBox[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < petIcons.Length; j++)
		{
			petIcons[j].SetActive(false);
		}
		if (tabType == LANLETEC.SHOP_TAB.EQUIP)
		{
			itemBox[0].gameObject.SetActive(true);
			itemBox[0].InitItem(shopTable);
		}
		else if (tabType == LANLETEC.SHOP_TAB.CUSTOM)
		{
			// Category 1 in this tab is a custom set; any other value is a single custom item.
			if (shopTable.Category == 1)
			{
				itemBox[2].gameObject.SetActive(true);
				itemBox[2].InitItem(shopTable);
			}
			else
			{
				itemBox[1].gameObject.SetActive(true);
				itemBox[1].InitItem(shopTable);
			}
		}
		else if (tabType == LANLETEC.SHOP_TAB.POTION)
		{
			// Category 1 is stamina, 2 is HP potion, and any other value is MP potion.
			if (shopTable.Category == 1)
			{
				itemBox[3].gameObject.SetActive(true);
				itemBox[3].InitItem(shopTable);
			}
			else if (shopTable.Category == 2)
			{
				itemBox[4].gameObject.SetActive(true);
				itemBox[4].InitItem(shopTable);
			}
			else
			{
				itemBox[5].gameObject.SetActive(true);
				itemBox[5].InitItem(shopTable);
			}
		}
		else if (tabType == LANLETEC.SHOP_TAB.RUBY)
		{
			if (shopTable.Category == 1)
			{
				itemBox[6].gameObject.SetActive(true);
				itemBox[6].InitItem(shopTable);
			}
			else
			{
				itemBox[7].gameObject.SetActive(true);
				itemBox[7].InitItem(shopTable);
			}
		}
		else
		{
			if (tabType != LANLETEC.SHOP_TAB.PET)
			{
				return;
			}
			// Pets show only an icon. Category 1 shows the set icon only when BuyType is 2. Other
			// categories pick the unit, gold or friend icon from BuyType 2, 1 or 3, and any other
			// BuyType shows nothing.
			if (shopTable.Category == 1)
			{
				if (shopTable.BuyType == 2)
				{
					petIcons[0].SetActive(true);
				}
			}
			else if (shopTable.BuyType == 2)
			{
				petIcons[1].SetActive(true);
			}
			else if (shopTable.BuyType == 1)
			{
				petIcons[2].SetActive(true);
			}
			else if (shopTable.BuyType == 3)
			{
				petIcons[3].SetActive(true);
			}
		}
	}

	public void InitGuildData(RecGuildShopTable guildShopTable)
	{
		for (int i = 0; i < itemBox.Length; i++)
		{
			itemBox[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < petIcons.Length; j++)
		{
			petIcons[j].SetActive(false);
		}
		itemBox[8].gameObject.SetActive(true);
		// The guild overload of InitItem is called through the custom item type that OnCreate
		// placed at index 8.
		LANLETEC.UIItemShopCustomItem uIItemShopCustomItem = itemBox[8] as LANLETEC.UIItemShopCustomItem;
		uIItemShopCustomItem.InitItem(guildShopTable, 1);
	}

	public void ClickOK()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(true);
		}
		DestroySelf();
	}

	/// <summary>
	/// Reports false and, like ClickOK, destroys the popup whether or not a callback is set.
	/// </summary>
	public void ClickCancle()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(false);
		}
		DestroySelf();
	}
}
