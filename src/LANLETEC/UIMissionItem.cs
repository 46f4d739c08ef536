/*
 * Builds one expandable mission row. The title part (repeat marker, clear star, goal text with a
 * done/needed count) is drawn as soon as data arrives. The reward part (repeat or one-time marker,
 * reward item name, type and slot, completion tag) is drawn only when the row's "Tween" scale
 * animation first finishes. Process stores the MissionData that the tween callback later reads, so
 * Process must run before the tween plays. Each counted tween finish raises a counter whose parity
 * picks the up or down arrow in the title.
 */
using UnityEngine;
using Shared;

namespace LANLETEC
{
    public class UIMissionItem : UIBaseItemEx
    {
        /// <summary>
        /// Slot component added at creation onto the reward slot child and filled in
        /// Process_Reward.
        /// </summary>
        UIInvenItemSlot InvenItemSlot;
        TweenScale tweenScale;
        /// <summary>
        /// Set by Process; OnFinished_TweenScale does nothing while it is still null.
        /// </summary>
        MissionData missionData = null;

        string def_Repeat                   = "Title/IsRepeat/On";
        string def_RepeatNot                = "Title/IsRepeat/Off";
        string def_ClearStar                = "Title/Star/Clear_star";
        string def_NonClearStar             = "Title/Star/NonClear_star";
        string def_MissionGoal              = "Title/Mission_Goal";
        string def_Down                     = "Title/DownImg";
        string def_Up                       = "Title/UpImg";


        string def_RewardRepeat             = "Tween/MissionItem_Combo/RewardRepeat";
        string def_RewardComplete           = "Tween/MissionItem_Combo/RewardComplete";
        string def_RewardDesc               = "Tween/MissionItem_Combo/RewardDesc";
        string def_CompleteTag              = "Tween/MissionItem_Combo/CompleteTag";
        string def_ItemName                 = "Tween/MissionItem_Combo/ItemName";
        string def_ItemType                 = "Tween/MissionItem_Combo/ItemType";
        string def_Inventory_ItemSlot       = "Tween/MissionItem_Combo/Inventory_ItemSlot";
        string def_MissionItem_Combo        = "Tween/MissionItem_Combo";

        /// <summary>
        /// Number of tween finishes counted while the Tween object was active. 0 means the reward
        /// part has not been drawn yet, and its parity chooses the arrow.
        /// </summary>
        int     iTweenScaleActiveCount      = 0;

        /// <summary>
        /// Default text that OnCreate replaces with the localized string; shown as the reward
        /// description of repeatable missions.
        /// </summary>
        string strRewardDesc = "클리어시 반복적으로 지급";
        protected override void OnCreate()
        {
            InvenItemSlot = this.transform.Find(def_Inventory_ItemSlot).gameObject.AddComponent<UIInvenItemSlot>();
            tweenScale    = this.transform.Find("Tween").GetComponent<TweenScale>();
            if (tweenScale != null)
            {
                // Subscribes the row's own callback so a completed scale tween drives the reward
                // drawing and the arrow toggle.
                EventDelegate.Add(tweenScale.onFinished, OnFinished_TweenScale);
            }

            strRewardDesc = Singleton<KLangManager>.Ins.GetData("Client_UIMissionItem_GiveRepeatedlyIfClear");

            base.OnCreate();
        }


        /// <summary>
        /// Hides both stars and both repeat markers so that only the one chosen by Process_Title
        /// shows, and resets the arrow to its down state.
        /// </summary>
        public void Init_Title()
        {
            this.SetActive(def_ClearStar, false);
            this.SetActive(def_NonClearStar, false);
            this.SetActive(def_Repeat, false);
            this.SetActive(def_RepeatNot, false);
            this.SetActive(def_Down, true);
            this.SetActive(def_Up, false);
        }
        /// <summary>
        /// Hides the reward markers and the complete tag, and restores the tag's alpha to 1 so that
        /// Process_Reward later shows it fully opaque whatever alpha it had before.
        /// </summary>
        public void Init_Reward()
        {
            this.SetActive(def_RewardRepeat, false);
            this.SetActive(def_RewardComplete, false);
            this.SetActive(def_CompleteTag, false);

            Color c = GetChildSpriteColor(def_CompleteTag);
            c.a = 1.0f;
            SetChildSpriteColor(def_CompleteTag, c);
        }

