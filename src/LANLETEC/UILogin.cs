/*
 * Runs the login screen, which offers an ID/password login through the game server and SNS or
 * guest logins through the front server. Each time the screen is enabled it shows the SNS buttons
 * again and may start an automatic login with the SNS type saved in PlayerPrefs. SNS logins run as
 * coroutines that share the SNS* properties with the provider callbacks. Each login type sets
 * SNSLoginType before SNSCommonLogin reads it, and a callback or branch sets SNSLoginDone, which
 * the coroutine polls before SNSLoginResult sends the front server request. Button handlers and
 * coroutines are reached by their method names as strings, so renaming any of them breaks its
 * button or call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using SNS;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	/// <summary>
	/// Screen root for all login paths; the SNS properties below carry one login attempt's state
	/// from the coroutines to the provider callbacks.
	/// </summary>
	public class UILogin : UIBaseRoot
	{
		public ServerState	serverState; 

		private UIInput		inputID;
		private UIInput		inputPW;
		private UIAccount	accountPopup;

		public E_LOGIN_TYPE SNSLoginType
		{
			get;
			set;
		}
		
		public string SNSUniqueID
		{
			get;
			set;
		}
		
		/// <summary>
		/// Whether the provider accepted the attempt; SNSLoginResult reads it only after
		/// SNSLoginDone is true.
		/// </summary>
		public bool SNSLoginSuccessed
		{
			get;
			set;
		}
		
		/// <summary>
		/// Set to false when SNSCommonLogin starts and to true by the Guest branch or a provider
		/// callback; SNSCommonLogin waits on it in a loop.
		/// </summary>
		public bool SNSLoginDone
		{
			get;
			set;
		}

		protected override void OnStart()
		{
			// 버젼 설정
			transform.FindChild("Camera/view/Anchor_TopRight/Version").GetComponent<UILabel>().text = string.Format("Ver {0}", KSystemInfo.ClientVersion);
			
			
			// Both inputs are read by ClickLogin and StartLogin and cleared by InitRoot, so
			// OnStart must run before those.
			inputID = transform.Find("Camera/view/Anchor_Center/input/ID").GetComponent<UIInput>();
			inputPW = transform.Find("Camera/view/Anchor_Center/input/PW").GetComponent<UIInput>();
			
			// ID로그인
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_login"		, "ClickLogin"	, string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Camera/view/Anchor_Center/btn_Account"	, "ClickAccount", string.Empty, UIPlaySound.Trigger.OnClick);
			
			// The SNS and guest buttons only pick a type and open the SNS login popup; they do not
			// start SNSCommonLogin themselves.
			SetChildButtonMessage("Camera/view/Anchor_Center/Btn_Facebook"			, "CreateAccountFromFacebook");
			SetChildButtonMessage("Camera/view/Anchor_Center/Btn_Twitter"			, "CreateAccountFromTwitter");
			SetChildButtonMessage("Camera/view/Anchor_Center/Btn_GooglePlay"		, "CreateAccountFromGooglePlayGameServices");
			
			// 게스트로그인
			SetChildButtonMessage("Camera/view/Anchor_BottomRight/Btn_Guest"		, "CreateAccountFromGuest");
		}
		
		/// <summary>
		/// Runs on every enable, so the buttons come back and automatic login is tried again each
		/// time the screen is shown.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			
			// 버튼 초기화
			ShowLoginSNSButtonAll(true);
			
			// 자동로그인 시도
			AutoLogin();
		}
		
		/// <summary>
		/// The account popup is a separate instantiated root, not a child of this object, so it has
		/// to be destroyed here.
		/// </summary>
		private void OnDestroy()
		{
			if (accountPopup != null)
			{
				DestroyObject(accountPopup.gameObject);
				accountPopup = null;
			}
		}
		
		/// <summary>
		/// Returns the SNS type saved by SaveSNS, or None when nothing has been saved.
		/// </summary>
		public static E_LOGIN_TYPE LoginedSNS()
		{
			return (E_LOGIN_TYPE)PlayerPrefs.GetInt("SNS_LOGIN_TYPE", (int)(E_LOGIN_TYPE.None));
		}
		
		/// <summary>
		/// Because a guest login is stored as None, LoginedSNS returns None after it and AutoLogin
		/// does nothing on the next start.
		/// </summary>
		public static void SaveSNS(E_LOGIN_TYPE SNSType)
		{
			// 게스트 로그인 만은 클라이언트 자동로그인에서 제외한다.
			if( SNSType == E_LOGIN_TYPE.Guest )
			{
				SNSType = E_LOGIN_TYPE.None;
			}
			
			PlayerPrefs.SetInt("SNS_LOGIN_TYPE", (int)SNSType);
			PlayerPrefs.Save();
		}
		
		public void ShowLoginSNSButtonAll(bool Visible)
		{
            SetChildEnable("Camera/view/Anchor_Center/Btn_Facebook", Visible);
            SetChildEnable("Camera/view/Anchor_Center/Btn_GooglePlay", Visible);
            SetChildEnable("Camera/view/Anchor_Center/Btn_Twitter", Visible);
			SetChildEnable("Camera/view/Anchor_BottomRight/Btn_Guest", Visible);
		}
		
		/// <summary>
		/// Stops when the network singleton is relogging or no SNS type is saved. Otherwise it
		/// replays the saved type through SNSCommonLogin.
		/// </summary>
		private void AutoLogin()
		{
			if( KSingleton<KServerNetwork>.ins.Relogin == true )
				return;
			
			SNSLoginType = LoginedSNS();
			
			if( SNSLoginType == E_LOGIN_TYPE.None )
				return;
			
			StartCoroutine("SNSCommonLogin");
		}

		public override void InitRoot()
		{
			inputID.value = string.Empty;
			inputPW.value = string.Empty;
		}
		
		public void CloseAccountPopup()
		{
			if (accountPopup != null && accountPopup.gameObject.activeSelf == true)
			{
				accountPopup.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Both fields must be non-empty; otherwise a message box asks for them and no request is
		/// sent.
		/// </summary>
		public void ClickLogin()
		{
			if (string.IsNullOrEmpty(inputID.value) || 
				string.IsNullOrEmpty(inputPW.value))
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Login_InputIDPW"), null);
				return;
			}
			
			StartCoroutine("StartLogin");
		}

		/// <summary>
		/// The popup is loaded and instantiated on first use only, then shown again or hidden by
		/// CloseAccountPopup on later calls.
		/// </summary>
		public void ClickAccount()
		{
			if (JoinGameServer() == false)
			{
				return;
			}

			if (accountPopup == null)
			{
				GameObject prefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Account/Account UIRoot", false, ".txt") as GameObject;
				accountPopup = ((GameObject)Instantiate(prefab, new Vector3(-5, 0, 0), Quaternion.identity)).GetComponent<UIAccount>();
			}
			accountPopup.gameObject.SetActive(true);
		}
		
		/// <summary>
		/// The account screen and the ID login speak to a game server. With none joined, the
		/// front server's list comes first: the server picked joins its game server through its
		/// balance server, as the guest's does, and this screen comes back.
		/// </summary>
		private bool JoinGameServer()
		{
			if (ServerSessionTemplate<GameServerSession>.Ins.IsConnection)
			{
				return true;
			}

			// No front server account: the game server joined is this screen's.
			KGlobalData.Ins.LastSelectedAccountID = 0;

			// The wait popup is opened before the server list request. Returning false makes
			// ClickAccount and StartLogin stop without reaching the game server.
			CUIHomeManager.Ins.OpenNetWaitPopup();
			TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.Proxy.ServerListReq(HostID.HostID_Server, RmiContext.ReliableSend);
			return false;
		}

		// ID로그인
		private IEnumerator StartLogin()
		{
			if (JoinGameServer() == false)
			{
				yield break;
			}

			// The game server's UserLoginRet closes the wait popup; the account's data follows it.
			CUIHomeManager.Ins.OpenNetWaitPopup();
			// Sends the raw field values, with no trimming, over a reliable channel.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.UserLoginReq(HostID.HostID_Server, RmiContext.ReliableSend, inputID.value, inputPW.value);
		}

		// SNS로그인버튼
		
		private void CreateAccountFromFacebook()
		{
			SNSLoginType = E_LOGIN_TYPE.Facebook;
			
			UISNSLoginPopup.CreateSNSLoginPopup(this, SNSLoginType);
		}
		
		private void CreateAccountFromTwitter()
		{
			SNSLoginType = E_LOGIN_TYPE.Twitter;
			
			UISNSLoginPopup.CreateSNSLoginPopup(this, SNSLoginType);
		}
		
		private void CreateAccountFromGooglePlayGameServices()
		{
			SNSLoginType = E_LOGIN_TYPE.Google;
			
			UISNSLoginPopup.CreateSNSLoginPopup(this, SNSLoginType);
		}
		

		private void CreateAccountFromGuest()
		{
			SNSLoginType = E_LOGIN_TYPE.Guest;
			
			UISNSLoginPopup.CreateSNSLoginPopup(this, SNSLoginType);
		}

		// SNS로그인

		private IEnumerator SNSCommonLogin()
		{
			SNSLoginDone = false;
			
			eOSType PlatformType = GetPlatformType();
			
			if( SNSLoginType == E_LOGIN_TYPE.None )
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UILobby_SNS_MsgBox_AutoLoginFailed"), null);

				
				yield break;
			}
			
			// Hides the login buttons while the attempt runs; SNSLoginResult shows them again on
			// failure.
			ShowLoginSNSButtonAll(false);
			
			if( SNSLoginType == E_LOGIN_TYPE.None )
			{
				SNSLoginSuccessed	= true;
				SNSLoginDone		= true;
			}
			else
			if(SNSLoginType == E_LOGIN_TYPE.Guest)
			{
				SNSLoginSuccessed	= true;
				SNSLoginDone		= true;
				
				SNSUniqueID = SystemInfo.deviceUniqueIdentifier;
			}
			else
			{
				Debug.Log("EnterSNSProcess");
				
				SNSLoginSuccessed = false;
				
				if( SNSLoginType == E_LOGIN_TYPE.Facebook )
				{
					// Waits only until SNSFacebookLogin has registered its handlers and called
					// Login; the while loop below then waits for a handler to set SNSLoginDone.
					yield return StartCoroutine("SNSFacebookLogin");
				}
				else if( SNSLoginType == E_LOGIN_TYPE.Twitter )
				{
					// The Twitter coroutine is not awaited, and its own path calls SNSLoginResult,
					// so this coroutine restores the buttons and ends here.
					StartCoroutine("SNSTwitterLogin");
					ShowLoginSNSButtonAll(true);

					yield break;
				}
				else if( SNSLoginType == E_LOGIN_TYPE.Google)
				{
					yield return StartCoroutine("SNSGooglePlayLogin");
				}
				
				while(SNSLoginDone != true)
				{
					yield return null;
				}
				
				Debug.Log("ExitSNSProcess");
			}
			
			SNSLoginResult();
		}

		/// <summary>
		/// On failure it shows a message and restores the buttons. On success it saves the type,
		/// since GetPlatformType never returns None, and then sends the unique ID, type and
		/// platform to the front server.
		/// </summary>
		private void SNSLoginResult()
		{
			if( SNSLoginSuccessed == false )
			{
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UILobby_SNS_MsgBox_LoginFailed"), null);
				
				ShowLoginSNSButtonAll(true);
				return;
			}

			eOSType PlatformType = GetPlatformType();

			if (PlatformType != eOSType.None)
			{
				SaveSNS(SNSLoginType);
			}
			
			// UniqueID	를 기기고유(MAC어드레스등)로 한다면 반드시 USER_LOGIN_RES를 수신하면서 UniqueID를 알고있어야 한다.
			// UniqueID를 기기고유(MAC어드레스등)로 할경우 기기 변경시 연동되지 않으며, 같은 기기라도 탈퇴 할 수 없다는 이슈가 있다.
			// 이점을 고려해서 UniqueID를 만들고 AccountID 연동 처리를 서버에서 해주기 바란다.
			
			
			
			Debug.Log("Net.FrontServerEvent.Ins.UserLoginReq 버그!!");
			Debug.Log("SNSUniqueID : "		+ SNSUniqueID);
			Debug.Log("SNSLoginType : "	+ SNSLoginType);
			Debug.Log("PlatformType : "	+ PlatformType);
			
			TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq
			(
				SNSUniqueID,
				SNSLoginType,
				PlatformType
			);
		}
		
		/// <summary>
		/// The wait popup opens first, and the handlers are attached after a one-second delay, just
		/// before Login.
		/// </summary>
		private IEnumerator SNSFacebookLogin()
		{
			CUIHomeManager.Ins.OpenNetWaitPopup();
			yield return new WaitForSeconds(1.0f);
			
			FacebookWrapper.LoginComplete += OnFacebookLoginComplete;
			FacebookWrapper.LoginFailed   += OnFacebookLoginFailed;
			FacebookWrapper.Login();
		}
		
		/// <summary>
		/// Both handlers detach both events, so a later attempt does not stack duplicate
		/// subscriptions.
		/// </summary>
		private void OnFacebookLoginComplete(string SNSID)
		{
			FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
			FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;
			
			Debug.Log("OnFacebookLoginComplete");
			
			SNSUniqueID = SNSID;
			SNSLoginSuccessed = true;
			
			SNSLoginDone = true;
			CUIHomeManager.Ins.CloseNetWaitPopup();
		}
		
		private void OnFacebookLoginFailed()
		{
			FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
			FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;
			
			Debug.Log("OnFacebookLoginFailed");
			
			SNSUniqueID = string.Empty;
			SNSLoginSuccessed = false;
			
			SNSLoginDone = true;
			
			// Logs out after a failure so that the next attempt starts from a clean provider
			// session.
			FacebookWrapper.Logout();
			CUIHomeManager.Ins.CloseNetWaitPopup();
		}
		
		/// <summary>
		/// If a Twitter user ID was saved before, it is used directly and Twitter is not contacted.
		/// Otherwise only LoginComplete is subscribed, removed first so that repeated calls keep a
		/// single handler.
		/// </summary>
		private IEnumerator SNSTwitterLogin()
		{
			if (!string.IsNullOrEmpty(Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID))
			{
				Debug.Log("twitter.loigin#2");

				SNSUniqueID 		= Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID;
				SNSLoginSuccessed 	= true;
				
				SNSLoginDone 		= true;
				SNSLoginResult();
				yield break;
			}
			TwitterWrapper.Init();
			TwitterWrapper.LoginComplete -= OnTwitterLoginComplete;
			TwitterWrapper.LoginComplete += OnTwitterLoginComplete;
			yield return null;
			TwitterWrapper.Login();
		}
		
		private void OnTwitterLoginComplete(string SNSID)
		{
			TwitterWrapper.LoginComplete -= OnTwitterLoginComplete;
			
			// Saving the ID here makes the next Twitter login take the saved-ID branch in
			// SNSTwitterLogin.
			Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID = SNSID;
			Singleton<LocalDataManager>.Ins.Save();
			
			SNSUniqueID 		= SNSID;
			SNSLoginSuccessed 	= true;
			
			SNSLoginDone 		= true;
			SNSLoginResult();
		}
		
		/// <summary>
		/// Subscribes both events, waits one frame, then authenticates; SNSCommonLogin's loop waits
		/// for one of the two handlers below.
		/// </summary>
		private IEnumerator SNSGooglePlayLogin()
		{
			GooglePlayGameServicesWrapper.LoginComplete += OnGoogleLoginComplete;
			GooglePlayGameServicesWrapper.LoginFailed += OnGoogleLoginFailed;
			yield return null;
			GooglePlayGameServicesWrapper.Authenticate();
		}
		
		private void OnGoogleLoginComplete()
		{
			GooglePlayGameServicesWrapper.LoginComplete -= OnGoogleLoginComplete;
			GooglePlayGameServicesWrapper.LoginFailed -= OnGoogleLoginFailed;
			
			SNSUniqueID = GooglePlayGameServicesWrapper.LocalPlayerID();
			SNSLoginSuccessed = true;
			SNSLoginDone = true;
		}
		
		private void OnGoogleLoginFailed()
		{
			GooglePlayGameServicesWrapper.LoginComplete -= OnGoogleLoginComplete;
			GooglePlayGameServicesWrapper.LoginFailed -= OnGoogleLoginFailed;
			
			GooglePlayGameServicesWrapper.Signout();
			
			SNSUniqueID			= string.Empty;
			SNSLoginSuccessed	= false;
			SNSLoginDone		= true;
		}
		
		/// <summary>
		/// Returns Android whatever device the code runs on.
		/// </summary>
		public static eOSType GetPlatformType()
		{
			return eOSType.Android;
		}
	}
}
