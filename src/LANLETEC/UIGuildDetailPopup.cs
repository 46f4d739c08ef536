/*
 * Popup that hosts the guild detail tabs and switches between them. OnCreate finds one toggle and
 * one view object per TAB value, wires every toggle to ClickGuildDetailTab and adds the Info,
 * Member, Shop and Applicant panel components to the views. OnStart opens the Info tab and
 * disables tabs according to PopupType, and OnEnable refreshes the new-applicant badge. Repaint
 * switches the popup off and on, which reruns the enable handlers of the popup and its active tab,
 * then repeats OnStart.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGuildDetailPopup : KMessageBox
    {
        /// <summary>
        /// 탭 순서도 반드시 유지해야 함.
        /// </summary>
        public enum TAB
        {
            INFO,
            MEMBER,
            SHOP,
            APPLICANT,
            MAX
        }

        /// <summary>
        /// TAB중 TAB_SHOP, TAB_APPLICANT <-대 문자는 서버에서 받은 길드 정보를 토대로 접근 할수 있는 권한을 검사후 처리
        /// </summary>
        public enum POPUPTYPE
        {
            // 우선순위 순서로..
            MASTER,
            MEMBER,
            GUEST
        }

        /// <summary>
        /// Both arrays are indexed by TAB values and sized by TAB.MAX, so the TAB order must match
        /// the slots filled in OnCreate.
        /// </summary>
        private UIToggle[] tabs = new UIToggle[(int)TAB.MAX];
        private GameObject[] tabViews = new GameObject[(int)TAB.MAX];
        public static UIGuildDetailPopup Ins { get; private set; }
        public POPUPTYPE PopupType { get; set; }

        protected override void OnCreate()
        {
            SetChildButtonMessage("View/Anchor_Center/Back_Btn", "ClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
            tabs[(int)TAB.INFO] = transform.Find("View/Anchor_Center/Tab_Master/Tab_Info").GetComponent<UIToggle>();
            tabs[(int)TAB.MEMBER] = transform.Find("View/Anchor_Center/Tab_Master/Tab_Member").GetComponent<UIToggle>();
            tabs[(int)TAB.SHOP] = transform.Find("View/Anchor_Center/Tab_Master/Tab_Shop").GetComponent<UIToggle>();
            tabs[(int)TAB.APPLICANT] = transform.Find("View/Anchor_Center/Tab_Master/Tab_Applicant").GetComponent<UIToggle>();

            SetChildButtonMessage(gameObject, "View/Anchor_Center/Tab_Master/Tab_Info", "ClickGuildDetailTab");
            SetChildButtonMessage(gameObject, "View/Anchor_Center/Tab_Master/Tab_Member", "ClickGuildDetailTab");
            SetChildButtonMessage(gameObject, "View/Anchor_Center/Tab_Master/Tab_Shop", "ClickGuildDetailTab");
            SetChildButtonMessage(gameObject, "View/Anchor_Center/Tab_Master/Tab_Applicant", "ClickGuildDetailTab");

            tabViews[(int)TAB.INFO] = transform.Find("View/Anchor_Center/Info").gameObject;
            tabViews[(int)TAB.INFO].AddComponent<UIGuildDetailInfo>();

            tabViews[(int)TAB.MEMBER] = transform.Find("View/Anchor_Center/Member").gameObject;
            tabViews[(int)TAB.MEMBER].AddComponent<UIGuildDetailMember>();

            tabViews[(int)TAB.SHOP] = transform.Find("View/Anchor_Center/Shop").gameObject;
            tabViews[(int)TAB.SHOP].AddComponent<UIGuildDetailShop>();

            tabViews[(int)TAB.APPLICANT] = transform.Find("View/Anchor_Center/Applicant").gameObject;
            tabViews[(int)TAB.APPLICANT].AddComponent<UIGuildDetailApplicant>();
        }

        protected override void OnStart()
        {
            // 쵝초로 들어 왔을 때
            tabs[(int)TAB.INFO].value = true;
            ClickGuildDetailTab(tabs[(int)TAB.INFO].gameObject);

            // MEMBER and GUEST lose the Applicant tab, and GUEST also loses the Shop tab, so
            // MASTER keeps all four.
            if (POPUPTYPE.MEMBER == PopupType || POPUPTYPE.GUEST == PopupType)
            {
                // 길드가입 신청이 필요
                UIToggle applicantTab = tabs[(int)TAB.APPLICANT].GetComponent<UIToggle>();
                applicantTab.SetDisable();
            }
            if (POPUPTYPE.GUEST == PopupType)
            {
                // 길드샵 사용 자격이 필요
                UIToggle shopTab = tabs[(int)TAB.SHOP].GetComponent<UIToggle>();
                shopTab.SetDisable();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Ins = this;
            Update_GuildNewIcon();
        }

        public void Update_GuildNewIcon()
        {
            // The badge and its scale tween are switched off first. Both come back on only when
            // the viewer leads the selected guild and that guild has at least one waiting member.
            SetChildEnable("View/Anchor_Center/Tab_Master/Tab_Applicant/New", false);

            TweenScale mTween = GetComponent<TweenScale>("View/Anchor_Center/Tab_Master/Tab_Applicant/New");
            if (mTween != null)
            {
                mTween.enabled = false;
            }

            if (KGlobalData.Ins.LastSelectedGuildInfo != null && KGlobalData.Ins.LastSelectedGuildInfo.LeaderAccountUID == KGlobalData.Ins.MyUserData.AccountUID)
            {
                if (KGlobalData.Ins.LastSelectedGuildInfo.WaitMemberList.Count > 0)
                {
                    // 새로운 신청 서가 있다.
                    SetChildEnable("View/Anchor_Center/Tab_Master/Tab_Applicant/New", true);
                    mTween.enabled = true;
                }
            }
        }

        /// <summary>
        /// 닫기
        /// </summary>
        public void ClickClose()
        {
            // The lobby is redrawn only if it is the current UI root; then the popup object is
            // destroyed.
            CUIHomeManager.Ins.CurrentUIRootAction<UIGuildLobby>((UIGuildLobby GuildLobby) => {
                GuildLobby.DisplayUI();
            });

            DestroyObject(gameObject);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            // Pressing the Delete key forces a full repaint.
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                Repaint();
            }
        }

        public void ClickGuildDetailTab(GameObject tabObject)
        {
            //모두 닫는다
            for (int i = 0; i < tabViews.Length; i++)
            {
                tabViews[i].gameObject.SetActive(false);
            }

            if (string.Compare(tabs[(int)TAB.INFO].gameObject.name, tabObject.name) == 0)
            {
                tabViews[(int)TAB.INFO].gameObject.SetActive(true);

                // Only the Info tab gets a Flush message; DontRequireReceiver avoids an error when
                // no component handles it.
                tabObject.SendMessage("Flush", SendMessageOptions.DontRequireReceiver);
            }
            else if (string.Compare(tabs[(int)TAB.MEMBER].gameObject.name, tabObject.name) == 0)
            {
                tabViews[(int)TAB.MEMBER].gameObject.SetActive(true);
            }
            else if (string.Compare(tabs[(int)TAB.SHOP].gameObject.name, tabObject.name) == 0)
            {
                tabViews[(int)TAB.SHOP].gameObject.SetActive(true);
            }
            else if (string.Compare(tabs[(int)TAB.APPLICANT].gameObject.name, tabObject.name) == 0)
            {
                tabViews[(int)TAB.APPLICANT].gameObject.SetActive(true);
            }
        }

        public static void Repaint()
        {
            if (null == Ins)
            {
                return;
            }
            // Deactivating and reactivating runs OnDisable and then OnEnable on the popup and its
            // active children, so the shown tab redraws and the badge is refreshed. OnStart then
            // resets to the Info tab and reapplies tab disabling.
            Ins.gameObject.SetActive(false);
            Ins.gameObject.SetActive(true);
            Ins.OnStart();
        }
    }
}
