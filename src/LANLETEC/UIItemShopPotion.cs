/*
 * Builds the potion tab at creation. The ticket grid receives stamina items from one group of
 * POTION-tab shop records, and the potion grid receives HP and MP items paired from two more
 * groups, each built from its own prefab. The grids are repositioned after filling. OnStart takes
 * the scroll views from the grids' parents, and OnEnable resets their positions each time the tab
 * is shown.
 */
using UnityEngine;

using System.Collections.Generic;

namespace LANLETEC
{
    public class UIItemShopPotion : UIBaseRoot
    {
        private UIScrollView ticketScrollView;
        private UIScrollView potionScrollView;

        private UIGrid ticketGrid;
        private UIGrid potionGrid;

        protected override void OnCreate()
        {
            ticketGrid = transform.Find("Ticket/Grid").GetComponent<UIGrid>();
            potionGrid = transform.Find("Potion/Grid").GetComponent<UIGrid>();

            List<RecShopTable> sTable_Item
                = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.POTION, 1, 9);

            GameObject tempOBJ = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_Stamina", false) as GameObject;

            for (int i = 0; i < sTable_Item.Count; i++)
            {
                GameObject newPrefab = NGUITools.AddChild(ticketGrid.gameObject, tempOBJ);
                UIItemShopStaminaItem newItem = newPrefab.AddComponent<UIItemShopStaminaItem>();

                newItem.InitItem(sTable_Item[i]);
            }

            ticketGrid.Reposition();

            sTable_Item.Clear();
            sTable_Item = null;

            List<RecShopTable> sTable_HP 
                = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.POTION, 2, 9);

            List<RecShopTable> sTable_MP
                = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.POTION, 3, 9);

            GameObject objHP = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_HPotion", false) as GameObject;
            GameObject objMP = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_MPotion", false) as GameObject;

            // Loops over the HP records and adds one MP item after each HP item, so the grid
            // alternates HP, MP, HP, MP. sTable_MP needs at least as many entries as sTable_HP,
            // and any extra MP entries are not shown.
            for (int i = 0; i < sTable_HP.Count; i++)
            {
                GameObject newPrefab = NGUITools.AddChild(potionGrid.gameObject, objHP);
                UIItemShopPotionItem newItem = newPrefab.AddComponent<UIItemShopPotionItem>();
                newItem.InitItem(sTable_HP[i]);

                newPrefab = NGUITools.AddChild(potionGrid.gameObject, objMP);
                UIItemShopPotionItem newItem2 = newPrefab.AddComponent<UIItemShopPotionItem>();
                newItem2.InitItem(sTable_MP[i]);
            }

            sTable_HP.Clear();
            sTable_HP = null;

            sTable_MP.Clear();
            sTable_MP = null;

            potionGrid.Reposition();
        }

        protected override void OnStart()
        {
            ticketScrollView = ticketGrid.GetComponentInParent<UIScrollView>();
            potionScrollView = potionGrid.GetComponentInParent<UIScrollView>();
        }

        /// <summary>
        /// OnEnable can run before OnStart has cached the scroll views, so these checks skip the
        /// reset while they are still null.
        /// </summary>
        protected override void OnEnable()
        {
            if (ticketScrollView)
                ticketScrollView.ResetPosition();

            if (potionScrollView)
                potionScrollView.ResetPosition();
        }
    }
}
