/*
 * Nickname creation popup for login. OpenNickNamePopup destroys any tracked instance, instantiates
 * the bundle prefab and stores the new component in the static Ins. OK checks the input and sends
 * it with the last selected account ID to the game server; the popup stays open. Cancel
 * disconnects all server connections and destroys the popup.
 */
using ABI;
using System;
using UnityEngine;

namespace LANLETEC
{
	public class UINickNamePopup : UIBaseRootEx
	{
		public static UINickNamePopup Ins { get; private set; }

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage("View/Anchor_Center/OK_btn", "OnClickOK");
			SetChildButtonMessage("View/Anchor_Center/Cancel_btn", "OnClickCancel");

			UIInput InputBox = GetComponent<UIInput>("View/Anchor_Center/Input_Box");
			// The 10-character limit matches the upper bound checked in OnClickOK.
			InputBox.characterLimit = 10;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
		}

		void OnClickOK()
		{
			UIInput InputBox = GetComponent<UIInput>("View/Anchor_Center/Input_Box");

			// Line breaks are stripped before the length check, so "ab\n" counts as 2 characters
			// and is rejected.
			InputBox.value = InputBox.value.Replace("\r", string.Empty);
			InputBox.value = InputBox.value.Replace("\n", string.Empty);

			// Accepts 3 to 10 characters; too long shows the same message as too short.
			if (string.IsNullOrEmpty(InputBox.value) || InputBox.value.Length < 3 || InputBox.value.Length > 10)
			{
				UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_InputLengthIsShort"));
				return;
			}	// if

			// Checks run in order: length, spaces or special characters, prohibited characters,
			// then the word filter. The first failure shows a toast and sends nothing.
			if (KTextUtility.HasSpecialString(InputBox.value))
			{
				UIToast.Show("공백이나 특수문자가 포함된 닉네임은 만들 수 없습니다.");
				return;
			}	// if

			if (KTextUtility.HasProhibitString(InputBox.value))
			{
				UIToast.Show("완성형 한글이 아닌 한글 문자가 포함된 닉네임은 만들 수 없습니다.");
				return;
			}	// if

			if (KTextFilter.Conatins(InputBox.value))
			{
				UIToast.Show("욕이 포함된 닉네임은 만들 수 없습니다.");
				return;
			}	// if

			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy
				.NewCreateNickNameReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, InputBox.value, KGlobalData.Ins.LastSelectedAccountID);
		}

		void OnClickCancel()
		{
			KSingleton<KServerNetwork>.ins.DisconnectNextFrameAll();
			// Ins is not cleared here. Unity's null check on a destroyed component makes a later
			// CloseNickNamePopup skip Destroy.
			GameObject.Destroy(this.gameObject);
		}

		#region pulic
		public static UINickNamePopup OpenNickNamePopup()
		{
			CloseNickNamePopup();

			var BundleObject = AssetBundleMgr.LoadBundle("UI/IxroLia/Login/Login_Nickname");
			GameObject obj = (GameObject)GameObject.Instantiate(BundleObject);
			Ins = obj.AddComponent<UINickNamePopup>();

			return Ins;
		}
		public static void CloseNickNamePopup()
		{
			if (Ins != null)
			{
				GameObject.Destroy(Ins.gameObject);
			}

			Ins = null;
		}
		#endregion
	}
}
