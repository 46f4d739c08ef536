/*
 * Shows one entry of a pet item combine list: the item icon and name, a rarity frame, a selection
 * highlight and a localized combine yes/no label. InitSlot stores the combine record, exposed
 * through PetItemCombineTable, and needs the widgets cached by OnCreate. SelectBox and SetCombine
 * update the slot afterwards.
 */
using Shared;
using UnityEngine;

namespace LANLETEC
{
    public class UIPetItemCombineSlot : UIBaseRoot
    {
        private RecPetItemCombineTable recPetItemCombineTable;

        private UISprite itemIcon;
        private UILabel itemName;
        private UILabel combLabel;

        private UISprite selectBox;

        /// <summary>
        /// Index i is shown when (int)itemType equals i, so 0 picks high_box and 3 picks
        /// legend_box.
        /// </summary>
        private UISprite[] rareBoxs = new UISprite[4];

        public RecPetItemCombineTable PetItemCombineTable
        {
            get { return recPetItemCombineTable; }
        }

        protected override void OnCreate()
        {
            itemIcon = transform.Find("Icon").GetComponent<UISprite>();
            itemName = transform.Find("Item_name").GetComponent<UILabel>();
            combLabel = transform.Find("comb_label").GetComponent<UILabel>();

            rareBoxs[0] = transform.Find("high_box").GetComponent<UISprite>();
            rareBoxs[1] = transform.Find("magic_box").GetComponent<UISprite>();
            rareBoxs[2] = transform.Find("rare_box").GetComponent<UISprite>();
            rareBoxs[3] = transform.Find("legend_box").GetComponent<UISprite>();


            selectBox = transform.Find("select_box").GetComponent<UISprite>();
        }

        public void InitSlot(KPetItemCombineBox.ITEMTYPE itemType, RecPetItemCombineTable combineTable, RecItemTable recItemTable)
        {
            recPetItemCombineTable = combineTable;

            itemIcon.spriteName = recItemTable.ItemIcon;
            itemName.text = recItemTable.Name;

            for (int i = 0; i < rareBoxs.Length; ++i)
            {
                // Only the frame at the item type's index stays visible; a value outside 0 to 3
                // hides all four.
                if (i == (int)itemType)
                {
                    rareBoxs[i].gameObject.SetActive(true);
                }
                else
                {
                    rareBoxs[i].gameObject.SetActive(false);
                }
            }

            // A freshly initialized slot starts unselected.
            selectBox.gameObject.SetActive(false);
        }

        public void SelectBox(bool active)
        {
            selectBox.gameObject.SetActive(active);
        }

        public void SetCombine(bool combine)
        {
            if (combine)
            {
                combLabel.text = Singleton<KLangManager>.Ins.GetData("Client_PetItemCombineSlot_OK");
            }
            else
            {
                combLabel.text = Singleton<KLangManager>.Ins.GetData("Client_PetItemCombineSlot_NO");
            }
        }
    }
}
