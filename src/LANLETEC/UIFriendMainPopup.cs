/*
 * Hub dialog of the friend feature. Each of its four navigation buttons opens another friend popup
 * and then closes this one, while cancel and the back key just close it. On creation it shows the
 * New badge on the friend list button from the account's AcceptFriendNewIcon flag, which the list
 * popup clears when it initializes. It shows the badge on the request list button whenever
 * RequestFriendList holds any entry.
 */
using System;

namespace LANLETEC
{
    public class UIFriendMainPopup : UIDialog
    {
        #region overrides
        protected override void OnCreate()
        {
			base.OnCreate();

			UIUtils.AttachBackBoxCollider(this.gameObject, false, true);

            SetChildButtonMessage("View/Anchor_Center/Cancel_Btn", "OnClickClose");
            SetChildButtonMessage("View/Anchor_Center/FriendList_Btn", "OnClickFriendList");
            SetChildButtonMessage("View/Anchor_Center/Search_Btn", "OnClickSearch");
            SetChildButtonMessage("View/Anchor_Center/InviteList_Btn", "OnClickInviteList");
            SetChildButtonMessage("View/Anchor_Center/SNS_Btn", "OnClickSNS");

            // 친구 리스트 갱신 알림 뉴 아이콘 점검
            var UserData = KGlobalData.Ins; // data
            var LocalData = Singleton<LocalDataManager>.Ins; // data


            var AccountLocalDataClass = LocalData.FindAndNew(UserData.GetUserLocalID()); // data
            var CharacterLocalDataClass = AccountLocalDataClass.FindAndNew(UserData.GetUserLocalCharacterID()); // data
            Boolean isActiveAcceptFriendNewIcon = AccountLocalDataClass.AcceptFriendNewIcon;

            // SetChildEnable returns the badge object. Both tweens follow its visibility so a
            // hidden badge does not keep animating.
            var AcceptFriendNewIconObject = SetChildEnable("View/Anchor_Center/FriendList_Btn/New", isActiveAcceptFriendNewIcon);
            AcceptFriendNewIconObject.GetComponent<TweenScale>().enabled
                = AcceptFriendNewIconObject.GetComponent<TweenRotation>().enabled
                = isActiveAcceptFriendNewIcon;

            // 친구요청 리스트 갱신 알림 뉴 아이콘 점검
            Boolean isActiveRequestFriendNewIcon = (KGlobalData.Ins.RequestFriendList != null
                && KGlobalData.Ins.RequestFriendList.Count > 0);
            // A null request list counts as empty and hides the badge.
            var RequestFriendNewIconObject = SetChildEnable("View/Anchor_Center/InviteList_Btn/New", isActiveRequestFriendNewIcon);
            RequestFriendNewIconObject.GetComponent<TweenScale>().enabled
                = RequestFriendNewIconObject.GetComponent<TweenRotation>().enabled
                = isActiveRequestFriendNewIcon;
		}

        #endregion

        #region event handler
        protected void OnClickClose()
        {
            CUIHomeManager.Ins.CloseFriendMainPopup();
        }

        public override void OnBackKey()
        {
            OnClickClose();
        }

        /// <summary>
        /// Opens the list in DEFAULT mode, passing null for the other three arguments.
        /// </summary>
        protected void OnClickFriendList()
        {
			CUIHomeManager.OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.DEFAULT, null, null, null); // 친구 리스트 팝업 (하트 보내기)
            OnClickClose();
        }

        protected void OnClickSearch()
        {
            CUIHomeManager.Ins.OpenFriendSearchPopup(); // 추가 리스트 팝업
			OnClickClose();
        }

        protected void OnClickInviteList()
        {
			CUIHomeManager.Ins.OpenFriendInviteListPopup(); // 요청 리스트 팝업
			OnClickClose();
        }

        protected void OnClickSNS()
        {
			CUIHomeManager.Ins.OpenFriendSNSPopup(); // SNS 항목 리스트 팝업
			OnClickClose();
        }
        #endregion
    }
}
