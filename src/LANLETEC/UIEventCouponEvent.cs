/*
 * Event coupon panel with the same flow as the other coupon tab, except that it sends only the
 * entered code through RegisterCommonCouponReq, with no device identifier. OK checks the input,
 * sends the request and opens the network wait popup. The reply comes back through the
 * RegisterCommonCouponRet handler, registered in OnInitialize under this panel's own key and
 * removed in OnFinalize.
 */
using UnityEngine;
using System.Collections.Generic;
using Shared;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIEventCouponEvent : UIBaseRootEx
	{
		protected UIInput uiInput;

		protected string path_OkBtn	 = "Btn_OK";
		protected string path_Input	 = "Input";

		public UIEventCouponEvent() { }

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage(path_OkBtn, "OnClickOK", string.Empty, UIPlaySound.Trigger.OnClick);

			uiInput = this.GetComponent<UIInput>(path_Input);
		}

		protected override void OnInitialize()
		{
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UIEventCouponEvent", KEventType.RegisterCommonCouponRet, new EventDele.OnRegisterCommonCouponRet(OnRegisterCommonCouponRet));
		}

		protected override void OnFinalize()
		{
			// The owner type, key and event type must match the Add in OnInitialize so that this
			// panel's registration is the one removed.
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIEventCouponEvent", KEventType.RegisterCommonCouponRet);

			base.OnFinalize();
		}

		protected void OnClickOK(GameObject selectedObject)
		{
			if (uiInput == null)
			{
				return;
			}

			bool isDefaultCoupon = false;

			// Empty input and this fixed value are both rejected locally with the enter-code
			// prompt before any request is sent.
			if (uiInput.value == "00000000000000")
			{
				isDefaultCoupon = true;
			}

			if (uiInput.value == string.Empty)
			{
				isDefaultCoupon = true;
			}

			if (isDefaultCoupon)
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_CouponEvent_EnterCode"));
				return;
			}

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RegisterCommonCouponReq(HostID.HostID_Server, RmiContext.ReliableSend, uiInput.value);

			// 대기 팝업
			CUIHomeManager.Ins.OpenNetWaitPopup();
		}

		public void OnRegisterCommonCouponRet(int errorCode)
		{
			ErrorCode err = (ErrorCode)errorCode;

			string msg = err.ToString();

			if (err == ErrorCode.Success)
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_CouponEvent_Success"));
			}
			else
			{
				KUtil.CheckErrorMsg(Singleton<KLangManager>.Ins.GetData("UI_EventMain_Title_EventCoupon"), errorCode);
			}
		}
	}
}
