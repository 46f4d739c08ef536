/*
 * Drives the home screen's top bar. It shows level, gold, ruby, friendship points and stamina, and
 * sends taps on its buttons to the shop, post, chat and option screens. OnCreate must run before
 * anything else, because it caches the labels, tweens and the six-button array that the setters
 * and OnUpdate dereference. Each frame, OnUpdate reads global chat, mail and wallet state. It
 * toggles the chat and letter "new" markers, counts down and grants stamina, then enables or
 * disables the top buttons based on the home manager's current state.
 */
using System;
using UnityEngine;

namespace LANLETEC
{
    public class UIHomeTop : UIBaseRootEx
    {
        UILabel level;
        UILabel goldValue;
        UILabel rubyValue;
        UILabel friendValue;
        UILabel staminaValue;
        UILabel staminaTime;
        TweenScale letterTweenScale;
        TweenRotation letterTweenRotation;
        GameObject ChatNewIcon;

        /// <summary>
        /// Filled in OnCreate in the order friend, gold, ruby, stamina, letter, option. ActiveCheck
        /// walks every slot. The chatting button is not in the array, so it stays clickable in the
        /// states that lock the others.
        /// </summary>
        UIImageButton[] topButtons = new UIImageButton[6];

        string path_LetterBtn = "Camera/View/Anchor_TopRight/btn_letter";
        /// <summary>
        /// This child of the letter button carries both letter tweens and is shown or hidden with
        /// them.
        /// </summary>
        string path_LetterBtnNew = "Camera/View/Anchor_TopRight/btn_letter/New";

        public UIHomeTop()
        {
        }

        public int Level
        {
            set
            {
                // The stringBuilder is shared by every setter, so it is emptied first; otherwise
                // each new value would be appended after the previous text.
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder.AppendFormat("Lv.{0}", value);
                level.text = stringBuilder.ToString();
            }
        }

        public int Stamina
        {
            set
            {
                stringBuilder.Remove(0, stringBuilder.Length);
                // The maximum is a fixed 30, the same cap OnUpdate uses for regeneration. For
                // example, 1234 with group separators gives "1,234/30" under a culture that uses
                // commas.
                stringBuilder.AppendFormat("{0:n0}/{1}", value, 30);
                staminaValue.text = stringBuilder.ToString();
            }
        }

        public int Gold
        {
            set
            {
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder.AppendFormat("{0:n0}", value);
                goldValue.text = stringBuilder.ToString();
            }
        }

        public int Ruby
        {
            set
            {
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder.AppendFormat("{0:n0}", value);
                rubyValue.text = stringBuilder.ToString();
            }
        }

        public int Friend
        {
            set
            {
                stringBuilder.Remove(0, stringBuilder.Length);
                // Nothing is clamped: 1500 is shown as "1,500/1,000".
                stringBuilder.AppendFormat("{0:n0}/{1:n0}", value, 1000);
                friendValue.text = stringBuilder.ToString();
            }
        }

        protected override void OnCreate()
        {
            // transform.Find returns null when the path no longer matches the prefab hierarchy, so
            // renaming a node makes GetComponent throw here.
            level = transform.Find("Camera/View/Anchor_TopLeft/Level/Label").GetComponent<UILabel>();

            staminaValue = transform.Find("Camera/View/Anchor_TopLeft/Stamina/Label").GetComponent<UILabel>();
            SetChildButtonMessage("Camera/View/Anchor_TopLeft/Stamina/button", "ClickStamina", string.Empty, UIPlaySound.Trigger.OnClick);
            staminaTime = transform.Find("Camera/View/Anchor_TopLeft/Stamina/StaminaTime").GetComponent<UILabel>();

            goldValue = transform.Find("Camera/View/Anchor_TopLeft/gold/Label").GetComponent<UILabel>();
            SetChildButtonMessage("Camera/View/Anchor_TopLeft/gold/button", "ClickGold", string.Empty, UIPlaySound.Trigger.OnClick);

            rubyValue = transform.Find("Camera/View/Anchor_TopLeft/ruby/Label").GetComponent<UILabel>();
            SetChildButtonMessage("Camera/View/Anchor_TopLeft/ruby/button", "ClickRuby", string.Empty, UIPlaySound.Trigger.OnClick);

            friendValue = transform.Find("Camera/View/Anchor_TopLeft/friend/Label").GetComponent<UILabel>();
            SetChildButtonMessage("Camera/View/Anchor_TopLeft/friend/button", "ClickFriend", string.Empty, UIPlaySound.Trigger.OnClick);


            SetChildButtonMessage(path_LetterBtn, "ClickPost", string.Empty, UIPlaySound.Trigger.OnClick);
            // Both letter tweens start disabled, so the marker stays still until StartLetterTween
            // turns them on.
            letterTweenScale = transform.Find(path_LetterBtnNew).GetComponent<TweenScale>();
            letterTweenScale.enabled = false;

            letterTweenRotation = transform.Find(path_LetterBtnNew).GetComponent<TweenRotation>();
            letterTweenRotation.enabled = false;

            // init
            SetChildButtonMessage("Camera/View/Anchor_TopRight/btn_chatting", "ClickChatting", string.Empty, UIPlaySound.Trigger.OnClick);
            
            // The chat marker starts hidden with its tweens off. OnUpdate compares against
            // activeSelf, so this initial state decides the first transition.
            ChatNewIcon = SetChildEnable("Camera/View/Anchor_TopRight/btn_chatting/New", false);
            ChatNewIcon.GetComponent<TweenScale>().enabled = false;
            ChatNewIcon.GetComponent<TweenRotation>().enabled = false;
            // 최초 입장시 파티채팅 확인 체크 플래그
            KGlobalData.Ins.ChatData.HasNoReadPartyMsg = false;


            SetChildButtonMessage("Camera/View/Anchor_TopRight/btn_option", "ClickOption", string.Empty, UIPlaySound.Trigger.OnClick);

            topButtons[0] = transform.Find("Camera/View/Anchor_TopLeft/friend/button").GetComponent<UIImageButton>();
            topButtons[1] = transform.Find("Camera/View/Anchor_TopLeft/gold/button").GetComponent<UIImageButton>();
            topButtons[2] = transform.Find("Camera/View/Anchor_TopLeft/ruby/button").GetComponent<UIImageButton>();
            topButtons[3] = transform.Find("Camera/View/Anchor_TopLeft/Stamina/button").GetComponent<UIImageButton>();
            topButtons[4] = transform.Find("Camera/View/Anchor_TopRight/btn_letter").GetComponent<UIImageButton>();
            topButtons[5] = transform.Find("Camera/View/Anchor_TopRight/btn_option").GetComponent<UIImageButton>();
        }

