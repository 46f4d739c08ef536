using System;
using Shared;
using Net;

namespace LANLETEC
{
	//--------------------------------------------------------------------
	/// <summary>
	/// 우편 보상 아이템(포인트) 항목 UI (발송 타입, 보낸 주체)
	/// </summary>
	public class UIPostItem_Point : UIBaseItemEx
	{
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
		// 아이템 받기.
		protected void OnClickReceiveBtn(UnityEngine.GameObject selectedObject)
		{
			// mailUID stays -1 until Process runs, so a click before then does nothing.
			if (mailUID <= 0)
			{
				return;
			}

			GameC2S.Proxy gameProxyClient = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
			// Points are claimed straight away, with no confirmation popup.
			gameProxyClient.DetachMailItemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, mailUID);
		}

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
