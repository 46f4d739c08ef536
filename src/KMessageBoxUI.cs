/*
 * Creates and tracks the game's modal popups: plain and titled message boxes, yes/no boxes, item
 * sell, compound, enchant and gem results, shop purchase dialogs, pet and guild popups, a count
 * picker and a ranking list. Callers reach the single root through the static ins property, which
 * finds or builds it, then call one Show method per popup kind. Each Show method instantiates a
 * prefab from the asset bundle manager, either through the path-keyed LoadAsset cache or a lazily
 * filled static field, and adds the matching box component. Most then register the box with
 * AddItem under a group key and hand over text, data and callback, usually through a short DoShow
 * coroutine. Position offsets and draw depth come from the inherited items count, and OnUpdate
 * prunes entries whose objects have been destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using KWeb;

/// <summary>
/// Root that owns the popups it creates; they are grouped in the inherited items dictionary by
/// string keys such as "MESSAGEBOX", so several boxes can share one key and one list.
/// </summary>
public class KMessageBoxUI : LANLETEC.UIBaseRootEx
{
    /// <summary>
    /// Result callback for two-button boxes, carrying a bool choice.
    /// </summary>
    public delegate void OnMessageBoxEvent(bool ok);
    /// <summary>
    /// Callback carrying an int index instead of a bool; the gem warning, guest account and pet
    /// sale popups take this one.
    /// </summary>
    public delegate void OnOKCancleBoxEvent(int idx);
    /// <summary>
    /// Callback for the count picker opened by ShowCountPopup, receiving the chosen count.
    /// </summary>
    public delegate void OnCountBoxEvent(int count);
    
	/// <summary>
	/// Cached root, filled lazily by the ins property.
	/// </summary>
	private static KMessageBoxUI _ins;
    /// <summary>
    /// Prefab for the root itself, loaded at most once by ins when no root exists in the scene.
    /// </summary>
    private static Object _uiAsset = null;

    //// item
    public static Dictionary<string,Object> itemAssets { get; private set; }

    /// <summary>
    /// The prefab caches below are static and filled on first use by their Show method, so each one
    /// loads its bundle once. Several load the same path, such as ItemResultPopup, but each keeps
    /// its own reference.
    /// </summary>
    private static Object itemSellAsset = null;
    private static Object itemSellQuestionAsset = null;
    private static Object itemSellAllQuestionAsset = null;
    private static Object itemCompoundAsset = null;
    private static Object itemCompoundAssetAll = null;
    private static Object itemCompoundQuestionAsset = null;
    private static Object itemEnchantAsset = null;
    private static Object itemJewalOutQuestionAsset = null;
    private static Object itemJewalOutAsset = null;
    private static Object jemWarningAsset = null;
    private static Object okcancelQuestionAsset = null;
    private static Object gradeStoneAsset = null;
    private static Object petUpgradeAsset = null;
    private static Object petDescAsset = null;
    private static Object itemShowBuyAsset = null;
    private static Object groupItemShowBuyAsset = null;
    private static Object postDeleteItemAsset = null;
    private static Object countAsset = null;
    private static Object petItemCombineAsset = null;
    private static Object petItemDescAsset = null;
    private static Object petSaleAsset = null;
    private static Object guildItemShopAsset = null;
    private static Object guildDetailPopupAsset = null;
    private static Object tutorialQuestionAsset = null;
	private static Object infinityTowerRanking = null;
	private static Object confirmPopupPrefab = null;
	
    /// <summary>
    /// Replaces the path cache with an empty dictionary each time a root is created, so assets that
    /// LoadAsset cached for an earlier root are fetched again.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        itemAssets = new Dictionary<string, Object>();
    }

    protected override void OnFinalize()
    {
        // Drops the root prefab and the item popup caches listed here so their Show methods reload
        // them on next use; the caches declared after jemWarningAsset are not reset and stay
        // loaded across roots.
        _uiAsset = null;

        itemSellAsset = null; 
        itemSellQuestionAsset = null;
        itemSellAllQuestionAsset = null;
        itemCompoundAsset = null;
        itemCompoundAssetAll = null;
        itemCompoundQuestionAsset = null;
        itemEnchantAsset = null;
        itemJewalOutQuestionAsset = null;
        itemJewalOutAsset = null;
        jemWarningAsset = null;
    }
    
    protected override void OnUpdate(float deltaTime)
    {
		base.OnUpdate(deltaTime);

		// Iterates over a snapshot of the keys rather than the live Keys collection; the
		// ContainsKey check skips any key that is gone by the time it is reached.
		List<string> itemKeyList = new List<string>(items.Keys);
		for (int i = 0; i < itemKeyList.Count; ++i)
		{
			string _itemKey = itemKeyList[i];
			if (items.ContainsKey(_itemKey))
			{
				List<LANLETEC.UIBaseItemEx> itemList = items[_itemKey];
				for (int j = 0; j < itemList.Count; ++j)
				{
					// Unity's overloaded == reports a destroyed component as null, so this catches
					// popups that have closed and destroyed their own objects.
					if (itemList[j] == null)
					{
						itemList.RemoveAt(j);
						// Step back so the element that slid into slot j is checked next: for [a,
						// null, b], removing at 1 sets j to 0, the loop raises it to 1, and b is
						// tested.
						--j;
					}
				}
			}
		}
    }

    public void Show(string text)
    {
        // The offset grows by 10 units per key in items, not per box: with two keys present the
        // box lands at (20, 20), and a second box under an existing key gets the same offset as
        // the first.
        Show(text, new Vector2(items.Count * 10, items.Count * 10), null);
    }

    public void Show(string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Same offset rule as the plain Show, with a result callback.
        Show(text, new Vector2(items.Count * 10, items.Count * 10), onMessageBoxEvent);
    }

    public void ShowEx(string title, string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Titled variant with the same offset rule as Show.
        ShowEx(title, text, new Vector2(items.Count * 10, items.Count * 10), onMessageBoxEvent);
    }

    /// <summary>
    /// Download info box: registered under its own key and always placed at the centre anchor's
    /// origin instead of the stacking offset.
    /// </summary>
    public void ShowDwownloadInfo(string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        // CreateGameObject goes through the LoadAsset path cache; the parenting and local
        // transform reset that follow put the popup under the root's centre anchor at an upright,
        // unscaled pose.
        GameObject go = CreateGameObject("UI/Download/DownloadInfoMsgBox");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KMessageBox messageBox = go.AddComponent<KMessageBox>();
        AddItem("SHOWDWOWNLOADINFO", messageBox);
        StartCoroutine(DoShow(messageBox, text, onMessageBoxEvent));
    }

    public void ShowQuestReward(string title, string text, string goldText, string goldCount, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Same stacking offset as Show, passed on to QuestReward.
        var vec2 = new Vector2(items.Count * 10, items.Count * 10);
        QuestReward(title, text, goldText, goldCount, vec2, onMessageBoxEvent);
    }

    /// <summary>
    /// Core plain message box. The prefab instance is parented under View/Anchor_Center and placed
    /// at point in that anchor's local space, so the offset is relative to the centre anchor, not
    /// world space.
    /// </summary>
    public void Show(string text, Vector2 point, OnMessageBoxEvent onMessageBoxEvent)
    {
        GameObject go = CreateGameObject("UI/IxroLia/Popups/MessageBox");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = point;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KMessageBox messageBox = go.AddComponent<KMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        // StartCoroutine runs DoShow up to its first yield at once, so message, callback and depth
        // are set before this method returns, and depth is read after AddItem has registered the
        // box.
        StartCoroutine(DoShow(messageBox, text, onMessageBoxEvent));
    }

    /// <summary>
    /// DoShowEx leaves the prefab's own title or text in place when the matching argument is an
    /// empty string.
    /// </summary>
    public void ShowEx(string title, string text, Vector2 point, OnMessageBoxEvent onMessageBoxEvent)
    {
        GameObject go = CreateGameObject("UI/IxroLia/Popups/MessageBoxEx");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = point;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KMessageBox messageBox = go.AddComponent<KMessageBox>();
        AddItem("MESSAGEBOXEX", messageBox);
        StartCoroutine(DoShowEx(messageBox, title, text, onMessageBoxEvent));
    }

    public void QuestReward(string title, string text, string goldText, string goldCount, Vector2 point, OnMessageBoxEvent onMessageBoxEvent)
    {
        GameObject go = CreateGameObject("UI/IxroLia/Popups/MessageBoxQuestReward");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = point;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KMessageBoxQuestReward messageBox = go.AddComponent<KMessageBoxQuestReward>();
        // Registered under MESSAGEBOXEX, so quest reward boxes and titled boxes share one group.
        AddItem("MESSAGEBOXEX", messageBox);
        StartCoroutine(DoShowQuestReward(messageBox, title, text, goldText, goldCount, onMessageBoxEvent));
    }

    /// <summary>
    /// Returns the created GameObject so the caller can keep or destroy it; auto-cancel is switched
    /// off explicitly rather than left at the component's default.
    /// </summary>
    public GameObject ShowYesNo(string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        GameObject go = CreateGameObject("UI/IxroLia/Popups/YesNoMessageBox");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KYesNoMessageBox messageBox = go.AddComponent<KYesNoMessageBox>();
		messageBox.autoCancel = false;
		messageBox.autoCancelDelayTime = 0f;
        AddItem("MESSAGEBOX", messageBox);
        StartCoroutine(DoShow(messageBox, text, onMessageBoxEvent));
        return go;
    }

    /// <summary>
    /// Overload that lets the caller turn on auto-cancel after a delay; unlike the other ShowYesNo
    /// it returns nothing.
    /// </summary>
    public void ShowYesNo(string text, bool autoCancel, float autoCancelDelayTime, OnMessageBoxEvent onMessageBoxEvent)
    {
        GameObject go = CreateGameObject("UI/IxroLia/Popups/YesNoMessageBox");
        go.transform.parent = transform.FindChild("View/Anchor_Center");
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;

        KYesNoMessageBox messageBox = go.AddComponent<KYesNoMessageBox>();
        messageBox.autoCancel = autoCancel;
        messageBox.autoCancelDelayTime = autoCancelDelayTime;
        AddItem("MESSAGEBOX", messageBox);
        StartCoroutine(DoShow(messageBox, text, onMessageBoxEvent));
    }

    public void ShowGuestAccountPopup(OnOKCancleBoxEvent onMessageBoxEvent)
    {
        // Loaded from the bundle manager on every call rather than through a cache field, and
        // spawned at (0, -10, 0) in world space without parenting; the callback goes straight onto
        // the box with no DoShow step.
        GameObject obj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/GuestAccountPopup", false, ".txt") as GameObject;
        GameObject go = (GameObject)GameObject.Instantiate(obj, new Vector3(0, -10, 0), Quaternion.identity);
        // Copying the prefab name keeps Unity's "(Clone)" suffix off the instance; most other Show
        // methods do the same.
        go.name = obj.name;

        KJemWarningMessageBox messageBox = go.AddComponent<KJemWarningMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.onJemMessageBoxevent = onMessageBoxEvent;
    }
    
    public void ShowItemSellQuestion(Shared.ItemInfo itemInfo, int itemCnt, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Sell confirmation for one stack; the prefab cache is filled on the first call only.
        if (itemSellQuestionAsset == null)
            itemSellQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemSellPopup", false, ".txt");

        // Prefab-field popups are instantiated at a fixed world position and are not parented
        // under the anchor, unlike the CreateGameObject path.
        GameObject obj = (GameObject)GameObject.Instantiate(itemSellQuestionAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemSellQuestionAsset.name;

        KItemQuestionMessageBox messageBox = (KItemQuestionMessageBox)obj.AddComponent<KItemQuestionMessageBox>();
        // Shares the SHOWITEMSELLQUESTION key with the multi-item sell question.
        AddItem("SHOWITEMSELLQUESTION", messageBox);

        var recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

        messageBox.SetItemSlot(itemInfo, null);
        // The price text is itemCnt times the record's SalePrice with group separators, e.g. 3 ×
        // 1200 shows 3,600 under an English culture; this DoShow overload fills message, item name
        // and an empty sub-name.
        StartCoroutine(DoShow(messageBox, string.Format("{0:n0}", itemCnt * recItemTable.SalePrice), recItemTable.Name, string.Empty, onMessageBoxEvent));
    }

    public void ShowItemSellQuestion(List<Shared.SellItemInfo> itemList, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Multi-stack sell confirmation, using its own prefab and cache separate from the
        // single-item version.
        if (itemSellAllQuestionAsset == null)
            itemSellAllQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemSellAlllPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemSellAllQuestionAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemSellAllQuestionAsset.name;

        KItemQuestionMessageBox messageBox = (KItemQuestionMessageBox)obj.AddComponent<KItemQuestionMessageBox>();
        AddItem("SHOWITEMSELLQUESTION", messageBox);

        messageBox.SetItemSlot(itemList);

        // Totals count × SalePrice for each entry as uint, e.g. entries of 2 × 100 and 5 × 30 give
        // 350; each entry's template ID is looked up from the player's character inventory by its
        // UID.
        uint sellPrice = 0;
        RecItemTable recItemTable = null;
        for (int i = 0; i < itemList.Count; ++i)
        {
            var itemInfo = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(itemList[i].ItemUID);
            recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
            sellPrice += (uint)itemList[i].Count * recItemTable.SalePrice;
        }           

        // recItemTable still holds the last entry's record after the loop, so the name shown is
        // the last item's name.
        StartCoroutine(DoShow(messageBox, string.Format("{0:n0}", sellPrice), recItemTable.Name, string.Empty, onMessageBoxEvent));
    }

    public void ShowItemSellResult(int sellPrice, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Result popup that only displays the sell total the caller already worked out, formatted
        // with group separators.
        if (itemSellAsset == null)
            itemSellAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemSellPopup_check", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemSellAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemSellAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        StartCoroutine(DoShow(messageBox, string.Format("{0:n0}", sellPrice), onMessageBoxEvent));
    }

    public void ShowItemCompoundQuestion(Shared.ItemInfo itemInfo, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Gem compound question, built from the ItemJewalCompoundPopup prefab.
        if (itemCompoundQuestionAsset == null)
            itemCompoundQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemJewalCompoundPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundQuestionAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemCompoundQuestionAsset.name;

        KItemQuestionMessageBox messageBox = (KItemQuestionMessageBox)obj.AddComponent<KItemQuestionMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
        // The target is the record with the same Type and Kind one Level higher, e.g. a level 3
        // gem looks up its level 4 counterpart; the level is cast to byte for the lookup.
        RecItemTable compoundRecItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(recItemTable.Type, recItemTable.Kind, (byte)(recItemTable.Level + 1));

        // A bare ItemInfo carrying only the target TID is what the second slot gets to display the
        // resulting gem.
        var compoundItemInfo = new Shared.ItemInfo();
        compoundItemInfo.ItemTID = compoundRecItemTable.TID;
        messageBox.SetJewalCompoundItemSlot(itemInfo, compoundItemInfo);
        // The message is a localized description, with the source and target gem names passed as
        // item name and sub-name.
        StartCoroutine(DoShow(messageBox, Singleton<KLangManager>.Ins.GetData("Client_UI_KMessageBoxUI_Desc_Gem10ToNextLevelGem"), recItemTable.Name, compoundRecItemTable.Name, onMessageBoxEvent));
    }

    public void ShowItemCompoundResult(Shared.ItemInfo itemInfo, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Compound result shares the ItemResultPopup cache with both ShowItemBuyResult overloads
        // and ShowItem.
        if (itemCompoundAsset == null)
            itemCompoundAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemCompoundAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
        // The slot gets a localized success title plus the item, and the item's name becomes the
        // message.
        messageBox.SetItemSlot(Singleton<KLangManager>.Ins.GetData("Client_UI_KMessageBoxUI_Desc_Compound_Success"), itemInfo);
        StartCoroutine(DoShow(messageBox, recItemTable.Name, onMessageBoxEvent));
    }

    /// <summary>
    /// Purchase result for a shop entry; the message starts with the item name and may gain a bonus
    /// line when a shop record is given.
    /// </summary>
    public void ShowItemBuyResult(string titleName, RecShopTable shopTable, RecItemTable itemTable, OnMessageBoxEvent onMessageBoxEvent = null)
    {
        if (itemCompoundAsset == null)
            itemCompoundAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundAsset, new Vector3(-10, -10, 0), Quaternion.identity);
        obj.name = itemCompoundAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.SetItemSlot(titleName, string.Empty, itemTable);

        // stringBuilder is an inherited shared buffer, so it is emptied before each use here and
        // in ShowGradeStone.
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.Append(itemTable.Name);

        if (shopTable != null)
        {
            // BonusPer is applied in units of 1/10000 and the int cast drops any fraction: Count
            // 500 with BonusPer 1000 gives 50, while Count 5 with BonusPer 1000 gives 0 and no
            // bonus line is added.
            int bonus = (int)((itemTable.Count * shopTable.BonusPer) / 10000);
            if (bonus > 0)
            {
                stringBuilder.Append("\n");
                stringBuilder.Append(string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Store_Label_Bonus"), bonus));
            }
        }

        StartCoroutine(DoShow(messageBox, stringBuilder.ToString(), onMessageBoxEvent));
    }

    /// <summary>
    /// Purchase result with an explicit quantity passed to the slot as well as the message.
    /// </summary>
    public void ShowItemBuyResult(string titleName, RecItemTable itemTable, int ItemCount, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (itemCompoundAsset == null)
            itemCompoundAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundAsset, new Vector3(-10, -10, 0), Quaternion.identity);
        obj.name = itemCompoundAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.SetItemSlot(titleName, string.Empty, ItemCount, itemTable);

        string itemName = itemTable.Name;
        // The name carries the count only above 1, e.g. "Arrow 20"; a count of 1 or less shows the
        // bare name.
        if (ItemCount > 1)
        {
            itemName = string.Format("{0} {1}", itemTable.Name, ItemCount);
        }

        StartCoroutine(DoShow(messageBox, itemName, onMessageBoxEvent));
    }

    public void ShowItemGetAllPopup(string titleName, List<int> itemTIDList, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Shows several items by template ID; the message is empty because the slot carries the
        // content.
        if (itemCompoundAssetAll == null)
            itemCompoundAssetAll = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemGetAllPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundAssetAll, new Vector3(-10, -10, 0), Quaternion.identity);
        obj.name = itemCompoundAssetAll.name;

        KItemGetAllPopupMessageBox messageBox = obj.AddComponent<KItemGetAllPopupMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.SetItemSlot(titleName, string.Empty, itemTIDList);
        StartCoroutine(DoShow(messageBox, string.Empty, onMessageBoxEvent));
    }

    public void ShowItemEnchantResult(Shared.ItemInfo itemInfo, string effectPath, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Enchant result loads ItemResultPopup too, but into its own cache field.
        if (itemEnchantAsset == null)
            itemEnchantAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemEnchantAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemEnchantAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
        messageBox.SetItemSlot(Singleton<KLangManager>.Ins.GetData("Client_UI_KMessageBoxUI_Desc_Enchant_Success"), itemInfo);
        // The effect path is handed to the box before DoShow runs.
        messageBox.UseEffect(effectPath);
        StartCoroutine(DoShow(messageBox, recItemTable.Name, onMessageBoxEvent));
    }

    public void ShowItemJewalOutQuestion(Shared.ItemInfo itemInfo, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Gem removal question built from the ItemJewalOutPopup prefab.
        if (itemJewalOutQuestionAsset == null)
            itemJewalOutQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemJewalOutPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemJewalOutQuestionAsset, new Vector3(0, -15, 0), Quaternion.identity);
        obj.name = itemJewalOutQuestionAsset.name;

        KItemQuestionMessageBox messageBox = (KItemQuestionMessageBox)obj.AddComponent<KItemQuestionMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        var recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

        messageBox.SetItemSlot(itemInfo, null);
        // The cost shown is the record's JewalCpdGold with group separators; the sub-name is left
        // empty.
        StartCoroutine(DoShow(messageBox, string.Format("{0:n0}", recItemTable.JewalCpdGold), recItemTable.Name, string.Empty, onMessageBoxEvent));
    }

    public void ShowItemJewalOutResult(Shared.ItemInfo itemInfo, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Gem removal result, another separate cache for ItemResultPopup, with a localized success
        // title in the slot.
        if (itemJewalOutAsset == null)
            itemJewalOutAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemJewalOutAsset, new Vector3(-5, -15, 0), Quaternion.identity);
        obj.name = itemJewalOutAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        RecItemTable recItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
        messageBox.SetItemSlot(Singleton<KLangManager>.Ins.GetData("Client_UI_KMessageBoxUI_Desc_JewalOut_Success"), itemInfo);
        StartCoroutine(DoShow(messageBox, recItemTable.Name, onMessageBoxEvent));
    }

    public void ShowGemWarningQuestion(OnOKCancleBoxEvent onMessageBoxEvent)
    {
        // Gem warning built from the Warning_Gem prefab.
        if (jemWarningAsset == null)
            jemWarningAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/Warning_Gem", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(jemWarningAsset, new Vector3(0, -15, 0), Quaternion.identity);
        obj.name = jemWarningAsset.name;

        KJemWarningMessageBox messageBox = obj.AddComponent<KJemWarningMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        // Uses the int-callback DoShow overload, which sets onJemMessageBoxevent and depth.
        StartCoroutine(DoShow(messageBox, onMessageBoxEvent));
    }

    public void ShowOkCancelTextBox(string message, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Generic OK/cancel text box built from the Warning_Grade prefab; the caller supplies the
        // whole message.
        if (okcancelQuestionAsset == null)
            okcancelQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/Warning_Grade", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(okcancelQuestionAsset, new Vector3(0, -10, 0), Quaternion.identity);
        obj.name = okcancelQuestionAsset.name;

        KOkCancelTextMessageBox messageBox = obj.AddComponent<KOkCancelTextMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        StartCoroutine(DoShow(messageBox, message, onMessageBoxEvent));
    }

    public void ShowGradeStone(int gradeStoneCnt, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Grade stone notice built from the PetPurifyPopup_check prefab, shown in the OK/cancel
        // text box.
        if (gradeStoneAsset == null)
            gradeStoneAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/PetPurifyPopup_check", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(gradeStoneAsset, new Vector3(0, -10, 0), Quaternion.identity);
        obj.name = gradeStoneAsset.name;

        KOkCancelTextMessageBox messageBox = obj.AddComponent<KOkCancelTextMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        stringBuilder.Remove(0, stringBuilder.Length);
        // Fills the localized format string with gradeStoneCnt before showing it.
        stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_UI_KMessageBoxUI_Desc_GainGradeStone"), gradeStoneCnt);
        StartCoroutine(DoShow(messageBox, stringBuilder.ToString(), onMessageBoxEvent));
    }

    public void ShowPetUpgrade(Shared.DbPetData petData, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Pet upgrade popup, built from the PetUpgradePopup prefab.
        if (petUpgradeAsset == null)
            petUpgradeAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/PetUpgradePopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(petUpgradeAsset, new Vector3(0, -5, 0), Quaternion.identity);
        obj.name = petUpgradeAsset.name;

        KPetUpgradeMessageBox messageBox = obj.AddComponent<KPetUpgradeMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        // InitData gets the pet record before DoShow, which passes an empty message because the
        // box shows the pet data.
        messageBox.InitData(petData);
        StartCoroutine(DoShow(messageBox, string.Empty, onMessageBoxEvent));
    }

    public void ShowItemShopBuyQuestion(LANLETEC.SHOP_TAB tabType, RecShopTable shopTable, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Shop purchase question; the same StorePopUp cache also serves
        // ShowGuildItemShopBuyQuestion.
        if (itemShowBuyAsset == null)
            itemShowBuyAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StorePopUp", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemShowBuyAsset, new Vector3(0, -5, 0), Quaternion.identity);
        obj.name = itemShowBuyAsset.name;

        KItemShopBuyMessageBox messageBox = obj.AddComponent<KItemShopBuyMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        // The tab type and shop record go in before DoShow sets the callback and depth.
        messageBox.InitData(tabType, shopTable);

        StartCoroutine(DoShow(messageBox, string.Empty, onMessageBoxEvent));
    }

    public void ShowGroupItemShopBuyQuestion(RecShopTable shopTable, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Grouped shop entry popup built from the StorePopUp_New prefab.
        if (groupItemShowBuyAsset == null)
            groupItemShowBuyAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StorePopUp_New", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(groupItemShowBuyAsset, new Vector3(0, -5, 0), Quaternion.identity);
        obj.name = groupItemShowBuyAsset.name;

        // This box is not registered with AddItem, so it is not in items and OnUpdate never prunes
        // it; its depth is the key count at creation.
        KGroupItemShopBuyMessageBox messageBox = obj.AddComponent<KGroupItemShopBuyMessageBox>();
        messageBox.InitData(shopTable);
        StartCoroutine(DoShow(messageBox, string.Empty, onMessageBoxEvent));
    }
        
    /// <summary>
    /// Guild detail popup: PopupType is set before AddItem, and the optional callback is assigned
    /// directly with no DoShow step.
    /// </summary>
    public void ShowGuildDetailPopup(LANLETEC.UIGuildDetailPopup.POPUPTYPE type, OnMessageBoxEvent onMessageBoxEvent = null)
    {
        if (guildDetailPopupAsset == null)
            guildDetailPopupAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildDetailPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(guildDetailPopupAsset, new Vector3(-5, -5, 0), Quaternion.identity);
        obj.name = guildDetailPopupAsset.name;

        LANLETEC.UIGuildDetailPopup messageBox = (LANLETEC.UIGuildDetailPopup)obj.AddComponent<LANLETEC.UIGuildDetailPopup>();
        messageBox.PopupType = type;
        AddItem("GUILDDETAILPOPUP", messageBox);

        messageBox.onMessageBoxEvent = onMessageBoxEvent;
    }

    /// <summary>
    /// Guild shop variant reusing the StorePopUp prefab under its own GUILDITEMSHOPBUYQUESTION key,
    /// filled through InitGuildData.
    /// </summary>
    public void ShowGuildItemShopBuyQuestion(RecGuildShopTable guildShopTable, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (itemShowBuyAsset == null)
            itemShowBuyAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StorePopUp", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemShowBuyAsset, new Vector3(0, -5, 0), Quaternion.identity);
        obj.name = itemShowBuyAsset.name;

        KItemShopBuyMessageBox messageBox = obj.AddComponent<KItemShopBuyMessageBox>();
        AddItem("GUILDITEMSHOPBUYQUESTION", messageBox);
        messageBox.InitGuildData(guildShopTable);

        StartCoroutine(DoShow(messageBox, string.Empty, onMessageBoxEvent));
    }

    /// <summary>
    /// Pet item description built from a table record; InitData alone fills the box.
    /// </summary>
    public void ShowPetItemDesc(RecItemTable recItemTabable, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (petItemDescAsset == null)
            petItemDescAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_ItemDesc", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(petItemDescAsset, new Vector3(-5, -5, 0), Quaternion.identity);
        obj.name = petItemDescAsset.name;

        LANLETEC.UIPetItemDesc messageBox = obj.AddComponent<LANLETEC.UIPetItemDesc>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.InitData(recItemTabable);
    }

    /// <summary>
    /// Same popup built from an owned item's ItemInfo instead of a table record.
    /// </summary>
    public void ShowPetItemDesc(Shared.ItemInfo itemInfo, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (petItemDescAsset == null)
            petItemDescAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_ItemDesc", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(petItemDescAsset, new Vector3(-5, -5, 0), Quaternion.identity);
        obj.name = petItemDescAsset.name;

        LANLETEC.UIPetItemDesc messageBox = obj.AddComponent<LANLETEC.UIPetItemDesc>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.InitData(itemInfo);
    }

    /// <summary>
    /// Pet sale box: InitData receives the pet TID, then the int-index callback is assigned
    /// straight to okCncleEvent.
    /// </summary>
    public void ShowPetSale(int petTID, OnOKCancleBoxEvent onMessageBoxEvent)
    {
        if (petSaleAsset == null)
            petSaleAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/PetSalePopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(petSaleAsset, new Vector3(-5, -5, 0), Quaternion.identity);
        obj.name = petSaleAsset.name;

        KPetSaleMessageBox messageBox = obj.AddComponent<KPetSaleMessageBox>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.InitData(petTID);
        messageBox.okCncleEvent = onMessageBoxEvent;
    }

    public void ShowTutorialQuestion(KTutorialStartMessageBox.MessageBoxType boxType, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (tutorialQuestionAsset == null)
            tutorialQuestionAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Tutorial/TutorialStart", false, ".txt");

        // Removes any active tutorial start box first, so this key holds only the newest one.
        if (IsActiveItems("TUTORIALSTARTMESSAGEBOX"))
            DestroyItems("TUTORIALSTARTMESSAGEBOX", true);

        GameObject obj = (GameObject)GameObject.Instantiate(tutorialQuestionAsset, new Vector3(-5, -5, 0), Quaternion.identity);
        obj.name = tutorialQuestionAsset.name;

        // The box type is set after registration, and the callback is assigned directly without a
        // coroutine.
        KTutorialStartMessageBox tutorialMessageBox = (KTutorialStartMessageBox)obj.AddComponent<KTutorialStartMessageBox>();
        AddItem("TUTORIALSTARTMESSAGEBOX", tutorialMessageBox);
        tutorialMessageBox.SetBoxType(boxType);
        tutorialMessageBox.onMessageBoxEvent = onMessageBoxEvent;
    }

	/// <summary>
	/// Shows three ranking lists in one popup; the lists are handed over as given, with no
	/// callback.
	/// </summary>
	public void ShowInfinityTowerRanking(List<Shared.InfiniteRankInfo> norRanking, List<Shared.InfiniteRankInfo> difRanking, List<Shared.InfiniteRankInfo> lgeRanking)
	{
		if (infinityTowerRanking == null)
			infinityTowerRanking = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/InfinityTower/TowerRankPopup", false, ".txt");
		
		GameObject obj = (GameObject)GameObject.Instantiate(infinityTowerRanking, new Vector3(-5, -5, 0), Quaternion.identity);
		obj.name = infinityTowerRanking.name;
		
		InfinityTowerRankPopup tutorialMessageBox = (InfinityTowerRankPopup)obj.AddComponent<InfinityTowerRankPopup>();
		AddItem("INFINITYTOWERRANKPOPUP", tutorialMessageBox);
		tutorialMessageBox.SetRankingLists(norRanking, difRanking, lgeRanking);
	}

    /// <summary>
    /// Fills a box and finishes one frame later; every line before the yield runs inside the
    /// StartCoroutine call, and depth is the number of keys in items at that moment.
    /// </summary>
    IEnumerator DoShow(KMessageBox messageBox, string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        messageBox.message = text;
        messageBox.onMessageBoxEvent = onMessageBoxEvent;
        messageBox.depth = items.Count;
        yield return null;
    }

    IEnumerator DoShowEx(KMessageBox messageBox, string title, string text, OnMessageBoxEvent onMessageBoxEvent)
    {
        // Empty strings keep the prefab's existing label; any other value, null included, is
        // written over it.
        if (text != string.Empty)
            messageBox.message = text;
        
        if (title != string.Empty)
            messageBox.title = title;

        messageBox.onMessageBoxEvent = onMessageBoxEvent;
        messageBox.depth = items.Count;
        yield return null;
    }

    /// <summary>
    /// Quest reward fill: title, text and gold labels go in through SetInfo, then the callback and
    /// depth as in the other DoShow variants.
    /// </summary>
    IEnumerator DoShowQuestReward(KMessageBoxQuestReward messageBox, string title, string text, string goldText, string goldCount, OnMessageBoxEvent onMessageBoxEvent)
    {
        messageBox.SetInfo(title, text, goldText, goldCount);
        messageBox.onMessageBoxEvent = onMessageBoxEvent;
        messageBox.depth = items.Count;
        yield return null;
    }



    /// <summary>
    /// Used by the sell and gem questions; the as-cast expects a KItemQuestionMessageBox, and the
    /// two extra strings become item name and sub-name.
    /// </summary>
    IEnumerator DoShow(KMessageBox messageBox, string text, string text1, string text2, OnMessageBoxEvent onMessageBoxEvent)
    {
        KItemQuestionMessageBox itemMsgBox = messageBox as KItemQuestionMessageBox;
        itemMsgBox.message = text;
        itemMsgBox.itemName = text1;
        itemMsgBox.itemNameSub = text2;
        itemMsgBox.onMessageBoxEvent = onMessageBoxEvent;
        itemMsgBox.depth = items.Count;
        yield return null;
    }

    /// <summary>
    /// Int-callback variant for the gem warning box.
    /// </summary>
    IEnumerator DoShow(KMessageBox messageBox, OnOKCancleBoxEvent onMessageBoxEvent)
    {
        KJemWarningMessageBox itemMsgBox = messageBox as KJemWarningMessageBox;
        itemMsgBox.onJemMessageBoxevent = onMessageBoxEvent;
        itemMsgBox.depth = items.Count;
        yield return null;
    }

    /// <summary>
    /// Count picker variant; the callback receives the chosen count rather than a bool.
    /// </summary>
    IEnumerator DoShow(KMessageBox messageBox, OnCountBoxEvent onCountPopupEvent)
    {
        KItemCountPopup itemCountPopup = messageBox as KItemCountPopup;
        itemCountPopup.onCountBoxEvent = onCountPopupEvent;
        itemCountPopup.depth = items.Count;
        yield return null;
    }

    public void RemoveAll()
    {
        // Destroys every tracked popup through the base class.
        DestroyItemsAll(true);
    }


    /// <summary>
    /// Path-keyed cache in the per-root itemAssets dictionary: the first request loads the bundle
    /// and stores the result, even a null one, so later requests for that path return the same
    /// value without reloading.
    /// </summary>
    public Object LoadAsset(string path)
    {
        if (!itemAssets.ContainsKey(path))
        {
            itemAssets.Add(path, ABI.AssetBundleMgr.LoadBundle(path, false, ".txt"));
        }            
        return itemAssets[path];
    }

    /// <summary>
    /// Returns null when the path yields no asset; otherwise an unparented instance whose name
    /// still carries the clone suffix, since callers here never rename it.
    /// </summary>
    public GameObject CreateGameObject(string path)
    {
        Object asset = LoadAsset(path);
        if (asset != null)
            return (GameObject)GameObject.Instantiate(asset);

        return null;
    }

	/// <summary>
	/// Lazy singleton: the cached reference first, then any KMessageBoxUI already in the scene, and
	/// only then a new root built from the MessagePopup_Wide prefab with the component added.
	/// </summary>
	public static KMessageBoxUI ins
    {
        get
        {
			// A destroyed root compares equal to null under Unity's ==, so the next access finds
			// or builds a replacement.
			if (_ins == null)
			{
				_ins = GameObject.FindObjectOfType<KMessageBoxUI>();
				
				if (_ins == null)
				{
					if (_uiAsset == null)
						_uiAsset = ABI.AssetBundleMgr.LoadBundle("UI/Download/MessagePopup_Wide", false, ".txt");
                    
					GameObject obj = (GameObject)GameObject.Instantiate(_uiAsset);
					_ins = obj.AddComponent<KMessageBoxUI>();
				}
			}
			
			return _ins;
        }
    }
    public void ShowPostDeleteItem(OnMessageBoxEvent onMessageBoxEvent)
    {
        // Post item delete box, built from the PostPopup prefab.
        if (postDeleteItemAsset == null)
            postDeleteItemAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/PostPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(postDeleteItemAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = postDeleteItemAsset.name;

        KPostItemDeleteMsgBox messageBox = obj.AddComponent<KPostItemDeleteMsgBox>();
        AddItem("MESSAGEBOX", messageBox);

        // The message is null, so the box keeps whatever text its prefab carries.
        StartCoroutine(DoShow(messageBox, (string)null, onMessageBoxEvent));
    }

    /// <summary>
    /// Returns the box so the caller can change or close it later; the item's name becomes the
    /// message.
    /// </summary>
    public KMessageBox ShowItem(string strTitle, string strDesc, RecItemTable itemTable, OnMessageBoxEvent onMessageBoxEvent)
    {
        if (itemCompoundAsset == null)
            itemCompoundAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemResultPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(itemCompoundAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = itemCompoundAsset.name;

        KItemResultMessageBox messageBox = obj.AddComponent<KItemResultMessageBox>();
        AddItem("MESSAGEBOX", messageBox);

        messageBox.SetItemSlot(strTitle, strDesc, itemTable);
        StartCoroutine(DoShow(messageBox, itemTable.Name, onMessageBoxEvent));

        return messageBox;
    }

    /// <summary>
    /// Count picker whose upper bound comes from maxValue through InitData.
    /// </summary>
    public void ShowCountPopup(int maxValue, OnCountBoxEvent countBoxEvent)
    {
        if (countAsset == null)
            countAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ItemCountPopup", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(countAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = countAsset.name;

        KItemCountPopup messageBox = obj.AddComponent<KItemCountPopup>();
        AddItem("MESSAGEBOX", messageBox);
        messageBox.InitData(maxValue);

        // The chosen count comes back through OnCountBoxEvent via the count overload of DoShow.
        StartCoroutine(DoShow(messageBox, countBoxEvent));
    }

    /// <summary>
    /// Pet item combine popup, under its own PETITEMCOMBINE key.
    /// </summary>
    public void ShowPetItemCombine(OnMessageBoxEvent messageBoxEvent)
    {
        if (petItemCombineAsset == null)
            petItemCombineAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_ItemCombine", false, ".txt");

        GameObject obj = (GameObject)GameObject.Instantiate(petItemCombineAsset, new Vector3(-5, -10, 0), Quaternion.identity);
        obj.name = petItemCombineAsset.name;

        KPetItemCombineBox messageBox = obj.AddComponent<KPetItemCombineBox>();
        AddItem("PETITEMCOMBINE", messageBox);
        StartCoroutine(DoShow(messageBox, string.Empty, messageBoxEvent));
    }

	/// <summary>
	/// Confirm popup: title, description, price label and display flags are set on the box
	/// directly.
	/// </summary>
	public void ShowConfirmPopupMsgBox(string title, string message, string price, string spriteName, MsgBoxDisplayFlag displayFlag, OnMessageBoxEvent onMessageBoxEvent)
	{
		if (confirmPopupPrefab == null)
			confirmPopupPrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/ConfirmPopup", false, ".txt");
		
		GameObject obj = (GameObject)GameObject.Instantiate(confirmPopupPrefab, new Vector3(0, -10, 0), Quaternion.identity);
		obj.name = confirmPopupPrefab.name;
		
		KConfirmPopupMsgBox messageBox = obj.AddComponent<KConfirmPopupMsgBox>();
		
		if (messageBox != null)
		{			
			messageBox.SetTitle(title);
			messageBox.SetDescLabel(message);
			messageBox.SetCountLabel(price);
			// The sprite is set only when spriteName is non-empty, leaving the prefab's sprite
			// otherwise.
			if (spriteName.Length > 0)
				messageBox.SetSpriteName(spriteName);
			messageBox.SetDisplayFlag(displayFlag);
		}
		
		AddItem("MESSAGEBOX", messageBox);		
		// DoShowEx then writes title and message again unless they are empty, and sets the
		// callback and depth.
		StartCoroutine(DoShowEx(messageBox, title, message, onMessageBoxEvent));
	}
}
