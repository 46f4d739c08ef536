/*
 * Shared base for one shop entry widget. Load binds the event tags, price label, optional currency
 * icons, bonus label and buy button under a path prefix, and the setters then fill them from a
 * shop record. Subclasses call Load from their own OnCreate, set shopTable in InitItem, and
 * override ClickBuy, whose name Load hands to the buy button. Currency icons are indexed by the
 * integer value of SHOP_BUYTYPE, so SetBuyType and the subclass SetPrice overrides show the icon
 * in the matching slot.
 */
using UnityEngine;

namespace LANLETEC
{
    /// <summary>
    /// 샵 아이템 상속 스크립트
    /// </summary>
    public class UIItemShopItemBase : UIBaseRoot
    {
        /// <summary>
        /// 구매 버튼
        /// </summary>
        protected UIImageButton buyButton;

        /// <summary>
        /// 샵 정보
        /// </summary>
        protected RecShopTable shopTable;

        /// <summary>
        /// 가격 라벨
        /// </summary>
        protected UILabel price;

        /// <summary>
        /// 보너스 포인트
        /// </summary>
        protected UILabel bonusValue;

        /// <summary>
        /// 이벤트 태그
        /// </summary>
        protected UISprite[] tags = new UISprite[4];

        /// <summary>
        /// 통화 소스 0 none 1 gold 2 param 3 freindepoint 4 sapphire 5 moneey
        /// </summary>
        protected UISprite[] currencys = new UISprite[6];

        public RecShopTable recShopTable
        {
            get { return shopTable; }
        }

        /// <summary>
        /// Empty here; Load passes this method's name to the buy button, so each subclass overrides
        /// it to react to a purchase click.
        /// </summary>
        public virtual void ClickBuy()
        {
        }

        /// <summary>
        /// Empty here; the potion and stamina items override it to set shopTable and fill their
        /// labels.
        /// </summary>
        public virtual void InitItem(RecShopTable table)
        {
        }

        /// <summary>
        /// path is a child-path prefix ending in '/' or empty; for example "Item_Potion/" makes the
        /// first tag lookup "Item_Potion/tag1". Tags and price are looked up without a null check,
        /// so those children must exist, while the currency icons, bonus label and buy button are
        /// optional.
        /// </summary>
        public void Load(string path)
        {
            //이벤트 태그
            for (int i = 0; i < tags.Length; i++)
                tags[i] = transform.Find(string.Format("{0}tag{1}", path, i + 1)).GetComponent<UISprite>();

            //가격
            price = transform.Find(string.Format("{0}price", path)).GetComponent<UILabel>();

            //통화
            if (transform.Find(string.Format("{0}Currency1", path)) != null)
            {
                // Only slots 1, 2, 3 and 5 are ever filled; slots 0 and 4 stay null, which is why
                // SetBuyType skips null entries. Each icon found starts hidden until a buy type is
                // chosen.
                currencys[1] =
                    transform.Find(string.Format("{0}Currency1", path)).GetComponent<UISprite>();
                currencys[1].gameObject.SetActive(false);
            }

            if (transform.Find(string.Format("{0}Currency2", path)) != null)
            {
                currencys[2] =
                    transform.Find(string.Format("{0}Currency2", path)).GetComponent<UISprite>();
                currencys[2].gameObject.SetActive(false);
            }

            if (transform.Find(string.Format("{0}Currency3", path)) != null)
            {
                currencys[3] =
                    transform.Find(string.Format("{0}Currency3", path)).GetComponent<UISprite>();
                currencys[3].gameObject.SetActive(false);
            }

            if (transform.Find(string.Format("{0}Currency5", path)) != null)
            {
                currencys[5] =
                    transform.Find(string.Format("{0}Currency5", path)).GetComponent<UISprite>();
                currencys[5].gameObject.SetActive(false);
            }

            //보너스 리워드 수치
            if (transform.Find(string.Format("{0}Item_bonus", path)) != null)
            {
                bonusValue = transform.Find(string.Format("{0}Item_bonus", path)).GetComponent<UILabel>();
                // Starts hidden; SetBonusValue shows it only when a positive bonus amount results.
                bonusValue.gameObject.SetActive(false);
            }

            //구매 버튼
            if (transform.Find(string.Format("{0}Buy_btn", path)) != null)
            {
                // Passes the name ClickBuy, so the subclass override of ClickBuy is what the
                // button reaches.
                buyButton = SetChildButtonMessage(string.Format("{0}Buy_btn", path), "ClickBuy").GetComponent<UIImageButton>();
            }
        }

