/*
 * Builds the shop's currency tab: two grids of buyable entries, rubies and gold, each filled once
 * from the shop table when the panel is created. Each entry is a UIItemShopCurrencyItem that shows
 * an icon, an amount, a price and an event tag, and hands its buy click to the parent UIItemShop.
 * The scroll views are found in OnStart and reset to their start each time the panel is enabled.
 */
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0162 // Unreachable code.

using System;
using System.Collections.Generic;
using UnityEngine;
using ABI;

namespace LANLETEC
{
    //ItemShop, in Home State - Ruby
    public class UIItemShopCurrency : UIBaseRoot
    {
        // Fields
        //-------------------------------------------------------------------------------------
        UIScrollView rubyScrollView;
        UIScrollView goldScrollView;

        UIGrid rubyGrid;
        UIGrid goldGrid;

        // MonoBehaviour Event
        //-------------------------------------------------------------------------------------
        protected override void OnCreate()
        {
            // Ruby
            rubyGrid = transform.Find("Ruby/Grid").GetComponent<UIGrid>();

            // Ruby records come from the RUBY shop tab with arguments 1 and 9, and gold records
            // with 2 and 9. One prefab instance is added per record.
            var shopRuby = SingletonSD<ShopTable,int,RecShopTable>.Ins.GetRecord(SHOP_TAB.RUBY, 1, 9);

            GameObject rubyShopItemObj = AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_Ruby") as GameObject;
            for (int i = 0; i < shopRuby.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(rubyGrid.gameObject, rubyShopItemObj);
                var shopItem =  obj.AddComponent<UIItemShopCurrencyItem>();
                shopItem.InitItem(shopRuby[i]);
            }
            // Lays out the added children, since NGUITools.AddChild only parents them.
            rubyGrid.Reposition();
            // The list is only needed while the entries are built, so it is cleared once they are.
            shopRuby.Clear(); 
            shopRuby = null;


            // Gold
            goldGrid = transform.Find("Gold/Grid").GetComponent<UIGrid>();
            var shopGold = SingletonSD<ShopTable,int,RecShopTable>.Ins.GetRecord(SHOP_TAB.RUBY, 2, 9);

            GameObject goldShopItemObj = AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreItem_Gold") as GameObject;
            for (int i = 0; i < shopGold.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(goldGrid.gameObject, goldShopItemObj);
                var shopItem = obj.AddComponent<UIItemShopCurrencyItem>();
                shopItem.InitItem(shopGold[i]);
            }
            goldGrid.Reposition();
            shopGold.Clear();
            shopGold = null;
        }
        protected override void OnStart()
        {
            // Each scroll view is the nearest UIScrollView above its grid.
            rubyScrollView = rubyGrid.GetComponentInParent<UIScrollView>();
            goldScrollView = goldGrid.GetComponentInParent<UIScrollView>();
        }

        protected override void OnEnable()
        {
            // The scroll views stay null until OnStart has run, so the checks skip resetting them
            // before that.
            if (rubyScrollView)
            {
                rubyScrollView.ResetPosition();
            }

            if (goldScrollView)
            {
                goldScrollView.ResetPosition();
            }
        }
    }



    //---------------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------------
   
    public class UIItemShopCurrencyItem : UIItemShopItemBase
    {
        // Fields
        //-------------------------------------------------------------------------------------
        protected UIItemShop itemShop;
        protected UISprite iconSprite;
        protected UILabel itemValue;
        protected UILabel itemBonus;

        // MonoBehaviour Event
        //-------------------------------------------------------------------------------------
        protected override void OnCreate()
        {
            Load("Item/");
            iconSprite = transform.Find("Item/Image1").GetComponent<UISprite>();
            itemValue = transform.Find("Item/Item_val").GetComponent<UILabel>();

            // The shop root is found by walking up the hierarchy, so entries must sit under a
            // UIItemShop for ClickBuy to work.
            itemShop = gameObject.GetComponentInParent<UIItemShop>();
        }

        /// <summary>
        /// Fills the entry from a shop record and its item record. It needs iconSprite and
        /// itemValue to be set by OnCreate first. Ruby and gold items get an event tag from their
        /// own event flag, and other item types keep whatever tag they had.
        /// </summary>
        public override void InitItem(RecShopTable table)
        {
            this.shopTable = table;

            RecItemTable tableItem = SingletonSD<ItemTable,int,RecItemTable>.Ins.GetRecord(this.shopTable.ItemTID);
            iconSprite.spriteName = tableItem.ItemIcon;
            iconSprite.MakePixelPerfect();

            SetBonusValue(shopTable);

            SetItemValue((int)tableItem.Count);
            SetPrice(shopTable);

            if (tableItem.Type == (int)Shared.eItemType.Ruby)
            {
                if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.RUBY))
                {
                    SetEventTag(EVENTTAG.EVENT);
                }
                else
                {
                    SetEventTag(EVENTTAG.NONE);
                }
            }
            else if (tableItem.Type == (int)Shared.eItemType.Gold)
            {
                if (KGlobalData.Ins.IsEvent(GAMEEVENTTYPE.GOLD))
                {
                    SetEventTag(EVENTTAG.EVENT);
                }
                else
                {
                    SetEventTag(EVENTTAG.NONE);
                }
            }
        }
        
        
        /// <summary>
        /// Writes the amount with group separators and no decimals into the shared stringBuilder,
        /// so 12000 shows as "12,000" under an English culture.
        /// </summary>
        public void SetItemValue(int point)
        {
            stringBuilder.Remove(0,stringBuilder.Length);
            stringBuilder.AppendFormat("{0:n0}",point);
            itemValue.text = stringBuilder.ToString();
        }
        
        //-------------------------------------------------------------------------------------
        // UIEvent
        //-------------------------------------------------------------------------------------
        public override void ClickBuy()
        {
            // Hands the click to the shop, which picks the confirmation popup from the item type.
            itemShop.ShowBuyPopup(shopTable);
        }
    }
}
