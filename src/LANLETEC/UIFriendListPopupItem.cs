/*
 * Renders one row of the friend list popup. OnInitialize routes each row button's click to the
 * handler of that name on the parent popup, and it shows only the child group matching
 * FRIENDLISTPOPUPTYPE; NONE hides all four groups. The property setters write straight into the
 * row's labels and sprites. isOnline is read back from the Online indicator's active state, which
 * the latelyConnTime setter checks. accountUID and NickName are plain values that the popup's
 * handlers read when a button is clicked.
 */
using System;
using UnityEngine;

namespace LANLETEC
{
    public class UIFriendListPopupItem : UIBaseItemEx
    {
        public EFRIENDLISTPOPUPTYPE FRIENDLISTPOPUPTYPE { get; set; }
        public EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE { get; set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The message target is the parent popup, not this row. The popup finds the row again
            // from the clicked button.
            SetChildButtonMessage(parent.gameObject, "Default/Delete_Btn", "OnClickDelete");
            SetChildButtonMessage(parent.gameObject, "Default/Send_Btn", "OnClickPointSend");
            SetChildButtonMessage(parent.gameObject, "Invite/Invite_Btn", "OnClickInvite");
            SetChildButtonMessage(parent.gameObject, "Shop/PresentSend_Btn", "OnClickPresentSend");
            SetChildButtonMessage(parent.gameObject, "ChatReceiver/Send_Btn", "OnClickChatReceiverSend");

            // A mode outside these five cases leaves every group as the prefab set it.
            switch (FRIENDLISTPOPUPTYPE)
            {
                case EFRIENDLISTPOPUPTYPE.NONE:
                    SetChildEnable("Default", false);
                    SetChildEnable("Invite", false);
                    SetChildEnable("Shop", false);
                    SetChildEnable("ChatReceiver", false);
                    break;
                case EFRIENDLISTPOPUPTYPE.DEFAULT:
                    SetChildEnable("Default", true);
                    SetChildEnable("Invite", false);
                    SetChildEnable("Shop", false);
                    SetChildEnable("ChatReceiver", false);
                    break;
                case EFRIENDLISTPOPUPTYPE.INVITE:
                    SetChildEnable("Default", false);
                    SetChildEnable("Invite", true);
                    SetChildEnable("Shop", false);
                    SetChildEnable("ChatReceiver", false);
                    break;
                case EFRIENDLISTPOPUPTYPE.SHOP:
                    SetChildEnable("Default", false);
                    SetChildEnable("Invite", false);
                    SetChildEnable("Shop", true);
                    SetChildEnable("ChatReceiver", false);
                    break;
                case EFRIENDLISTPOPUPTYPE.CHATRECEIVER:
                    SetChildEnable("Default", false);
                    SetChildEnable("Invite", false);
                    SetChildEnable("Shop", false);
                    SetChildEnable("ChatReceiver", true);
                    break;
            }
        }

        /// <summary>
        /// Only DEFAULT rows carry the send-heart button, so other modes ignore the call.
        /// </summary>
        public void SetShowFriendShipButton(Boolean Enable)
        {
            if (FRIENDLISTPOPUPTYPE == EFRIENDLISTPOPUPTYPE.DEFAULT)
                SetChildImageButtonEnable("Default/Send_Btn", Enable);
        }

        public String profile
        {
            set { SetChildLabel("Profile/Profile_Text", value); }
        }

        public String playerIcon
        {
            set { SetChildSpriteName("Profile/Player/Icon", value); }
        }

        public String petIcon
        {
            set { SetChildSpriteName("Profile/Pet/Icon", value); }
        }

        /// <summary>
        /// Write-only. The last-connection label shows the text from ParseLatelyConnTime only when
        /// the row is offline and only when that text is non-empty.
        /// </summary>
        public Int64 latelyConnTime
        {
            set
            {
                // 온라인 일 때는 시간 표시는 꺼준다.
                if (isOnline == false)
                {
                    String Message = UIFriendListPopup.ParseLatelyConnTime(value);
                    if (string.IsNullOrEmpty(Message) == false)
                    {
                        SetChildEnable("Last_Text", true);
                        SetChildLabel("Last_Text", Message);
                    }
                    else
                    {
                        SetChildEnable("Last_Text", false);
                    }
                }
                else
                {
                    SetChildEnable("Last_Text", false);
                }
            }
        }

        /// <summary>
        /// The Online indicator lives under the Invite group, but activeSelf reads its own flag, so
        /// it serves as the online state in every mode even when that group is hidden.
        /// </summary>
        public Boolean isOnline
        {
            get { return transform.FindChild("Invite/Access/Online").gameObject.activeSelf; }
            set { SetChildEnable("Invite/Access/Online", value); }
        }

        public void SetItemData(Int64 ExpireFriendshipPoint)
        {

        }

        /// <summary>
        /// Set by the popup when the row is built, and used as the target of delete, send-heart,
        /// invite and present actions.
        /// </summary>
        public Int32 accountUID { get; set; }

        public String NickName { get; set; }
    }
}
