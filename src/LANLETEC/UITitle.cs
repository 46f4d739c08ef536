/*
 * Title screen that loads the system-info and language tables if they are empty, shows a language
 * picker when enabled, and waits for the front server. OnEnable restarts the connect coroutine,
 * and OnUpdate polls the session every frame to keep IsConnected and the message label in step. A
 * tap switches the home state to login only once connected, and a chosen language is applied and
 * saved to PlayerPrefs.
 */
using UnityEngine;

namespace LANLETEC
{
    //-------------------------------------------------------------------
    public class UITitle : UIBaseRootEx
    {
        /// <summary>
        /// Mirrors the front server session's connection state; reset to false on every enable.
        /// </summary>
        private bool IsConnected = false;

        private UIToggleGroup ToggleGroup;
        private string pathLanguage = @"Camera/View/Center/Language";

        //--------------------------------------------
        protected override void OnInitialize()
        {
            base.OnInitialize();

            //언어 설정 파일 로딩
            if (SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetCount() == 0)
            {
                Singleton<TableLoader>.Ins.Load(ETableID.SystemInfoTable);
            }

            //언어 사전 Load
            if (SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.GetCount() == 0)
                Singleton<TableLoader>.Ins.Load(ETableID.LanguageTable);

            DisplaySelectLanguage();

            //메시지 버튼.
            SetChildButtonMessage("Camera/View/Center/Message", "OnClickScreen", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildLabel("Camera/View/Center/Message", Singleton<KLangManager>.Ins.GetData("Client_Title_ServerConnect"));
        }

        //------------------------------------------------
        public void DisplaySelectLanguage()
        {
            if (!KSystemInfo.IsSelectLanguage)
                return;

            SetChildEnable(pathLanguage, true);

            ToggleGroup = GetComponentInChildren<UIToggleGroup>();
            ToggleGroup.EventReceiver = gameObject;
            ToggleGroup.FunctionName = "OnSelectLanguage";

            // PlayerPrefs.GetInt reads 0 when the key is missing; a stored value other than None
            // overrides the current language.
            ELANGUAGE strKey = (ELANGUAGE)PlayerPrefs.GetInt(KDefine.Language_UserSelect);

            if (strKey != ELANGUAGE.None)
                KSystemInfo.currentLanguage = strKey;

            ELANGUAGE currentLanguage = KSystemInfo.currentLanguage;

            // Each toggle is named after an ELANGUAGE value under the language root, so the
            // current language's name locates its toggle.
            string path = string.Format("{0}/{1}", pathLanguage, currentLanguage.ToString());
            UIToggle activeToggle = GetComponent<UIToggle>(path);
            if (activeToggle != null)
            {
                ToggleGroup.SelectToggle(activeToggle);
            }
        }

        //--------------------------------------------
        protected override void OnEnable()
        {
            base.OnEnable();

            Debug.Log("UITitle.OnEnable");

            IsConnected = false;
            SetChildLabel("Camera/View/Center/Message", Singleton<KLangManager>.Ins.GetData("Client_Title_ServerConnect"));

            // Stopping by name before starting keeps re-enables from running two connect
            // coroutines at once.
            KSingleton<KServerNetwork>.ins.StopCoroutine("ConnectFrontServer");
            KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectFrontServer");
        }

        //--------------------------------------------
        private void OnReEnable()
        {
            OnEnable();
        }
        //--------------------------------------------
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // The label is chosen from last frame's flag before the flag is updated below, so a
            // change in connection shows up one frame later.
            if (IsConnected)
            {
                RefreshMessage_WithLanguage();
            }
            else
            {
                SetChildLabel("Camera/View/Center/Message", Singleton<KLangManager>.Ins.GetData("Client_Title_ServerConnect"));
            }

            if (!IsConnected)
            {
                if (Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.IsConnection)
                {
                    IsConnected = true;
                }
            }
            else
            {
                if (!Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.IsConnection)
                {
                    IsConnected = false;
                }
            }
        }

        //--------------------------------------------
        protected void OnClickScreen(GameObject selectedObject)
        {
            // Taps are ignored until the front server session reports a connection.
            if (IsConnected)
            {
                CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOGIN;
            }
        }
        //--------------------------------------------
        protected void RefreshMessage_WithLanguage()
        {
            SetChildLabel("Camera/View/Center/Message", Singleton<KLangManager>.Ins.GetData("Client_Title_Touch"));
        }

        //------------------------------------------------
        protected void OnSelectLanguage(UIToggle ActiveToggle)
        {
            string toggleName = ActiveToggle.name;
            // Tries enum values 1 through 5 against the toggle's GameObject name; if none matches,
            // the language stays unchanged and nothing is saved.
            int nLanguageCount = 6;
            ELANGUAGE lang = ELANGUAGE.None;
            for (int idx = 1; idx < nLanguageCount; ++idx)
            {
                lang = (ELANGUAGE)idx;
                if (toggleName == lang.ToString())
                {
                    KSystemInfo.currentLanguage = lang;

                    // Rewrites the label at once in the new language.
                    RefreshMessage_WithLanguage();

                    PlayerPrefs.SetInt(KDefine.Language_UserSelect, (int)KSystemInfo.currentLanguage);
                    PlayerPrefs.Save();
                    
                    break;
                }
            }
        }

    }//endof class
    //-------------------------------------------------------------------
}
