/*
 * One row of the friend request popup. Its setters write straight into child labels and sprites.
 * Its button clicks are sent to the parent object's OnRequestCancel, OnResponseAccept and
 * OnResponseReject, and isRequest chooses between the Request and Response button groups when the
 * row initializes.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIFriendInviteListPopupItem : UIBaseItemEx
	{
		public UIFriendInviteListPopupItem()
		{ }

		protected override void OnInitialize()
		{
			base.OnInitialize();

			SetChildButtonMessage(parent.gameObject, "Request/Cancel_Btn", "OnRequestCancel");
			SetChildButtonMessage(parent.gameObject, "Response/Accept_Btn", "OnResponseAccept");
			SetChildButtonMessage(parent.gameObject, "Response/Reject_Btn", "OnResponseReject");

			if (isRequest)
			{
				SetChildEnable("Request", true);
				SetChildEnable("Response", false);
			}
			else
			{
				SetChildEnable("Request", false);
				SetChildEnable("Response", true);
			}
		}

		public bool isRequest { get; set; }
		public string profile { set { SetChildLabel("Profile/Profile_Text", value); } }
		public string playerIcon { set { SetChildSpriteName("Profile/Player/Icon", value); } }
		public string petIcon { set { SetChildSpriteName("Profile/Pet/Icon", value); } }
		
		public long latelyConnTime
		{
			set
			{
				string textVal = UIFriendListPopup.ParseLatelyConnTime(value);

				// When ParseLatelyConnTime yields nothing, the last-connection label is hidden
				// rather than left blank.
				if(string.IsNullOrEmpty(textVal) == false)
				{
					SetChildEnable("Last_Text", true);
					SetChildLabel("Last_Text", textVal);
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
