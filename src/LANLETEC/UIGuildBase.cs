/*
 * Base screen for the guild views. OnCreate wires the back, store, benefit, my-guild and
 * guild-detail buttons to the handlers below. OnEnable resets the view mode to NormalResult and
 * calls DisplayUI, which restarts the display coroutine named after the current mode on this
 * component. Display_GuildInfo fills the guild header and picks which of the Leave, Admin, Join
 * and Member buttons are visible. The handlers and the display share state kept in KGlobalData:
 * whether the player has a guild, whether they lead it, their own guild, and
 * LastSelectedGuildInfo, the guild that join and member-list actions act on. Join and leave
 * requests go straight to the server proxy with reliable delivery.
 */
using UnityEngine;

using GameC2S;

using static KMessageBox;
using UnityEngine.SocialPlatforms;
using Shared;

namespace LANLETEC
{
    public class UIGuildBase : UIBaseRootEx
    {
        public UIGuildBase() { }

        public EGuildViewMode GuildViewMode { get; protected set; }

        /// <summary>
        /// Each path is resolved under this object's transform. If a child is renamed in the
        /// prefab, its button loses its handler.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");

            SetChildButtonMessage("View/Anchor_Center/GuildStore_Btn", "OnClickGuildStore");
            SetChildButtonMessage("View/Anchor_Center/GuildBenefit_Btn", "OnClickGuildBenefit");
            SetChildButtonMessage("View/Anchor_Center/MyGuild_Btn", "OnClickMyGuild");
            SetChildButtonMessage("View/Anchor_Center/Guild_Detail/Btn_Guild_Leave", "OnClickGuildLeave");
            SetChildButtonMessage("View/Anchor_Center/Guild_Detail/Btn_GuildAdmin", "OnClickGuildAdministrator");
            SetChildButtonMessage("View/Anchor_Center/Guild_Detail/Btn_Join", "OnClickGuildJoin");
            SetChildButtonMessage("View/Anchor_Center/Guild_Detail/Btn_Member", "OnClickMemberList");
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Every enable starts back in NormalResult, so a search left active when the screen
            // was hidden does not carry over when it is shown again.
            GuildViewMode = EGuildViewMode.NormalResult;
            DisplayUI();
        }

        #region << Event Callback >>

        /// <summary>
        /// Back 버튼을 클릭하였다.
        /// </summary>
        protected void OnClickBack()
        {
            // Opens the guild detail popup in MASTER mode with a null argument.
            KMessageBoxUI.ins.ShowGuildDetailPopup(UIGuildDetailPopup.POPUPTYPE.MASTER, null);
        }

        protected void OnClickGuildStore()
        {
            // 길드가 있는 경우에만 길드스토어 버튼 가능
            if (KGlobalData.Ins.HasGuildInfo == false)
                return;
        }

        /// <summary>
        /// Opens the guild create popup in Create mode with no emblem-confirm callback.
        /// </summary>
        protected void OnClickGuildBenefit()
        {
            CUIHomeManager.Ins.OpenGuildCreatePopup(EGuildCreatePopupType.Create, null);
        }

        /// <summary>
        /// There are three outcomes. With no guild, the player gets the create popup. A leader goes
        /// to the administrator handler. Any other member gets their own guild's member list.
        /// </summary>
        protected void OnClickMyGuild()
        {
            if (!KGlobalData.Ins.HasGuildInfo)
            {
                CUIHomeManager.Ins.OpenGuildCreatePopup(EGuildCreatePopupType.Create, null);
                return;
            }
            
            if (KGlobalData.Ins.IsGuildLeader)
            {
                OnClickGuildAdministrator();
            }
            else
            {
                // The member-list screen reads LastSelectedGuildInfo, so it must point at the
                // player's own guild before the home state changes.
                KGlobalData.Ins.LastSelectedGuildInfo = KGlobalData.Ins.MyGuildInfo;
                
                OnClickMemberList();
            }
        }

        protected void OnClickGuildAdministrator()
        {
        }

        protected void OnClickMemberList()
        {
            // This changes only the home state. The detail screen, UIGuildDetail, then reads
            // LastSelectedGuildInfo when it is enabled, so set that value before calling this.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_GUILD_DETAIL;
        }

        protected void OnClickGuildJoin()
        {
            // With no guild selected there is no name to send, so the click is ignored without
            // feedback.
            if (KGlobalData.Ins.LastSelectedGuildInfo == null)
                return;

            // The join request identifies the guild only by GuildName and is sent reliably to the
            // server host. The local UI does not change until a reply arrives elsewhere.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinGuildMemberReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, KGlobalData.Ins.LastSelectedGuildInfo.GuildName);
        }

