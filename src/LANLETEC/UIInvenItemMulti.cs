/*
 * Footer widget showing how many items are held against the slot limit, with a button that
 * switches the owning inventory into multi-select mode. The inventory property must be assigned
 * before the button is clicked, because the handler calls it without a null check.
 */
using UnityEngine;
using Shared;

namespace LANLETEC
{
    public class UIInvenItemMulti : UIBaseRoot
    {
        UILabel holdItemLable = null;
        UIImageButton selectSellBtn = null;

        public UIInventory inventory { get; set; }
        protected override void OnCreate()
        {
            holdItemLable = transform.Find("HoldItem_Value").GetComponent<UILabel>();

            selectSellBtn = SetChildButtonMessage("Btn_Select", "ClickMutilSell", string.Empty, UIPlaySound.Trigger.OnClick).gameObject.GetComponent<UIImageButton>();
        }

        public void SetItemTotal(int currentItemCnt, int maxSlot)
        {
            // For 12 items and 50 slots the label reads 12/50.
            holdItemLable.text = string.Format("{0}/{1}", currentItemCnt, maxSlot);
        }

        public void ClickMutilSell()
        {
            inventory.ActiveMultiSelect(UIInventory.MULTISELECT.SELECT_MULTI);
        }

        public void EnabledSellBtn(bool enabled)
        {
            selectSellBtn.isEnabled = enabled;
        }
    }
}