        /// <summary>
        /// A null input leaves the row and any earlier stored data unchanged.
        /// </summary>
        public void Process( MissionData kData )
        {
            if (kData == null)
                return;

            missionData = kData;

            // Only the title is built here; the reward part waits for the first tween finish.
            Process_Title(kData);
        }

        public void Process_Title( MissionData kData )
        {
            Init_Title();

            if (kData.recMission.IsRepeat > 0)
            {
                this.SetActive(def_Repeat, true);
            }
            else
            {
                this.SetActive(def_RepeatNot, true);
            }
            // The clear star shows once the repeat count reaches the target: 3 of 3 shows the
            // clear star, 2 of 3 the uncleared one, and the goal label then reads like "GoalDesc
            // (2/3)".
            if (kData.resultRepeatCount >= kData.recMission.RepeatCount)
            {
                this.SetActive(def_ClearStar, true);
            }
            else
            {
                this.SetActive(def_NonClearStar, true);
            }

            //미션 name
            KUtil.SetLabel(transform, def_MissionGoal, string.Format("{0} ({1}/{2})", kData.recMission.GoalDesc, kData.resultRepeatCount, kData.recMission.RepeatCount));
        }

        public void Process_Title_UpDown()
        {
            // Even counts (0, 2, ...) show the down arrow and odd counts show the up arrow. The
            // first finish (count 1) flips it to up, and the second flips it back to down.
            int Leftover = iTweenScaleActiveCount % 2;

            if(Leftover == 0)
            {
                this.SetActive(def_Down, true);
                this.SetActive(def_Up, false);
            }
            else
            {
                this.SetActive(def_Down, false);
                this.SetActive(def_Up, true);
            }
        }

        public void Process_Reward(MissionData kData)
        {
            Init_Reward();
        
            if (kData.recMission.IsRepeat > 0)
            {
                this.SetActive(def_RewardRepeat, true);
                // Repeatable missions show the localized reward text; one-time missions get a
                // blank description.
                KUtil.SetLabel(transform, def_RewardDesc, string.Format("{0}", strRewardDesc));
            }
            else
            {
                this.SetActive(def_RewardComplete, true);
                KUtil.SetLabel(transform, def_RewardDesc, string.Format("{0}", string.Empty));
            }

            //item명, item종류
            if (kData.recMission.RewardType1 == 1) //Item
            {
                RecItemTable recItem = null;
                // When no item record is found, the name and type labels keep whatever text they
                // had.
                recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(kData.recMission.RewardItem1);
                if (recItem != null)
                {
                    //item명
                    KUtil.SetLabel(transform, def_ItemName, string.Format("{0}", recItem.Name));   //C.reward item name

                    string itemType = KUtil.GetKoreanItemType(recItem.Type);
                    //itemType
                    KUtil.SetLabel(transform, def_ItemType, string.Format("{0}", itemType));
                }
            }
            
            //create ui
            if (kData.resultRepeatCount >= kData.recMission.RepeatCount)
            {
                // The complete tag follows the same rule as the clear star: the repeat count is at
                // or above RepeatCount.
                this.SetActive(def_CompleteTag, true);
            }
        
            eRewardType eRType = (eRewardType)kData.recMission.RewardType1;
            if (eRType == eRewardType.Item)
            {
                RecItemTable recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(kData.recMission.RewardItem1);
                if (recItem != null)
                {
                    // The slot is emptied before it is filled, and the shown count is taken from
                    // the item record.
                    InvenItemSlot.NoneSlot();
                    InvenItemSlot.SetItemData(recItem, (int)recItem.Count);
                }
            }
            
        }

        public void OnFinished_TweenScale()
        {
            // A tween that finishes before Process has run draws nothing and leaves the counter at
            // 0.
            if (missionData == null)
                return;

            Transform tr = this.transform.Find("Tween");
            if (tr == null)
                return;
            if (tr.gameObject == null)
                return;

            // Finishes are counted only while the Tween object is active. The check for a count
            // below 1 builds the reward part once, on the first counted finish.
            if (tr.gameObject.active)
            {
                //애니메이션 1번만 실행.
                if (iTweenScaleActiveCount < 1)
                {
                    Process_Reward(missionData);
                }

                // The counter rises on each counted finish, so later finishes only toggle the
                // arrow.
                iTweenScaleActiveCount += 1;
                Process_Title_UpDown();
            }
        }
    }
}
