/*
 * One row of the guild member list: it keeps the member it shows and sets its buttons, labels and
 * icons from that member, the guild leader and the viewer's friend list. The parent panel calls
 * SetData first and SetItemType second, so the friend-button state from SetItemType is the one
 * that remains.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGuildDetailMemberItem : UIBaseItemEx
    {
        public Shared.GuildMemberInfo GuildMemberInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Friend hides both buttons, Pending shows only the pending marker, and any other value
        /// shows only the friend request button.
        /// </summary>
        public void SetItemType(ESearchPopupItemType SearchPopupItemType)
        {
            if (SearchPopupItemType == ESearchPopupItemType.Friend)
            {
                SetChildEnable("Pending_Btn", false);
                SetChildEnable("GuildFriend_Btn", false);
            }
            else if(SearchPopupItemType == ESearchPopupItemType.Pending)
            {
                SetChildEnable("Pending_Btn", true);
                SetChildEnable("GuildFriend_Btn", false);
            }
            else
            {
                SetChildEnable("Pending_Btn", false);
                SetChildEnable("GuildFriend_Btn", true);
            }
        }

        public void SetData(Shared.GuildInfo GuildInfo, Shared.GuildMemberInfo MemberInfo)
        {
            GuildMemberInfo = MemberInfo;

            // The kick-out and give-leader buttons appear only when the viewer leads the guild and
            // this row is someone else.
            bool isMaster = (GuildInfo.LeaderAccountUID == KGlobalData.Ins.MyUserData.AccountUID);
            bool isMySelf = (GuildMemberInfo.AccountUID == KGlobalData.Ins.MyUserData.AccountUID);
            bool isMasterPlayer = (GuildInfo.LeaderAccountUID == GuildMemberInfo.AccountUID);
            bool isFriend = (null != KGlobalData.Ins.FindFriend(GuildMemberInfo.AccountUID));
            string nickname = GuildMemberInfo.Nickname;
            int level = GuildMemberInfo.Level;

            SetChildEnable("GuildExile_Btn", (!isMySelf && isMaster));
            SetChildEnable("GiveMaster_Btn", (!isMySelf && isMaster));
            SetChildEnable("GuildFriend_Btn", (!isMySelf && !isFriend));
            // The last-connect time is shown only for members who are offline.
            SetChildEnable("Last_JoinTime", (!GuildMemberInfo.IsOnline));

            SetChildLabel("Last_JoinTime", UIFriendListPopup.ParseLatelyConnTime(GuildMemberInfo.LatelyConnTime));
            SetChildEnable("Master", isMasterPlayer);
            SetChildLabel("name", nickname);
            SetChildLabel("Level", string.Format("{0}", level));
            SetChildLabel("gp", string.Format("{0:N0}", GuildMemberInfo.GuildContributePoint));

            RecPcBaseTable pcRec = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(GuildMemberInfo.Class);
            // Class and pet icons are set only when the table has a record; otherwise that sprite
            // is left unchanged.
            if (pcRec != null)
                SetChildSpriteName("Player/Icon", pcRec.FaceIcon);

            RecPetTable PetRec = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(GuildMemberInfo.PetTID);
            if (PetRec != null)
                SetChildSpriteName("Pet/Icon", string.Format("{0}_default", PetRec.PetIcon));
        }
    }
}
