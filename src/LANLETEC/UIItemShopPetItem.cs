/*
 * Shop entry for one pet record. OnCreate binds the base widgets at the root plus four pet-kind
 * child objects, and InitItem picks which of them to show from the record's Category and BuyType.
 * InitItem then sets the currency icon, price and event tag. A click opens the parent shop's buy
 * popup for the stored record.
 */
using UnityEngine;

namespace LANLETEC
{
    /// <summary>
    /// 아이템 샵 펫 아이템 스크립트
    /// </summary>
    public class UIItemShopPetItem : UIItemShopItemBase
    {
        public enum ITEMTYPE
        {
            HIGHSET = 1, HIGHUNIT = 2, NORMALGOLD = 3, NORMALFRIEND = 4, MAX = 5
        }

        /// <summary>
        /// 아이템 상점
        /// </summary>
        private UIItemShop itemShop;

        /// <summary>
        /// Sized by MAX while ITEMTYPE starts at 1, so index 0 stays unused and slots 1 to 4 are
        /// filled in OnCreate.
        /// </summary>
        private GameObject[] buyKind = new GameObject[(int)ITEMTYPE.MAX];

        protected override void OnCreate()
        {
            Load(string.Empty);

            buyKind[(int)ITEMTYPE.HIGHSET] = transform.Find("HighPetSet").gameObject;
            buyKind[(int)ITEMTYPE.HIGHSET].SetActive(false);

            buyKind[(int)ITEMTYPE.HIGHUNIT] = transform.Find("HighPetUnit").gameObject;
            buyKind[(int)ITEMTYPE.HIGHUNIT].SetActive(false);

            buyKind[(int)ITEMTYPE.NORMALGOLD] = transform.Find("NormalPetGold").gameObject;
            buyKind[(int)ITEMTYPE.NORMALGOLD].SetActive(false);

            buyKind[(int)ITEMTYPE.NORMALFRIEND] = transform.Find("NormalPetFriend").gameObject;
            buyKind[(int)ITEMTYPE.NORMALFRIEND].SetActive(false);

            itemShop = gameObject.GetComponentInParent<UIItemShop>();
        }

        /// <summary>
        /// Declared without override, so it hides the base virtual InitItem; only calls made
        /// through a UIItemShopPetItem reference reach it. Category 1 shows the set object, and
        /// Category 2 shows the unit, gold or friend object for BuyType 2, 1 or 3. Any other
        /// combination leaves all four hidden.
        /// </summary>
        public void InitItem(RecShopTable table)
        {
            shopTable = table;          

            if (shopTable.Category == 1)
            {
                buyKind[(int)ITEMTYPE.HIGHSET].SetActive(true);
            }
            else if (shopTable.Category == 2)
            {
                if (shopTable.BuyType == 2)
                {
                    buyKind[(int)ITEMTYPE.HIGHUNIT].SetActive(true);
                }
                else if (shopTable.BuyType == 1)
                {
                    buyKind[(int)ITEMTYPE.NORMALGOLD].SetActive(true);
                }
                else if (shopTable.BuyType == 3)
                {
                    buyKind[(int)ITEMTYPE.NORMALFRIEND].SetActive(true);
                }
            }

            SetBuyType((SHOP_BUYTYPE)shopTable.BuyType);
            SetPrice((SHOP_BUYTYPE)shopTable.BuyType, (int)shopTable.PurchasePrice);
            SetEventTag(EVENTTAG.NONE);
            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.PET))
                SetEventTag(EVENTTAG.EVENT);
            else
                SetEventTag(EVENTTAG.NONE);
        }

        public override void ClickBuy()
        {
            // itemShop comes from GetComponentInParent in OnCreate, so the item must sit under a
            // UIItemShop.
            itemShop.ShowBuyPopup(shopTable);
        }
    }
}
