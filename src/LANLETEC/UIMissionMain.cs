/*
 * Fills a UITable with one mission row per MissionData of a book detail, replacing any rows left
 * from an earlier call.
 */
namespace LANLETEC
{
    using UnityEngine;
    using System.Collections.Generic;
    
    public class UIMissionMain : UIBaseRootEx
    {
        UITable table;

        protected override void OnCreate()
        {
            table = GetComponentInChildren<UITable>();

            base.OnCreate();
        }

        protected void Reset_Table()
        {
            if (this.table != null)
            {
                // Destroys the rows registered under "MissionList" at once, so the rebuilt list
                // never mixes with the old rows.
                this.DestroyImmediateItems("MissionList", true);
            }
        }

        public void Display_MissionList(int bookDetailTID)
        {
            if (table == null)
                return;

            Reset_Table();
            // RequestMissionList rebuilds the manager's mission data for this book detail before
            // returning it.
            List<MissionData> listStageData = SingletonSD<MissionManager, int, MissionData>.Ins.RequestMissionList(bookDetailTID);

            // With an empty list the table stays cleared and is not repositioned.
            if (listStageData.Count <= 0)
                return;

            for (int i = 0; i < listStageData.Count; i++)
            {
                UIMissionItem obj = UIMissionItem.CreateUIItem<UIMissionItem>("UI/IxroLia/SelectStage/MissionItem", this, table.transform);
                obj.Process(listStageData[i]);

                this.AddItem("MissionList", obj);
                obj.gameObject.SetActive(true);
            }

            // Reposition runs once, after all rows exist, so the layout covers every row.
            table.Reposition();
        }
    }
}
