/*
 * Coupon entry panel that submits a code together with the device's unique identifier. Clicking OK
 * checks the input, sends RegisterOGPCouponReq to the game server and opens a network wait popup.
 * The server's answer arrives through a KEventManager handler registered on initialize and removed
 * on finalize. It shows a success message, or an error message titled for this coupon tab.
 */
using UnityEngine;
using System.Collections.Generic;
using Shared;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIEventCoupon : UIBaseRootEx
	{
		protected UIInput uiInput;

		protected string path_OkBtn = "Btn_OK";
		protected string path_Input = "Input";

		public UIEventCoupon() { }

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage(path_OkBtn, "OnClickOK", string.Empty, UIPlaySound.Trigger.OnClick);
			uiInput = this.GetComponent<UIInput>(path_Input);
		}

		protected override void OnInitialize()
		{
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UIEventCoupon", KEventType.RegisterOGPCouponRet, new EventDele.OnRegisterOGPCouponRet(OnRegisterOGPCouponRet));
		}

		protected override void OnFinalize()
		{
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIEventCoupon", KEventType.RegisterOGPCouponRet);

			base.OnFinalize();
		}

		protected void OnClickOK(GameObject selectedObject)
		{
			if (uiInput == null)
			{
				return;
			}

			bool isDefaultCoupon = false;

			// The fixed value below and an empty field both count as no code: the player is asked
			// to enter one and no request is sent.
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

			string deviceUID = string.Empty;
			deviceUID = SystemInfo.deviceUniqueIdentifier;

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RegisterOGPCouponReq(HostID.HostID_Server, RmiContext.ReliableSend, deviceUID, uiInput.value);

			// 대기 팝업
			CUIHomeManager.Ins.OpenNetWaitPopup();
		}

		public void OnRegisterOGPCouponRet(int errorCode)
		{
			ErrorCode err = (ErrorCode)errorCode;

			string msg = err.ToString();

			if (err == ErrorCode.Success)
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_CouponEvent_Success"));
			}
			else
			{
				// Non-success codes are passed on unchanged, with the coupon tab title, for
				// CheckErrorMsg to turn into a message.
				KUtil.CheckErrorMsg(Singleton<KLangManager>.Ins.GetData("UI_EventMain_Title_Coupon"), errorCode);
			}
		}
	}
}
