/*
 * One row of the guild member list. SetItemData stores the owning screen and the member, then
 * fills the last-join time, the guild emblem, the name and level text, and the class and pet icons
 * from their tables. The friend button forwards this row to the owning UIGuildDetail.
 */
using UnityEngine;

using static KMessageBox;
using Shared;

namespace LANLETEC
{
    public class UIGuildDetailItem : UIBaseItemEx
    {
        public UIGuildDetailItem() { }

        /// <summary>
        /// 참조
        /// </summary>
        public UIGuildDetail GuildDetail { get; private set; }

        public GuildMemberInfo GuildMemberInfo { get; private set; }

        #region << Event Callback >>

        protected void OnClickGuildFirend()
        {
            // SendMessage calls the owner's OnClickGuildFirend by name with this row, so
            // SetItemData must have run first to set GuildDetail.
            GuildDetail.SendMessage("OnClickGuildFirend", this);
        }

        #endregion

        #region << Set Data >>

        /// <summary>
        /// 아이템정보를 연계 UI 를 구동시킨다.
        /// </summary>
        public void SetItemData(UIGuildDetail guildDetail, GuildMemberInfo guildMemberInfo, int Emblem)
        {
            GuildDetail = guildDetail;
            GuildMemberInfo = guildMemberInfo;
            string ItemIcon = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetRecord(Emblem).ItemIcon;

            // Online members hide the last-join label. Offline members show the parsed
            // LatelyConnTime.
            if (GuildMemberInfo.IsOnline)
            {
                SetChildEnable("Last_JoinTime", false);
            }
            else
            {
                SetChildEnable("Last_JoinTime", true);
                SetChildLabel("Last_JoinTime", UIFriendListPopup.ParseLatelyConnTime(GuildMemberInfo.LatelyConnTime));
            }

            SetChildSpriteName("Guild_Emblem", ItemIcon);
            SetChildLabel("NameLevel", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), GuildMemberInfo.Level, GuildMemberInfo.Nickname));

            // A missing pet or class record only logs an error. The method goes on and leaves that
            // icon unchanged.
            RecPetTable recPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(GuildMemberInfo.PetTID);
            if (recPet == null)
            {
                Debug.LogError("PetTID가 잘못되었다.");
            }

			RecPcBaseTable recPcBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(GuildMemberInfo.Class);
            if (recPcBase == null)
            {
                Debug.LogError("Class가 잘못되었다.");
            }

            if (recPcBase != null)
                SetChildSpriteName("Player/Icon", recPcBase.FaceIcon);
            if (recPet != null)
                SetChildSpriteName("Pet/Icon", recPet.PetIcon);
        }

        #endregion
    }
}
