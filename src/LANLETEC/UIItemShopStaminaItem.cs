/*
 * Shop entry for one stamina record, built like the potion entry. OnCreate binds the base widgets
 * under "Item_Steminar/" plus an icon and a quantity label. InitItem fills icon, bonus, quantity,
 * price and event tag from the record, and ClickBuy opens the parent shop's buy popup.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIItemShopStaminaItem : UIItemShopItemBase
    {
        private UIItemShop itemShop;

        /// <summary>
        /// 스테미너 아이콘
        /// </summary>
        private UISprite steminarIcon;

        /// <summary>
        /// 아이템 수량
        /// </summary>
        private UILabel itemValue;

        protected override void OnCreate()
        {
            Load("Item_Steminar/");

            steminarIcon = transform.Find("Item_Steminar/Steminar1").GetComponent<UISprite>();
            itemValue = transform.Find("Item_Steminar/Item_val").GetComponent<UILabel>();
            itemShop = gameObject.GetComponentInParent<UIItemShop>();
        }

        public override void InitItem(RecShopTable table)
        {
            shopTable = table;

            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(shopTable.ItemTID);

            steminarIcon.spriteName = itemTable.ItemIcon;
            steminarIcon.MakePixelPerfect();

            SetBonusValue(shopTable);
            // The quantity uses group separators, so 1000 reads 1,000 in an English culture; the
            // bonus is shown separately by SetBonusValue.
            itemValue.text = string.Format("{0:n0}", itemTable.Count);

            SetPrice(shopTable);

            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.ACTIONPOINT))
                SetEventTag(EVENTTAG.EVENT);
            else
                SetEventTag(EVENTTAG.NONE);
        }

        public override void SetPrice(RecShopTable shopTable)
        {
            SHOP_BUYTYPE buyType = (SHOP_BUYTYPE)shopTable.BuyType;
            base.SetPrice(shopTable);

            // Shows only the icon for this buy type and leaves the others hidden from Load; that
            // slot must have been loaded.
            currencys[(int)buyType].gameObject.SetActive(true);
        }

        public override void ClickBuy()
        {
            itemShop.ShowBuyPopup(shopTable);
        }
    }
}
