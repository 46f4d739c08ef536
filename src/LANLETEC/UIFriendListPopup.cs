/*
 * Shows the player's friends or guild members as a scrollable list of row items and handles the
 * buttons on each row. FRIENDLISTPOPUPTYPE picks the mode. DEFAULT and SHOP list the split guild
 * and non-guild friend lists. INVITE and CHATRECEIVER list the full friend list or the guild's
 * members and keep only online players, and INVITE also filters by InviteGameMode.
 * SelectDisplayGroup sets the tab toggles and, when the tab changes, DisplayUI clears and rebuilds
 * the rows. Row buttons send their clicks to this popup, which either sends a server request
 * directly or hands the row's account UID or nickname to static callbacks that the opener sets
 * beforehand.
 */
using Net;
using Nettention.Proud;
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIFriendListPopup : UIDialog
    {
        /// <summary>
        /// Mode of the popup. DisplayUI and both list builders read it, and it is copied onto every
        /// row so the row shows the matching button group.
        /// </summary>
        public EFRIENDLISTPOPUPTYPE FRIENDLISTPOPUPTYPE { get; set; }
        /// <summary>
        /// Tab currently shown. SelectDisplayGroup compares against it and skips the rebuild when
        /// the same tab is chosen again.
        /// </summary>
        public EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE { get; set; }

        // 유저 초대하기 버튼 이벤트
        public delegate bool CallbackUserInviteEvent(Int32 accountUID, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE);
        /// <summary>
        /// Static, so the callback is shared by every instance and stays set after the popup
        /// closes. When it is null the invite button does nothing.
        /// </summary>
        public static CallbackUserInviteEvent OnClickUserInviteEvent { get; set; }

        // 유저 하트 선물하기 버튼 이벤트
        public delegate bool OnClickPresentSendEvent(Int32 accountUID);
        /// <summary>
        /// Receives the clicked row's account UID from the present button, which rows show only in
        /// SHOP mode. A null value makes that button do nothing.
        /// </summary>
        public static OnClickPresentSendEvent OnClickPresendSendEvent { get; set; }

        // 채팅 수신자 버튼 이벤트
        public delegate bool CallbackClickChatReceiverEvent(String NickName);
        /// <summary>
        /// Receives the row's nickname rather than its UID. A null value makes the chat receiver
        /// button do nothing.
        /// </summary>
        public static CallbackClickChatReceiverEvent OnClickChatReceiverEvent { get; set; }

        // 초대하기 모드에 사용할 변수
        public static Int32 InviteBookDetailTID { get; set; }
        /// <summary>
        /// Read only in INVITE mode. MODE_MULTI filters friends through CanWithMeMulti, which also
        /// looks up InviteBookDetailTID, and MODE_RAID filters through CanWithMeRaid. Any other
        /// mode applies neither check.
        /// </summary>
        public static GAMENETMODE InviteGameMode { get; set; } // 초대할 게임 모드 넘겨준다. (레이드든 멀티든)

        /// <summary>
        /// Row whose send-heart button was pressed last. It is null until the first press, and
        /// DisplayUI does not reset it when rows are rebuilt.
        /// </summary>
        public UIFriendListPopupItem LastSelectedFriendListItem { get; private set; }

        #region overrides
        /// <summary>
        /// Buttons are wired by message name, so these strings must match the handler method names
        /// below.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            UIUtils.AttachBackBoxCollider(this.gameObject);

            SetChildButtonMessage("View/Anchor_Center/Back_Btn", "OnClickBack");
            SetChildButtonMessage("View/Anchor_Center/Cancel_Btn", "OnClickClose");
            SetChildButtonMessage("View/Anchor_Center/Tab_Friend", "OnClickNotGuildFriendList");
            SetChildButtonMessage("View/Anchor_Center/Tab_GuildMember", "OnClickGuildFriendList");
        }

        /// <summary>
        /// Opens on the non-guild tab. If FRIENDLISTGROUPTYPE already holds NOTGUILD,
        /// SelectDisplayGroup only sets the toggles and this call builds no rows.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // 기본 그룹 설정
            SelectDisplayGroup(EFRIENDLISTGROUPTYPE.NOTGUILD);

            // 친구 목록을 본 것이니 New 아이콘 꺼줌.
            LocalDataManager.LocalDataClass LocalData = Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            // The flag is saved only when it was set, so reopening the popup after it was cleared
            // writes nothing.
            if (LocalData.AcceptFriendNewIcon)
            {
                LocalData.AcceptFriendNewIcon = false;
                Singleton<LocalDataManager>.Ins.Save();
            }

            // 로비에 있으면 UI갱신
            if (KSingleton<KSceneSystem>.ins.isGameScene == false)
            {
                // Only outside a game scene, the lobby root is asked to update its friend icon
                // after the flag is cleared.
                CUIHomeManager.Ins.CurrentUIRootAction<UILobby>((UI) =>
                {
                    UI.Update_RequestFriendNewIcon();
                });
            }
        }

        #endregion

        #region event handler

        /// <summary>
        /// Returns to the friend hub: it opens the main popup first, then closes this one.
        /// </summary>
        protected void OnClickBack()
        {
            CUIHomeManager.Ins.OpenFriendMainPopup();
            OnClickClose();
        }

        /// <summary>
        /// The device back key behaves like the back button, even in modes where DisplayUI hides
        /// that button.
        /// </summary>
        public override void OnBackKey()
        {
            OnClickBack();
        }

        protected void OnClickClose()
        {
            CUIHomeManager.CloseFriendListPopup();
        }

        protected void OnClickNotGuildFriendList()
        {
            SelectDisplayGroup(EFRIENDLISTGROUPTYPE.NOTGUILD);
        }

        protected void OnClickGuildFriendList()
        {
            SelectDisplayGroup(EFRIENDLISTGROUPTYPE.GUILD);
        }

        /// <summary>
        /// Row buttons send their message to this popup along with the clicked button object, so
        /// the owning row is found by walking up from that object.
        /// </summary>
        protected void OnClickDelete(GameObject clickedObject)
        {
            UIFriendListPopupItem Item = clickedObject.GetComponentInParent<UIFriendListPopupItem>();

            // The row is removed through a coroutine on the grid before the request goes out, and
            // its accountUID is read after that for the request.
            StartCoroutine(this.DoDestroyItem(Item, GetComponentInChildren<UIGrid>()));

            // 즉시 리스트 갱신과 서버와 클라이언트 데이터를 갱신하게 되므로, Response 메시지를 받지 않는다.
            GameServerEvent.Ins.Proxy.DeleteFriendReq(HostID.HostID_Server, RmiContext.ReliableSend, Item.accountUID);
        }

        /// <summary>
        /// Passes the row's UID and tab to the opener's callback. With no callback set, the click
        /// has no effect.
        /// </summary>
        protected void OnClickInvite(GameObject clickedObject)
        {
            UIFriendListPopupItem Item = clickedObject.GetComponentInParent<UIFriendListPopupItem>();

            if (OnClickUserInviteEvent != null)
                if (OnClickUserInviteEvent(Item.accountUID, Item.FRIENDLISTGROUPTYPE))
                    return;// result true일 때만 진입하여 종료한다.
        }

        // 하트 보내기
        protected void OnClickPointSend(GameObject clickedObject)
        {
            UIFriendListPopupItem Item = clickedObject.GetComponentInParent<UIFriendListPopupItem>();
            // Kept so SetShowFriendShipButtonByLastSelectedItem can toggle this row's button
            // later. The request itself carries only the account UID.
            LastSelectedFriendListItem = Item;

            GameServerEvent.Ins.Proxy.SendFriendShipPointReq(HostID.HostID_Server, RmiContext.ReliableSend, LastSelectedFriendListItem.accountUID);
        }

        // 하트 선물하기
        protected void OnClickPresentSend(GameObject clickedObject)
        {
            UIFriendListPopupItem Item = clickedObject.GetComponentInParent<UIFriendListPopupItem>();

            if (OnClickPresendSendEvent != null)
                if (OnClickPresendSendEvent(Item.accountUID))
                    return;
        }

        // 채팅 수신자 닉네임 받아오기
        protected void OnClickChatReceiverSend(GameObject ClickedObject)
        {
            // Hands over the nickname stored on the row when it was built.
            UIFriendListPopupItem Item = ClickedObject.GetComponentInParent<UIFriendListPopupItem>();

            if (OnClickChatReceiverEvent != null)
                if (OnClickChatReceiverEvent(Item.NickName))
                    return;
        }

        #endregion

        #region methods
        public void SelectDisplayGroup(EFRIENDLISTGROUPTYPE GROUP)
        {
            // Both tabs are found by path on every call, so renaming them in the prefab breaks
            // this method as well as the button wiring in OnCreate.
            UIToggle NotGuildFriendTabInput = transform.Find("View/Anchor_Center/Tab_Friend").GetComponent<UIToggle>();
            UIToggle GuildFriendTabInput = transform.Find("View/Anchor_Center/Tab_GuildMember").GetComponent<UIToggle>();

            // NGUI Group을 이용하지 않고 마음대로 스크립팅한다.
            if (GROUP == EFRIENDLISTGROUPTYPE.GUILD)
            {
                NotGuildFriendTabInput.value = false;
                GuildFriendTabInput.value = true;
            }
            else if (GROUP == EFRIENDLISTGROUPTYPE.NOTGUILD)
            {
                NotGuildFriendTabInput.value = true;
                GuildFriendTabInput.value = false;
            }

            // The toggles above are set even when GROUP equals the current tab, and only a change
            // of tab rebuilds the rows. A GROUP other than GUILD or NOTGUILD leaves the toggles
            // untouched but still triggers a rebuild if it differs.
            if (FRIENDLISTGROUPTYPE == GROUP)
                return;

            FRIENDLISTGROUPTYPE = GROUP;
            DisplayUI();
        }

        /// <summary>
        /// Acts on the row from the most recent send-heart click. It does nothing before any click,
        /// and the row itself ignores the call outside DEFAULT mode.
        /// </summary>
        public void SetShowFriendShipButtonByLastSelectedItem(Boolean Enable)
        {
            if (LastSelectedFriendListItem != null)
                LastSelectedFriendListItem.SetShowFriendShipButton(Enable);
        }

        /// <summary>
        /// Applies the caption, tab labels and back-button visibility for the current mode, then
        /// rebuilds all rows for the current tab. A mode not named in these branches gets no text
        /// and no rows.
        /// </summary>
        public void DisplayUI()
        {
            switch (FRIENDLISTPOPUPTYPE)
            {
                // The literal caption set for DEFAULT is replaced by the localized caption set
                // further down.
                case EFRIENDLISTPOPUPTYPE.DEFAULT: SetChildLabel("View/Anchor_Center/Popup_Bg/header/Label", "친구목록"); break;
                case EFRIENDLISTPOPUPTYPE.INVITE:
                case EFRIENDLISTPOPUPTYPE.SHOP:
                // Task modes hide the back button. Nothing here shows it again, so in DEFAULT it
                // keeps whatever state the prefab gives it.
                case EFRIENDLISTPOPUPTYPE.CHATRECEIVER: SetChildEnable("View/Anchor_Center/Back_Btn", false); break;
            }

            // Text Setting
            if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.DEFAULT)
            {
                SetChildLabel("View/Anchor_Center/Popup_Bg/header/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Default_Caption"));
                SetChildLabel("View/Anchor_Center/Tab_Friend/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Default_Tap_Left"));
                SetChildLabel("View/Anchor_Center/Tab_GuildMember/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Default_Tap_Right"));
            }
            else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.SHOP)
            {
                SetChildLabel("View/Anchor_Center/Popup_Bg/header/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Shop_Caption"));
                SetChildLabel("View/Anchor_Center/Tab_Friend/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Shop_Tap_Left"));
                SetChildLabel("View/Anchor_Center/Tab_GuildMember/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Shop_Tap_Right"));
            }
            else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.INVITE)
            {
                SetChildLabel("View/Anchor_Center/Popup_Bg/header/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Invite_Caption"));
                SetChildLabel("View/Anchor_Center/Tab_Friend/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Invite_Tap_Left"));
                SetChildLabel("View/Anchor_Center/Tab_GuildMember/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_Invite_Tap_Right"));
            }
            else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.CHATRECEIVER)
            {
                SetChildLabel("View/Anchor_Center/Popup_Bg/header/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_ChatReceive_Caption"));
                SetChildLabel("View/Anchor_Center/Tab_Friend/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_ChatReceive_Tap_Left"));
                SetChildLabel("View/Anchor_Center/Tab_GuildMember/Label", KLangManager.Ins.GetData("Client_UI_FriendListPopup_ChatReceive_Tap_Right"));
            }
            // Text Setting End

            // List 갱신
            DestroyItems("FriendList", true);

            // Rows were cleared just above, so each call rebuilds from scratch. DEFAULT and SHOP
            // read the split friend lists. INVITE and CHATRECEIVER use the full friend list for
            // the first tab and the guild roster for the second.
            if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.DEFAULT || FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.SHOP)
            {
                if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.NOTGUILD)
                {
                    MakeItemListByFriendDataList(KGlobalData.Ins.NotGuildFriendList, FRIENDLISTGROUPTYPE);
                }
                else if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.GUILD)
                {
                    MakeItemListByFriendDataList(KGlobalData.Ins.GuildFriendList, FRIENDLISTGROUPTYPE);
                }
            }
            else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.INVITE || FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.CHATRECEIVER)
            {
                if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.NOTGUILD)
                {
                    MakeItemListByFriendDataList(KGlobalData.Ins.FriendList, FRIENDLISTGROUPTYPE);
                }
                else if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.GUILD)
                {
                    // Without guild info, the guild tab stays empty in these modes.
                    if (KGlobalData.Ins.HasGuildInfo)
                        MakeItemListByGuildMemberInfoList(KGlobalData.Ins.MyGuildInfo.MemberList, FRIENDLISTGROUPTYPE);
                }
            }
        }

        // FriendList 타입의 FriendList 리스트를 ItemList로 변환시켜 FriendList를 갱신시킴.
        protected void MakeItemListByFriendDataList(List<FriendData> FriendList, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE)
        {
            // A null list leaves the already-cleared grid empty, and the reposition coroutine is
            // not started.
            if (FriendList == null)
                return;

            UIGrid grid = GetComponentInChildren<UIGrid>();

            for (int i = 0; i < FriendList.Count; ++i)
            {
                FriendData Friend = FriendList[i];

                // The player's own account is never listed.
                if (Friend.CharInfo.AccountUID == KGlobalData.Ins.MyUserData.AccountUID)
                    continue;

                if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.INVITE)// 초대하기 친구|길드 리스트
                {
                    if (Friend.IsOnline == false)
                        continue;

                    if (InviteGameMode == GAMENETMODE.MODE_MULTI) // 초대할 모드가 멀티 타입일 때 조건 걸기
                    {
                        // Example: if the unlock condition resolves to 1005, a friend whose last
                        // cleared TID is 1003 is skipped and one at 1007 is listed.
                        if (CanWithMeMulti(Friend.CharInfo.LastClearedBookDetailTID) == false)
                            continue;
                    }
                    else if (InviteGameMode == GAMENETMODE.MODE_RAID)// 초대할 모드가 레이드 일때 조건 걸기 
                    {
                        if (CanWithMeRaid(Friend.CharInfo.Level) == false)
                            continue;
                    }
                }
                else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.CHATRECEIVER)// 채팅 수신자 선택하기 친구|길드 리스트
                {
                    if (Friend.IsOnline == false)
                        continue;
                }

                var item = UIBaseItemEx.CreateUIItem<UIFriendListPopupItem>("UI/IxroLia/Friend/FriendListPopupItem", this, grid.transform);

                // Set first, because SetShowFriendShipButton below acts only when the row is in
                // DEFAULT mode.
                item.FRIENDLISTPOPUPTYPE = this.FRIENDLISTPOPUPTYPE;

                // The latelyConnTime setter decides whether to show the text from the row's online
                // indicator as it stands at this moment, so this line's position relative to the
                // isOnline assignment matters.
                item.latelyConnTime = Friend.LatelyConnTime;
                item.isOnline = Friend.IsOnline;
                item.accountUID = Friend.CharInfo.AccountUID;

                item.NickName = Friend.CharInfo.Nickname;

                // The localized profile format is filled with the level and the nickname as its
                // two arguments, in that order.
                item.profile = string.Format(KLangManager.Ins.GetData("Client_UI_Profile"), Friend.CharInfo.Level, Friend.CharInfo.Nickname);
                item.FRIENDLISTGROUPTYPE = FRIENDLISTGROUPTYPE;

                // RecvFriendPointTime is read as ticks. A value of 0 gives DateTime.MinValue and
                // shows the button, and a stamp at or before now also shows it. A stamp later than
                // now gives a negative span and hides the button. Example: a stamp one hour ahead
                // yields -1 hour, so the button is hidden.
                DateTime lastSendFriendPointTime = new DateTime(Friend.RecvFriendPointTime);
                TimeSpan timeSinceFriendPointTimeStamp = DateTime.Now - lastSendFriendPointTime;
                if (lastSendFriendPointTime == DateTime.MinValue || timeSinceFriendPointTimeStamp.Ticks >= 0)
                {
                    item.SetShowFriendShipButton(true);
                }
                else if (timeSinceFriendPointTimeStamp.Ticks <= 0)
                {
                    item.SetShowFriendShipButton(false);
                }

                // A missing pet or class record is logged, but the row is still added without that
                // icon.
                RecPetTable petRecord = SingletonSD<PetTable, Int32, RecPetTable>.Ins.GetRecord(Friend.CharInfo.PetTID);

                if (petRecord == null)
                {
                    Debug.LogError("PetTID가 잘못되었다.");
                }

                RecPcBaseTable pcBaseTablRecord = SingletonSD<PcBaseTable, Int32, RecPcBaseTable>.Ins.GetRecord(Friend.CharInfo.JobClass);

                if (pcBaseTablRecord == null)
                {
                    Debug.LogError("Class가 잘못되었다.");
                }

                // Icons are set only for records that exist, so a missing table entry leaves
                // that icon unset.
                if (petRecord != null)
                    item.petIcon = string.Concat(petRecord.PetIcon, "_default");
                if (pcBaseTablRecord != null)
                    item.playerIcon = pcBaseTablRecord.FaceIcon;

                // Registered under the same key that DisplayUI clears, so the next rebuild removes
                // it.
                this.AddItem("FriendList", item);
            }

            // The grid layout is redone once, after every row has been added.
            StartCoroutine(DoGridReposition(grid));
        }

        /// <summary>
        /// Uses the same filtering and row setup as MakeItemListByFriendDataList, but for guild
        /// members, which carry their fields directly. These rows have no friendship-point stamp,
        /// so the send-heart button keeps its prefab state.
        /// </summary>
        protected void MakeItemListByGuildMemberInfoList(List<GuildMemberInfo> GuildMemberList, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE)
        {
            if (GuildMemberList == null)
                return;

            UIGrid grid = GetComponentInChildren<UIGrid>();

            for (int i = 0; i < GuildMemberList.Count; ++i)
            {
                GuildMemberInfo Friend = GuildMemberList[i];

                if (Friend.AccountUID == KGlobalData.Ins.MyUserData.AccountUID)
                    continue;

                if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.INVITE)// 초대하기 친구|길드 리스트
                {
                    if (Friend.IsOnline == false)
                        continue;

                    if (InviteGameMode == GAMENETMODE.MODE_MULTI) // 초대할 모드가 멀티 타입일 때 조건 걸기
                    {
                        if (CanWithMeMulti(Friend.LastClearedBookDetailTID) == false)
                            continue;
                    }
                    else if (InviteGameMode == GAMENETMODE.MODE_RAID)// 초대할 모드가 레이드 일때 조건 걸기 
                    {
                        if (CanWithMeRaid(Friend.Level) == false)
                            continue;
                    }
                }
                else if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.CHATRECEIVER)// 채팅 수신자 선택하기 친구|길드 리스트
                {
                    if (Friend.IsOnline == false)
                        continue;
                }

                var item = UIBaseItemEx.CreateUIItem<UIFriendListPopupItem>("UI/IxroLia/Friend/FriendListPopupItem", this, grid.transform);

                item.FRIENDLISTPOPUPTYPE = this.FRIENDLISTPOPUPTYPE;

                item.latelyConnTime = Friend.LatelyConnTime;
                item.isOnline = Friend.IsOnline;
                item.accountUID = Friend.AccountUID;

                item.NickName = Friend.Nickname;

                item.profile = string.Format(KLangManager.Ins.GetData("Client_UI_Profile"), Friend.Level, Friend.Nickname);
                item.FRIENDLISTGROUPTYPE = FRIENDLISTGROUPTYPE;

                RecPetTable petRecord = SingletonSD<PetTable, Int32, RecPetTable>.Ins.GetRecord(Friend.PetTID);

                if (petRecord == null)
                {
                    Debug.LogError("PetTID가 잘못되었다.");
                }

                RecPcBaseTable pcBaseTablRecord = SingletonSD<PcBaseTable, Int32, RecPcBaseTable>.Ins.GetRecord(Friend.Class);

                if (pcBaseTablRecord == null)
                {
                    Debug.LogError("Class가 잘못되었다.");
                }

                if (petRecord != null)
                    item.petIcon = string.Concat(petRecord.PetIcon, "_default");
                if (pcBaseTablRecord != null)
                    item.playerIcon = pcBaseTablRecord.FaceIcon;

                this.AddItem("FriendList", item);
            }

            StartCoroutine(DoGridReposition(grid));
        }

        #endregion

        #region utils
        /// <summary>
        /// Wraps a tick count as a UTC DateTime without converting it.
        /// </summary>
        public static DateTime ParseTickToDateTime(Int64 Time)
        {
            return new DateTime(Time, DateTimeKind.Utc);
        }

        // 초대하기 다이얼로그에 친구 리스트 표시할 때 사용함.
        public static Boolean CanWithMeMulti(Int32 FriendBookDetailTID)
        {
            // Zero is treated as nothing cleared and always fails.
            if (FriendBookDetailTID == 0)
                return false;

            // The lookup uses the static InviteBookDetailTID, so it must be set and must name an
            // existing record before invite lists are built.
            RecBookDetailTable FriendBookDetailRecord = SingletonSD<BookDetailTable, Int32, RecBookDetailTable>.Ins.GetRecord(InviteBookDetailTID);
            Int32 FriendBookBuffTID_Multi = Convert.ToInt32(FriendBookDetailRecord.UnlockCondition);


            return FriendBookDetailTID >= FriendBookBuffTID_Multi;
        }

        // 친구의 레벨
        public static Boolean CanWithMeRaid(Int32 Level)
        {
            // Reads the raid unlock level from the record keyed 1. Example: with UseRaid at 20,
            // level 20 passes and level 19 fails.
            RecContentsUseLevelTable UnLockRecord = SingletonSD<ContentsUseLevelTable, Int32, RecContentsUseLevelTable>.Ins.GetRecord(1);

            if (Level >= UnLockRecord.UseRaid)
                return true;

            return false;
        }

        // 최근 접속 시간 기록
        public static String ParseLatelyConnTime(Int64 latelyConnTime)
        {
            // The stamp is read as UTC ticks and compared with UtcNow, and only the largest
            // nonzero unit is reported. Example: 1 day 5 hours gives the days text with 1, and 3
            // hours 40 minutes gives the hours text with 3.
            DateTime latelyConnTimestamp = new DateTime(latelyConnTime, DateTimeKind.Utc);
            TimeSpan elapsedTime = DateTime.UtcNow - latelyConnTimestamp;

            if (elapsedTime.Days > 0)
            {
                return string.Format(KLangManager.Ins.GetData("Client_UI_LatelyConnTime_Days"), elapsedTime.Days);
            }
            else if (elapsedTime.Hours > 0)
            {
                return string.Format(KLangManager.Ins.GetData("Client_UI_LatelyConnTime_Hours"), elapsedTime.Hours);
            }
            else if (elapsedTime.Minutes > 0)
            {
                return string.Format(KLangManager.Ins.GetData("Client_UI_LatelyConnTime_Minutes"), elapsedTime.Minutes);
            }

            // Less than one minute, or a stamp in the future, yields an empty string, which the
            // row treats as a signal to hide the text.
            return string.Empty;
        }
        #endregion
    }
}
