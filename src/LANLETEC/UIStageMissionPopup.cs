/*
 * Fills up to three fixed slots with items built from the mission manager's list, then marks
 * itself loaded so repeat-count events start reaching those items. The events come through a
 * system-level subscription that OnCreate adds and OnFinalize removes under the same key. The OK
 * handler either requests the all-clear completion and shows the reward, or simply closes; both
 * paths destroy the dialog.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static KDefine;
using Protocol;
using Nettention.Proud;

namespace LANLETEC
{
    public class UIStageMissionPopup : UIDialog
    {
        /// <summary>
        /// Stays false until the list is built, so repeat-count events that arrive early are
        /// dropped instead of searching an empty or partial itemList.
        /// </summary>
        bool bLoaded = false;

        public UIStageMissionPopup() : base()
        {

        }

        List<UIStageMissionPopupItem> itemList = new List<UIStageMissionPopupItem>();

        /// <summary>
        /// Static, so one lock is shared by every instance; it serializes building the list and the
        /// batch mission send.
        /// </summary>
        static System.Object lockThis = new System.Object();

        protected override void OnCreate()
        {
            base.OnCreate();

            KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "UIStageMissionPopup",
                KEventType.UpdateMissionRepeatCount, new EventDele.OnUpdateMissionRepeatCount(OnUpdateMissionRepeatCount));
        }

        protected override void OnInitialize()
        {
            SetChildButtonMessage("Camera/View/Anchor_Center/Btn_OK", "OnClickOK", String.Empty, UIPlaySound.Trigger.OnClick);

			lock (lockThis)
			{
				DisplayMissionList();

                bLoaded = true;

                // Progress is submitted only in single or multi mode with a Clear play state; any
                // other mode or state just shows the list.
                if(GAMENETMODE.MODE_SINGLE == KGlobalData.Ins.gameNetMode || GAMENETMODE.MODE_MULTI ==  KGlobalData.Ins.gameNetMode)
                {
                    if (Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState == EPlayState.Clear)
                    {
                        SingletonSD<MissionManager, Int32, MissionData>.Ins.Send_BatchMissionAim();
                    }
                }
			}         
        }

        protected override void OnFinalize()
        {
            KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "UIStageMissionPopup",
                KEventType.UpdateMissionRepeatCount);

            base.OnFinalize();
        }

        public void DisplayMissionList()
        {
            List<MissionData> missionDataList = SingletonSD<MissionManager, Int32, MissionData>.Ins.GetMissionList();

            itemList.Clear();

            // Slots are fixed at three: with two missions, Mission1 and Mission2 get items and
            // Mission3 is hidden.
            for (int i = 0; i < 3; i++)
            {
                // Anchor names are one-based, so i = 0 maps to Mission1.
                int index = i + 1;
                if (i < missionDataList.Count)
                {
                    string anchorPath = String.Format("Camera/View/Anchor_Center/Mission{0}", index);
                    UIStageMissionPopupItem item = UIBaseItemEx.CreateUIItemExist<UIStageMissionPopupItem>(anchorPath, this);
                    item.Process(missionDataList[i]);
                    item.name = "Mission" + index.ToString();
                    AddItem("StageMissionItemGroup", item);

                    itemList.Add(item);
                }
                else
                {
                    SetActive("Camera/View/Anchor_Center/Mission" + index.ToString(), false);
                }
            }
        }

        public void OnUpdateMissionRepeatCount(Int32 missionTID, Byte clearCount)
        {
            if(false == bLoaded)
            {
                return;
            }

            // Matches on missionTID and stops at the first hit; an ID that no slot holds changes
            // nothing.
            for(Int32 i = 0; i < itemList.Count ; ++i)
            {
                if(itemList[i].missionTID == missionTID)
                {
                    itemList[i].OnUpdateRepeatCount(missionTID, clearCount);
                    break;
                }
            }
        }

        protected void OnClickOK(GameObject selectedObject)
        {
            if (SingletonSD<MissionManager, Int32, MissionData>.Ins.IsAllClear())
            {                
                // The request goes out before the reward box, and the box shows the locally
                // looked-up reward without waiting for a reply.
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CompleteAllMissionReq(HostID.HostID_Server, RmiContext.ReliableSend,
                    SingletonSD<MissionManager, Int32, MissionData>.Ins.currBookDetailTID);

                RecItemTable allClearAward = SingletonSD<MissionManager, Int32, MissionData>.Ins.GetAllClearItem();
                // With no reward record no box appears, but the dialog still closes.
                if (null != allClearAward)
                {
                    KMessageBoxUI.ins.ShowItem(
                        Singleton<KLangManager>.Ins.GetData("Client_UIStageMissionPopup_AllClearMsg_Title"),
                        Singleton<KLangManager>.Ins.GetData("Client_UIStageMissionPopup_AllClearMsg_Desc"),
                        allClearAward,
                        new KMessageBoxUI.OnMessageBoxEvent((bool isOK) => { }));
                }            
                DestroyImmediateSelf();
            }
            else
            {
                DestroyImmediateSelf();
            }
        }
    }
}