        public void UpdateData(Shared.Wallet data)
        {
            Gold = data.Gold;
            Ruby = data.Ruby;
            // Bonus points are added to the displayed stamina, so the label can exceed the 30 in
            // "/30".
            Stamina = (data.ActivePoint + data.BonusActivePoint);
            Friend = data.FriendshipPoint;
        }

        public void StartLetterTween()
        {
            // OnUpdate calls this every frame while mail is new. An enabled scale tween means the
            // animation is already running, so the call returns instead of reactivating it.
            if (letterTweenScale.enabled)
            {
                return;
            }
            SetActive(path_LetterBtnNew, true);
            letterTweenScale.enabled = true;
            letterTweenRotation.enabled = true;
        }

        public void StopLetterTween()
        {
            // Runs every frame when there is no new mail. The scale and rotation are reset so the
            // marker is never frozen mid-animation before being hidden.
            letterTweenScale.enabled = false;
            letterTweenScale.transform.localScale = Vector3.one;

            letterTweenRotation.enabled = false;
            letterTweenRotation.transform.localRotation = Quaternion.identity;
            SetActive(path_LetterBtnNew, false);

        }

        public void StartChatTween()
        { 
        }

        public void StopChatTween()
        {
        }

        protected override void OnUpdate(float deltaTime)
        {
            // Only normal, whisper and guild unread flags light the chat marker. The party flag
            // cleared in OnCreate is not checked here.
            if (KGlobalData.Ins.ChatData.HasNoReadNormalMsg
                || KGlobalData.Ins.ChatData.HasNoReadWhisperMsg || KGlobalData.Ins.ChatData.HasNoReadGuildMsg)
            {
                // The marker changes only on a transition, so SetChildEnable and the tween toggles
                // are not repeated every frame.
                if (!ChatNewIcon.activeSelf)
                {
                    ChatNewIcon = SetChildEnable("Camera/View/Anchor_TopRight/btn_chatting/New", true);
                    ChatNewIcon.GetComponent<TweenScale>().enabled = true;
                    ChatNewIcon.GetComponent<TweenRotation>().enabled = true;
                }
            }
            else
            {
                if (ChatNewIcon.activeSelf)
                {
                    ChatNewIcon = SetChildEnable("Camera/View/Anchor_TopRight/btn_chatting/New", false);
                    ChatNewIcon.GetComponent<TweenScale>().enabled = false;
                    ChatNewIcon.GetComponent<TweenRotation>().enabled = false;
                }
            }

            bool hasNewMailAll = false;
            // Mail counts as new only until it is marked read-all. ClickPost flips both flags,
            // which stops the letter tween on the next frame.
            if (KGlobalData.Ins.MyUserData.Mail_HasNewMailAll && !KGlobalData.Ins.MyUserData.Mail_IsReadMailAll)
            {
                hasNewMailAll = true;
            }

            if (hasNewMailAll)
            {
                StartLetterTween();
            }
            else
            {
                StopLetterTween();
            }


            // Regeneration depends on ActivePoint alone; bonus points do not count toward the 30
            // cap.
            if (KGlobalData.Ins.MyUserData.MyWallet.ActivePoint < 30)
            {
                if (!staminaTime.gameObject.activeSelf)
                {
                    staminaTime.gameObject.SetActive(true);
                }

                // LatelyUpdateActivePointTime is treated as the UTC moment the next point is due.
                TimeSpan timeRemaining = KGlobalData.Ins.MyUserData.MyWallet.LatelyUpdateActivePointTime - DateTime.UtcNow;
                // Only the Minutes and Seconds components are compared. For example, 3 seconds
                // past due gives Minutes 0 and Seconds -3, so a point is granted.
                if (timeRemaining.Minutes <= 0 && timeRemaining.Seconds <= 0)
                {
                    // Only ActivePoint is incremented here. The label is then set to ActivePoint
                    // plus BonusActivePoint, matching the total that UpdateData shows.
                    ++KGlobalData.Ins.MyUserData.MyWallet.ActivePoint;
                    // The label is refreshed right away rather than waiting for the next
                    // UpdateData call.
                    Stamina = KGlobalData.Ins.MyUserData.MyWallet.ActivePoint + KGlobalData.Ins.MyUserData.MyWallet.BonusActivePoint;

                    // The timer is pushed 5 minutes ahead only while still below the cap. Once
                    // ActivePoint reaches 30, the next frame takes the else branch and hides the
                    // timer label.
                    if (KGlobalData.Ins.MyUserData.MyWallet.ActivePoint < 30)
                    {
                        KGlobalData.Ins.MyUserData.MyWallet.LatelyUpdateActivePointTime = DateTime.UtcNow.AddMinutes(5);
                    }
                }
                else
                {
                    // 4 minutes 7 seconds remaining is shown as "4:07".
                    staminaTime.text = string.Format("{0}:{1:00}", timeRemaining.Minutes, timeRemaining.Seconds);
                }
            }
            else
            {
                if (staminaTime.gameObject.activeSelf)
                {
                    staminaTime.gameObject.SetActive(false);
                }
            }


            // Button availability is re-evaluated every frame, so it follows HomeState changes
            // made anywhere.
            ActiveCheck();

            base.OnUpdate(deltaTime);
        }

