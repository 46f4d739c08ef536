/*
 * Fills the pet tab of the item shop. A coroutine loads the pet prefab once, clones it under the
 * grid for each pet shop record, and attaches and initializes a UIItemShopPetItem on every clone.
 * After one frame it resets the scroll view's position.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

namespace LANLETEC
{
    /// <summary>
    /// 아이템 상점 펫 탭 스크립트
    /// </summary>
    public class UIItemShopPet : UIBaseRoot
    {
        /// <summary>
        /// 아이템 상점
        /// </summary>
        private UIItemShop itemShop;

        /// <summary>
        /// 스크롤 뷰
        /// </summary>
        private UIScrollView scrollView;

        /// <summary>
        /// 슬라이드 배치
        /// </summary>
        private UIGrid grid;

        protected override void OnCreate()
        {
            scrollView = transform.Find("ScrollView").GetComponent<UIScrollView>();
            grid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

            itemShop = gameObject.GetComponentInParent<UIItemShop>();

            StartCoroutine(StartAddPetSlot());
        }

        private IEnumerator StartAddPetSlot()
        {
            List<RecShopTable> petShopTable 
                = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.PET, COMMODITY_PET.TOTAL);

            GameObject resOBJ = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StorePet", false) as GameObject;

            for (int i = 0; i < petShopTable.Count; i++)
            {
                GameObject newPrefab = NGUITools.AddChild(grid.gameObject, resOBJ);
                UIItemShopPetItem petItemOBJ = newPrefab.AddComponent<UIItemShopPetItem>();
                // InitItem reads the buyKind objects that the item's OnCreate sets up, so it
                // relies on OnCreate having run by the time AddComponent returns.
                petItemOBJ.InitItem(petShopTable[i]);
            }

            yield return null;

            scrollView.ResetPosition();
        }
    }
}
