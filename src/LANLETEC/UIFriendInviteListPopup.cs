/*
 * Popup listing incoming friend requests. Each time it is enabled it registers itself as the
 * static Ins, clears the previous rows and fills the grid with one row per entry of KGlobalData's
 * RequestFriendList, then repositions the grid in a coroutine. Row buttons route back here: accept
 * sends AcceptFriendReq, and reject removes the row and sends RejectRequestedFriendReq. RemoveItem
 * lets other code drop a row by account UID while the popup is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
	public class UIFriendInviteListPopup : UIDialog
	{
		/// <summary>
		/// Set in OnEnable and cleared in OnDisable, so it is non-null only while the popup is
		/// showing.
		/// </summary>
		public static UIFriendInviteListPopup Ins { get; private set; }

		public UIFriendInviteListPopup()
		{ }
		
		protected override void OnCreate()
		{
			base.OnCreate();

			UIUtils.AttachBackBoxCollider(this.gameObject);

			SetChildButtonMessage("View/Anchor_Center/Back_Btn", "OnClickBack");
			SetChildButtonMessage("View/Anchor_Center/Cancel_Btn", "OnClickClose");
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			Ins = this;

			DestroyItems("InviteFriendList", true);

			UIGrid grid = GetComponentInChildren<UIGrid>();
			// Detaching at once takes the old rows out of the grid before their destruction
			// completes, so the reposition below lays out only the new ones.
			grid.transform.DetachChildren();

			if(KGlobalData.Ins.RequestFriendList != null)
			{
				for(int i = 0; i < KGlobalData.Ins.RequestFriendList.Count; i++)
				{
					Shared.FriendData data = KGlobalData.Ins.RequestFriendList[i];
					UIFriendInviteListPopupItem item = UIBaseItemEx.CreateUIItem<UIFriendInviteListPopupItem>("UI/IxroLia/Friend/FriendInviteListPopupItem", this, grid.transform);
					item.accountUID = data.CharInfo.AccountUID;
					// Every row is built as a received request, which selects the Response part
					// with Accept and Reject buttons when the row initializes.
					item.isRequest = false;
					item.latelyConnTime = data.LatelyConnTime;

					item.profile = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), data.CharInfo.Level, data.CharInfo.Nickname);
					
					RecPetTable recPetTab = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(data.CharInfo.PetTID);
					if(recPetTab == null)
					{
						Debug.LogError("PetTID가 잘못되었다.");
					}

					RecPcBaseTable recPcTab = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(data.CharInfo.JobClass);
					if(recPcTab == null)
					{
						Debug.LogError("Class가 잘못되었다.");
					}

					// A missing pet or class record is logged and that icon is left unset; the row
					// is still added.
					if(recPetTab != null)
					{
						item.petIcon = string.Format("{0}_default", recPetTab.PetIcon);
					}
					if(recPcTab != null)
					{
						item.playerIcon = recPcTab.FaceIcon;
					}

					AddItem("InviteFriendList", item);
				}

				StartCoroutine(DoGridReposition(grid));
			}
		}

		protected void OnDisable()
		{
			Ins = null;
		}

		protected void OnClickBack()
		{
			CUIHomeManager.Ins.OpenFriendMainPopup();
			OnClickClose();
		}

		public override void OnBackKey()
		{
			OnClickBack();
		}

		protected void OnClickClose()
		{
			CUIHomeManager.Ins.CloseFriendInviteListPopup();
		}

		protected void OnRequestCancel(GameObject clickedObject)
		{
			UIFriendInviteListPopupItem item = clickedObject.GetComponentInParent<UIFriendInviteListPopupItem>();

			StartCoroutine(DoDestroyItem(item, GetComponentInChildren<UIGrid>()));
		}

		protected void OnResponseAccept(GameObject clickedObject)
		{
			// Accepting is refused locally with a toast once the friend list already holds 50
			// entries; no request is sent and the row stays.
			if (KGlobalData.Ins.FriendList.Count >= 50)
			{
				// "더이상 친구를 추가시킬 수 없습니다."
				UIToast.Show(Singleton<KLangManager>.Ins.GetData("UI_Msg_AcceptFriendReq_Error"));
				return;
			}

			UIFriendInviteListPopupItem item = clickedObject.GetComponentInParent<UIFriendInviteListPopupItem>();
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.AcceptFriendReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)item.accountUID);
		}

		protected void OnResponseReject(GameObject clickedObject)
		{
			UIFriendInviteListPopupItem item = clickedObject.GetComponentInParent<UIFriendInviteListPopupItem>();
			StartCoroutine(DoDestroyItem(item, GetComponentInChildren<UIGrid>()));

			// The row is removed on the client right away, before the server answers the reject.
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RejectRequestedFriendReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)item.accountUID);
		}

		private IEnumerator DoDestroyItem(UIFriendInviteListPopupItem item)
		{
			DestroyItem(item, true);
			// 이 뒤로는 이 아이템은 실제로 아직 붙어 있음.

			yield return null;
			GetComponentInChildren<UIGrid>().Reposition();
			// 이 시점에 다음 프레임에서는 이 오브젝트는 실제로 파괴됨.
		}

		public void RemoveItem(int AccountUID)
		{
			UIFriendInviteListPopupItem[] itemArray = GetComponentsInChildren<UIFriendInviteListPopupItem>();
			for (int i=0; i<itemArray.Length; ++i)
			{
				if (itemArray[i].accountUID == AccountUID)
				{
					StartCoroutine(DoDestroyItem(itemArray[i], GetComponentInChildren<UIGrid>()));
					break;
				}
			}
		}
	}
}
