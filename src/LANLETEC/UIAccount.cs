/*
 * Runs an account sign-up panel with four text fields (account, password, password confirmation,
 * nickname) and buttons that send email and nickname duplicate checks and the account creation
 * request to the game server. Each button sends its request through the shared server proxy, then
 * starts a coroutine that installs a reply handler on the stub, opens a wait popup and polls once
 * per frame until the handler moves a local state off Ready. The reply's error code decides which
 * message box appears. OnStart must look up the fields before any button is used, and OnEnable
 * blanks them each time the panel is shown.
 */
using System;
using System.Collections;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIAccount : UIBaseRoot
	{
		/// <summary>
		/// Assigned by path lookup in OnStart and null until then.
		/// </summary>
		private UIInput inputAccount;
		private UIInput inputPW;
		private UIInput inputPWConfirm;

		private UIInput	inputNickName;

		protected override void OnStart()
		{
			base.OnCreate ();
			//트리 정보
			inputAccount 	= transform.Find("Camera/view/Anchor_Center/input/Account_Input").GetComponent<UIInput>();
			inputPW			= transform.Find("Camera/view/Anchor_Center/input/PW_Input").GetComponent<UIInput>();
			inputPWConfirm 	= transform.Find("Camera/view/Anchor_Center/input/PWConfirm_Input").GetComponent<UIInput>();

			inputNickName 	= transform.Find("Camera/view/Anchor_Center/input/Nickname_Input").GetComponent<UIInput>();


			//버튼 메세지			
			SetChildButtonMessage ( "Camera/view/Anchor_Center/btn_AccountCheck", "ClickAccountCheck", string.Empty, UIPlaySound.Trigger.OnClick );
			SetChildButtonMessage ( "Camera/view/Anchor_Center/btn_NicknameCheck", "ClickNickNameCheck", string.Empty, UIPlaySound.Trigger.OnClick );

			SetChildButtonMessage ( "Camera/view/Anchor_Center/btn_AccountCreate", "ClickConfirm", string.Empty, UIPlaySound.Trigger.OnClick );	
			SetChildButtonMessage ( "Camera/view/Anchor_Center/btn_Close", "ClickClose", string.Empty, UIPlaySound.Trigger.OnClick );				
		}
		protected override void OnEnable ()
		{
			base.OnEnable ();
			// The null checks cover an OnEnable that runs before OnStart has looked the fields up;
			// after that, every showing of the panel starts with empty fields.
			if (inputAccount != null) 
			{
				inputAccount.value = string.Empty;
			}
			if (inputPW != null) 
			{
				inputPW.value = string.Empty;
			}
			if (inputPWConfirm != null) 
			{
				inputPWConfirm.value = string.Empty;
			}
			if (inputNickName != null) 
			{
				inputNickName.value = string.Empty;
			}

		}

		//중복 체크 버튼
		public void ClickAccountCheck()
		{
			// Sends the account text as typed, even when empty. StartCoroutine runs
			// StartAccountCheck up to its first yield inside this call, so the reply handler is
			// installed before the method returns.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.
			Proxy.CheckSameEmailReq( HostID.HostID_Server, RmiContext.ReliableSend, inputAccount.value );

			StartCoroutine ("StartAccountCheck");
		}

		public void ClickNickNameCheck()
		{
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.
			Proxy.CheckSameNickNameReq( HostID.HostID_Server, RmiContext.ReliableSend, inputNickName.value );

			StartCoroutine ("StartNickNameCheck");
		}
			
		//개설  버튼
		public void ClickConfirm()
		{
			// All four fields must be non-empty before any request is sent; for example, a blank
			// nickname stops here with the Client_Account_NotValue message.
			if (string.IsNullOrEmpty (inputAccount.value) || string.IsNullOrEmpty (inputPW.value) || string.IsNullOrEmpty (inputPWConfirm.value) || string.IsNullOrEmpty(inputNickName.value)) 
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_NotValue"));
				return;
			}

			// string.Compare returns 0 only when both passwords compare equal, so "abc" against
			// "abd" shows the mismatch message and sends nothing.
			if (string.Compare(inputPW.value, inputPWConfirm.value) != 0) 
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_NotPW"));
				return;
			}

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.
			Proxy.CreateAccountIdReq( HostID.HostID_Server, RmiContext.ReliableSend, inputAccount.value, inputPW.value, inputNickName.value);

			StartCoroutine ("StartCreateAccountId");	

		}



		//닫기 버튼
		public void ClickClose()
		{
			gameObject.SetActive (false);
		}

		/// <summary>
		/// Assigning CheckSameEmailRet replaces any handler left by an earlier check. The lambda
		/// writes into the captured local serverState, and that write is what ends the wait loop
		/// below.
		/// </summary>
		IEnumerator StartAccountCheck()
		{
			ServerState		serverState		= ServerState.Ready;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CheckSameEmailRet =
				(
					HostID remote,
					RmiContext rmiContext,
					Int32 errorCode
				) =>
				{
					// Error code 0 maps to Success; any other value, such as 3, maps to Fail.
					serverState = ( errorCode == 0 ) ? ServerState.Success : ServerState.Fail;
					return true;
				};

			// Yields one frame at a time and exits only after the handler has run; the wait popup
			// stays open until then.
			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			if( serverState == ServerState.Success )
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_CreateOK"));
			}
			else
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_CreateFail"));
				// On failure the account field is cleared, so the rejected value has to be typed
				// again.
				inputAccount.value = string.Empty;
			}
		}

		/// <summary>
		/// Same flow as StartAccountCheck but bound to CheckSameNickNameRet; a failed check clears
		/// only the nickname field.
		/// </summary>
		IEnumerator StartNickNameCheck()
		{
			ServerState		serverState		= ServerState.Ready;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CheckSameNickNameRet =
				(
					HostID remote,
					RmiContext rmiContext,
					Int32 errorCode
				) =>
				{
					serverState = ( errorCode == 0 ) ? ServerState.Success : ServerState.Fail;
					return true;
				};

			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			if( serverState == ServerState.Success )
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_NicknameOK"));
			}
			else
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Account_NicknameFail"));
				inputNickName.value = string.Empty;
			}
		}

		IEnumerator StartCreateAccountId()
		{
			// Keeps the raw error code from the reply so the failure message can include it.
			int 			resultCode 		= 0;
			ServerState		serverState		= ServerState.Ready;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CreateAccountIdRet =
				(
					HostID remote,
					RmiContext rmiContext,
					Int32 errorCode
				) =>
				{
					resultCode = errorCode;
					serverState = ( errorCode == 0 ) ? ServerState.Success : ServerState.Fail;
					return true;
				};

			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			if( serverState == ServerState.Success )
			{
				// A successful creation just closes the panel; no message box is shown on this
				// path.
				gameObject.SetActive(false);
			}
			else
			{
				// The shared stringBuilder is emptied first so text from an earlier use is not
				// carried over. The localized template is then filled with the text CUIHomeManager
				// returns for the saved error code.
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_Account_AccountFail"), CUIHomeManager.Ins.GetErrorCode(resultCode));

				KMessageBoxUI.ins.Show( stringBuilder.ToString());
			}
		}


	}
}
