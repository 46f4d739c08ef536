/*
 * Shop entry for one potion record. OnCreate binds the base widgets under "Item_Potion/" plus an
 * icon, a quantity label and a description label, and InitItem fills them from the item record
 * that the shop record points to. Its SetPrice override also reveals the currency icon for the
 * record's buy type.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIItemShopPotionItem : UIItemShopItemBase
    {
        private UIItemShop itemShop;

        /// <summary>
        /// 포션 아이콘
        /// </summary>
        private UISprite potionIcon;

        /// <summary>
        /// 아이템 수량
        /// </summary>
        private UILabel itemValue;

        /// <summary>
        /// 아이템 설명
        /// </summary>
        private UILabel itemDesc;

        protected override void OnCreate()
        {
            Load("Item_Potion/");

            potionIcon = transform.Find("Item_Potion/Potion1").GetComponent<UISprite>();
            itemValue = transform.Find("Item_Potion/Item_val").GetComponent<UILabel>();
            itemDesc = transform.Find("Item_Potion/Item_desc").GetComponent<UILabel>();
            itemShop = gameObject.GetComponentInParent<UIItemShop>();
        }

        public override void InitItem(RecShopTable table)
        {
            shopTable = table;

            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(shopTable.ItemTID);

            potionIcon.spriteName = itemTable.ItemIcon;
            potionIcon.MakePixelPerfect();

            // The item name must have at least three space-separated words. Using NGUI color tags,
            // the first word gets one color and the second and third are joined without a space in
            // another. Example: "A B C" gives "[00D8FF]A[-][FFE08C]BC[-]"; words after the third
            // are dropped.
            string[] names = itemTable.Name.Split(' ');
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("[00D8FF]{0}[-][FFE08C]{1}{2}[-]"
                    , names[0], names[1], names[2]);
            itemDesc.text = stringBuilder.ToString();


            SetItemValue((int)itemTable.Count);
            SetPrice(shopTable);

            if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.POTION))
                SetEventTag(EVENTTAG.EVENT);
            else
                SetEventTag(EVENTTAG.NONE);
        }

        public override void SetPrice(RecShopTable shopTable)
        {
            SHOP_BUYTYPE buyType = (SHOP_BUYTYPE)shopTable.BuyType;
            base.SetPrice(shopTable);
          
            // Unlike SetBuyType, this leaves the other icons untouched; they stay hidden from
            // Load. The slot for this buy type must have been loaded.
            currencys[(int)buyType].gameObject.SetActive(true);
        }

        /// <summary>
        /// 포션 수량 표시 설정
        /// </summary>
        public void SetItemValue(int point)
        {
            // The shared builder is emptied first so earlier text does not carry over; for example
            // 3 gives "x 3".
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("x {0}", point);

            itemValue.text = stringBuilder.ToString();
        }

        public override void ClickBuy()
        {
            itemShop.ShowBuyPopup(shopTable);
        }
    }
}
