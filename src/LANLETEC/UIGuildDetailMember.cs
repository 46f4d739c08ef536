/*
 * Shows the Member tab: a grid with one row per member of the selected guild, plus an online/total
 * count. OnEnable works out the viewer's permission the same way the Info tab does and calls
 * DisplayUI. DisplayUI loads the row prefab from an asset bundle, removes earlier rows stored
 * under the MEMBER key and builds new ones through CreateMemberItem. Row buttons send their clicks
 * back to this panel, whose handlers find the row's UIGuildDetailMemberItem and send a friend,
 * kick-out or leader-change request; the last two wait for a yes/no box. Ins is set on enable and
 * cleared on disable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIGuildDetailMember : UIBaseRootEx
    {
        public static UIGuildDetailMember Ins { get; private set; }

        /// <summary>
        /// Rebuilds the list through OnEnable, but only when an instance exists and its object is
        /// active.
        /// </summary>
        public static void Repaint()
        {
            if (null != Ins)
            {
                if (Ins.gameObject.activeSelf) Ins.OnEnable();
            }
        }

        protected override void OnCreate()
        {
            base.OnCreate();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Ins = this;

            // With no selected guild, a message box is shown and the count label reads 0/0; rows
            // from an earlier display are not removed.
            if (null == KGlobalData.Ins.LastSelectedGuildInfo)
            {
                KMessageBoxUI.ins.Show("길드정보를 불러올 수 없습니다.");
                DisplayUI(null, EGuildDetailInfoPermission.None);
                return;
            }
            else if (KGlobalData.Ins.LastSelectedGuildInfo.LeaderAccountUID == KGlobalData.Ins.MyUserData.AccountUID)
            {
                DisplayUI(KGlobalData.Ins.LastSelectedGuildInfo, EGuildDetailInfoPermission.Master);
            }
            else if (KGlobalData.Ins.IsMyGuild(KGlobalData.Ins.LastSelectedGuildInfo.GuildName))
            {
                DisplayUI(KGlobalData.Ins.LastSelectedGuildInfo, EGuildDetailInfoPermission.Member);
            }
            else
            {
                DisplayUI(KGlobalData.Ins.LastSelectedGuildInfo, EGuildDetailInfoPermission.Guest);
            }
        }

        protected void OnDisable()
        {
            Ins = null;
        }

        private void DisplayUI(Shared.GuildInfo GuildInfo, EGuildDetailInfoPermission GuildDetailInfoPermission)
        {
            int OnlineMemberCount = 0;
            int MemberCount = 0;

            if (null != GuildInfo)
            {
                OnlineMemberCount = FindOnlineMemberCount(GuildInfo);
                MemberCount = GuildInfo.MemberList.Count;

                // The row prefab is loaded on every redraw and passed to CreateMemberItem for each
                // row.
                Object ResGuildMemberItem = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildMemberItem", false, ".txt");

                UIGrid GuildMemberGrid = GetComponent<UIGrid>("List/ScrollView/Grid");

                // Old rows are removed and new ones built only when the guild has members; with an
                // empty list the previous rows stay.
                if (GuildInfo.MemberList.Count > 0)
                {
                    StartCoroutine(DoDestroyItems("MEMBER", GuildMemberGrid));
                    for (int i = 0; i < GuildInfo.MemberList.Count; ++i)
                    {
                        CreateMemberItem(ResGuildMemberItem, GuildMemberGrid, GuildInfo, GuildInfo.MemberList[i]);
                    }
                }
            }

            // Example: 12 members with 3 online shows 3/12.
            SetChildLabel("OnlineMember", string.Format("{0}/{1}", OnlineMemberCount, MemberCount));
        }

        private void OnClickChangeMaster(GameObject ItemObj)
        {
            // The clicked object is a button inside a row, so the row component is looked up on it
            // or its parents. A click from anything without one is ignored.
            UIGuildDetailMemberItem Item = ItemObj.GetComponentInParent<UIGuildDetailMemberItem>();
            if (null == Item) return;

            // The localized confirm text is a format string that receives the member's nickname.
            string strTemp = string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_ConfirmMandateGuildLeader"), Item.GuildMemberInfo.Nickname);

            KMessageBoxUI.ins.ShowYesNo(strTemp, (bool OK) =>
            {
                if (OK)
                {
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeGuildLeaderReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Item.GuildMemberInfo.AccountUID);
                }
            });
        }

        void OnClickGuildMemberRequestFriend(GameObject ItemObj)
        {
            UIGuildDetailMemberItem Item = ItemObj.GetComponentInParent<UIGuildDetailMemberItem>();
            if (null == Item) return;

            // The friend request is sent at once, with no confirm box.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RequestFriendReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Item.GuildMemberInfo.AccountUID);
        }

        void OnClickGuildMemberExile(GameObject ItemObj)
        {
            UIGuildDetailMemberItem Item = ItemObj.GetComponentInParent<UIGuildDetailMemberItem>();
            if (null == Item) return;

            string strTemp = string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_ConfirmKickOutGuildMember"), Item.GuildMemberInfo.Nickname);
            KMessageBoxUI.ins.ShowYesNo(strTemp, (bool OK) =>
            {
                if (OK)
                {
                    // The stub's KickOutGuildMemberRet callback is pointed at the server event
                    // object's handler before the request goes out, so the reply is routed there.
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.KickOutGuildMemberRet = Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.KickOutGuildMemberRet;
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.KickOutGuildMemberReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, Item.GuildMemberInfo.AccountUID);
                }
            });
        }

        private void CreateMemberItem(Object ResObj, UIGrid Grid, Shared.GuildInfo GuildInfo, Shared.GuildMemberInfo GuildMemberInfo)
        {
            // The row is created under the grid's transform and stored at the end under the MEMBER
            // key, the key DisplayUI uses to remove old rows.
            UIGuildDetailMemberItem SearchUserItem = UIBaseItemEx.CreateUIItem<UIGuildDetailMemberItem>(ResObj, this, Grid.transform);

            SearchUserItem.SetData(GuildInfo, GuildMemberInfo);
            // Passing this panel's gameObject makes row buttons message this panel, where the
            // click handlers are.
            SearchUserItem.SetChildButtonMessage(gameObject, "GuildFriend_Btn", "OnClickGuildMemberRequestFriend");
            SearchUserItem.SetChildButtonMessage(gameObject, "GuildExile_Btn", "OnClickGuildMemberExile");
            SearchUserItem.SetChildButtonMessage(gameObject, "GiveMaster_Btn", "OnClickChangeMaster");

            // SetItemType runs after SetData and overrides its GuildFriend_Btn state. The viewer's
            // own row and existing friends hide the friend buttons, a member already in
            // MyRequestFriendAccountIDList shows Pending, and anyone else gets the request button.
            if (KGlobalData.Ins.MyUserData.AccountUID == GuildMemberInfo.AccountUID)
            {
                SearchUserItem.SetItemType(ESearchPopupItemType.Friend);
            }
            else
            {
                if (null != KGlobalData.Ins.FindFriend(GuildMemberInfo.AccountUID))
                {
                    SearchUserItem.SetItemType(ESearchPopupItemType.Friend);
                }
                else if (KGlobalData.Ins.MyRequestFriendAccountIDList.Contains(GuildMemberInfo.AccountUID))
                {
                    SearchUserItem.SetItemType(ESearchPopupItemType.Pending);
                }
                else
                {
                    SearchUserItem.SetItemType(ESearchPopupItemType.Request);
                }
            }

            AddItem("MEMBER", SearchUserItem);
        }

        private int FindOnlineMemberCount(Shared.GuildInfo GuildInfo)
        {
            // Counts members whose IsOnline flag is set; an empty list gives 0.
            int OnlineMemberCount = 0;

            for (int i = 0; i < GuildInfo.MemberList.Count; ++i)
            {
                if (GuildInfo.MemberList[i].IsOnline)
                    ++OnlineMemberCount;
            }
            return OnlineMemberCount;
        }
    }
}
