/*
 * Shows the Info tab of a guild detail view for the guild in
 * KGlobalData.Ins.LastSelectedGuildInfo, and sends guild requests from its buttons. Each time the
 * object is enabled, OnEnable picks a permission level from the guild leader and the viewer's
 * membership. PermissionSetting then shows or hides the buttons for that level, and DisplayUI
 * fills the labels, the grade gauge and the notice list. The static Ins points only at an enabled
 * instance, so the static Repaint does nothing while the panel is inactive or destroyed. Button
 * handlers send a server request, some only after a confirm box; the emblem-change callback
 * updates cached guild data and then redraws.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGuildDetailInfo : UIBaseRootEx
    {
        /// <summary>
        /// Built in OnCreate on the Guild_GradeExp child. DisplayUI sets its maximum to the point
        /// span of the current grade and its bar to the points earned within that grade.
        /// </summary>
        public UIGaugeGroup GuildGradeExpGauge;

        public static UIGuildDetailInfo Ins { get; private set; }

        /// <summary>
        /// Reruns the whole OnEnable path, both permission and redraw, on the live instance. Does
        /// nothing when no instance is enabled or its object is inactive.
        /// </summary>
        public static void Repaint()
        {
            if (null != Ins)
            {
                if (Ins.gameObject.activeSelf)
                    Ins.OnEnable();
            }
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            // The gauge is added at creation time, so OnCreate must run before the first
            // DisplayUI, which writes to it.
            GuildGradeExpGauge = transform.Find("Guild_GradeExp").gameObject.AddComponent<UIGaugeGroup>();
            GuildGradeExpGauge.InitGauge("Sprite", "Value", string.Empty);

            // Each button is tied to a handler below by its name as a string, so renaming a
            // handler without changing its string here leaves that button doing nothing.
            SetChildButtonMessage("Btn_ChangeEmbl", "OnClickChangeEmblem");
            SetChildButtonMessage("Btn_GuildDis", "OnClickDelete");
            SetChildButtonMessage("Btn_GuildLeave", "OnClickLeave");
            SetChildButtonMessage("Btn_GuildJoin", "OnClickJoin");
            SetChildButtonMessage("NoticeGuild/Leader/Btn_Submit", "OnClickSubmit");
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Set before the checks so Repaint can reach this panel even when no guild is
            // selected.
            Ins = this;

            // With no selected guild, a message box is shown and DisplayUI(null) blanks every
            // field. PermissionSetting is not called in this case, so the buttons keep their
            // previous visibility.
            if (null == KGlobalData.Ins.LastSelectedGuildInfo)
            {
                KMessageBoxUI.ins.Show("길드정보를 불러올 수 없습니다.");
                DisplayUI(null);
                return;
            }
            else if (KGlobalData.Ins.LastSelectedGuildInfo.LeaderAccountUID == KGlobalData.Ins.MyUserData.AccountUID)
            {
                PermissionSetting(EGuildDetailInfoPermission.Master);
            }
            else if (KGlobalData.Ins.IsMyGuild(KGlobalData.Ins.LastSelectedGuildInfo.GuildName))
            {
                PermissionSetting(EGuildDetailInfoPermission.Member);
            }
            else
            {
                PermissionSetting(EGuildDetailInfoPermission.Guest);
            }

            DisplayUI(KGlobalData.Ins.LastSelectedGuildInfo);
        }

        protected void OnDisable()
        {
            Ins = null;
        }

        /// <summary>
        /// Every value starts at an empty or zero default, so a null guild still produces a
        /// consistent blank display.
        /// </summary>
        private void DisplayUI(Shared.GuildInfo GuildInfo)
        {
            string GuildEmblemIcon = string.Empty;
            string GuildName = string.Empty;
            int GuildRank = 0;
            string GuildMasterNickname = string.Empty;
            int GuildMasterLevel = 0;
            int GuildMemberCount = 0;
            int GuildMaxMemberCount = 0;
            int GuildSumPoint = 0;
            int GuildGradeTID = 0;
            int GuildNextGradePoint = 0;
            int GuildCurrentGradePoint = 0;
            int GuildMyContributePoint = 0;
            int GuildMyRemainGP = 0;

            if (null != GuildInfo)
            {
                RecGuildEmblemTable GuildEmblemRec = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetRecord(GuildInfo.EmblemIndex);

                GuildEmblemIcon = GuildEmblemRec.ItemIcon;
                GuildName = GuildInfo.GuildName;
                // Ranking is zero-based and -1 means unranked. Ranking 0 gives 1, and Ranking -1
                // gives 999, which the Guild_Rank label shows as -.
                GuildRank = (GuildInfo.Ranking == -1 ? 999 : GuildInfo.Ranking + 1);

                Shared.GuildMemberInfo GuildMasterInfo = KGlobalData.Ins.FindGuildMember(GuildInfo, GuildInfo.LeaderAccountUID);
                GuildMasterNickname = GuildMasterInfo.Nickname;
                GuildMasterLevel = GuildMasterInfo.Level;
                GuildMemberCount = GuildInfo.MemberList.Count;
                // The member cap is a fixed 50 here and in OnClickJoin, so both must change
                // together.
                GuildMaxMemberCount = 50;
                GuildSumPoint = GuildInfo.GuildPoint;
                RecGuildGradeTable GuildGradeRec = SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(GuildSumPoint);
                GuildGradeTID = GuildGradeRec.TID;
                GuildNextGradePoint = (int)GuildGradeRec.GPoint;
                // AccrueGPoint minus GPoint is the point total at which the chosen grade starts.
                // Example: AccrueGPoint 3000, GPoint 1000 and GuildPoint 2400 give a gauge of 400
                // out of 1000.
                GuildCurrentGradePoint = (int)(GuildSumPoint - (GuildGradeRec.AccrueGPoint - GuildGradeRec.GPoint));

                // My contribution and my private GP are filled only when the viewer is in this
                // guild's member list; for a guest both stay 0.
                Shared.GuildMemberInfo MyGuildInfo = KGlobalData.Ins.FindGuildMember(GuildInfo, KGlobalData.Ins.MyUserData.AccountUID);
                if (null != MyGuildInfo)
                {
                    GuildMyContributePoint = MyGuildInfo.GuildContributePoint;
                    GuildMyRemainGP = KGlobalData.Ins.MyUserData.MyWallet.PrivateGP;
                }
            }

            SetChildSpriteName("Guild_Emblem", GuildEmblemIcon);
            SetChildLabel("Guild_Name", GuildName);
            SetChildLabel("Guild_Rank", string.Format("{0}", (GuildRank == 999 ? "-" : GuildRank.ToString())));
            SetChildLabel("Guild_Master", string.Format("{0} Lv.{1}", GuildMasterNickname, GuildMasterLevel));
            SetChildLabel("Guild_Member", string.Format("{0}/{1}", GuildMemberCount, GuildMaxMemberCount));
            // N0 formats with group separators and no decimals, for example 12345 as 12,345 in a
            // culture that groups with commas.
            SetChildLabel("Guild_GP", string.Format("{0:N0}", GuildSumPoint));
            SetChildLabel("Guild_Grade", string.Format("{0}", GuildGradeTID));
            SetChildLabel("Guild_MyGP", string.Format("{0:N0}", GuildMyContributePoint));
            SetChildLabel("Guild_MyRemainGP", string.Format("{0:N0}", GuildMyRemainGP));

            GuildGradeExpGauge.MaxValue = GuildNextGradePoint;
            GuildGradeExpGauge.BarValue = GuildCurrentGradePoint;

            // 길드 공지
            UITextList GuildNotify = GetComponent<UITextList>("NoticeGuild/GuildNotify");
            // The list is cleared and scrolled to the end before notices are re-added, so each
            // redraw replaces the notices rather than appending duplicates.
            GuildNotify.Clear();
            GuildNotify.scrollValue = 1.0f;

            UIScrollBar scrollBar = (UIScrollBar)GuildNotify.scrollBar;
            scrollBar.barSize = 1.0f;

            if (null != GuildInfo)
            {
                // Notices are added in list order; with a null guild the list stays empty.
                for (int i = 0; i < GuildInfo.GuildNotifyList.Count; ++i)
                {
                    string Notify = GuildInfo.GuildNotifyList[i];
                    GuildNotify.Add(Notify);
                }
            }
        }

        /// <summary>
        /// 권한에 따라서 버튼 등을 설정
        /// </summary>
        /// <param name="GuildDetailInfoPermission">UI권한</param>
        private void PermissionSetting(EGuildDetailInfoPermission GuildDetailInfoPermission)
        {
            // All flags start false, so any permission value not handled below, such as None,
            // hides every action button.
            bool IsChangeEmblemActive = false;
            bool IsDeleteActive = false;
            bool IsLeaveActive = false;
            bool IsJoinActive = false;
            bool IsChangeNoticeActive = false;

            if (GuildDetailInfoPermission == EGuildDetailInfoPermission.Master)
            {
                IsChangeEmblemActive = true;
                IsDeleteActive = true;
                IsChangeNoticeActive = true;
            }
            else if (GuildDetailInfoPermission == EGuildDetailInfoPermission.Member)
            {
                IsLeaveActive = true;
            }
            else if (GuildDetailInfoPermission == EGuildDetailInfoPermission.Guest)
            {
                // Join is offered to a guest only while the viewer has no guild and no pending
                // join request.
                if (KGlobalData.Ins.HasGuildInfo == false && KGlobalData.Ins.HasGuildJoinRequested == false)
                    IsJoinActive = true;
            }

            SetChildEnable("Btn_ChangeEmbl", IsChangeEmblemActive);
            SetChildEnable("Btn_GuildDis", IsDeleteActive);
            SetChildEnable("Btn_GuildLeave", IsLeaveActive);
            SetChildEnable("Btn_GuildJoin", IsJoinActive);
            SetChildEnable("NoticeGuild/Leader/Btn_Submit", IsChangeNoticeActive);

            // Only the master sees the Leader notice panel, which holds the input and submit
            // button; everyone else sees the Other panel.
            if (GuildDetailInfoPermission == EGuildDetailInfoPermission.Master)
            {
                SetChildEnable("NoticeGuild/Leader", true);
                SetChildEnable("NoticeGuild/Other", false);
            }
            else
            {
                SetChildEnable("NoticeGuild/Leader", false);
                SetChildEnable("NoticeGuild/Other", true);
            }
        }

        private void OnClickDelete()
        {
            // The disband request is sent only after the player confirms, and nothing local
            // changes here.
            KMessageBoxUI.ins.ShowOkCancelTextBox(Singleton<KLangManager>.Ins.GetData("Client_GuildDis"),
                                                  (bool ok) =>
                                                      {
                                                          if (ok)
                                                          {
                                                              Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.BreakUpGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
                                                          }
                                                      });
        }

        private void OnClickChangeEmblem()
        {
            // Opens the create popup in Modify mode; OnRecvChangeEmblem is called back with the
            // chosen emblem id.
            CUIHomeManager.Ins.OpenGuildCreatePopup(EGuildCreatePopupType.Modify, OnRecvChangeEmblem);
        }

        /// <summary>
        /// Writes the new emblem into every cached copy of the player's guild, matching ranking and
        /// search entries by leader account id, then redraws so the emblem sprite updates. When
        /// SearchedGuildList is null it is skipped.
        /// </summary>
        private void OnRecvChangeEmblem(int GuildEmblemTID)
        {
            KGlobalData.Ins.MyGuildInfo.EmblemIndex = GuildEmblemTID;
            for (int i = 0; i < KGlobalData.Ins.GuildRankingList.Count; i++)
            {
                if (KGlobalData.Ins.GuildRankingList[i].LeaderAccountUID == KGlobalData.Ins.MyGuildInfo.LeaderAccountUID)
                    KGlobalData.Ins.GuildRankingList[i].EmblemIndex = GuildEmblemTID;
            }
            if (null != KGlobalData.Ins.SearchedGuildList)
            {
                for (int i = 0; i < KGlobalData.Ins.SearchedGuildList.Count; i++)
                {
                    if (KGlobalData.Ins.SearchedGuildList[i].LeaderAccountUID == KGlobalData.Ins.MyGuildInfo.LeaderAccountUID)
                        KGlobalData.Ins.SearchedGuildList[i].EmblemIndex = GuildEmblemTID;
                }
            }

            DisplayUI(KGlobalData.Ins.LastSelectedGuildInfo);
        }

        private void OnClickJoin()
        {
            // 이미..인원수가 꽉차있다면 오류처리 해줄것.
            if (KGlobalData.Ins.LastSelectedGuildInfo.MemberList.Count >= 50)
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("UI_Msg_JoinGuildMemberReq_Error"));
                return;
            }

            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinGuildMemberReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, KGlobalData.Ins.LastSelectedGuildInfo.GuildName);
        }

        private void OnClickLeave()
        {
            string strConfirm = Singleton<KLangManager>.Ins.GetData("Client_UI_LeaveGuildReq");

            // Leave is requested only after Yes; the panel itself does not change here.
            KMessageBoxUI.ins.ShowYesNo(strConfirm, (bool Okay) =>
            {
                if (Okay) 
                {
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LeaveGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
                }
            });
        }

        private void OnClickSubmit()
        {
            UIInput NoticeInput = GetComponent<UIInput>("NoticeGuild/Leader/Input");
            // Notice text must be 5 to 50 characters inclusive. Shorter or longer input shows an
            // error box and nothing is sent.
            if (string.IsNullOrEmpty(NoticeInput.value) || NoticeInput.value.Length < 5 || NoticeInput.value.Length > 50)
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_WriteGuildNotifyReq_Error"));
                return;
            }

            // 입력. 요청 보내자.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.WriteGuildNotifyReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, NoticeInput.value);
            // The input is cleared right after the request is sent, without waiting for a reply.
            NoticeInput.value = string.Empty;
        }
    }
}
