/*
 * Guild member-list screen built on UIGuildBase. On enable it shows the member count and the guild
 * header for KGlobalData.LastSelectedGuildInfo. The base OnEnable has already reset the mode to
 * NormalResult and started Display_NormalResult, which lists every member of that guild. Searching
 * filters members by nickname into a private list, switches to SearchResult and redraws through
 * DisplayUI. Cancelling returns to the full list. Each row's friend button forwards to the row,
 * which sends the row back here so a friend request can be sent for that member.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using static KMessageBox;
using Shared;
using GameC2S;

namespace LANLETEC
{
    public class UIGuildDetail : UIGuildBase
    {
        /// <summary>
        /// Holds the last search's matches. It is rebuilt on every search and read only by
        /// Display_SearchResult.
        /// </summary>
        private List<GuildMemberInfo> SearchedGuildMemberList;

        public UIGuildDetail() { }

        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Center/GuildMemberSearch_Btn", "OnClickGuildMemberSearch");
            SetChildButtonMessage("View/Anchor_Center/GuildMemberSearchCancel_Btn", "OnClickGuildMemberSearchCancel");

            SearchedGuildMemberList = new List<GuildMemberInfo>();
        }



        protected override void OnEnable()
        {
            base.OnEnable();

            // The count label is given two arguments: the member count and the constant 100.
            if (KGlobalData.Ins.LastSelectedGuildInfo != null)
            {
                SetChildLabel("View/Anchor_Center/GuildMember_Count",
                string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildDetail_GuildMember_Count"), KGlobalData.Ins.LastSelectedGuildInfo.MemberList.Count, 100));

                Display_GuildInfo(KGlobalData.Ins.LastSelectedGuildInfo);
            }
        }

        #region << Event Callback >>

        /// <summary>
        /// The filter uses string.Contains, which is ordinal and case-sensitive. An empty keyword
        /// matches every member, so an empty search lists the whole guild.
        /// </summary>
        protected void OnClickGuildMemberSearch()
        {
            if (KGlobalData.Ins.LastSelectedGuildInfo == null) return;

            GuildViewMode = EGuildViewMode.SearchResult;

            UIInput input = GetComponentInChildren<UIInput>();
            string keyword = input.value;
            SearchedGuildMemberList.Clear();
            for (int i = 0; i < KGlobalData.Ins.LastSelectedGuildInfo.MemberList.Count; i++)
            {
                GuildMemberInfo member = KGlobalData.Ins.LastSelectedGuildInfo.MemberList[i];
                if (member.Nickname.Contains(keyword))
                {
                    SearchedGuildMemberList.Add(member);
                }
            }

            DisplayUI();
        }

        /// <summary>
        /// The input is always cleared, but the list is redrawn only when a search result is
        /// showing.
        /// </summary>
        protected void OnClickGuildMemberSearchCancel()
        {
            UIInput input = GetComponentInChildren<UIInput>();
            input.value = string.Empty;

            if (GuildViewMode == EGuildViewMode.SearchResult)
            {
                GuildViewMode = EGuildViewMode.NormalResult;
                DisplayUI();
            }
        }

        /// <summary>
        /// 길드원 목록의 아이템을 클릭하였다.
        /// </summary>
        /// <param name="clickedObject"></param>
        protected void OnClickGuildDetailItem(GameObject clickedObject)
        {
            UIGuildDetailItem item = clickedObject.GetComponentInParent<UIGuildDetailItem>();
        }

        /// <summary>
        /// Invoked by UIGuildDetailItem through SendMessage with the row itself as the argument.
        /// The request targets that row member's AccountUID.
        /// </summary>
        protected void OnClickGuildFirend(UIGuildDetailItem item)
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RequestFriendReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, item.GuildMemberInfo.AccountUID);
        }

        #endregion

        #region << Display >>

        /// <summary>
        /// Stops without drawing when no guild is selected. In that case the rows from the previous
        /// draw stay on screen.
        /// </summary>
        private IEnumerator Display_NormalResult()
        {
            if (KGlobalData.Ins.LastSelectedGuildInfo == null)
                yield break;

            Object resObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/GuildEx/GuildDetailItem", false);

            // Old rows under the GUILDLIST key are removed first. The coroutine then waits one
            // frame before creating and laying out the new ones.
            DestroyItems("GUILDLIST", true);

            yield return null;

            UIGrid Grid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

            for (int i = 0; i < KGlobalData.Ins.LastSelectedGuildInfo.MemberList.Count; ++i)
            {
                GuildMemberInfo GuildMemberInfo = KGlobalData.Ins.LastSelectedGuildInfo.MemberList[i];

                GameObject itemObj = (GameObject)GameObject.Instantiate(resObj);
                // Rows are named by their index in the member list, not by account.
                itemObj.name = i.ToString();
                itemObj.transform.parent = Grid.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localEulerAngles = Vector3.zero;

                UIGuildDetailItem item = itemObj.GetComponent<UIGuildDetailItem>();
                item.SetItemData(this, GuildMemberInfo, KGlobalData.Ins.LastSelectedGuildInfo.EmblemIndex);
                item.SetChildButtonMessage(gameObject, "OnClickGuildDetailItem");
                // The friend button calls the row's own OnClickGuildFirend, which forwards the row
                // back to this screen.
                item.SetChildButtonMessage("Btn_GuildFriend", "OnClickGuildFirend");

                AddItem("GUILDLIST", item);
            }

            // 자동 정렬 기능을 호출한다.
            Grid.Reposition();
        }

        /// <summary>
        /// Works like Display_NormalResult but iterates SearchedGuildMemberList. It still takes the
        /// row emblem from LastSelectedGuildInfo, which OnClickGuildMemberSearch requires to be
        /// non-null before it switches to this mode.
        /// </summary>
        private IEnumerator Display_SearchResult()
        {
            Object resObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/GuildEx/GuildDetailItem", false);

            DestroyItems("GUILDLIST", true);

            yield return null;

            UIGrid Grid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();

            for (int i = 0; i < SearchedGuildMemberList.Count; ++i)
            {
                GuildMemberInfo GuildMemberInfo = SearchedGuildMemberList[i];

                GameObject itemObj = (GameObject)GameObject.Instantiate(resObj);
                itemObj.name = i.ToString();
                itemObj.transform.parent = Grid.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localEulerAngles = Vector3.zero;

                UIGuildDetailItem item = itemObj.GetComponent<UIGuildDetailItem>();
                item.SetItemData(this, GuildMemberInfo, KGlobalData.Ins.LastSelectedGuildInfo.EmblemIndex);
                item.SetChildButtonMessage(gameObject, "OnClickGuildDetailItem");
                item.SetChildButtonMessage("Btn_GuildFriend", "OnClickGuildFirend");

                AddItem("GUILDLIST", item);
            }

            // 자동 정렬 기능을 호출한다.
            Grid.Reposition();
        }

        #endregion
    }
}
