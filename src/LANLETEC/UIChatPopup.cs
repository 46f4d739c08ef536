/*
 * Runs the chat popup. Open loads one instance from an asset bundle and Close destroys it. While
 * enabled, the popup listens to the shared chat data for new records and guild clears, and marks
 * itself as opened. SetTab shows one of the Normal, Whisper, Guild or Party panels, points the
 * inputs at that panel's fields and clears that tab's unread flag. When the tab changes, it starts
 * CoDisplay, which refills the list from the stored records that carry the tab's view flag.
 * ClickCommit sends cheats to the cheat manager, party text to the client network, and other tabs'
 * text to the chat server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Net;
using UnityEngine;
using Nettention.Proud;

namespace LANLETEC
{
    public class UIChatPopup : UIDialog
    {
        /// <summary>
        /// Holds the one instantiated popup object. Open returns early while it is non-null, and
        /// Close destroys it and sets it back to null, so these two methods keep at most one popup
        /// alive.
        /// </summary>
        static GameObject mIns = null;

        // Private Field
        private EChatTab mChatTab;
        /// <summary>
        /// Found among the children on each enable. Both the full redraw in CoDisplay and the live
        /// appends in CallbackChatUpdateEvent write into this one list.
        /// </summary>
        private UITextList mTextList;
        /// <summary>
        /// Points at the message input of the panel currently shown. It is null until the first
        /// SetTab. Each later SetTab empties and deselects the old field before pointing this at
        /// the new one.
        /// </summary>
        private UIInput mInput;
        /// <summary>
        /// Set only while the Whisper tab is active; every other tab sets it to null.
        /// OnReceiverSearchEvent writes into it, so the Whisper tab must be selected before the
        /// friend search returns.
        /// </summary>
        private UIInput mReceiverInput;

        //------------------------------------------------------------------------//
        // Public Property

        /// <summary>
        /// 탭 상태
        /// </summary>
        public EChatTab TabState
        {
            // Read-only view of mChatTab, which changes only inside SetTab.
            get { return mChatTab; }
        }

        //------------------------------------------------------------------------//
        // MonoBehaviour method

        /// <summary>
        /// Called when a script attached component is invoked
        /// </summary>
        protected override void OnEnable() 
        {
            base.OnEnable();

            // Button wiring is redone on every enable. Each path names a child under View, and the
            // string names the method that receives that child's click.
            SetChildButtonMessage("View/Btn_Cancel", "ClickClose");
            SetChildButtonMessage("View/Btn_Send", "ClickCommit");

            // PopupList Ui
            mTextList = GetComponentInChildren<UITextList>();
            // Emptied so text from an earlier opening does not stay. CoDisplay refills it once
            // SetTab sees a tab change.
            mTextList.Clear();

            SetChildButtonMessage("View/Tab_NormalChat", "OnClickTabNormal");
            SetChildButtonMessage("View/Tab_WhisperChat", "OnClickTabWhisper");
            SetChildButtonMessage("View/Tab_GuildChat", "OnClickTabGuild");

            SetChildButtonMessage("View/Whisper/Btn_FriendSearch", "OnClickFriendSearch");

            // Clicking any of the input fields sends the clicked object to OnClickErase, which
            // empties that field's UIInput.
            SetChildButtonMessage("View/Normal/Input", "OnClickErase");
            SetChildButtonMessage("View/Whisper/Input", "OnClickErase");
            SetChildButtonMessage("View/Whisper/IDInput", "OnClickErase");
            SetChildButtonMessage("View/Guild/Input", "OnClickErase");

            // The channel button is hidden here but still gets its click handler wired.
            SetChildEnable("View/Btn_SelectChannel", false);
            SetChildButtonMessage("View/Btn_SelectChannel", "OnClickSelectChannel");

            SetChildButtonMessage("View/Party/Input", "OnClickErase");
            SetChildButtonMessage("View/Tab_PartyChat", "OnClickTabParty");
            
            // These subscriptions are removed again in OnDisable. OpenedChatPopup is set true here
            // and false there, so it tracks whether the popup is enabled.
            KGlobalData.Ins.ChatData.OnChatUpdateEvent += CallbackChatUpdateEvent;
            KGlobalData.Ins.ChatData.OnClearGuildTextEvent += CallbackClearGuildTextEvent;
            KGlobalData.Ins.ChatData.OpenedChatPopup = true;

            // 로비라면 일반 탭, 로비가 아니라면 파티 탭
            if (KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                // SetTab redraws only when the tab differs from mChatTab, which keeps its last
                // value across disable and enable.
                SetTab(EChatTab.Normal);
            }
            else
            {
                SetTab(EChatTab.Party);
            }

            // Icons follow the stored unread flags. The tab just selected had its flag cleared
            // inside SetTab, so its icon is off.
            SetNormalNewIcon(KGlobalData.Ins.ChatData.HasNoReadNormalMsg);
            SetWhisperNewIcon(KGlobalData.Ins.ChatData.HasNoReadWhisperMsg);
            SetGuildNewIcon(KGlobalData.Ins.ChatData.HasNoReadGuildMsg);
            SetPartyNewIcon(KGlobalData.Ins.ChatData.HasNoReadPartyMsg);

            // Writes the currently selected chat channel into the channel button's label.
            Display_Channel();
        }

        /// <summary>
        /// Called when a script attached component is disabled
        /// </summary>
        protected void OnDisable()
        {
            // Removes the handlers added in OnEnable, so the shared chat data stops calling into a
            // disabled popup.
            KGlobalData.Ins.ChatData.OnChatUpdateEvent -= CallbackChatUpdateEvent;  
            KGlobalData.Ins.ChatData.OnClearGuildTextEvent -= CallbackClearGuildTextEvent;
            KGlobalData.Ins.ChatData.OpenedChatPopup = false;
        }
        #region UI Event delegate

        /// <summary>
        /// 일반 탭 클릭 이벤트
        /// </summary>
        protected void OnClickTabNormal()
        {
            // Each tab button goes through SetTab. Clicking the tab that is already active still
            // empties the input and clears its unread flag, but does not rebuild the text list.
            SetTab(EChatTab.Normal);
        }

        /// <summary>
        /// 귀속말 탭 클릭 이벤트
        /// </summary>	
        protected void OnClickTabWhisper()
        {
            SetTab(EChatTab.Whisper);
        }

        /// <summary>
        /// 공회 탭 클릭 이벤트
        /// </summary>	
        protected void OnClickTabGuild()
        {
            SetTab(EChatTab.Guild);
        }
        protected void OnClickTabParty()
        {
            SetTab(EChatTab.Party);
        }

        /// <summary>
        /// 친구 목록에서 닉네임 찾기 버튼 이벤트
        /// </summary>
        protected void OnClickFriendSearch()
        {
            // Opens the friend list in chat-receiver mode and passes OnReceiverSearchEvent as the
            // callback that receives the chosen nickname.
            CUIHomeManager.OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.CHATRECEIVER, null, null, OnReceiverSearchEvent);
        }

        /// <summary>
        /// 지우기 버튼 클릭 이벤트
        /// </summary>	
        protected void OnClickErase(GameObject InputObject)
        {
            // Expects the clicked object to carry a UIInput.
            UIInput Input = InputObject.GetComponent<UIInput>();
            Input.value = string.Empty;
        }

        //------------------------------------------------------------------------//
        // Protected

        /// <summary>
        /// 친구 목록에서 선택후 찾기 버튼을 누를 시 넘어오는 이벤트
        /// </summary>
        /// <param name="NickName">닉네임</param>
        /// <returns></returns>
        protected bool OnReceiverSearchEvent(string NickName)
        {
            // Fills the whisper receiver field with the picked nickname, closes the friend list,
            // then returns true to the caller.
            mReceiverInput.value = NickName;

            CUIHomeManager.CloseFriendListPopup();
            return true;
        }

        #endregion

        #region UI Display delegate

        /// <summary>
        /// 일반채팅 New 아이콘을 활성화/비활성화 한다
        /// </summary>
        /// <param name="Enable">활성화/비활성화</param>
        public void SetNormalNewIcon(bool Enable)
        {
            // SetChildEnable hands back the toggled child, or null, in which case nothing more
            // happens. The scale and rotation tweens are switched with it, so the badge animates
            // only while shown.
            GameObject NormalNewIcon = SetChildEnable("View/Tab_NormalChat/New", Enable);
            if (NormalNewIcon == null) return;

            NormalNewIcon.GetComponent<TweenScale>().enabled = Enable;
            NormalNewIcon.GetComponent<TweenRotation>().enabled = Enable;
        }

        /// <summary>
        /// 귓속말 New 아이콘을 활성화/비활성화 한다
        /// </summary>
        /// <param name="Enable">활성화/비활성화</param>
        public void SetWhisperNewIcon(bool Enable)
        {
            // Same pattern as SetNormalNewIcon, applied to the whisper tab's badge.
            GameObject WhisperNewIcon = SetChildEnable("View/Tab_WhisperChat/New", Enable);
            if (WhisperNewIcon == null) return;

            WhisperNewIcon.GetComponent<TweenScale>().enabled = Enable;
            WhisperNewIcon.GetComponent<TweenRotation>().enabled = Enable;
        }

        /// <summary>
        /// 공회채팅 New 아이콘을 활성화/비활성화 한다
        /// </summary>
        /// <param name="Enable">활성화/비활성화</param>
        public void SetGuildNewIcon(bool Enable)
        {
            // Same pattern, applied to the guild tab's badge.
            GameObject NormalNewIcon = SetChildEnable("View/Tab_GuildChat/New", Enable);
            if (NormalNewIcon == null) return;

            NormalNewIcon.GetComponent<TweenScale>().enabled = Enable;
            NormalNewIcon.GetComponent<TweenRotation>().enabled = Enable;
        }

        public void SetPartyNewIcon(bool Enable)
        {
            // Same pattern, applied to the party tab's badge.
            GameObject NormalNewIcon = SetChildEnable("View/Tab_PartyChat/New", Enable);
            if (NormalNewIcon == null) return;

            NormalNewIcon.GetComponent<TweenScale>().enabled = Enable;
            NormalNewIcon.GetComponent<TweenRotation>().enabled = Enable;
        }

        #endregion

        //------------------------------------------------------------------------//
        // 초기화 Method

        /// <summary>
        /// 탭을 설정하여 UI를 설정한다
        /// </summary>
        /// <param name="ChatTab">탭 타입</param>
        public void SetTab(EChatTab ChatTab)
        {
            // The old panel's input is emptied and deselected before mInput is rebound, so
            // half-typed text does not stay behind in a hidden panel.
            if (mInput != null)
            {
                mInput.value = string.Empty;
                mInput.isSelected = false;
            }            

            // 모두 비활성화 
            SetChildEnable("View/Normal", false);
            SetChildEnable("View/Whisper", false);
            SetChildEnable("View/Guild", false);
            SetChildEnable("View/Party", false);

            // 모두 체크 해제
            SetChildToggleCheck("View/Tab_NormalChat", false);
            SetChildToggleCheck("View/Tab_WhisperChat", false);
            SetChildToggleCheck("View/Tab_GuildChat", false);
            SetChildToggleCheck("View/Tab_PartyChat", false);

            // 해당되는 탭만 체크
            switch (ChatTab)
            {
                //-------------------------------------------//
                // 일반
                case EChatTab.Normal:
                    SetChildToggleCheck("View/Tab_NormalChat", true);
                    SetChildEnable("View/Normal", true);

                    // Normal
                    mInput = transform.Find("View/Normal/Input").GetComponent<UIInput>();
                    // Only the Whisper tab has a receiver field; the other three tabs clear it.
                    mReceiverInput = null;

                    // 일반 채팅을 속닥속닥 이미지 Off
                    KGlobalData.Ins.ChatData.HasNoReadNormalMsg = false;
                    // The unread flag is cleared in the shared chat data first and the badge is
                    // then drawn from it, so selecting a tab both hides its badge and marks its
                    // messages read.
                    SetNormalNewIcon(KGlobalData.Ins.ChatData.HasNoReadNormalMsg);
                    break;

                //-------------------------------------------//
                // 귓속말
                case EChatTab.Whisper:
                    SetChildToggleCheck("View/Tab_WhisperChat", true);
                    SetChildEnable("View/Whisper", true);

                    // Whisper
                    mInput = transform.Find("View/Whisper/Input").GetComponent<UIInput>();
                    // The receiver field bound here is checked by ClickCommit before a whisper is
                    // sent.
                    mReceiverInput = transform.Find("View/Whisper/IDInput").GetComponent<UIInput>();

                    // 귓속말 채팅을 속닥속닥 이미지 Off
                    KGlobalData.Ins.ChatData.HasNoReadWhisperMsg = false;
                    SetWhisperNewIcon(KGlobalData.Ins.ChatData.HasNoReadWhisperMsg);
                    break;

                //-------------------------------------------//
                // 공회
                case EChatTab.Guild:
                    SetChildToggleCheck("View/Tab_GuildChat", true);
                    SetChildEnable("View/Guild", true);

                    // Guild
                    mInput = transform.Find("View/Guild/Input").GetComponent<UIInput>();
                    mReceiverInput = null;

                    // 공회 채팅을 속닥속닥 이미지 Off
                    KGlobalData.Ins.ChatData.HasNoReadGuildMsg = false;
                    SetGuildNewIcon(KGlobalData.Ins.ChatData.HasNoReadGuildMsg);
                    break;
                // A tab value outside these four cases leaves every panel hidden and every tab
                // unchecked.
                case EChatTab.Party:
                    SetChildToggleCheck("View/Tab_PartyChat", true);
                    SetChildEnable("View/Party", true);

                    // Party
                    mInput = transform.Find("View/Party/Input").GetComponent<UIInput>();
                    mReceiverInput = null;

                    // 파티 채팅을 속닥속닥 이미지 Off
                    KGlobalData.Ins.ChatData.HasNoReadPartyMsg = false;
                    SetPartyNewIcon(KGlobalData.Ins.ChatData.HasNoReadPartyMsg);
                    break;
            }

            // 탭 상태가 변경되지 않았으면 리턴
            if (mChatTab == ChatTab)
            {
                return;
            }

            // mChatTab must be set before Display, because CoDisplay and the live callback read it
            // to choose which view flag to filter on.
            mChatTab = ChatTab;
            Display();
        }

        public void SelectReceiverID()
        {
        }

        public void Display_Channel()
        {
            // The localized format string gets the chat server's selected channel as its argument.
            SetChildLabel("View/Btn_SelectChannel/Label", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Chat_Channel"), TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.Ins.SelectChattingChannel));
        }

        public void ClickClose()
        {
            // Close here is the static method, so this destroys the popup held in mIns.
            Close();
        }

        public override void OnBackKey()
        {
            // The back key closes the popup the same way as the close button.
            Close();
        }

        private void OnClickSelectChannel()
        {
            // Opens the channel selection popup without closing this one.
            UIChatSelectChannelPopup.Create();
        }

        //------------------------------------------------------------------------//
        // Protected Method

        /// <summary>
        /// 채팅 보내기 버튼을 누를 시 사용하는 함수
        /// </summary>
        public void ClickCommit()
        {
            // Input 에서 입력받은 때에 모두 <> 를 제거해준다.
            string Msg = NGUIText.StripSymbols(mInput.value);

            // 입력 텍스트가 ""가 아니라면 대화가 가능
            if (!string.IsNullOrEmpty(Msg))
            {
                // 대화 텍스트칸 초기화
                mInput.value = string.Empty;
                // The input is emptied before the cheat and tab checks. Text is therefore used up
                // even when a whisper is rejected below and nothing is sent.
                mInput.isSelected = false;

                // 문자열이 Cheat 용 Commad 인지 확인한다
                if( IsCheat(Msg) )
                {
                    // Text starting with '/' goes to the server cheat manager as typed, is not
                    // filtered, and is never sent as chat.
                    KServerCheatManager.Cheat( Msg );
                    return;
                }

                // Text that is not a cheat passes through KTextFilter.Parse, with '♡' as its
                // character argument, before any tab sends it.
                Msg = KTextFilter.Parse(Msg, '♡');


                // 일반
                if (mChatTab == EChatTab.Normal)
                {
                    // Create message to serer
                    Shared.ChattingMsg Message = new Shared.ChattingMsg();
                    // ChattingType is 1 for normal, 2 for whisper and 3 for guild. Party chat does
                    // not build this message.
                    Message.ChattingType = 1;
					Message.SenderName = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
                    Message.Msg = Msg;

                    // Send message to server
                    SendChattingMsg(Message);
                }

                // 귓속말
                else if (mChatTab == EChatTab.Whisper)
                {
                    // A whisper is dropped without notice when the receiver is empty, shorter than
                    // 3 or longer than 10 characters, or the same as the sender's own nickname.
                    // For example, a receiver of "ab" fails the length check and nothing is sent.
                    if (string.IsNullOrEmpty(mReceiverInput.value))
                        return;

                    if (mReceiverInput.value.Length < 3 || mReceiverInput.value.Length > 10)
                        return;

                    if (mReceiverInput.value.CompareTo(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName) == 0)
                        return;

                    // Create message to serer
                    Shared.ChattingMsg Message = new Shared.ChattingMsg();
                    Message.ChattingType = 2;
					Message.SenderName = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
                    Message.ReceiverName = mReceiverInput.value;
                    Message.Msg = Msg;

                    // Send message to server
                    SendChattingMsg(Message);
                }

                // 공회
                else if (mChatTab == EChatTab.Guild)
                {
                    // Create message to serer
                    Shared.ChattingMsg Message = new Shared.ChattingMsg();
                    Message.ChattingType = 3;
					Message.SenderName = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
                    Message.Msg = Msg;
                    // Guild messages also carry the player's guild name, read from global data.
                    Message.GuildName = KGlobalData.Ins.MyGuildInfo.GuildName;

                    // Send message to server
                    SendChattingMsg(Message);
				}
				else if (mChatTab == EChatTab.Party)
				{
					// Party text goes through the client network's UseChat with the character UID,
					// not through the chat server RMI.
					KSingleton<KClientNetwork>.ins.UseChat(KGlobalData.Ins.MyCharUID, Msg);
				}
			}
        }

        /// <summary>
        /// 채팅메지시 정보를 서버에 보낸다
        /// </summary>
        /// <param name="Message">채팅메시지 정보</param>
        private void SendChattingMsg(Shared.ChattingMsg Message)
        {
            // Every chat message sent here goes to the server host through the chat server proxy
            // in reliable send mode.
            TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.Ins.Proxy.SendChattingMsgReq(HostID.HostID_Server, RmiContext.ReliableSend, Message);
        }

        /// <summary>
        /// 치팅 여부 확인
        /// </summary>
        /// <param name="Text">텍스트</param>
        public bool IsCheat(string Text)
        {
            // True only when the first character is '/'. Null or empty text is never treated as a
            // cheat.
            if (!string.IsNullOrEmpty(Text))
            {
                if( Text[0] == '/' )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 귀속말 명령어인지 확인합니다.
        /// </summary>
        /// <param name="Text">텍스트</param>
        /// <returns></returns>
        public bool IsWhisperCommand(string Text)
        {
            return false;
        }

        /// <summary>
        /// 텍스트를 추가하고 UI상에 디스플레이 시킨다
        /// </summary>
        /// <param name="Text">채팅</param>
        public void Add(string Text)
        {
            // Appends one line to the text list. Both the full redraw and the live update path use
            // it.
            mTextList.Add(Text);
        }

        #region Text Display method

        /// <summary>
        /// 채팅 텍스트를 디스플레이 시킨다
        /// </summary>
        public void Display()
        {
            // Stopping by name first keeps a single CoDisplay running, so quick tab switches do
            // not write two redraws into the same list. Unity's stop-by-name only matches
            // coroutines that were started by name, which is why both calls use the string.
            StopCoroutine("CoDisplay");
            StartCoroutine("CoDisplay");
        }

        /// <summary>
        /// 채팅 텍스트 디스플레이 코르틴
        /// </summary>
        private IEnumerator CoDisplay()
        {
            // Empties the list and resets the scroll before any record is added.
            ClearText();

            // 공회 채팅 UI
            if (mChatTab == EChatTab.Guild)
            {
                // Waits one frame before the guild header is set. The record loop below also runs
                // only after that frame.
                yield return null;

                // Without guild info, the NoGuild cover is shown and the guild name label is left
                // as it was.
                if (KGlobalData.Ins.HasGuildInfo)
                {
                    SetChildEnable("View/Guild/NoGuild", false);
                    SetChildLabel("View/Guild/GuildName/Text", KGlobalData.Ins.MyGuildInfo.GuildName);
                }
                else
                {
                    SetChildEnable("View/Guild/NoGuild", true);
                }
            }
            else if(mChatTab == EChatTab.Party)
            {
                // The NoParty cover is shown in the home scene and hidden in any other scene.
                if (KSingleton<KSceneSystem>.ins.isHomeScene)
                {
                    SetChildEnable("View/Party/NoParty", true);
                }
                else
                {
                    SetChildEnable("View/Party/NoParty", false);
                }
            }

            // 갱신된 채팅메세지를 채팅창에 디스플레이 시킨다
            for (int iRecord = 0; iRecord < KGlobalData.Ins.ChatData.FinalDisplayDataList.Count; ++iRecord)
            {
                // A record is shown when its View bit flags include this tab's popup view. A
                // record with several bits set appears in each of the matching tabs.
                FinalDisplayData Data = KGlobalData.Ins.ChatData.FinalDisplayDataList[iRecord];
                RecDisplayTable RecDisplay = SingletonSD<DisplayTable, int, RecDisplayTable>.Ins.GetRecord(Data.TID);
                List<EDisplayView> DisplayFlag = KEnumBitFlag<EDisplayView>.ParseFlag(Data.View);

                // 일반탭
                if (mChatTab == EChatTab.Normal)
                {
                    if (DisplayFlag.Contains(EDisplayView.Popup_Normal))
                    {
                        Add(Data.Msg);
                    }
                }

                // 귓속말탭
                else if (mChatTab == EChatTab.Whisper)
                {
                    if (DisplayFlag.Contains(EDisplayView.Popup_Whisper))
                    {
                        Add(Data.Msg);
                    }
                }

                // 공회탭
                else if (mChatTab == EChatTab.Guild)
                {
                    if (DisplayFlag.Contains(EDisplayView.Popup_Guild))
                    {
                        Add(Data.Msg);
                    }
                }
                else if (mChatTab == EChatTab.Party)
                {
                    if (DisplayFlag.Contains(EDisplayView.Popup_Party))
                    {
                        Add(Data.Msg);
                    }
                }
            }
        }

        /// <summary>
        /// 채팅 텍스트 정보를 초기화 시킨다
        /// </summary>
        protected void ClearText()
        {
            mTextList.Clear();

            if (mTextList != null)
            {
                // Sets the scroll value and bar size to 1 after clearing. The cast expects the
                // list's scrollBar to be a UIScrollBar.
                mTextList.scrollValue = 1.0f;
                // 스크롤바 Value값을 갱신해준다.
                UIScrollBar ScrollBar = (UIScrollBar)mTextList.scrollBar;
                ScrollBar.barSize = 1.0f;
            }
        }

        #endregion

        //------------------------------------------------------------------------//
        // Callback

        /// <summary>
        /// c2s_ClearGuildChatText 이벤트 호출시 넘어오는 이벤트 Delegate
        /// </summary>
        protected void CallbackClearGuildTextEvent()
        {
            // Only the guild tab's list is cleared; the other tabs ignore this event.
            if (mChatTab == EChatTab.Guild)
            {
                ClearText();
            }
        }

        /// <summary>
        /// 채팅 UI를 갱신하는 이벤트
        /// </summary>
        /// <returns></returns>
        protected void CallbackChatUpdateEvent(FinalDisplayData Data)
        {
            // Applies the same per-tab filter as CoDisplay to one new record, so a live message is
            // appended without a full redraw.
            List<EDisplayView> DisplayFlag = KEnumBitFlag<EDisplayView>.ParseFlag(Data.View);

            // 일반탭
            if (mChatTab == EChatTab.Normal)
            {
                if (DisplayFlag.Contains(EDisplayView.Popup_Normal))
                {
                    Add(Data.Msg);
                }
            }

            // 귓속말탭
            else if (mChatTab == EChatTab.Whisper)
            {
                if (DisplayFlag.Contains(EDisplayView.Popup_Whisper))
                {
                    Add(Data.Msg);
                }
            }

            // 공회탭
            else if (mChatTab == EChatTab.Guild)
            {
                if (DisplayFlag.Contains(EDisplayView.Popup_Guild))
                {
                    Add(Data.Msg);
                }
            }
            else if (mChatTab == EChatTab.Party)
            {
                if (DisplayFlag.Contains(EDisplayView.Popup_Party))
                {
                    Add(Data.Msg);
                }
            }
        }

        #region Static method

        /// <summary>
        /// Shows a toast and does not open when the chat server session is not connected. A call
        /// while an instance already exists does nothing.
        /// </summary>
        public static void Open()
        {
            // 게임서버에 접속이 되어있지 않으면 오픈을 하지 않습니다.
            if (ServerSessionTemplate<ChatServerSession>.Ins.IsConnection == false)
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_Chat_Connection_Failed"));
                return;
            }

            if (mIns != null) return;

            UnityEngine.Object Bundle = ABI.AssetBundleMgr.LoadBundle("UI/Chat/ChatPopup", false, ".txt");
            // The loaded object is placed at (-10, -10, 0) with no rotation.
            mIns = (GameObject)UnityEngine.Object.Instantiate(Bundle, new Vector3(-10, -10, 0), Quaternion.identity);
        }

        public static void Close()
        {
            if (mIns != null)
            {
                // Destroying the object runs Unity's OnDisable, which unsubscribes from the chat
                // events and clears OpenedChatPopup.
                UnityEngine.Object.Destroy(mIns);
                mIns = null;
            }
        }

        #endregion
    }
}
