/*
 * Shows one mission line in a stage popup: a clear or uncleared star, the goal text with a
 * done/needed count, and the reward item icon, grayed until the repeat target is reached. Process
 * stores the MissionData. OnUpdateRepeatCount later redraws the label, the icon color and the star
 * from that stored object, so Process must run first.
 */
using UnityEngine;
using Shared;

namespace LANLETEC
{
    public class UIStageMissionPopupItem : UIBaseItemEx
    {
        /// <summary>
        /// Copied from the mission record in Process; stays 0 until then.
        /// </summary>
        public int missionTID = 0;
        MissionData     missionData     = null;
        UIInvenItemSlot InvenItemSlot   = null;

        string def_ClearStar                = "Clear_Star";
        string def_NonClearStar             = "NonClear_Star";
        string def_Inventory_ItemSlot       = "Inventory_ItemSlot";
        string def_MissionDesc              = "Mission_Desc";

        protected override void OnCreate()
        {
            InvenItemSlot = this.transform.Find(def_Inventory_ItemSlot).gameObject.AddComponent<UIInvenItemSlot>();
            base.OnCreate();
        }

        public void Init_Title()
        {
            // Both stars are hidden here because Set_Star only turns one of them on.
            this.SetActive(def_ClearStar, false);
            this.SetActive(def_NonClearStar, false);
        }

        public void Process(MissionData kData)
        {
            if (kData == null)
                return;

            missionData = kData;

            Process_Title(kData);

            // The TID is copied only when the mission record exists.
            if(missionData.recMission != null)
            {
                missionTID = missionData.recMission.TID;
            }

        }

        public void Process_Title(MissionData kData)
        {
            Init_Title();

            Set_Star(kData);

            //mission name
            KUtil.SetLabel(transform, def_MissionDesc, string.Format("{0} ({1}/{2})", kData.recMission.GoalDesc, kData.resultRepeatCount, kData.recMission.RepeatCount));
                        
            //icon
            eRewardType eRType = (eRewardType)kData.recMission.RewardType1;
            // The icon is drawn only for item rewards; other reward types leave the slot as it
            // was.
            if (eRType == eRewardType.Item)
            {
                RecItemTable recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(kData.recMission.RewardItem1);
                if (recItem != null)
                {
                    InvenItemSlot.NoneSlot();
                    InvenItemSlot.SetItemData(recItem);

                    //미션을 모두 클리어 하지 못했을 경우 보상 item을 회색으로 ui 표시한다.
                    if (kData.resultRepeatCount < kData.recMission.RepeatCount)
                    {
                        InvenItemSlot.SetItemIconColor(Color.gray);
                    }
                    else
                    {
                        InvenItemSlot.SetItemIconColor(Color.white);
                    }
                }
            }
        }
        public void Set_Star(MissionData kData)
        {
            if (kData.resultRepeatCount >= kData.recMission.RepeatCount)
            {
                this.SetActive(def_ClearStar, true);
            }
            else
            {
                this.SetActive(def_NonClearStar, true);
            }
        }

        /// <summary>
        /// Every value comes from the stored missionData, so its resultRepeatCount must already
        /// hold the new count when this runs. It also needs Process to have run, since missionData
        /// is null before that.
        /// </summary>
        public void OnUpdateRepeatCount(int missionTID, byte clearCount)
        {
            //missionDesc label 갱신.
            KUtil.SetLabel(transform, def_MissionDesc, string.Format("{0} ({1}/{2})", missionData.recMission.GoalDesc, missionData.resultRepeatCount, missionData.recMission.RepeatCount));
                                    
            //미션을 모두 클리어 하지 못했을 경우 보상 item을 회색으로 ui 표시한다.
            if (missionData.resultRepeatCount < missionData.recMission.RepeatCount)
            {
                InvenItemSlot.SetItemIconColor(Color.gray);
            }
            else
            {
                InvenItemSlot.SetItemIconColor(Color.white);
            }

            // Set_Star does not hide the other star, so Init_Title clears both first.
            Init_Title();
            Set_Star(missionData);
        }

    }
}
