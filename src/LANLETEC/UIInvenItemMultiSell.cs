/*
 * Footer used during multi-select selling: it shows the selection count, sends the chosen items
 * for sale on OK and returns the inventory to no selection on cancel. The inventory property must
 * be set before either button fires.
 */
using UnityEngine;
using Shared;
namespace LANLETEC
{
    public class UIInvenItemMultiSell : UIBaseRoot
    {
        UILabel selectCntValue = null;

        public UIInventory inventory { get; set; }
        protected override void OnCreate()
        {
            selectCntValue = transform.Find("Select_Value").GetComponent<UILabel>();

            SetChildButtonMessage("Btn_Select_Cancel", "ClickCancle", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Btn_Select_OK", "ClickOK", string.Empty, UIPlaySound.Trigger.OnClick);
        }

        public void SetSellCnt(int selectCnt)
        {
            // The limit of 10 is fixed in the format string, so 4 selected items read 4/10.
            selectCntValue.text = string.Format("{0}/10", selectCnt);
        }

        public void ClickOK()
        {
            inventory.SendSellItemList();
        }

        public void ClickCancle()
        {
            inventory.ActiveMultiSelect(UIInventory.MULTISELECT.SELECT_NONE);
        }
    }
}
