/*
 * Shows a mail row for a gift. Process stores the mail id and fills the description, the sender
 * and the time left. The receive button asks for confirmation before asking the server to detach
 * the mail's item. The handler returns quietly when no mail id is set, when the mail is no longer
 * in the user's data, or when its item has no table record.
 */
using System;
using Shared;

namespace LANLETEC
{
	//--------------------------------------------------------------------
	/// <summary>
	/// 우편 이펙트 아이템 항목 UI (보낸 사람, 남은 시간)
	/// </summary>
	public class UIPostItem_Gift : UIBaseItemEx
	{
		public delegate void GiftPopupReceive(bool bOk);

		// 우편 1개. ()
		protected int mailUID = -1;

		protected override void OnCreate()
		{
			//------------------
			// Event Listeners
			// - Receive Btn
			SetChildButtonMessage("Receive_Btn", "OnClickReceiveBtn", string.Empty, UIPlaySound.Trigger.OnClick);
		}

		//--------------------------------------------------------------------
		// Event Handler	
		protected void OnClickReceiveBtn(UnityEngine.GameObject selectedObject)
		{
			// mailUID starts at -1, so clicks before Process do nothing.
			if (mailUID <= 0)
			{
				return;
			}

			MailInfo postData = KGlobalData.Ins.MyUserData.Mail_Get(mailUID);
			if (postData == null)
			{
				return;
			}

			RecItemTable itemRecord = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(postData.ItemTableId);
			if (itemRecord == null)
			{
				return;
			}

			// The confirm box shows the item's record. Only an OK answer sends DetachMailItemReq,
			// reliably, to the server, and mailUID is read at that moment.
			KMessageBoxUI.ins.ShowItem(Singleton<KLangManager>.Ins.GetData("Client_UIPostItemGift_ToReceiveGift"), null, itemRecord, 
				(bool bOK) =>
				{
					if (bOK)
					{
						GameC2S.Proxy gameProxyClient = Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
						gameProxyClient.DetachMailItemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, mailUID);
					}
				});
		}

		//--------------------------------------------------------------------
		#region UI 세팅(public 메서드)
		// 보낸 사람.
		public string From
		{
			set
			{
				SetChildLabel("From", value);
			}
		}

		// 유효 기간.
		public DateTime LimitTime
		{
			set
			{
				// Time left is the expiry minus the local time now, and it is negative once the
				// mail has expired.
				TimeSpan leftTime = value - DateTime.Now;
				string str = KUtil.DayHour_ToString(leftTime);
				SetChildLabel("Limit_time", str);
			}
		}
		#endregion
		
		// 처리 (UIPostItem 오버라이딩)
		public void Process(MailInfo postData)
		{
			mailUID = postData.MailUID;

			// 1) 디스플레이 텍스트.
			SetChildLabel("Desc", postData.Comment);

			// 2) 보낸 사람
			From = postData.SenderName;

			// 3) 유효 기간
			LimitTime = postData.ExpireTime;
		}
	}
}
