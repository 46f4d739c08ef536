/*
 * SNS login popup. CreateSNSLoginPopup records the owning UILogin, the login type and the
 * platform, and chooses between a device view with one service button and an editor view with a
 * typed ID field. OnInitialize reads DeviceLoginEnable, which the factory sets only after
 * AddComponent. OK optionally stores the typed ID on the UILogin, starts its SNSCommonLogin
 * coroutine by name and destroys the popup; cancel and back only destroy it.
 */
using ABI;
using P31;
using Shared;
using UnityEngine;

namespace LANLETEC
{
	public class UISNSLoginPopup : UIDialog
	{
		/// <summary>
		/// False only when the platform is eOSType.None.
		/// </summary>
		public bool DeviceLoginEnable { get; private set; }

		public UILogin Login { get; private set; }

		public E_LOGIN_TYPE SNSLoginType { get; private set; }

		public eOSType PlatformType { get; private set; }

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage("View/Anchor_Center/OK_btn", "OnClickOK");
			SetChildButtonMessage("View/Anchor_Center/Cancel_btn", "OnClickCancel");
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			if (DeviceLoginEnable)
				Display_Device();
			else
				Display_Editor();
		}
		/// <summary>
		/// Hides both views so each Display_ method shows exactly one.
		/// </summary>
		void Display_Common()
		{
			SetChildEnable("View/Anchor_Center/Device", false);
			SetChildEnable("View/Anchor_Center/Editor", false);
		}
		void Display_Editor()
		{
			Display_Common();
			SetChildEnable("View/Anchor_Center/Editor", true);
		}
		/// <summary>
		/// Hides all four service buttons, then shows the one for SNSLoginType. None or any other
		/// type shows no button.
		/// </summary>
		void Display_Device()
		{
			Display_Common();
			SetChildEnable("View/Anchor_Center/Device/Facebook", false);
			SetChildEnable("View/Anchor_Center/Device/Google", false);
			SetChildEnable("View/Anchor_Center/Device/Twitter", false);
			SetChildEnable("View/Anchor_Center/Device/Guest", false);

			SetChildEnable("View/Anchor_Center/Device", true);

			switch (SNSLoginType)
			{
				case E_LOGIN_TYPE.Facebook:
					SetChildEnable("View/Anchor_Center/Device/Facebook", true);
					break;
				case E_LOGIN_TYPE.Twitter:
					SetChildEnable("View/Anchor_Center/Device/Twitter", true);
					break;
				case E_LOGIN_TYPE.Google:
					SetChildEnable("View/Anchor_Center/Device/Google", true);
					break;
				case E_LOGIN_TYPE.Guest:
					SetChildEnable("View/Anchor_Center/Device/Guest", true);
					break;
			}
		}

		void OnClickOK()
		{
			if (DeviceLoginEnable == false)
			{
				UIInput InputBox = GetComponent<UIInput>("View/Anchor_Center/Editor/ID");
				// The limit is applied at click time; the check accepts 1 to 20 characters.
				InputBox.characterLimit = 20;

				if (string.IsNullOrEmpty(InputBox.value) || InputBox.value.Length > 20)
				{
					UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_InputLengthIsShort"));
					return;
				}
				// Only the editor path sets SNSUniqueID; the device path leaves it as it was.
				Login.SNSUniqueID = InputBox.value;
			}

			// The coroutine runs on Login, so it keeps going after this popup is destroyed.
			Login.StartCoroutine("SNSCommonLogin");
			GameObject.Destroy(this.gameObject);
		}
		void OnClickCancel()
		{
			GameObject.Destroy(this.gameObject);
		}
		public override void OnBackKey()
		{
			OnClickCancel();
		}

		public static UISNSLoginPopup CreateSNSLoginPopup(UILogin Login, E_LOGIN_TYPE SNSLoginType)
		{
			eOSType Platform = UILogin.GetPlatformType();

			var BundleObject = AssetBundleMgr.LoadBundle("UI/IxroLia/Login/Login_SNSPopup");
			GameObject obj = (GameObject)GameObject.Instantiate(BundleObject);
			UISNSLoginPopup NewSNSLoginPopup = obj.AddComponent<UISNSLoginPopup>();

			NewSNSLoginPopup.Login = Login;
			NewSNSLoginPopup.SNSLoginType = SNSLoginType;
			NewSNSLoginPopup.PlatformType = Platform;

			// Platform None forces the editor view and login type None. Every other platform
			// enables the device view for any login type.
			if (NewSNSLoginPopup.PlatformType == eOSType.None)
			{
				NewSNSLoginPopup.DeviceLoginEnable = false;
				NewSNSLoginPopup.SNSLoginType = E_LOGIN_TYPE.None;
			}
			else
			{
				if (NewSNSLoginPopup.SNSLoginType == E_LOGIN_TYPE.Guest)
					NewSNSLoginPopup.DeviceLoginEnable = true;
				else
					NewSNSLoginPopup.DeviceLoginEnable = true;
			}
			return NewSNSLoginPopup;
		}
	}
}
