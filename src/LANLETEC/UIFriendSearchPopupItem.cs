/*
 * Fills one row of a friend-search result list. The owner sets the profile text, the player and
 * pet icons and the last-connection time through write-only properties, and chooses which action
 * button shows through SetItemType. A click on the request button is routed to a handler on the
 * parent object, not on this row.
 */
using static KMessageBox;
using UnityEngine;
using GameC2S;

namespace LANLETEC
{
    public class UIFriendSearchPopupItem : UIBaseItemEx
    {

        public UIFriendSearchPopupItem()
        {

        }

        /// <summary>
        /// The request button is wired to the object held in parent, so the click handler named
        /// here must exist on that parent and not on this row.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            //요청 버튼 컴포넌트에 UIEventListener와 이벤트 함수 명을 한번에 추가하기 위한 함수
            SetChildButtonMessage(parent.gameObject, "Request_Btn", "OnClickFriendReqeust");
        }

        

        /// <summary>
        /// Friend hides both buttons and Pending shows only the pending button. Any other enum
        /// value falls through to showing only the request button.
        /// </summary>
        public void SetItemType(ESearchPopupItemType SearchPopupItemType)
        {
            if (SearchPopupItemType == ESearchPopupItemType.Friend)
            {
                SetChildEnable("Pending_Btn", false);
                SetChildEnable("Request_Btn", false);
            }
            else if (SearchPopupItemType == ESearchPopupItemType.Pending)
            {
                SetChildEnable("Pending_Btn", true);
                SetChildEnable("Request_Btn", false);
            }
            else
            {
                SetChildEnable("Pending_Btn", false);
                SetChildEnable("Request_Btn", true);
            }
        }
        public string profile
        {
            set
            {
                SetChildLabel("Profile/Profile_Text", value);
            }
        }

        public string playerIcon
        {
            set
            {
                SetChildSpriteName("Profile/Player/Icon", value);
            }
        }
        public string petIcon
        {
            set
            {
                SetChildSpriteName("Profile/Pet/Icon", value);
            }
        }

        public long latelyConnTime
        {
            set
            {
                //초단위로 값을 받아온다.
                string result = UIFriendListPopup.ParseLatelyConnTime(value);

                // ParseLatelyConnTime can return null or empty for some inputs. In that case the
                // label is hidden instead of being shown with a blank value.
                if (string.IsNullOrEmpty(result) == false)
                {
                    SetChildEnable("Last_Text", true);
                    SetChildLabel("Last_Text", result);
                }
                else
                {
                    SetChildEnable("Last_Text", false);
                }
            }
        }

        public int accountUID { get; set; }
    }
}