        protected void OnClickGuildLeave()
        {
            if (KGlobalData.Ins.LastSelectedGuildInfo == null)
                return;

            // The leave request carries no guild argument. The null check above only gates whether
            // it is sent at all.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LeaveGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
        }

        #endregion



        #region << Display UI >>

        /// <summary>
        /// Each mode maps to a coroutine found by its string name on this component, so a derived
        /// screen must define the matching method name. A mode with no matching branch displays
        /// nothing.
        /// </summary>
        public void DisplayUI()
        {
            if (GuildViewMode == EGuildViewMode.NormalResult)
            {
                // Stopping by the same name first means a repeated call restarts the rebuild
                // instead of running two rebuilds at once into the same grid.
                StopCoroutine("Display_NormalResult");
                StartCoroutine("Display_NormalResult");
            }
            else if (GuildViewMode == EGuildViewMode.SearchResult)
            {
                StopCoroutine("Display_SearchResult");
                StartCoroutine("Display_SearchResult");
            }
            else if (GuildViewMode == EGuildViewMode.RecommendResult)
            {
                StopCoroutine("Display_RecommendResult");
                StartCoroutine("Display_RecommendResult");
            }
        }

        protected void Display_GuildInfo(GuildInfo guildInfo)
        {
            if (guildInfo == null)
                return;

            Transform guildDetailTransform = transform.Find("View/Anchor_Center/Guild_Detail");

            guildDetailTransform.Find("Guild_Name").GetComponent<UILabel>().text = string.Format("{0}", guildInfo.GuildName);

            GuildMemberInfo guildMemberInfo = null;
            // The loop scans the whole list and keeps the last member whose AccountUID equals
            // LeaderAccountUID.
            for (int i = 0; i < guildInfo.MemberList.Count; i++)
            {
                if (guildInfo.MemberList[i].AccountUID == guildInfo.LeaderAccountUID)
                {
                    guildMemberInfo = guildInfo.MemberList[i];
                }
            }
            // The guild name is already written at this point. A missing leader leaves the emblem,
            // grade, rank, captain, points, member labels and buttons as they were.
            if (guildMemberInfo == null)
            {
                Debug.Log("뭐? 길드장이 멤버 목록에 없다고?!!?!?!?!?!?!?!??!");
                return;
            }

            guildDetailTransform.Find("Guild_Emblem").GetComponent<UISprite>().spriteName = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetRecord(guildInfo.EmblemIndex).ItemIcon;

            guildDetailTransform.Find("Guild_Grade/Value").GetComponent<UILabel>().text = string.Format("{0}", SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(guildInfo.GuildPoint).TID);
            // Ranking is zero-based. For example, Ranking 0 is shown as 1 and Ranking 4 as 5,
            // while -1 or any lower value is shown as 999.
            guildDetailTransform.Find("Guild_Rank").GetComponent<UILabel>().text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildBase_Rank"), guildInfo.Ranking > -1 ? guildInfo.Ranking + 1 : 999);
            guildDetailTransform.Find("Guild_Captain/Value").GetComponent<UILabel>().text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildBase_Captain"), guildMemberInfo.Nickname, guildMemberInfo.Level);
            // N0 adds digit grouping with no decimals, so 1234567 is shown as 1,234,567 under a
            // culture that uses comma separators.
            guildDetailTransform.Find("Guild_GP/Value").GetComponent<UILabel>().text = string.Format("{0:N0}", guildInfo.GuildPoint);
            guildDetailTransform.Find("Guild_Member/Value").GetComponent<UILabel>().text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildBase_Member"), guildInfo.MemberList.Count);

            // The button sets are: with no guild, Join and Member. For the leader of the shown
            // guild, Admin only. For a member of the shown guild, Leave and Member. For someone in
            // another guild, Member only.
            if (KGlobalData.Ins.HasGuildInfo == false)
            {
                SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Guild_Leave", false);
                SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_GuildAdmin", false);
                SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Join", true);
                SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Member", true);
            }
            else
            {
                if (KGlobalData.Ins.IsMyGuild(guildInfo.GuildName))
                {
                    if(KGlobalData.Ins.IsGuildLeader)
                    {
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Guild_Leave", false);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_GuildAdmin", true);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Join", false);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Member", false);
                    }
                    else
                    {
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Guild_Leave", true);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_GuildAdmin", false);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Join", false);
                        SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Member", true);
                    }
                }
                else
                {
                    SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Guild_Leave", false);
                    SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_GuildAdmin", false);
                    SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Join", false);
                    SetChildEnable("View/Anchor_Center/Guild_Detail/Btn_Member", true);
                }

            }
        }
        #endregion
    }
}
