/*
 * Friend search dialog. Each time it is enabled it lists KGlobalData's recommended players. A
 * search of 3 to 20 characters sends SearchFriendReq to the server, and an empty search returns to
 * the recommended list. Searching records which of the two global lists Display_FriendList should
 * redraw. Response_SearchFriend rebuilds every row and marks each player as already a friend,
 * pending, or open to a request; pressing a row's request button removes that row at once and
 * sends RequestFriendReq.
 */
using Net;
using Nettention.Proud;
using Shared;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIFriendSearchPopup : UIDialog
    {
        /// <summary>
        /// True only after a search request was sent. The empty-input path sets it back to false.
        /// </summary>
        public bool Searching { get; private set; }
        public UIInput Input { get; private set; }

        #region overrides
        protected override void OnCreate()
        {
            base.OnCreate();

            Searching = false;

            UIUtils.AttachBackBoxCollider(this.gameObject);

            SetChildButtonMessage("View/Anchor_Center/Back_Btn", "OnClickBack");
            SetChildButtonMessage("View/Anchor_Center/Cancel_Btn", "OnClickClose");
            SetChildButtonMessage("View/Anchor_Center/Search_Btn", "OnClickSearch");

            // Looked up once; OnClickSearch reads its value on every press.
            Input = transform.FindChild("View/Anchor_Center/Input").GetComponent<UIInput>() as UIInput;
        }

        /// <summary>
        /// Runs each time the dialog becomes active, so the recommended list is redrawn whenever it
        /// reopens.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            Response_SearchFriend(KGlobalData.Ins.RecommendFriendList);
        }
        #endregion

        #region event handler
        protected void OnClickBack()
        {
            CUIHomeManager.Ins.OpenFriendMainPopup();
            OnClickClose();
        }

        public override void OnBackKey()
        {
            OnClickBack(); // 뒤로가기 시도하면 돌아가기
        }

        protected void OnClickClose()
        {
            CUIHomeManager.Ins.CloseFriendSearchPopup();
        }

        protected void OnClickSearch()
        {
            // 검색 요청

            // 초기화되면, 다시 추천 리스트 표시
            if (string.IsNullOrEmpty(Input.value))
            {
                Response_SearchFriend(KGlobalData.Ins.RecommendFriendList);
                Searching = false;
            }
            else
            {
                // Both bounds are inclusive: 2 characters is rejected with a toast, 3 and 20 are
                // sent, and 21 is rejected. A rejected search leaves Searching at its old value.
                if (Input.value.Length < 3 || Input.value.Length > 20)
                {
					UIToast.Show(KLangManager.Ins.GetData("Client_UI_InputLengthIsShort")); // UI 닉네임 검색 에러
					return;
                }
                Searching = true;
                GameServerEvent.Ins.Proxy.SearchFriendReq(HostID.HostID_Server, RmiContext.ReliableSend, Input.value);
            }
        }

        /// <summary>
        /// The row disappears before any reply, and its accountUID is read afterwards for the
        /// request.
        /// </summary>
        protected void OnClickFriendReqeust(GameObject clickedObject)
        {
            UIFriendSearchPopupItem Item = clickedObject.GetComponentInParent<UIFriendSearchPopupItem>();

            StartCoroutine(this.DoDestroyItem(Item, GetComponentInChildren<UIGrid>()));
            
            // 즉시 리스트 갱신과 Ui갱신을 한다.
            GameServerEvent.Ins.Proxy.RequestFriendReq(HostID.HostID_Server, RmiContext.ReliableSend, Item.accountUID);
        }
        #endregion

        #region methods

        public void Display_FriendList()
        {
            if (Searching)
                Response_SearchFriend(KGlobalData.Ins.SearchedFriendList);
            else
                Response_SearchFriend(KGlobalData.Ins.RecommendFriendList);
        }

        public void Response_SearchFriend(List<FriendData> friendList)
        {
            // Old rows are cleared before the null check, so a null list leaves the dialog empty.
            DestroyItems("SearchFriendList", true);

            UIGrid grid = GetComponentInChildren<UIGrid>();

            if (friendList != null)
            {
                for (int i = 0; i < friendList.Count; ++i)
                {
                    FriendData Friend = friendList[i];

                    var item = UIBaseItemEx.CreateUIItem<UIFriendSearchPopupItem>("UI/IxroLia/Friend/FriendSearchPopupItem", this, grid.transform);

                    item.latelyConnTime = Friend.LatelyConnTime;
                    item.accountUID = Friend.CharInfo.AccountUID;
                    item.profile = string.Format(KLangManager.Ins.GetData("Client_UI_Profile"), Friend.CharInfo.Level, Friend.CharInfo.Nickname);

                    RecPetTable petRecord = SingletonSD<PetTable, System.Int32, RecPetTable>.Ins.GetRecord(Friend.CharInfo.PetTID);

                    if (petRecord == null)
                    {
                        Debug.LogError("PetTID가 잘못되었다.");
                    }


                    RecPcBaseTable pcBaseTablRecord = SingletonSD<PcBaseTable, System.Int32, RecPcBaseTable>.Ins.GetRecord(Friend.CharInfo.JobClass);

                    if (pcBaseTablRecord == null)
                    {
                        Debug.LogError("Class가 잘못되었다.");
                    }

                    // Each icon is set only when its table record was found.
                    if (petRecord != null)
                        item.petIcon = string.Concat(petRecord.PetIcon, "_default");
                    if (pcBaseTablRecord != null)
                        item.playerIcon = pcBaseTablRecord.FaceIcon;

                    // Existing friends take precedence: a player who is both a friend and in
                    // MyRequestFriendAccountIDList is shown as Friend.
                    if (KGlobalData.Ins.FindFriend(Friend.CharInfo.AccountUID) != null) // 리스트에 계정이 등록되어 있다면,
                    {
                        item.SetItemType(ESearchPopupItemType.Friend); // 이미 친구
                    }
                    else if (KGlobalData.Ins.MyRequestFriendAccountIDList.Contains(Friend.CharInfo.AccountUID)) // 등록시도한 목록에 있다면
                    {
                        item.SetItemType(ESearchPopupItemType.Pending); // 내가 요청한다.
                    }
                    else
                    {
                        item.SetItemType(ESearchPopupItemType.Request); // 타의에 의해 들어왔고, 요청하지 않았다면
                    }

                    AddItem("SearchFriendList", item);
                }

                StartCoroutine(DoGridReposition(grid));
            }
        }
        #endregion
    }   
}