        public void ActiveCheck()
        {
            // With no home manager, the buttons keep whatever enabled state they last had.
            if (CUIHomeManager.Ins != null)
            {
                // Entering any of these game or raid states disables all six top buttons; any
                // other state re-enables them.
                if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_MULTIREADY_GAME
                    || CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PVP_CHAMPIONLEAGUE
                    || CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PVP_SINGLE_GAME
                    || CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PVP_MULTI_GAME
                    || CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_RAID_ROOM)
                {
                    for (int i = 0; i < topButtons.Length; i++)
                    {
                        // The flag is written only when it differs, so nothing changes on frames
                        // where the state is stable.
                        if (topButtons[i].isEnabled)
                        {
                            topButtons[i].isEnabled = false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < topButtons.Length; i++)
                    {
                        if (!topButtons[i].isEnabled)
                        {
                            topButtons[i].isEnabled = true;
                        }
                    }
                }
            }
        }

        public void ClickStamina()
        {
            // The state is switched before the page is fetched. The "as" cast yields null if that
            // page is not a UIItemShop.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMSHOP;

            UIItemShop itemShop = (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMSHOP) as UIItemShop);
            itemShop.ActiveTab(SHOP_TAB.POTION);
        }

        public void ClickGold()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMSHOP;

            UIItemShop itemShop = (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMSHOP) as UIItemShop);
            // The gold button opens the RUBY tab, the same tab ClickRuby opens.
            itemShop.ActiveTab(SHOP_TAB.RUBY);
        }

        public void ClickRuby()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMSHOP;

            UIItemShop itemShop = (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMSHOP) as UIItemShop);
            itemShop.ActiveTab(SHOP_TAB.RUBY);
        }

        public void ClickFriend()
        {
            // 우편함 타겟 탭 설정 - Point로 설정함
            PlayerPrefs.SetString(KDefine.Post_CurrentTab, "Point");

            // The tab choice is written before the state change that shows the post page.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_POST;
        }

        public void ClickChatting()
        {
            UIChatPopup.Open();
        }

        public void ClickOption()
        {
            CUIHomeManager.OpenHomeOptionPopup();
        }

        public void ClickPost()
        {
            if (!KGlobalData.Ins.MyUserData.Mail_IsReadMailAll
                && KGlobalData.Ins.MyUserData.Mail_HasNewMailAll)
            {
                // The read-all request is sent reliably to the server. The local flags are then
                // cleared immediately without waiting for a reply, so the letter marker stops on
                // the next frame.
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ReadMailAllReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
                KGlobalData.Ins.MyUserData.Mail_IsReadMailAll = true;
                KGlobalData.Ins.MyUserData.Mail_HasNewMailAll = false;
            }

            // The post page opens whether or not there was unread mail.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_POST;
        }

        
        public void CreateMaxCharLevel()
        {
        }

        public void ClickTestLang()
        {
        }
    }
}
