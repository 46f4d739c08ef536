/*
 * Dialog that lets a guest account switch to a Twitter, Facebook or Google Play login. Each button
 * logs in through the matching SNS wrapper and subscribes this dialog's callbacks to that
 * wrapper's static events. On success it records the chosen type and ID in static fields and sends
 * ChangeGuestToSnsIdReq to the game server; on failure it shows a localized message. Every path
 * through a callback ends in OnClickCancel, which unsubscribes all wrapper callbacks and destroys
 * the dialog object.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGuestToSNSPopup : UIDialog
    {
        // 최근에 선택 된 로그인 IDs
        public static Shared.E_LOGIN_TYPE LastSelectedGuestToSNSLoginType;
        /// <summary>
        /// Static, so both values remain after the dialog is destroyed. Each success path sets both
        /// just before sending the change request.
        /// </summary>
        public static string              LastSelectedGuestToSNSLoginID;

        public UIGuestToSNSPopup()
        {

        }

        protected override void OnCreate()
        {
            base.OnCreate();

            // Each button sends a message by name to the private handler of the same name below.
            SetChildButtonMessage("View/Cancel_Btn"   , "OnClickCancel");
            SetChildButtonMessage("View/Btn_Twitter"  , "OnClickTwitter");
            SetChildButtonMessage("View/Btn_Facebook" , "OnClickFacebook");
            SetChildButtonMessage("View/Btn_GooglePlay" , "OnClickGooglePlay");
        }

        private void OnClickCancel()
        {
            // Every callback is removed, whichever login was started. Removing a handler that was
            // never added does nothing, and because the events are static, leftover handlers would
            // still point at this destroyed dialog.
            TwitterWrapper.LoginComplete -= OnTwitterLoginComplete;
            SNS.FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
            SNS.FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;
            GooglePlayGameServicesWrapper.LoginComplete -= OnGooglePlayLoginComplete;
            GooglePlayGameServicesWrapper.LoginFailed   -= OnGooglePlayLoginFailed;
            GameObject.Destroy(gameObject);
        }

        public override void OnBackKey()
        {
            // The back key behaves exactly like Cancel.
            OnClickCancel();
        }

        private void OnClickTwitter()
        {
            /// i Phone인 경우에는 로그아웃이 실행되지 않으므로 
            /// 강제로 한번 로그아웃을 실행해 준다.
            if (!string.IsNullOrEmpty(Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID))
            {
                // If a Twitter user ID is already saved locally, no login is done: the saved ID is
                // sent right away.
                LastSelectedGuestToSNSLoginType = Shared.E_LOGIN_TYPE.Twitter;
                LastSelectedGuestToSNSLoginID = Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID;

                // 게스트 계정에서 SNS계정으로 전환 요청..
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeGuestToSnsIdReq(Nettention.Proud.HostID.HostID_Server, 
                                                                             Nettention.Proud.RmiContext.ReliableSend, 
                                                                             LastSelectedGuestToSNSLoginID, 
                                                                             (byte)LastSelectedGuestToSNSLoginType);

                OnClickCancel();
                // Returning here keeps the logout and login below from running after the request
                // has been sent.
                return;
            }

            TwitterWrapper.Logout();

            // Removing before adding keeps exactly one subscription, even when the button is
            // pressed repeatedly. For Twitter only the completion event is subscribed; no failure
            // callback is attached.
            TwitterWrapper.LoginComplete -= OnTwitterLoginComplete;
            TwitterWrapper.LoginComplete += OnTwitterLoginComplete;
            TwitterWrapper.Login();
        }

        private void OnTwitterLoginComplete(string SNSID)
        {
            // callback을 제거
            TwitterWrapper.LoginComplete -= OnTwitterLoginComplete;

            // Saving the ID means the next Twitter press takes the saved-ID shortcut in
            // OnClickTwitter instead of logging in again.
            Singleton<LocalDataManager>.Ins.SaveData.SNSTwitterUserID = SNSID;
            Singleton<LocalDataManager>.Ins.Save();

            LastSelectedGuestToSNSLoginType = Shared.E_LOGIN_TYPE.Twitter;
            LastSelectedGuestToSNSLoginID = SNSID;

            // 게스트 계정에서 SNS계정으로 전환 요청..
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeGuestToSnsIdReq(Nettention.Proud.HostID.HostID_Server, 
                                                                         Nettention.Proud.RmiContext.ReliableSend, 
                                                                         LastSelectedGuestToSNSLoginID, 
                                                                         (byte)LastSelectedGuestToSNSLoginType);

            // Closing also clears any remaining wrapper subscriptions.
            OnClickCancel();
        }

        private void OnClickFacebook()
        {
            // Facebook has no saved-ID shortcut: every press logs out first and then starts a new
            // login.
            SNS.FacebookWrapper.Logout();

            // Both events are removed before being added, so each handler is subscribed only once.
            SNS.FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
            SNS.FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;
            SNS.FacebookWrapper.LoginComplete += OnFacebookLoginComplete;
            SNS.FacebookWrapper.LoginFailed   += OnFacebookLoginFailed;
            SNS.FacebookWrapper.Login();
        }

        private void OnFacebookLoginComplete(string SNSID)
        {
            // callback을 제거
            SNS.FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
            SNS.FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;

            // Unlike Twitter, the Facebook ID is not written to local save data.
            LastSelectedGuestToSNSLoginType = Shared.E_LOGIN_TYPE.Facebook;
            LastSelectedGuestToSNSLoginID = SNSID;

            // 게스트 계정에서 SNS계정으로 전환 요청..
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeGuestToSnsIdReq(Nettention.Proud.HostID.HostID_Server, 
                                                                         Nettention.Proud.RmiContext.ReliableSend, 
                                                                         SNSID, 
                                                                         (byte)LastSelectedGuestToSNSLoginType);

            OnClickCancel();
        }

        private void OnFacebookLoginFailed()
        {
            // callback을 제거
            SNS.FacebookWrapper.LoginComplete -= OnFacebookLoginComplete;
            SNS.FacebookWrapper.LoginFailed   -= OnFacebookLoginFailed;

            // The failure text is looked up by key from the language manager, so it appears in the
            // current language.
            string LangString = Singleton<KLangManager>.Ins.GetData("Client_SNS_Facebook_Failed");
            KMessageBoxUI.ins.Show(LangString);

            OnClickCancel();
        }

        private void OnClickGooglePlay()
        {
            // Signing out before Authenticate makes each press start a fresh Google Play sign-in.
            GooglePlayGameServicesWrapper.Signout();

            GooglePlayGameServicesWrapper.LoginComplete -= OnGooglePlayLoginComplete;
            GooglePlayGameServicesWrapper.LoginFailed   -= OnGooglePlayLoginFailed;

            GooglePlayGameServicesWrapper.LoginComplete += OnGooglePlayLoginComplete;
            GooglePlayGameServicesWrapper.LoginFailed   += OnGooglePlayLoginFailed;
            GooglePlayGameServicesWrapper.Authenticate();
        }

        private void OnGooglePlayLoginComplete()
        {
            // callback을 제거
            GooglePlayGameServicesWrapper.LoginComplete -= OnGooglePlayLoginComplete;
            GooglePlayGameServicesWrapper.LoginFailed   -= OnGooglePlayLoginFailed;

            // The completion event carries no ID, so the player ID is read from the wrapper after
            // sign-in succeeds.
            string NewName = GooglePlayGameServicesWrapper.LocalPlayerID();

            LastSelectedGuestToSNSLoginType = Shared.E_LOGIN_TYPE.Google;
            LastSelectedGuestToSNSLoginID = NewName;

            // 게스트 계정에서 SNS계정으로 전환 요청..
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeGuestToSnsIdReq(Nettention.Proud.HostID.HostID_Server, 
                                                                         Nettention.Proud.RmiContext.ReliableSend, 
                                                                         NewName, 
                                                                         (byte)LastSelectedGuestToSNSLoginType);

            OnClickCancel();
        }

        private void OnGooglePlayLoginFailed()
        {
            // callback을 제거
            GooglePlayGameServicesWrapper.LoginComplete -= OnGooglePlayLoginComplete;
            GooglePlayGameServicesWrapper.LoginFailed   -= OnGooglePlayLoginFailed;

            // Same failure handling as Facebook: localized message, then close.
            string LangString = Singleton<KLangManager>.Ins.GetData("Client_SNS_Google_Failed");
            KMessageBoxUI.ins.Show(LangString);

            OnClickCancel();
        }
    }
}
