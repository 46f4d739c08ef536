/*
 * Home-screen options dialog: volume sliders wired to the sound manager, toggle groups for PvP
 * invites, battle invites and push notifications, an icon for the current SNS login, and buttons
 * for server reconnect, SNS logout, help, notices and guest-to-SNS upgrade. The invite toggles
 * write straight to local save data. The push toggle only changes TempPushNotifyEnable; that
 * pending value is saved and sent to the game server when the dialog closes, and only if it
 * differs from the stored setting. A static reference to the enabled instance lets
 * DisableGuestLogin update the premium button from outside.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIHomeOptionPopup : UIDialog
    {
        /// <summary>
        /// Set at the end of OnInitialize; the slider handlers ignore events until then.
        /// </summary>
        bool mStart = false;
        
        public UISlider BGMSlider { get; private set; }
        public UISlider FXSlider  { get; private set; }
        public UIToggleGroup InvitePVPToggleGroup { get; private set; }
        public UIToggleGroup InviteBattleToggleGroup { get; private set; }
        public UIToggleGroup PushNotifyToggleGroup { get; private set; }
        /// <summary>
        /// Pending push setting. It starts as the saved value, is changed only by OnClickPush, and
        /// is committed only in OnClickClose.
        /// </summary>
        public bool TempPushNotifyEnable { get; private set; }

        /// <summary>
        /// Set in OnEnable and cleared in OnDisable. While no popup is enabled it is null, and
        /// DisableGuestLogin does nothing.
        /// </summary>
        private static UIHomeOptionPopup mIns;

        public UIHomeOptionPopup()
        {

        }

        // 게스트 로그인에서만 프리미엄으로 가는 버튼 표기..
        public static void DisableGuestLogin()
        {
            // Despite its name, this re-applies the guest rule both ways: IsGuestLogin true shows
            // the premium button, false hides it, matching OnInitialize.
            if (null != mIns)
            {
                if (KGlobalData.Ins.IsGuestLogin == false)
                {
                    mIns.SetChildEnable("View/Anchor_Center/Premium_Btn", false);
                }
                else
                {
                    mIns.SetChildEnable("View/Anchor_Center/Premium_Btn", true);
                }
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            UIUtils.AttachBackBoxCollider(gameObject, false, true);

            BGMSlider = transform.FindChild("View/Anchor_Center/Slider_BGM/Volume").GetComponent<UISlider>();
            BGMSlider.value = KSingleton<KSoundManager>.ins.GetVolume(KSound.SoundType.BGM);
            BGMSlider.ForceUpdate();
            EventDelegate.Add(BGMSlider.onChange, OnChangeBGMSlider);

            FXSlider = transform.FindChild("View/Anchor_Center/Slider_FX/Volume").GetComponent<UISlider>();
            FXSlider.value = KSingleton<KSoundManager>.ins.GetVolume(KSound.SoundType.FX);
            FXSlider.ForceUpdate();
            EventDelegate.Add(FXSlider.onChange, OnChangeFXSlider);

            SetChildButtonMessage("View/Anchor_Center/Close_Btn", "OnClickClose");
            SetChildButtonMessage("View/Anchor_Center/Server_Btn", "OnClickServer");
            SetChildButtonMessage("View/Anchor_Center/SNS_Btn", "OnClickSNS");
            SetChildButtonMessage("View/Anchor_Center/Service_Btn", "OnClickService");
            SetChildButtonMessage("View/Anchor_Center/Comunity_Btn", "OnClickCommunity");
            SetChildButtonMessage("View/Anchor_Center/Premium_Btn", "OnClickPremium");

            /// 현재 선택된 SNS를 표시한다.
            SetCurrentSNS(Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedSNSLoginType);

            // 게스트 로그인에서만 프리미엄으로 가는 버튼 표기..
            if (KGlobalData.Ins.IsGuestLogin == false)
            {
                SetChildEnable("View/Anchor_Center/Premium_Btn", false);
            }
            else
            {
                SetChildEnable("View/Anchor_Center/Premium_Btn", true);
            }

            /// 초대 받기 허용 설정에 대한 부분..
            InvitePVPToggleGroup = this.GetComponent<UIToggleGroup>("View/Anchor_Center/CheckBox_InvitePVP");
            // Selections are routed by method name. The handlers compare the selected toggle's
            // name with "On" and "Off", so the child toggles must carry exactly those names.
            InvitePVPToggleGroup.EventReceiver = gameObject;
            InvitePVPToggleGroup.FunctionName = "OnClickInvitePVP";
            if (Singleton<LocalDataManager>.Ins.SaveData.InvitePVPEnable)
            {
                InvitePVPToggleGroup.SelectToggle("On");
            }
            else
            {
                InvitePVPToggleGroup.SelectToggle("Off");
            }

            InviteBattleToggleGroup = this.GetComponent<UIToggleGroup>("View/Anchor_Center/CheckBox_InviteBattle");
            InviteBattleToggleGroup.EventReceiver = gameObject;
            InviteBattleToggleGroup.FunctionName = "OnClickInviteBattle";
            if (Singleton<LocalDataManager>.Ins.SaveData.InviteBattleEnable)
            {
                InviteBattleToggleGroup.SelectToggle("On");
            }
            else
            {
                InviteBattleToggleGroup.SelectToggle("Off");
            }

            /// 푸시 수신 설정에 대한 부분..
            PushNotifyToggleGroup = this.GetComponent<UIToggleGroup>("View/Anchor_Center/CheckBox_Push");
            PushNotifyToggleGroup.EventReceiver = gameObject;
            PushNotifyToggleGroup.FunctionName = "OnClickPush";
            if (Singleton<LocalDataManager>.Ins.SaveData.PushNotifyEnable)
            {
                PushNotifyToggleGroup.SelectToggle("On");
            }
            else
            {
                PushNotifyToggleGroup.SelectToggle("Off");
            }

            // Read from saved data after the toggles are set, so the pending value starts equal to
            // the stored one. Closing without changing the push toggle then sends nothing.
            TempPushNotifyEnable = Singleton<LocalDataManager>.Ins.SaveData.PushNotifyEnable;

            mStart = true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Registers this instance for the static DisableGuestLogin call while the popup is
            // shown.
            mIns = this;
        }

        void OnDisable()
        {
            mIns = null;
        }

        protected void OnClickClose()
        {
            // 종료할때 바뀐값이 있으면 서버에 보내준다.
            if (Singleton<LocalDataManager>.Ins.SaveData.PushNotifyEnable != TempPushNotifyEnable)
            {
                // The setting is saved locally before the request goes out. For example, if the
                // stored value is true and the user picks Off, the pending value is false, the two
                // differ, false is saved, and byte 0 is sent with the platform type and device
                // identifier.
                Singleton<LocalDataManager>.Ins.SaveData.PushNotifyEnable = TempPushNotifyEnable;
                Singleton<LocalDataManager>.Ins.Save();

                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.AlterGameOptionReq(Nettention.Proud.HostID.HostID_Server,
                                                                          Nettention.Proud.RmiContext.ReliableSend,
                                                                          (byte)Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedPlatformType,
                                                                          SystemInfo.deviceUniqueIdentifier,
                                                                          (TempPushNotifyEnable ? (byte)1 : (byte)0));
            }

            // The popup closes whether or not a request was sent.
            CUIHomeManager.CloseHomeOptionPopup();
        }

        /// 현재 SNS표시를 Enable처리를 해준다.
        public void SetCurrentSNS(Shared.E_LOGIN_TYPE LoginType)
        {
            // All four icons are hidden first, then at most one is shown. A login type outside
            // these four, such as None, leaves every icon hidden.
            SetChildEnable("View/Anchor_Center/Icon_SNS_Facebook", false);
            SetChildEnable("View/Anchor_Center/Icon_SNS_Google", false);
            SetChildEnable("View/Anchor_Center/Icon_SNS_Twitter", false);
            SetChildEnable("View/Anchor_Center/Icon_SNS_Guest", false);

            if(LoginType == Shared.E_LOGIN_TYPE.Google)
            {
                SetChildEnable("View/Anchor_Center/Icon_SNS_Google", true);
            }
            else if(LoginType == Shared.E_LOGIN_TYPE.Facebook)
            {
                SetChildEnable("View/Anchor_Center/Icon_SNS_Facebook", true);
            }
            else if(LoginType == Shared.E_LOGIN_TYPE.Guest)
            {
                SetChildEnable("View/Anchor_Center/Icon_SNS_Guest", true);
            }
            else if(LoginType == Shared.E_LOGIN_TYPE.Twitter)
            {
                SetChildEnable("View/Anchor_Center/Icon_SNS_Twitter", true);
            }
        }

        public override void OnBackKey()
        {
            // Back goes through OnClickClose, so a pending push change is committed here too.
            OnClickClose();
        }

        protected void OnChangeBGMSlider()
        {
            if (!mStart)
                return;

            KSingleton<KSoundManager>.ins.SetVolume(KSound.SoundType.BGM, BGMSlider.value);
            KSingleton<KSoundManager>.ins.ApplyVolume(KSound.SoundType.BGM);
        }

        protected void OnChangeFXSlider()
        {
            if (!mStart)
                return;

            KSingleton<KSoundManager>.ins.SetVolume(KSound.SoundType.FX, FXSlider.value);
            KSingleton<KSoundManager>.ins.ApplyVolume(KSound.SoundType.FX);
        }

        private void OnClickServer()
        {
            // The reconnect coroutine is started by name on the network singleton. The popup then
            // closes, which also commits any push change.
            KSingleton<KServerNetwork>.ins.StartCoroutine("ReconnectFrontServerSilent");
            OnClickClose();
        }

        private void OnClickSNS()
        {
            // UI_Logout by Korean Text
            string LangString = Singleton<KLangManager>.Ins.GetData("Client_UI_Logout");

            // The callback runs for both answers; only Yes performs the logout, and both end by
            // closing the popup.
            KMessageBoxUI.ins.ShowYesNo(LangString, delegate(bool Okay)
                {
                    if(Okay)
                    {
                        // Only the wrapper for the current SNS type is logged out; a guest login
                        // has no wrapper call.
                        if (Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedSNSLoginType == Shared.E_LOGIN_TYPE.Facebook)
                        {
                            // Logout
                            SNS.FacebookWrapper.Logout();
                        }
                        else if (Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedSNSLoginType == Shared.E_LOGIN_TYPE.Google)
                        {
                            // Logout
                            GooglePlayGameServicesWrapper.Signout();
                        }
                        else if (Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedSNSLoginType == Shared.E_LOGIN_TYPE.Twitter)
                        {
                            // Logout
                            TwitterWrapper.Logout();
                        }

                        // After the SNS logout, the steps are: drop server connections, clear user
                        // data, clear the saved SNS type, return the home state to the title, set
                        // Relogin, and reset the three login-progress flags.
                        KSingleton<KServerNetwork>.ins.DisconnectNextFrameAll();

                        KGlobalData.Ins.MyUserData.InitData();

                        UILogin.SaveSNS(Shared.E_LOGIN_TYPE.None);

                        CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_TITLE;

                        KSingleton<KServerNetwork>.ins.Relogin = true;
                        KSingleton<KServerNetwork>.ins.LoginDataRecvComplete = false;
                        KSingleton<KServerNetwork>.ins.ReselectGameServer = false;
                        KSingleton<KServerNetwork>.ins.FirstCreateCharacter = false;
                    }

                    OnClickClose();
                });
        }

        private void OnClickService()
        {
            // Opens the help URL externally; this popup stays open.
            Application.OpenURL(KSystemInfo.CommunityHelpURL);
        }

        private void OnClickCommunity()
        {
            CUIHomeManager.OpenNoticePopup();
            // The notice popup is opened before this one is closed.
            CUIHomeManager.CloseHomeOptionPopup();
        }

        private void OnClickPremium()
        {
            // The guest-to-SNS dialog is built from an asset-bundle prefab, and its behaviour
            // comes from adding the UIGuestToSNSPopup component. This popup stays open underneath.
            var GuestToSNSPopup = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Option/GuestToSNSPopup", false, ".txt");

            var GuestToSNSPopupObj = (GameObject)GameObject.Instantiate(GuestToSNSPopup);
            GuestToSNSPopupObj.AddComponent<UIGuestToSNSPopup>();
        }

        /// 라디오 버튼을 체크했을때..
        void OnClickInvitePVP(UIToggle SelectToggle)
        {
            // A toggle whose name is neither "On" nor "Off" leaves the setting unchanged, but the
            // save data is still written.
            if (SelectToggle.name.CompareTo("On") == 0)
            {
                Singleton<LocalDataManager>.Ins.SaveData.InvitePVPEnable = true;
            }
            else if (SelectToggle.name.CompareTo("Off") == 0)
            {
                Singleton<LocalDataManager>.Ins.SaveData.InvitePVPEnable = false;
            }

            Singleton<LocalDataManager>.Ins.Save();
        }

        /// <summary>
        /// Same name rule and immediate save as the PvP invite handler.
        /// </summary>
        void OnClickInviteBattle(UIToggle SelectToggle)
        {
            if (SelectToggle.name.CompareTo("On") == 0)
            {
                Singleton<LocalDataManager>.Ins.SaveData.InviteBattleEnable = true;
            }
            else if (SelectToggle.name.CompareTo("Off") == 0)
            {
                Singleton<LocalDataManager>.Ins.SaveData.InviteBattleEnable = false;
            }

            Singleton<LocalDataManager>.Ins.Save();
        }

        /// 라디오 버튼을 체크했을때..
        void OnClickPush(UIToggle SelectToggle)
        {
            // Unlike the invite toggles, nothing is saved here; OnClickClose decides whether to
            // store and send this value.
            if (SelectToggle.name.CompareTo("On") == 0)
            {
                TempPushNotifyEnable = true;
            }
            else if (SelectToggle.name.CompareTo("Off") == 0)
            {
                TempPushNotifyEnable = false;
            }
        }

    }
}