        /// <summary>
        /// 이벤트 태그를 설정한다
        /// </summary>
        /// <param name="tag"></param>
        public void SetEventTag(EVENTTAG tag)
        {
            // With NONE every tag is hidden; otherwise only tags[(int)tag] is shown, and a value
            // outside 0 to 3 hides them all.
            bool bEvent = true;
            if (tag == EVENTTAG.NONE)
                bEvent = false;

            for (int i = 0; i < tags.Length; i++)
            {
                if (bEvent == false)
                {
                    tags[i].gameObject.SetActive(false);
                    continue;
                }

                if (i == (int)tag)
                {
                    tags[i].gameObject.SetActive(true);
                    continue;
                }

                tags[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 구매 타입 표시를 설정.
        /// </summary>
        /// <param name="type"></param>
        public void SetBuyType(SHOP_BUYTYPE type)
        {
            // Example: a buy type whose integer value is 2 shows currencys[2] and hides slots 1, 3
            // and 5; a type with value 4 shows nothing, because that slot is never loaded.
            for (int i = 0; i < currencys.Length; i++)
            {
                if (currencys[i] != null)
                {
                    if (i == (int)type)
                        currencys[i].gameObject.SetActive(true);
                    else
                        currencys[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 아이템 구매 가격 표시
        /// </summary>
        public virtual void SetPrice(RecShopTable shopTable)
        {
            SHOP_BUYTYPE buyType = (SHOP_BUYTYPE)shopTable.BuyType;
            int buyPrice = (int)shopTable.PurchasePrice;

            // Cash items show the record's ready-made USD display string. Other types show the
            // price truncated to int, with group separators and no decimals, so 12000 reads 12,000
            // in an English culture.
            if (buyType == SHOP_BUYTYPE.CASH)
            {
                price.text = shopTable.USDDisplay;
            }
            else
            {
                price.text = string.Format("{0:n0}", buyPrice);
            }
        }

        /// <summary>
        /// buyType is not used here; the price is always formatted as a number.
        /// </summary>
        public virtual void SetPrice(SHOP_BUYTYPE buyType, int buyPrice)
        {
            price.text = string.Format("{0:n0}", buyPrice);
        }

        /// <summary>
        /// 샵 보너스의 값이 있을 경우 UI활성화 및 설정.
        /// </summary>
        /// <param name="table">샵 테이블</param>
        public virtual void SetBonusValue(RecShopTable table)
        {
            if (bonusValue != null)
            {
                // BonusPer is applied per 10000, and the result is truncated to int. Example:
                // Count 100 and BonusPer 1500 give 100 * 1500 / 10000 = 15. Count 5 and BonusPer
                // 1000 give 0, so the label keeps its current state (hidden after Load).
                if (table.BonusPer > 0)
                {
                    RecItemTable temp = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(table.ItemTID);
                    int adValue = (int)(temp.Count * table.BonusPer / 10000);

                    if (adValue > 0)
                    {
                        // The localized format string receives the bonus amount as its first
                        // argument.
                        bonusValue.text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Store_Label_Bonus"), adValue);

                        bonusValue.gameObject.SetActive(true);
                    }
                }
                else
                    bonusValue.gameObject.SetActive(false);
            }
        }
    }
}
