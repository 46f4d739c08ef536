/*
 * Reveals the results of a multi-item purchase as 11 cards. OnCreate attaches a
 * ShopGroupBuyEffectItem to each ItemCard child. SetItems fills the cards in their locked state.
 * Each AddActiveCard call then reveals the next cards in the fixed openIdxs order. A card reveal
 * plays show effects, waits 0.2 s, fills and unlocks the slot, and plays shine effects. OK
 * destroys the whole screen.
 */
using LANLETEC;
using UnityEngine;
using System.Collections;

public class ShopGroupBuyEffectAnim : LANLETEC.UIBaseRoot
{
    Animation animation;

    ShopGroupBuyEffectItem[] itemCards = new ShopGroupBuyEffectItem[11];

    int activeCardIdx;
    /// <summary>
    /// The order in which card indexes are revealed; its entries must stay below 11.
    /// </summary>
    byte[] openIdxs = { 0, 4, 1, 5, 2, 6, 3, 7, 8, 9, 10 };

    protected override void OnCreate()
    {
        animation = gameObject.GetComponent<Animation>();
        SetChildButtonMessage("Camera/View/Anchor_Bottom/ok_btn", "ClickOK");

        for (int i = 0; i < itemCards.Length; i++)
        {
            itemCards[i] = transform.Find(string.Format("Camera/View/Anchor_Center/ItemCard{0}", i)).gameObject.AddComponent<ShopGroupBuyEffectItem>();
        }

        activeCardIdx = 0;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        KGlobalData.Ins.IsNoBackKey = true;
    }

    private void OnDisable()
    {
        KGlobalData.Ins.IsNoBackKey = false;
    }

    public void SetItems(int[] itemTIDs)
    {
        // Fills cards from index 0, so at most 11 item IDs fit.
        for (int i = 0; i < itemTIDs.Length; i++)
        {
            RecItemTable recTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTIDs[i]);
            itemCards[i].InitItem(recTable, true);
        }
    }

    /// <summary>
    /// The first four calls open two cards each: 0 and 4, then 1 and 5, 2 and 6, 3 and 7. The next
    /// three open cards 8, 9 and 10 singly. Further calls do nothing. The position stays even below
    /// 8, so a double step never passes 8.
    /// </summary>
    public void AddActiveCard()
    {
        if (activeCardIdx < itemCards.Length)
        {
            if (activeCardIdx < 8)
            {
                itemCards[openIdxs[activeCardIdx++]].ActiveItem();
                itemCards[openIdxs[activeCardIdx++]].ActiveItem();

            }
            else
            {
                itemCards[openIdxs[activeCardIdx++]].ActiveItem();
            }
        }
    }

    public void ClickOK()
    {
        DestroyObject(gameObject);
    }
}



public class ShopGroupBuyEffectItem : LANLETEC.UIBaseRoot
{
    RecItemTable recItemTable;

    LANLETEC.UIInvenItemSlot itemSlot;
    UILabel itemName;

    /// <summary>
    /// Indexes 0 and 1 are the shine effects played after the reveal; 2 and 3 are the show effects
    /// played before it.
    /// </summary>
    LANLETECTextureUVAnimation[] effects = new LANLETECTextureUVAnimation[4];

    protected override void OnCreate()
    {
        itemSlot = transform.Find("ItemSlot").gameObject.AddComponent<LANLETEC.UIInvenItemSlot>();
        itemName = transform.Find("ItemName").GetComponent<UILabel>();
        effects[0] = transform.Find("ItemSlot/EF_Shine01").GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
        effects[1] = transform.Find("ItemSlot/EF_Shine02").GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
        effects[2] = transform.Find("ItemSlot/EF_Show01").GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
        effects[3] = transform.Find("ItemSlot/EF_Show02").GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
    }

    /// <summary>
    /// When look is true, the card is locked with a blank name until ActiveItem runs; otherwise it
    /// is revealed at once.
    /// </summary>
    public void InitItem(RecItemTable itemTable, bool look)
    {
        recItemTable = itemTable;

        if (look)
        {
            itemSlot.SetLock(true);
            itemName.text = string.Empty;
        }
        else
        {
            ActiveItem();
        }
    }

    public void ActiveItem()
    {
        // Unity cannot start a coroutine on an inactive object, so the card is activated first.
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        StartCoroutine(StartAnimSlot());
    }

    IEnumerator StartAnimSlot()
    {
        effects[3].gameObject.SetActive(true);
        effects[3].Play();

        effects[2].gameObject.SetActive(true);
        effects[2].Play();

        // The slot stays locked for 0.2 s while the show effects play, then the item data and name
        // appear.
        yield return new WaitForSeconds(0.2f);

        itemSlot.SetLock(false);
        itemSlot.SetItemData(recItemTable);
        itemName.text = recItemTable.Name;

        effects[0].gameObject.SetActive(true);
        effects[0].Play();

        effects[1].gameObject.SetActive(true);
        effects[1].Play();

        yield return null;
    }
}
