/*
 * Receives the game server's replies and notifications for the client. The constructor binds each
 * GameS2C.Stub callback to one private handler, and every handler takes the remote HostID and
 * RmiContext plus the message fields, then returns true. Handlers write results into KGlobalData
 * and its MyUserData and refresh screens through CUIHomeManager, KEventManager, dialogs and
 * toasts. Some reply at once through a Proxy. Many first give KErrorCodeMgr a log name and the
 * error code, then branch on IsSuccess. Login spans handlers: UserLoginRet starts the
 * TIMEOUT_LOGIN timer, and EndLoadingDataRet or RequestCreateChar removes it.
 */
using UnityEngine;
using Shared;

namespace Net
{
    /// <summary>
    /// The generic base is closed over this class, the game-server stub and the game-server proxy.
    /// It supplies the Stub whose delegates the constructor fills, the Proxy used to send requests
    /// back, and the shared Ins instance that handlers reach through
    /// TemplateServerEvent&lt;GameServerEvent, GameS2C.Stub, GameC2S.Proxy&gt;.Ins.
    /// </summary>
    public class GameServerEvent : TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>
    {
        /// <summary>
        /// Incoming messages reach this class only through the Stub delegates assigned here. A
        /// handler method that is not bound below is never invoked by the network layer, so a new
        /// server message needs both a handler and a line in this constructor.
        /// </summary>
        public GameServerEvent()
        {
            // IsDoubleLogin starts false for each new instance and is set true only by
            // NotifyDoubleLoginRet. IsSanction gets no assignment here, so it keeps its default of
            // false until UserSanctionDisconnectNotify runs.
            IsDoubleLogin = false;

            // Login sequence: the account result, the nickname result and the server's time gap
            // from UTC arrive before the bulk data that follows.
            Stub.UserLoginRet = UserLoginRet;
            Stub.CreateNickNameRet = CreateNickNameRet;
            Stub.TimeGapFromUTCToServerNotify = TimeGapFromUTCToServerNotify;

            // Bulk character data sent during loading: inventory, costumes, wallet and learned
            // skills. Each one replaces the matching store in MyUserData.
            Stub.InvenDataRet = InvenDataRet;
            Stub.CostumeDataRet = CostumeDataRet;
            Stub.WalletDataRet = WalletDataRet;
            Stub.SkillDataRet = SkillDataRet;

            Stub.PetDataRet = PetDataRet;
            Stub.MailInfoListRet = MailInfoListRet;
            Stub.GuildRankingListRet = GuildRankingListRet;
            Stub.GetRecommendGuildListRet = GetRecommendGuildListRet;
            Stub.CompleteTutorialRet = CompleteTutorialRet;
            Stub.NotifyClearPvPRankingTicksRet = NotifyClearPvPRankingTicksRet;

            Stub.EndLoadingDataRet = EndLoadingDataRet;

            Stub.SelectedCharDataRet = SelectedCharDataRet;

            Stub.UpdatePcLevelRet = UpdatePcLevelRet;

            // The stub slot RequestCreateCharRet is bound to the method RequestCreateChar; the two
            // names differ, so a search for one does not find the other.
            Stub.RequestCreateCharRet = RequestCreateChar;

            Stub.CreatePetRet = CreatePetRet;
            Stub.UpdatePetInfo = UpdatePetInfo;

            Stub.PetCollectionNotify = PetCollectionNotify;
            Stub.AddPetNotify = AddPetNotify;

            Stub.PetPvPDeckRet = PetPvPDeckRet;
            Stub.NotifyPetPvPRankingRet = NotifyPetPvPRankingRet;
            Stub.GetPetPvPFiftyRankingRet = GetPetPvPFiftyRankingRet;
            Stub.GetFriendPetRankingRet = GetFriendPetRankingRet;
            Stub.ChangeChannelRet = ChangeChannelRet;
            Stub.NotifyDoubleLoginRet = NotifyDoubleLoginRet;

            Stub.SendMailRet = SendMailRet;
            Stub.DetachMailItemRet = DetachMailItemRet;
            Stub.AllDetachMailItemRet = AllDetachMailItemRet;
            Stub.DeleteMailRet = DeleteMailRet;
            Stub.AddMailInfoNotify = AddMailInfoNotify;
            Stub.UpdateItemRet = UpdateItemRet;
            Stub.BuyItemRet = BuyItemRet;

            Stub.ConsumeActivityPointRet = ConsumeActivityPointRet;
            Stub.UpdateRubyRet = UpdateRubyRet;
            Stub.UpdateGoldRet = UpdateGoldRet;
            Stub.UpdateActivityPointRet = UpdateActivityPointRet;
            Stub.UpdatePetUpgradeStoneRet = UpdatePetUpgradeStoneRet;
            Stub.UpdateFriendshipRet = UpdateFriendshipRet;
            Stub.UpdateRewardPointRet = UpdateRewardPointRet;

            Stub.StartAutoMatchingRes = StartAutoMatchingRes;
            Stub.ChangeStateStoryBookRet = ChangeStateStoryBookRet;
            Stub.CreateRoomRet = CreateRoomRet;
            Stub.StoryBookQuickJoinRet = StoryBookQuickJoinRet;
            Stub.InviteRoomFriendSend = InviteRoomFriendSend;
            Stub.JoinRoomFriendRet = JoinRoomFriendRet;
            Stub.JoinRoomResultNotify = JoinRoomResultNotify;
            Stub.ReadyStoryBookServerNotify = ReadyStoryBookServerNotify;

            // The stub slot ClearInfiniteTowerStage is bound to ClearInfinityeTowerStage, whose
            // name is spelled differently.
            Stub.ClearInfiniteTowerStage = ClearInfinityeTowerStage;
            Stub.GameOverInfiniteTowerRet = GameOverInfiniteTowerRet;

            Stub.MagicBookRet = MagicBookRet;
            Stub.UpdateMagicbook = UpdateMagicbook;
            Stub.UpdateRaidbook = UpdateRaidbook;
            Stub.LearnSkillRet = LearnSkillRet;
            Stub.EquipSkillRet = EquipSkillRet;
            Stub.UpdateSkillPointRet = UpdateSkillPointRet;
            Stub.ResetSkillRet = ResetSkillRet;
            Stub.PvPInviteFriendOrGuildRet = PvPInviteFriendOrGuildRet;
            Stub.RequestPvPInviteAsk = RequestPvPInviteAsk;
            Stub.StartPvPRet = StartPvPRet;
            Stub.GetPvPRankingRet = GetPvPRankingRet;
            Stub.GetMyPvPRankingRet = GetMyPvPRankingRet;
            Stub.GetPvPRewardRet = GetPvPRewardRet;
            Stub.StrengthenPetRet = StrengthenPetRet;
            Stub.UpdateMedalPointRet = UpdateMedalPointRet;
            Stub.NotifyFinishGameRet = NotifyFinishGameRet;
            Stub.NotifyGameResultRet = NotifyGameResultRet;

            Stub.RequestFriendRet = RequestFriendRet;
            Stub.AcceptFriendRet = AcceptFriendRet;
            Stub.DeleteFriendRet = DeleteFriendRet;
            Stub.SendFriendShipPointRet = SendFriendShipPointRet;
            // The stub slot FrinedListRet is bound to FriendListRet; FriendListReq below sends the
            // request whose answer arrives here.
            Stub.FrinedListRet = FriendListRet;
            Stub.SearchFriendRet = SearchFriendRet;
            Stub.RequestFriendRet = RequestFriendRet;
            Stub.RejectRequestedFriendRet = RejectRequestedFriendRet;
            Stub.NotifyRequestFriendRet = NotifyRequestFriendRet;
            Stub.NofityAcceptFriendRet = NofityAcceptFriendRet;
            Stub.NotifyRejectFriendRet = NotifyRejectFriendRet;

            Stub.QusetClearedSend = QusetClearedSend;
            Stub.ProgressQuestRet = ProgressQuestRet;
            Stub.ProgressQuest_MultiAndRet = ProgressQuest_MultiAndRet;
            Stub.FinishQuestRet = FinishQuestRet;
            Stub.MissionClearedSend = MissionClearedSend;
            Stub.ProgressMissionRet = ProgressMissionRet;
            Stub.FinishMissionRet = FinishMissionRet;
            Stub.CompleteAllMissionRet = CompleteAllMissionRet;

            Stub.GetGuildInfoRet = GetGuildInfoRet;
            Stub.CreateGuildRet = CreateGuildRet;
            Stub.JoinGuildMemberRet = JoinGuildMemberRet;
            Stub.LeaveGuildRet = LeaveGuildRet;
            Stub.SearchGuildRet = SearchGuildRet;
            Stub.BreakUpGuildRet = BreakUpGuildRet;
            Stub.UpdatePrivateGPRet = UpdatePrivateGPRet;
            Stub.WriteGuildNotifyRet = WriteGuildNotifyRet;
            Stub.KickOutGuildMemberRet = KickOutGuildMemberRet;
            Stub.ChangeGuildLeaderRet = ChangeGuildLeaderRet;
            Stub.NotifyConsentGuildRet = NotifyConsentGuildRet;
            Stub.NotifyRejectJoinGuildRet = NotifyRejectJoinGuildRet;
            Stub.NotifyKickOutGuildRet = NotifyKickOutGuildRet;
            Stub.NotifyChangeGuildLeaderRet = NotifyChangeGuildLeaderRet;
            Stub.NotifyJoinGuildRet = NotifyJoinGuildRet;
            Stub.WaitJoinedGuildRet = WaitJoinedGuildRet;
            Stub.NotifyCancelWaitMemberRet = NotifyCancelWaitMemberRet;
            Stub.CancelWaitGuildMemberRet = CancelWaitGuildMemberRet;

            Stub.SendChattingMsgRet = SendChattingMsgRet;
            Stub.NotifyChattingMsgRet = NotifyChattingMsgRet;
            Stub.GetGuildMsgRet = GetGuildMsgRet;

            Stub.AttendanceEventNotify = AttendanceEventNotify;
            Stub.TryReconnectRet = TryReconnectRet;
            Stub.NotifyDoubleLoginRet = NotifyDoubleLoginRet;
            Stub.UserSanctionDisconnectNotify = UserSanctionDisconnectNotify;

            Stub.ChangeGuestToSnsIdRet = ChangeGuestToSnsIdRet;
            Stub.RegisterOGPCouponRet = RegisterOGPCouponRet;
            Stub.RegisterCommonCouponRet = RegisterCommonCouponRet;
            Stub.ClientCommandConfigNotify = ClientCommandConfigNotify;

            Stub.EnterDailyDungeonRet = EnterDailyDungeonRet;
            Stub.LeaveDailyDungeonRet = LeaveDailyDungeonRet;
            Stub.ResultDailyDungeonRet = ResultDailyDungeonRet;
        }
        /// <summary>
        /// Chat server endpoint. It is written only by EndLoadingDataRet on success, and the write
        /// happens before Connect_ChatServer_ResetAndPlay is called there. Before that handler
        /// succeeds, it holds the property defaults: null and 0.
        /// </summary>
        public string ChatServerIP { get; private set; }
        public ushort ChatServerPort { get; private set; }

        /// <summary>
        /// True once the server has reported a second login for this account. Nothing in this class
        /// sets it back to false after that.
        /// </summary>
        public bool IsDoubleLogin { get; private set; }

        /// <summary>
        /// True once the server has disconnected the account by sanction. Nothing in this class
        /// clears it.
        /// </summary>
        public bool IsSanction { get; private set; }

        /// <summary>
        /// The whole inventory list is handed to MyUserData in one call. Any per-item merging is
        /// left to SetCharacterItemInfo.
        /// </summary>
        bool InvenDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
        {
            KGlobalData.Ins.MyUserData.SetCharacterItemInfo(InvenDataList);
            return true;
        }

        /// <summary>
        /// Costume items arrive in the same ItemInfo shape as the inventory. The parameter keeps
        /// the name InvenDataList, but the list goes to the costume setter.
        /// </summary>
        bool CostumeDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
        {
            KGlobalData.Ins.MyUserData.SetCharacterCostumeItemInfo(InvenDataList);
            return true;
        }

        /// <summary>
        /// The wallet is stored first. Its active-point fields are then passed on separately, so
        /// KGlobalData can track the point value together with the tick of its last server update.
        /// </summary>
        bool WalletDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.Wallet wallet)
        {
            KGlobalData.Ins.MyUserData.SetWallet(wallet);
            KGlobalData.Ins.UpdateActivePoint(wallet.ActivePoint, wallet.BonusActivePoint, wallet.LatelyUpdateActivePointTick);
            return true;
        }

        /// <summary>
        /// Passive skills are equipped only when the freshly set list holds at least one skill.
        /// With an empty list, EquipAllPassiveSkill is not called at all.
        /// </summary>
        bool SkillDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.LearnSkillInfo> SkillList)
        {
            KGlobalData.Ins.MyUserData.mySkillList.SetSkillList(SkillList);
            if (KGlobalData.Ins.MyUserData.mySkillList.MySkillList.Count > 0)
            {
                SkillLevelTable.Ins.EquipAllPassiveSkill();
            }
            return true;
        }

        /// <summary>
        /// The full pet list replaces the stored one through SetPetList.
        /// </summary>
        bool PetDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.DbPetData> petDataList)
        {
            KGlobalData.Ins.MyUserData.SetPetList(petDataList);
            return true;
        }

        /// <summary>
        /// After the mail list is replaced, the new-mail flag is recomputed. The post screen is
        /// told to redraw its current tab only when HomeState is STATE_POST; on any other screen
        /// the new list is simply kept for later.
        /// </summary>
        bool MailInfoListRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.MailInfo> MailList)
        {
            KGlobalData.Ins.MyUserData.Mail_SetList(MailList);
            KGlobalData.Ins.MyUserData.Mail_CheckHasNew();

            if (KGlobalData.Ins.HomeState == LANLETEC.HOMESTATE.STATE_POST)
            {
                KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIPostMain", KEventType.DisplayCurrentMailTab, 0, 0);
            }

            return true;
        }

        /// <summary>
        /// The ranking list is stored as sent, with no error code to check.
        /// </summary>
        bool GuildRankingListRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.GuildInfo> guildTop30List)
        {
            KGlobalData.Ins.SetGuildRankingList(guildTop30List);
            return true;
        }

        /// <summary>
        /// The recommended list is stored without looking at errorCode, so whatever list the server
        /// sends replaces the previous one.
        /// </summary>
        bool GetRecommendGuildListRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.GuildInfo> guildInfo)
        {
            KGlobalData.Ins.SetRecommendGuildList(guildInfo);
            return true;
        }

        /// <summary>
        /// Records the id of the last cleared tutorial step. EndLoadingDataRet compares it with
        /// TutorialTable's record count to decide whether another tutorial should play.
        /// </summary>
        bool CompleteTutorialRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int clearTutorialTID)
        {
            KGlobalData.Ins.ClearTutorialTID = clearTutorialTID;

            return true;
        }

        /// <summary>
        /// The tick count becomes a DateTime marked as UTC, so 0 ticks gives midnight of 1 January
        /// in year 1. GetPvPRewardRet writes the same ClearPVPTime field.
        /// </summary>
        bool NotifyClearPvPRankingTicksRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext RmiContext, long clearPvPRankingTicks)
        {
            KGlobalData.Ins.ClearPVPTime = new System.DateTime(clearPvPRankingTicks, System.DateTimeKind.Utc);
            return true;
        }

        /// <summary>
        /// Final step of loading after login. On success it stores the chat endpoint, connects to
        /// chat, starts quest data, picks a tutorial and moves to the notice or lobby screen. On
        /// failure it returns to the title screen. On either outcome it clears the relogin flags
        /// and cancels the login timeout.
        /// </summary>
        bool EndLoadingDataRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode, string ChatServerIP, ushort ChatServerPort)
        {
            // KErrorCodeMgr keeps the last log name and code it was given. IsSuccess below reads
            // the stored code, so both Set calls must come first.
            KErrorCodeMgr.SetErrorLogName("EndLoadingDataRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            // The wait popup is closed before branching, so it goes away on failure as well as on
            // success.
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

            if (KErrorCodeMgr.IsSuccess())
            {
                // The parameters share their names with the properties and hide them. The Ins
                // prefix is what makes these lines write the properties instead of assigning each
                // parameter to itself.
                Ins.ChatServerIP = ChatServerIP;
                Ins.ChatServerPort = ChatServerPort;

                // The chat connection is started only after the endpoint has been stored above.
                KSingleton<KServerNetwork>.ins.Connect_ChatServer_ResetAndPlay();

                // Both QuestManager and TestLangManager are switched on and asked to build their
                // quest data, in that order, before any tutorial starts.
                QuestManager.Ins.IsWorking = true;
                QuestManager.Ins.GenerateQuestData();
                TestLangManager.Ins.IsWorking = true;
                TestLangManager.Ins.GenerateQuestData();

                //튜토리얼 재생
                if (KGlobalData.Ins.ClearTutorialTID < TutorialTable.Ins.GetCount())
                {
                    // The next step is ClearTutorialTID + 1. For example, with ClearTutorialTID 3
                    // and 10 records, record 4 is fetched and its Group is played. With
                    // ClearTutorialTID 10 and 10 records, the else branch below marks the tutorial
                    // as finished. If no record exists for the next id, nothing plays and
                    // isTutorial keeps its value.
                    var tutorialRec = TutorialTable.Ins.GetRecord(KGlobalData.Ins.ClearTutorialTID + 1);
                    if (tutorialRec != null)
                    {
                        if (tutorialRec != null)
                        {
                            // The tutorial manager receives the record's Group, not the step id
                            // itself.
                            KTutorialManager.Ins.PlayTutorial(tutorialRec.Group);
                        }
                        else
                        {
                            KTutorialManager.Ins.PlayTutorial(1);
                        }
                    }
                }
                else
                {
                    // Every tutorial step is cleared, so isTutorial is turned off for the rest of
                    // the session.
                    KGlobalData.Ins.isTutorial = false;
                }

                // Starts a silent refresh of the friend and guild lists with no completion
                // callback. Their replies come back through FriendListRet and GetGuildInfoRet.
                KFAGSeqManager.Ins.Process(KFAGSeqManager.EPurposeSeq.SilenceFriendAndGuildList, null);

                // A plain first login has none of the three flags set and lands on the notice
                // screen. A relogin, a server reselect or a first character creation goes straight
                // to the lobby instead.
                if (KSingleton<KServerNetwork>.ins.Relogin == false &&
                    KSingleton<KServerNetwork>.ins.ReselectGameServer == false &&
                    KSingleton<KServerNetwork>.ins.FirstCreateCharacter == false)
                {
                    LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_NOTICE;
                }
                else
                {
                    LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_LOBBY;
                }

                // Set only on success. UserLoginRet set it to false, so it stays false after a
                // failed load.
                KSingleton<KServerNetwork>.ins.LoginDataRecvComplete = true;
            }
            else
            {
                // Any error code other than success sends the client back to the title screen.
                LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_TITLE;
            }

            //Relogin Reservation Reset
            KSingleton<KServerNetwork>.ins.Relogin = false;
            // The flags are cleared after both branches. The next EndLoadingDataRet therefore
            // treats the login as a plain first login unless something sets them again.
            KSingleton<KServerNetwork>.ins.ReselectGameServer = false;
            KSingleton<KServerNetwork>.ins.FirstCreateCharacter = false;


            // Cancels the 60-second TIMEOUT_LOGIN timer started by UserLoginRet, on success or
            // failure, so its fallback to the title screen does not fire later.
            KSingleton<TimerComponent>.ins.RemoveTimer("TIMEOUT_LOGIN");

            return true;
        }

        /// <summary>
        /// Result of a reconnect attempt. GameServerTryReconnectRetMode tells it where the attempt
        /// came from: Home hides the indicator and moves to the lobby on success, while
        /// ContinueGame stops the To_ContinueIngame coroutine on failure.
        /// </summary>
        bool TryReconnectRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode)
        {
            //indicator 모드에 따라 끄지 않을 수 있음
            if (KSingleton<KServerNetwork>.ins.GameServerTryReconnectRetMode == EGameServerTryReconnectRetMode.Home)
            {
                KSystemUI.ins.HideIndicator();
            }

            // CUIHomeManager.Ins is checked for null here, so this handler can run when no home
            // manager exists, for example while in game.
            if (LANLETEC.CUIHomeManager.Ins != null)
            {
                LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            }

            // The reconnect state is reset and both Done flags are raised before the result is
            // examined. Code waiting on those flags is released on success and on failure alike.
            KSingleton<KServerNetwork>.ins.ResetGameServerReconn();
            KErrorCodeMgr.SetErrorLogName("TryReconnectRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);
            KSingleton<KServerNetwork>.ins.GameServerTryReconnectRetDone = true;
            KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;

            if (KErrorCodeMgr.IsSuccess())
            {
                // Success outside Home mode takes no further step here; the caller that waits on
                // GameServerTryReconnectRetDone continues on its own.
                if (KSingleton<KServerNetwork>.ins.GameServerTryReconnectRetMode == EGameServerTryReconnectRetMode.Home)
                {
                    KSingleton<KServerNetwork>.ins.MoveToLobby();
                }
            }
            else
            {
                // On failure, the coroutine started by name as To_ContinueIngame is stopped before
                // the reset to title. Unity's string form of StopCoroutine only stops coroutines
                // started with the string form on the same component.
                if (KSingleton<KServerNetwork>.ins.GameServerTryReconnectRetMode == EGameServerTryReconnectRetMode.ContinueGame)
                {
                    KSingleton<KServerNetwork>.ins.StopCoroutine("To_ContinueIngame");
                }
                KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay();
            }

            return true;
        }

        bool NotifyDoubleLoginRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode)
        {
            // The flag is set before the message box opens, so other code can see the double login
            // while the box is still waiting for an answer.
            IsDoubleLogin = true;

            KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_NotifyDoubleLoginRet"), (Okay) =>
            {
                if (Okay == true)
                {
                    // The application quits only when the box reports true. A false answer leaves
                    // the app running with IsDoubleLogin still set. Application.Quit has no effect
                    // inside the Unity editor.
                    Application.Quit();
                }
            });

            return true;
        }

        bool UserSanctionDisconnectNotify(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext)
        {
            // Same pattern as the double-login notice: the flag is raised first, and quitting
            // waits for a true answer from the box.
            IsSanction = true;

            KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Login_IDBlock"), (Okay) =>
            {
                if (Okay == true)
                {
                    Application.Quit();
                }
            });

            return true;
        }

        /// <summary>
        /// Result of turning a guest account into a social-login account. The login type picked in
        /// UIGuestToSNSPopup is the one used throughout, so that popup must have recorded a choice
        /// before the request was sent.
        /// </summary>
        bool ChangeGuestToSnsIdRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode)
        {
            KErrorCodeMgr.SetErrorLogName("ChangeGuestToSnsIdRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            if (KErrorCodeMgr.IsSuccess())
            {
                // On success the choice is saved locally and mirrored into the front-server event.
                // The option popup then shows the new type, and guest login is switched off there.
                var msg = Singleton<KLangManager>.Ins.GetData("Client_ChangeGuestToSnsIdRet_Success");
                KMessageBoxUI.ins.Show(msg);
                Debug.Log("변경한 SNS LOGIN TYPE : " + LANLETEC.UIGuestToSNSPopup.LastSelectedGuestToSNSLoginType);

                LANLETEC.UILogin.SaveSNS(LANLETEC.UIGuestToSNSPopup.LastSelectedGuestToSNSLoginType);

                // These writes go to FrontServerEvent's Ins, a different specialization of the
                // template base. Later use of the front server sees the new login type and social
                // id.
                TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.SelectedSNSLoginType = LANLETEC.UIGuestToSNSPopup.LastSelectedGuestToSNSLoginType;
                TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.SelectedSocialID = LANLETEC.UIGuestToSNSPopup.LastSelectedGuestToSNSLoginID;

                LANLETEC.UIDialog.Action<LANLETEC.UIHomeOptionPopup>((Dialog) =>
                {
                    Dialog.SetCurrentSNS(TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.SelectedSNSLoginType);
                });
                LANLETEC.UIHomeOptionPopup.DisableGuestLogin();
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
                // On failure the saved social-login type is reset to None rather than kept at the
                // popup's choice.
                LANLETEC.UILogin.SaveSNS(Shared.E_LOGIN_TYPE.None);
            }

            return true;
        }

        /// <summary>
        /// Asks the game server for the full friend data with reliable delivery. The answer arrives
        /// through the FrinedListRet slot, which is bound to FriendListRet.
        /// </summary>
        public void FriendListReq()
        {
            Ins.Proxy.FriendListReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
        }

        /// <summary>
        /// The selected character's data goes straight to the home manager, which owns the
        /// character selection screen.
        /// </summary>
        bool SelectedCharDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.CharacterInfo info)
        {
            LANLETEC.CUIHomeManager.Ins.SelectedCharDataRet(info);
            return true;
        }

        /// <summary>
        /// Bound to RequestCreateCharRet. Like EndLoadingDataRet, it removes TIMEOUT_LOGIN, so
        /// sending the player to character creation does not trip the 60-second login fallback.
        /// </summary>
        bool RequestCreateChar(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            LANLETEC.CUIHomeManager.Ins.CreateCharacterRet();

            KSingleton<TimerComponent>.ins.RemoveTimer("TIMEOUT_LOGIN");

            return true;
        }

        /// <summary>
        /// Each created pet is added to MyUserData in list order. Only the pet inventory screen is
        /// refreshed, and only when it is the current UI root. On failure the error enum's name is
        /// logged; a code with no enum member prints as its number.
        /// </summary>
        bool CreatePetRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.DbPetData> createPet)
        {
            if (errorCode == (int)Shared.ErrorCode.Success)
            {
                for (int count = 0; count < createPet.Count; count++)
                {
                    KGlobalData.Ins.MyUserData.AddPet(createPet[count]);
                }

                //펫 인벤만 업데이트
                if (LANLETEC.CUIHomeManager.Ins.CurrentUIRoot is LANLETEC.UIPetInventory)
                {
                    // The cast with as cannot give null here because the is test above has just
                    // matched the same CurrentUIRoot.
                    LANLETEC.UIPetInventory popup = LANLETEC.CUIHomeManager.Ins.CurrentUIRoot as LANLETEC.UIPetInventory;
                    popup.UpdatePetSlots();
                }

            }
            else
            {
                Debug.LogError(((Shared.ErrorCode)errorCode).ToString());
            }

            return true;
        }

        bool UpdatePetInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.DbPetData createPet)
        {
            // The single pet record is handed to CopyPetData. The parameter keeps the name
            // createPet even though this message updates an existing pet.
            KGlobalData.Ins.MyUserData.CopyPetData(createPet);
            return true;
        }

        bool PetCollectionNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> petCollectionTIDList)
        {
            // The whole collection list goes to petbook.Set. AddPetNotify below passes its list to
            // petbook.Add instead.
            KGlobalData.Ins.petbook.Set(petCollectionTIDList);

            return true;
        }

        bool AddPetNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> petCollectionTIDList)
        {
            KGlobalData.Ins.petbook.Add(petCollectionTIDList);

            return true;
        }

        bool PetPvPDeckRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte selectedDeckNo, System.Collections.Generic.List<int> Dec1List, System.Collections.Generic.List<int> Deck2List, System.Collections.Generic.List<int> Deck3List)
        {
            // The three deck lists are passed in the order they arrived: deck 1, deck 2, deck 3.
            KGlobalData.Ins.MyUserData.SetPetPVPList(Dec1List, Deck2List, Deck3List);
            return true;
        }

        bool NotifyPetPvPRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.PetPvPRanking ranking)
        {
            // The received object is stored by reference, so KGlobalData holds the same instance
            // the RMI layer produced.
            KGlobalData.Ins.myPetRanking = ranking;
            return true;
        }

        bool GetPetPvPFiftyRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.PetPvPRanking> PetfiftyRanking)
        {
            // The list reference itself is stored, with no copy made. The same applies to
            // friendPetRanking below.
            KGlobalData.Ins.petRankingList = PetfiftyRanking;
            return true;
        }

        bool GetFriendPetRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.PetPvPRanking> friendPetRanking)
        {
            KGlobalData.Ins.friendPetRanking = friendPetRanking;
            return true;
        }

        bool ChangeChannelRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, string ip, ushort port)
        {
            return true;
        }

        bool SendMailRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            return true;
        }

        /// <summary>
        /// On success the mail is looked up before Mail_Delete, so its ItemType is still available.
        /// A gamble-type item starts the box-opening display with the server's outputList, and then
        /// the mail is removed. The tab redraw is sent on both outcomes with errorCode and mailUID.
        /// </summary>
        bool DetachMailItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int mailUID, System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
        {
            if (errorCode == (int)Shared.ErrorCode.Success)
            {
                MailInfo info = KGlobalData.Ins.MyUserData.Mail_GetItemInfo(mailUID);
                if (info != null && info.ItemType == (int)GambleItemTable.eType.Gamble)
                    KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIPostMain", KEventType.ShowGambleBoxOpenning, errorCode, info, outputList);
                KGlobalData.Ins.MyUserData.Mail_Delete(mailUID);
            }

            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIPostMain", KEventType.DisplayCurrentMailTab, errorCode, mailUID);
            return true;
        }

        bool AllDetachMailItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<int> removeMailList, System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
        {
            // The listed mails are removed whatever errorCode says. The Count test only skips an
            // empty loop.
            if (removeMailList.Count > 0)
            {
                foreach(int uid in removeMailList)
                {
                    KGlobalData.Ins.MyUserData.Mail_Delete(uid);
                }
            }

            // The wait popup is closed and the tab redrawn with a mail id of 0, because this reply
            // covers many mails rather than one.
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIPostMain", KEventType.DisplayCurrentMailTab, errorCode, 0);

            return true;
        }

        bool DeleteMailRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int mailUID)
        {
            // The local copy is deleted only on success. The redraw below still carries errorCode
            // so the post screen can react to a failure.
            if (errorCode == (int)Shared.ErrorCode.Success)
            {
                KGlobalData.Ins.MyUserData.Mail_Delete(mailUID);
            }

            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIPostMain", KEventType.DisplayCurrentMailTab, errorCode, mailUID);

            return true;
        }

        bool AddMailInfoNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.MailInfo> MailList)
        {
            // Each new mail is appended in order. The new-mail check runs only when at least one
            // mail arrived; the post screen is not redrawn here.
            for (int count = 0; count < MailList.Count; count++)
            {
                KGlobalData.Ins.MyUserData.Mail_Add(MailList[count]);
            }

            if (MailList.Count > 0) KGlobalData.Ins.MyUserData.Mail_CheckHasNew();

            return true;
        }

        bool UpdateItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.UpdateItemStack> UpdateItemList)
        {
            // In the home scene the whole list goes to the home manager, which can refresh its own
            // views. In any other scene each stack is applied directly to KGlobalData, one entry
            // at a time.
            if(KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.CUIHomeManager.Ins.UpdateItem(UpdateItemList);
            }
            else
            {
                for (int count = 0; count < UpdateItemList.Count; count++)
                {
                    KGlobalData.Ins.UpdateItemList(UpdateItemList[count]);
                }
            }
            return true;
        }

        bool BuyItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int tableId)
        {
            return true;
        }

        bool ConsumeActivityPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int totalActivityPoint, long lastUpdateTicks, double timePassSecond)
        {
            // The values are only written to the NGUI debug log; no wallet or UI state changes
            // here.
            NGUIDebug.Log(string.Format("totalActivityPoint:{0}  lastUpdateTicks:{1}   timePassSecond:{2}", 
                totalActivityPoint, lastUpdateTicks, timePassSecond));
            return true;
        }

        bool UpdateRubyRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int totalRuby)
        {
            // In the home scene the home manager receives the new total. In other scenes the
            // wallet field is written directly. UpdateGoldRet below follows the same split.
            if(KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.CUIHomeManager.Ins.UpdateRuby(totalRuby);
            }
            else
            {
                KGlobalData.Ins.MyUserData.MyWallet.Ruby = totalRuby;
            }
            return true;
        }

        bool UpdateGoldRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int totalGold)
        {
            if (KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.CUIHomeManager.Ins.UpdateGold(totalGold);
            }
            else
            {
                KGlobalData.Ins.MyUserData.MyWallet.Gold = totalGold;
            }
            return true;
        }

        bool UpdateActivityPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int activePoint, int bonusActivePoint, long latelyUpdateTick)
        {
            // This handler branches on whether a home manager exists, not on isHomeScene. Without
            // one, KGlobalData takes the three values itself.
            if (LANLETEC.CUIHomeManager.Ins != null)
            {
                LANLETEC.CUIHomeManager.Ins.UpdateActivePoint(activePoint, bonusActivePoint, latelyUpdateTick);
            }
            else
            {
                KGlobalData.Ins.UpdateActivePoint(activePoint, bonusActivePoint, latelyUpdateTick);
            }
            return true;
        }

        bool UpdatePetUpgradeStoneRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int totalPetUpgradeStone)
        {
            // The new total goes straight to the home manager, with no scene or null check first.
            // UpdateFriendshipRet below does the same.
            LANLETEC.CUIHomeManager.Ins.UpdatePetUpdateStone(totalPetUpgradeStone);
            return true;
        }

        bool UpdateFriendshipRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int totalFriendship)
        {
            LANLETEC.CUIHomeManager.Ins.UpdateFriendsPoint(totalFriendship);
            return true;
        }

        bool UpdateRewardPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int totalRewardPoint)
        {
            // The total replaces the stored reward point; no screen is refreshed.
            KGlobalData.Ins.MyUserData.MyWallet.RewardPoint = totalRewardPoint;
            return true;
        }

        bool StartAutoMatchingRes(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            return true;
        }

        bool ChangeStateStoryBookRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, byte roomType, string sbsIP, ushort sbsPort)
        {
            // The wait popup is closed before the result is examined. On success, a nonzero
            // RecentStageSelectByPage routes the server endpoint to the page-select flow;
            // otherwise the battle server is connected directly with the room type. On failure a
            // message is shown and stage-select clicks are allowed again.
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            if (errorCode == (int)Shared.ErrorCode.Success)
            {
                if (KClientData.RecentStageSelectByPage > 0)
                {
                    LANLETEC.CUIHomeManager.Ins.RecvStageSelectByPage(sbsIP, sbsPort);
                }
                else
                {
                    LANLETEC.CUIHomeManager.Ins.ConnectBattleServer(sbsIP, sbsPort, roomType, false);
                }
            }
            else
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_StageEnter_Failure"));
                KClientData.CanClickStageSelect = true;
            }

            // The page marker is reset on both outcomes. The next reply connects directly unless
            // the marker is set again before the request goes out.
            KClientData.RecentStageSelectByPage = 0;

            return true;
        }

        /// <summary>
        /// On success the room number and type are kept in KClientData. Entry is then requested
        /// through BattleServerEvent's proxy, a separate connection from this game-server proxy,
        /// using the player's character UID.
        /// </summary>
        bool CreateRoomRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int roomNumber, byte roomType)
        {
            KErrorCodeMgr.SetErrorLogName("CreateRoomRet");
            KErrorCodeMgr.SetErrorCode(errorCode);
            if(KErrorCodeMgr.IsSuccess())
            {
                KClientData.RecentCreateRoomNumber = roomNumber;
                KClientData.RecentCreateRoomType = roomType;

                TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.EnterStoryBookServerReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }
            
            return true;
        }

        bool StoryBookQuickJoinRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode, byte RoomType, int BookDetailTID)
        {
            // Here the code is set before the log name, the reverse of most handlers. IsSuccess
            // still reads the stored code, so the outcome is the same.
            KErrorCodeMgr.SetErrorCode(ErrorCode);
            KErrorCodeMgr.SetErrorLogName("StoryBookQuickJoinRet");

            if(KErrorCodeMgr.IsSuccess())
            {
                // The room types follow the story and raid markings used in InviteRoomFriendSend:
                // type 1 answers the stage-select popup and type 2 the raid-select popup. Any
                // other type leaves both popups unanswered. Each popup is found with
                // FindObjectOfType, which looks only among active objects.
                if(RoomType == 1)
                {
                    LANLETEC.UIStageSelectPopup popup = GameObject.FindObjectOfType<LANLETEC.UIStageSelectPopup>();
                    popup.Response_QuickJoin(true);
                }
                else if(RoomType == 2)
                {
                    LANLETEC.UIRaidSelectStagePopup popup = GameObject.FindObjectOfType<LANLETEC.UIRaidSelectStagePopup>();
                    popup.Response_QuickJoin(true);
                }
            }
            else
            {
                if (RoomType == 1)
                {
                    LANLETEC.UIStageSelectPopup popup = GameObject.FindObjectOfType<LANLETEC.UIStageSelectPopup>();
                    popup.Response_QuickJoin(false);
                }
                else if (RoomType == 2)
                {
                    LANLETEC.UIRaidSelectStagePopup popup = GameObject.FindObjectOfType<LANLETEC.UIRaidSelectStagePopup>();
                    popup.Response_QuickJoin(false);
                }
            }

            return true;
        }

        /// <summary>
        /// An invite from another player to a story or raid room. It is refused at once with reason
        /// NotLobby when the player is in a game scene or in the tutorial, has turned battle
        /// invites off in saved settings, or the home manager reports that it cannot accept one.
        /// Otherwise a yes/no box asks the player.
        /// </summary>
        bool InviteRoomFriendSend(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int reqAccountUID, byte roomType, string NicName, string sbsIP, ushort sbsPort, string sbsChannel, int bookDetailTID)
        {
            if (KSingleton<KSceneSystem>.ins.isGameScene || KGlobalData.Ins.isTutorial || Singleton<LocalDataManager>.Ins.SaveData.InviteBattleEnable == false || LANLETEC.CUIHomeManager.Ins.CanInviteBattle() == false)
            {
                // In JoinRoomFriendRes the fourth argument is the reply: 1 is sent together with a
                // refuse reason and 0 with acceptance. JoinRoomFriendRet reads it with the same
                // meaning.
                TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinRoomFriendRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, reqAccountUID, 1, sbsChannel, (int)EInviteRefuseReason.NotLobby);
                return true;
            }

            string msg = string.Empty;
            if(roomType ==1)    //story
            {
                // For a story room the TID indexes BookDetailTable, and the book's page number,
                // stage and a difficulty label fill the message. Levels 1 to 3 pick a label; any
                // other level leaves the label as an empty string.
                var bookDetail = BookDetailTable.Ins.GetRecord(bookDetailTID);
                var bookContent = BookContentsTable.Ins.GetRecord(bookDetail.BookID);

                string sLevel = string.Empty;
                if(bookDetail.Level == 1)
                {
                    sLevel = Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Normal");
                }
                else if (bookDetail.Level == 2)
                {
                    sLevel = Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hard");
                }
                else if (bookDetail.Level == 3)
                {
                    sLevel = Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hardcore");
                }

                msg = string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_InviteRoomFriendSend"),
                    NicName, bookContent.PageNo, bookDetail.Stage, sLevel);
            }
            else                //raid
            {
                // For a raid room the same TID argument is used as the key into RaidContentsTable,
                // and only the raid's name goes into the message.
                var raidContent = RaidContentsTable.Ins.GetRecord(bookDetailTID);
                msg = string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_InviteRaidRoomFriendSend"),
                    NicName, raidContent.Name);
            }

            var wholeMsg = msg;

            KMessageBoxUI.ins.ShowYesNo(wholeMsg, true, 5f, (okay) =>
            {
                if(okay == true)
                {
                    // On acceptance the reply is sent before connecting to the battle server. The
                    // game mode is then set from the room type so the next stage starts as
                    // multiplayer story or as raid.
                    TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinRoomFriendRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, reqAccountUID, 0, sbsChannel, 0);
                    LANLETEC.CUIHomeManager.Ins.ConnectBattleServer(sbsIP, sbsPort, roomType, true);

                    if(roomType == 1)   //story
                    {
                        KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_MULTI;
                        KGlobalData.Ins.lastSelectMagicbookMode = (byte)LANLETEC.UIStoryBookMode.MODE_MULTI;
                    }
                    else if(roomType == 2)  //raid
                    {
                        KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_RAID;
                    }
                }
                else
                {
                    // Declining, by answer or by the box closing with false, sends reply 1 with
                    // reason Manually. The inviter's JoinRoomFriendRet uses that reason to choose
                    // its message.
                    TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinRoomFriendRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, reqAccountUID, 1, sbsChannel, (int)EInviteRefuseReason.Manually);
                }
            });

            return true;
        }

        /// <summary>
        /// Runs on the inviter's side with the invitee's answer. A refusal, Reply 1, shows a toast
        /// for Manually or NotLobby and reuses the PvP invite text keys. An error code shows the
        /// parsed error instead. The home manager is told the result on every path.
        /// </summary>
        bool JoinRoomFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int Reply, string senderNickName, int reason)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("JoinRoomFriendRet");

            EInviteRefuseReason refuseReason = (EInviteRefuseReason)reason;
            if (KErrorCodeMgr.IsSuccess())
            {
                if (Reply == 1)
                {
                    if(refuseReason == EInviteRefuseReason.Manually)
                    {
                        //거절 메세지 출력
                        LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_PvPInviteFriendOrGuildRet_Manually"), senderNickName));
                    }
                    else if(refuseReason == EInviteRefuseReason.NotLobby)
                    {
                        LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_PvPInviteFriendOrGuildRet_NotLobby"), senderNickName));
                    }
                }
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            LANLETEC.CUIHomeManager.Ins.JoinRoomFriendRet(errorCode, Reply, senderNickName);

            return true;
        }

        bool JoinRoomResultNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            // The join result is handed straight to the home manager with its error code.
            LANLETEC.CUIHomeManager.Ins.JoinRoomResultNotify(errorCode);

            return true;
        }

        /// <summary>
        /// On success the coroutine TryGoStoryBookServeReq is stopped and started again, so only
        /// one run of it is active after this notice. On failure the toast appears and the
        /// battle-server connection is dropped.
        /// </summary>
        bool ReadyStoryBookServerNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int roomNumber, byte roomType)
        {
            KErrorCodeMgr.SetErrorLogName("ReadyStoryBookServerNotify");
            KErrorCodeMgr.SetErrorCode(errorCode);

            if(KErrorCodeMgr.IsSuccess())
            {
                KSingleton<KServerNetwork>.ins.StopCoroutine("TryGoStoryBookServeReq");
                KSingleton<KServerNetwork>.ins.StartCoroutine("TryGoStoryBookServeReq");

            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
                LANLETEC.CUIHomeManager.Ins.DiscoonectBattleServer(false);
            }

            return true;
        }

        /// <summary>
        /// The three stage values replace the stored ones as they arrive. Unlike
        /// GameOverInfiniteTowerRet, a lower value here does overwrite a higher one.
        /// </summary>
        bool ClearInfinityeTowerStage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int legendaryStage, int difficultStage, int normalStage)
        {
            KGlobalData.Ins.MyUserData.infinityTowerInfo.legendStage = legendaryStage;
            KGlobalData.Ins.MyUserData.infinityTowerInfo.heroStage = difficultStage;
            KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage = normalStage;

            return true;
        }

        /// <summary>
        /// Raises the best stage of the selected tower only upward. For example, a stored
        /// normalStage of 12 with clearStage 10 stays 12, and with clearStage 15 becomes 15. Any
        /// tower type other than Normal_Tower and Difficult_Tower updates legendStage. The result
        /// screen is shown in every case.
        /// </summary>
        bool GameOverInfiniteTowerRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int gaintExp, int gainGold, int clearStage, int clearMilliSecond)
        {
            if(KGlobalData.Ins.selectInfiniteTowerLevel == eTowerType.Normal_Tower)
            {
                if(KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage < clearStage)
                {
                    KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage = clearStage;
                }
            }
            else if(KGlobalData.Ins.selectInfiniteTowerLevel == eTowerType.Difficult_Tower)
            {
                if (KGlobalData.Ins.MyUserData.infinityTowerInfo.heroStage < clearStage)
                {
                    KGlobalData.Ins.MyUserData.infinityTowerInfo.heroStage = clearStage;
                }
            }
            else
            {
                if (KGlobalData.Ins.MyUserData.infinityTowerInfo.legendStage < clearStage)
                {
                    KGlobalData.Ins.MyUserData.infinityTowerInfo.legendStage = clearStage;
                }
            }

          KIngameUI.Ins.InfinityTowerResult(gaintExp, gainGold, clearStage, clearMilliSecond);

            return true;
        }

        bool UpdatePcLevelRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte level, int curExp)
        {
            // The server's level and experience overwrite the displayed character values; no UI is
            // notified here.
            KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level = level;
            KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp = curExp;
            return true;
        }

        bool MagicBookRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> clearMagicBookList)
        {
            // The list of cleared books goes to the list form of Update. UpdateMagicbook below
            // passes one book id to the single-id form.
            KGlobalData.Ins.BookUnlockCondition.Update(clearMagicBookList);
            return true;
        }

        bool UpdateMagicbook(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int bookDetailTID)
        {
            KGlobalData.Ins.BookUnlockCondition.Update(bookDetailTID);
            return true;
        }

        bool UpdateRaidbook(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int raidContentsTID)
        {
            return true;
        }

        /// <summary>
        /// A failed code is only logged, and only when KSystemInfo.IsLog is on. The skill list is
        /// still applied afterwards whatever the code. Each listed skill is updated by TID, the
        /// skill tree is told to return to its normal state once, and then one LearnSkillRet event
        /// is sent per skill.
        /// </summary>
        bool LearnSkillRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList)
        {
            if (errorCode != (int)Shared.ErrorCode.Success)
            {
                if (KSystemInfo.IsLog)
                {
                    string msg;
                    msg = "LearnSkillRet => Server error log ==> ";
                    msg += ((Shared.ErrorCode)errorCode).ToString();
                    Debug.Log(msg);
                }
            }

            if (skillInfoList.Count > 0)
            {
                for (int count = 0; count < skillInfoList.Count; count++)
                {
                    KGlobalData.Ins.MyUserData.mySkillList.Update(skillInfoList[count].SkillTID);
                }

                //스킬 결과 화면으로 돌아가기
                KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState);

                // These per-skill events follow GoToNormalState, so the skill tree handles them
                // after leaving its result state. Each event carries the same errorCode.
                for (int kkk = 0; kkk < skillInfoList.Count; kkk++)
                {
                    KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.LearnSkillRet, errorCode, skillInfoList[kkk].SkillTID);
                }
            }
            return true;
        }

        /// <summary>
        /// No error check is made: each listed skill is equipped at its EquipPos. The skill tree is
        /// sent GoToNormalState once, then one EquipSkillRet event per skill. An empty list changes
        /// nothing and sends no events.
        /// </summary>
        bool EquipSkillRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList)
        {
            if (skillInfoList.Count > 0)
            {
                for (int count = 0; count < skillInfoList.Count; count++)
                {
                    KGlobalData.Ins.MyUserData.mySkillList.Equip(skillInfoList[count].SkillTID, skillInfoList[count].EquipPos);
                }

                //스킬 결과 화면으로 돌아가기
                KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState);

                for (int kkk = 0; kkk < skillInfoList.Count; kkk++)
                {
                    KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.EquipSkillRet, errorCode, skillInfoList[kkk].SkillTID, skillInfoList[kkk].EquipPos);
                }
            }

            return true;
        }

        bool UpdateSkillPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short skillPoint)
        {
            // The point total is overwritten first, then the skill tree is asked to leave its
            // result state.
            KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.SkillPoint = skillPoint;
            //스킬 결과 화면으로 돌아가기
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState);
            return true;
        }

        bool ResetSkillRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short totalSkillPoint)
        {
            // A total of zero or less is ignored entirely, so the learned skills stay in place and
            // no UI event is sent.
            if (totalSkillPoint <= 0)
            {
                return true;
            }

            // The new point total is written before the learned skills are cleared. The reset
            // result reaches the skill tree before GoToNormalState.
            KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.SkillPoint = totalSkillPoint;
            KGlobalData.Ins.MyUserData.mySkillList.RemoveAll();
            
            //스킬 리셋 팝업으로 결과 전달
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.ResetSkillRet, totalSkillPoint);
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UISkillTree", KEventType.GoToNormalState);
            return true;
        }

        /// <summary>
        /// Only refusals, with isInvate false, are handled. On the multiplayer PvP screen the
        /// refusing player's slot is emptied, and on success a toast names the player, whose
        /// nickname is looked up among friends and guild members. An accepted invite sets the error
        /// manager and does nothing else here.
        /// </summary>
        bool PvPInviteFriendOrGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, bool isInvate, int inviteAccountUID, int reason)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("PvPInviteFriendOrGuildRet");

            if (isInvate == false)
            {
                if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPMulti>((element) =>
                        {
                            element.EmptySlot(inviteAccountUID);
                    });
                }

                EInviteRefuseReason refuseReason = (EInviteRefuseReason)reason;
                if (KErrorCodeMgr.IsSuccess())
                {
                    string nick = KGlobalData.Ins.FindNickNameFromFriendOrGuild(inviteAccountUID);
                    if(refuseReason == EInviteRefuseReason.Manually)
                    {
                        LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_PvPInviteFriendOrGuildRet_Manually"), nick));
                    }
                    // The two reason tests are separate ifs rather than else-if. Because the
                    // reasons are distinct values, at most one toast is shown.
                    if (refuseReason == EInviteRefuseReason.NotLobby)
                    {
                        LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_PvPInviteFriendOrGuildRet_NotLobby"), nick));
                    }
                }
                else
                {
                    LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
                }
            }
            

            return true;
        }

        /// <summary>
        /// A PvP invite from another player. It is refused at once with NotLobby under the same
        /// conditions as room invites, except that the PvP invite setting and CanPVPBattle are
        /// checked. The roomGroupId and both channel strings are sent back unchanged in every
        /// answer.
        /// </summary>
        bool RequestPvPInviteAsk(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.HostID roomGroupId, int invitorAccountUID, string invitorNick, string invitorRedisChannel, string playPvPChannel)
        {
            Debug.Log("--------- Recv RequestPvPInviteAsk !! : " + invitorNick + "---------------");
            if(KSingleton<KSceneSystem>.ins.isGameScene || KGlobalData.Ins.isTutorial || Singleton<LocalDataManager>.Ins.SaveData.InvitePVPEnable == false || LANLETEC.CUIHomeManager.Ins.CanPVPBattle() == false)
            {
                TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RequestPvPInviteRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, roomGroupId, false, invitorAccountUID, invitorRedisChannel, playPvPChannel, (int)EInviteRefuseReason.NotLobby);
                return true;
            }

            string msg = string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_RequestPvPInviteAsk"),
                invitorNick);

            KMessageBoxUI.ins.ShowYesNo(msg, true, 5f, (ok) =>
            {
                if(ok == true)
                {
                    // Acceptance opens the wait popup after the answer is sent. The server's next
                    // reply, StartPvPRet, closes it on failure or hands the endpoint to the home
                    // manager on success.
                    TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RequestPvPInviteRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, roomGroupId, true, invitorAccountUID, invitorRedisChannel, playPvPChannel, 0);
                    LANLETEC.CUIHomeManager.Ins.OpenNetWaitPopup();
                }
                else
                {
                    TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RequestPvPInviteRes(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, roomGroupId, false, invitorAccountUID, invitorRedisChannel, playPvPChannel, (int)EInviteRefuseReason.Manually);
                }
            });

            return true;
        }

        bool StartPvPRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int pvpType, string ip, ushort port)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("StartPvPRet");

            if (KErrorCodeMgr.IsSuccess())
            {
                // The PvP type is always recorded as Money here, and the member count is taken
                // from pvpType cast to a byte. The home manager then waits to connect to the given
                // endpoint.
                KGlobalData.Ins.SelectPVPType = (byte)ePVPType.Money;
                KGlobalData.Ins.SelectPVPMemberCount = (byte)pvpType;
                LANLETEC.CUIHomeManager.Ins.WaitForConnectPVPServer(ip, port);
            }
            else
            {
                LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }
            return true;
        }

        bool GetPvPRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.CharacterData> top50Ranking)
        {
            Debug.Log("--------- Recv GetPvPRankingRet !! : " + top50Ranking.Count + "---------------");
            // The ranking list is stored before the screen callback runs. Closing the wait popup,
            // drawing the list and starting the repeating UIPVPLEAGUE_RANKREQ timer all happen
            // inside the UIPVPLeague action.
            KGlobalData.Ins.SetPVPRankingList(top50Ranking);

            //second niddle timetask start
            LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPLeague>((PVPLeague)=>
                {
                    LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

                    PVPLeague.Display_TopRankingList();
                    TimeTask.UIPVPLeagueRankListReqTimeoutEnable = false;
                    // The timer repeats TimerComponent.Infinity times at the league's ranking
                    // interval and runs the ranking timeout event. The timeout flag is cleared
                    // just before it is added.
                    KSingleton<TimerComponent>.ins.AddTimer("UIPVPLEAGUE_RANKREQ", TimeTask.UI_PVPLEAGUE_RANKLISTREQ_INTERVAL, TimerComponent.Infinity, TimeTask.UIPVPLeagueRankListReqTimeoutEvent);
                });

            return true;
        }

        bool GetMyPvPRankingRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.CharacterData myRanking)
        {
            Debug.Log("--------- Recv GetMyPvPRankingRet !! : ---------------");
            // The player's own ranking entry replaces the stored one; no screen is refreshed.
            KGlobalData.Ins.myRanking = myRanking;

            return true;
        }

        /// <summary>
        /// On success the target account moves from the recommended list into the player's own
        /// sent-request list. The friend search popup and the guild member view are then redrawn so
        /// both show the new state.
        /// </summary>
        bool RequestFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int AccountID)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("RequestFriendRet");

            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_RequestFriendRet"));
                KGlobalData.Ins.RemoveRecommendFriend(AccountID);
                KGlobalData.Ins.AddMyRequestFriendList(AccountID);

                LANLETEC.UIDialog.Action<LANLETEC.UIFriendSearchPopup>((Dialog) =>
                {
                    Dialog.Display_FriendList();
                });

                LANLETEC.UIGuildDetailMember.Repaint();
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        /// <summary>
        /// On success the pending request is turned into a friend entry. The lookup has to happen
        /// before RemoveRequestFriend, because after removal the request can no longer be found. If
        /// no matching request exists, nothing is added to FriendList, but the removals still run.
        /// </summary>
        bool AcceptFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int accountUID)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("AcceptFriendRet");

            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_AcceptFriendRet"));

                //req list => firend list
                FriendData target = KGlobalData.Ins.FindRequestFriend(accountUID);
                if(target != null)
                {
                    KGlobalData.Ins.FriendList.Add(target);
                }

                // The invite list popup exposes a static Ins; its entry is removed only while an
                // instance exists.
                if(LANLETEC.UIFriendInviteListPopup.Ins != null)
                {
                    LANLETEC.UIFriendInviteListPopup.Ins.RemoveItem(accountUID);
                }
                KGlobalData.Ins.RemoveRequestFriend(accountUID);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool RejectRequestedFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int accountUID)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("RejectRequestedFriendRet");

            // On success the request is dropped from the received-request list; the friend list
            // itself is untouched.
            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_RejectRequestedFriendRet"));

                KGlobalData.Ins.RemoveRequestFriend(accountUID);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool NotifyRequestFriendRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int AccountUID)
        {
            // A new friend request starts a silent friend-list refresh. Once that sequence calls
            // back, the lobby's request icon is updated, unless a game scene is active.
            KFAGSeqManager.Ins.Process(KFAGSeqManager.EPurposeSeq.SilenceFriendList, (Seq) =>
            {
                if(KSingleton<KSceneSystem>.ins.isGameScene == false)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UILobby>((UI) =>
                    {
                        UI.Update_RequestFriendNewIcon();
                    });
                }
            });
            
            return true;
        }

        bool NofityAcceptFriendRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int AccountUID)
        {
            // The new-icon flag is saved to this user's local data record, created if missing,
            // before the lobby is touched. The icon therefore survives a restart even when no
            // lobby is open now.
            var localData = Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            localData.AcceptFriendNewIcon = true;
            Singleton<LocalDataManager>.Ins.Save();

            if (KSingleton<KSceneSystem>.ins.isGameScene == false)
            {
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UILobby>((UI) =>
                {
                    UI.Update_RequestFriendNewIcon();
                });
            }

            return true;
        }

        bool NotifyRejectFriendRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int AccountUID)
        {
            //remove request friend list
            KGlobalData.Ins.RemoveMyRequestFriendList(AccountUID);
            
            return true;
        }

        bool DeleteFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int accountUID)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("DeleteFriendRet");

            // On success the friend is removed locally after the confirmation box is shown.
            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_DeleteFriendRet"));
                KGlobalData.Ins.RemoveFriend(accountUID);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool SendFriendShipPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int accountUID)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("SendFriendShipPointRet");

            // On success the friend list popup hides the friendship button of the entry selected
            // last, the one this send was made for.
            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_SendFriendShipPointRet"));

                LANLETEC.UIDialog.Action<LANLETEC.UIFriendListPopup>((Dialog) =>
                {
                    Dialog.SetShowFriendShipButtonByLastSelectedItem(false);
                });
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool FriendListRet(
            Nettention.Proud.HostID remote, 
            Nettention.Proud.RmiContext rmiContext, 
            int errorCode, 
            System.Collections.Generic.List<Shared.FriendData> friendList, 
            System.Collections.Generic.List<Shared.FriendData> requestList,
            System.Collections.Generic.List<Shared.FriendData> recommendList,
            System.Collections.Generic.List<Shared.CharacterData> FriendRankingList,
            System.Collections.Generic.List<int> myRequestFriendList)
        {
            // The five lists are stored only on success. Listen for FriendReq runs on both
            // outcomes, so a waiting friend-and-guild sequence moves on even after an error.
            ErrorCode ecode = (ErrorCode)errorCode;
            Debug.Log("--------- Recv FriendListRet !! : " + ecode.ToString() + ", " + friendList.Count + "---------------");
            if (ecode == ErrorCode.Success)
            {
                KGlobalData.Ins.SetFriendList(friendList);
                KGlobalData.Ins.SetRequestFriendList(requestList);
                KGlobalData.Ins.SetRecommendFriendList(recommendList);
                KGlobalData.Ins.ApplyFriendRankingList(FriendRankingList);
                KGlobalData.Ins.SetMyRequestFriendList(myRequestFriendList);
            }

            KFAGSeqManager.Ins.Listen(KFAGSeqManager.ESeqenceType.FriendReq);

            if (LANLETEC.CUIHomeManager.isRequestFriendData == true)     //B타입(인게임->로비->인게임->로비..돌때 0.1초보다 로딩이 더 긴경우. 친구를 가져오기 전에 가져왔다라고 여기고 클릭 한경우)
            {
                // The static flag is checked first. When it is set, no pending request on the home
                // manager instance is served by this reply.
                LANLETEC.CUIHomeManager.Response_FriendList2();
            }
            else if (LANLETEC.CUIHomeManager.Ins != null)
            {
                // Only the first pending flag in this order is served: invite list, then
                // recommended search, then friend ranking. For example, with both invite and
                // ranking pending, only the invite list responds to this reply.
                if (LANLETEC.CUIHomeManager.Ins.isRequestFriendInviteData == true)
                {
                    LANLETEC.CUIHomeManager.Ins.Response_FriendInviteList();
                }
                else if (LANLETEC.CUIHomeManager.Ins.isRequestFriendRecommendData == true)
                {
                    LANLETEC.CUIHomeManager.Ins.Response_FriendSearch();
                }
                else if (LANLETEC.CUIHomeManager.Ins.FriendRankingDataDone == true)
                {
                    // The ranking flag is cleared before the popup is closed, so a later
                    // FriendListRet does not redraw the ranking again. The repeating
                    // UIPVPLEAGUE_FRIENDREQ timer is started inside the league callback.
                    LANLETEC.CUIHomeManager.Ins.FriendRankingDataDone = false;
                    LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPLeague>((PVPLeague) =>
                    {
                        PVPLeague.Display_FriendRankingList();
                        KSingleton<TimerComponent>.ins.AddTimer("UIPVPLEAGUE_FRIENDREQ", TimeTask.UI_PVPLEAGUE_FRIENDLISTREQ_INTERVAL, TimerComponent.Infinity, TimeTask.UIPVPLeagueFriendListReqTimeoutEvent);
                    });
                }
            }

            return true;
        }

        bool SearchFriendRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode, System.Collections.Generic.List<Shared.FriendData> FriendDataList)
        {
            KErrorCodeMgr.SetErrorCode(ErrorCode);
            KErrorCodeMgr.SetErrorLogName("SearchFriendRet");

            // Search results are stored only while the home manager holds a friend search popup.
            // Without one, a successful result is dropped, and only failures produce a toast.
            if (KErrorCodeMgr.IsSuccess())
            {
                if(LANLETEC.CUIHomeManager.Ins.friendSearchPopup != null)
                {
                    KGlobalData.Ins.SetSearchedFriendList(FriendDataList);

                    LANLETEC.UIDialog.Action<LANLETEC.UIFriendSearchPopup>((Dialog) =>
                    {
                        Dialog.Display_FriendList();
                    });
                }
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool QusetClearedSend(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.QuestProgressData> QuestProgressList)
        {
            // The server's list replaces the stored quest progress by reference. An empty list
            // resets QuestManager and redraws the quest list; a non-empty one sends no events.
            KGlobalData.Ins.MyUserData.questList = QuestProgressList;

            if(QuestProgressList.Count == 0)
            {
                KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ResetQuest);
                KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIQuestMain", KEventType.DisplayQuestList);
            }

            return true;
        }

        bool ProgressQuestRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int QuestTID, int aimTID)
        {
            // The aim is recorded only on success. QuestManager is notified on both outcomes with
            // errorCode, quest id and aim id.
            if (errorCode == (int)ErrorCode.Success)
            {
                KGlobalData.Ins.MyUserData.Quest_AddAim(QuestTID, aimTID);
            }

            KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuestRet, errorCode, QuestTID, aimTID);

            return true;
        }

        bool ProgressQuest_MultiAndRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int questTID)
        {
            // The server sends only the quest id. The aims to mark are taken from QuestManager's
            // own table for that quest, and on success every one of them is added.
            System.Collections.Generic.List<int> aimTIDList = QuestManager.Ins.GetAimTidList(questTID);
            if (errorCode == (int)ErrorCode.Success)
            {
                for(int count = 0; count<aimTIDList.Count; count++)
                {
                    KGlobalData.Ins.MyUserData.Quest_AddAim(questTID, aimTIDList[count]);
                }
            }

            KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuest_MultiAndRet, errorCode, questTID);

            return true;
        }

        bool FinishQuestRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int QuestTID)
        {
            // The quest is marked finished on success. The wait popup is closed and the quest
            // detail view is told the result on both outcomes.
            if (errorCode == (int)ErrorCode.Success)
            {
                KGlobalData.Ins.MyUserData.Quest_Finish(QuestTID);
            }
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "QuestDetail", KEventType.FinishQuestRet, errorCode, QuestTID);
            return true;
        }

        bool MissionClearedSend(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.Dictionary<int, Shared.BookMissionCleared> bookMissionClearedDic)
        {
            // The server's dictionary replaces the stored mission state by reference.
            KGlobalData.Ins.MyUserData.missionDic = bookMissionClearedDic;

            return true;
        }

        bool ProgressMissionRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int MissionTID)
        {
            if (errorCode == (int)ErrorCode.Success)
            {
                // The book id is not in the message. It is read from MissionManager's
                // currBookDetailTID as it stands when the reply arrives, so the mission is filed
                // under whatever book is current at that moment.
                int currbookDetailTID = SingletonSD<MissionManager, int, MissionData>.Ins.currBookDetailTID;
                KGlobalData.Ins.MyUserData.Mission_AddMissionData(currbookDetailTID, MissionTID);
            }
            KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.ProgressMissionRet, errorCode, MissionTID);
            return true;
        }

        /// <summary>
        /// On success the finish is recorded under the current book with the server's clear count.
        /// MissionManager is notified on both outcomes, and the stage mission popup hears about the
        /// new repeat count only on success.
        /// </summary>
        bool FinishMissionRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int missionTID, byte clearCount)
        {
            if (errorCode == (int)ErrorCode.Success)
            {
                int currbookDetailTID = SingletonSD<MissionManager, int, MissionData>.Ins.currBookDetailTID;
                KGlobalData.Ins.MyUserData.Mission_FinishMissionRet(currbookDetailTID, missionTID, clearCount);
            }
            KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.FinishMissionRet, errorCode, missionTID, clearCount);

            if (errorCode == (int)Shared.ErrorCode.Success)
            {
                KEventManager.Ins.Notify(CHARACTER_TYPE.SYSTEM, "UIStageMissionPopup", KEventType.UpdateMissionRepeatCount, missionTID, clearCount);
            }
            
            return true;
        }

        bool CompleteAllMissionRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int bookDetailTID)
        {
            // The book id comes from the message here, unlike in the two mission handlers above.
            if (errorCode == (int)ErrorCode.Success)
            {
                KGlobalData.Ins.MyUserData.Mission_CompleteAllMissionRet(bookDetailTID);
            }
            return true;
        }

        /// <summary>
        /// Any error code clears the stored guild by passing null, so a failed lookup leaves the
        /// player shown as guildless. Listen for GuildReq runs on both outcomes.
        /// </summary>
        bool GetGuildInfoRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.GuildInfo guildInfo)
        {
            ErrorCode ecode = (ErrorCode)errorCode;
            Debug.Log("--------- Recv GetGuildInfoRet !! : " + ecode.ToString() + " ---------------");
            if (errorCode == (int)ErrorCode.Success)
            {
                KGlobalData.Ins.SetMyGuild(guildInfo);
            }
            else
            {
                KGlobalData.Ins.SetMyGuild(null);
            }

            KFAGSeqManager.Ins.Listen(KFAGSeqManager.ESeqenceType.GuildReq);

            if (LANLETEC.CUIHomeManager.isRequestFriendData == true)     //A타입(로비->친구->인게임->로비->친구..돌때 0.1초보다 로딩이 더 긴경우)
            {
                // The static Response_FriendList1 handles the case described in the comment above;
                // it runs whether or not the lookup succeeded.
                LANLETEC.CUIHomeManager.Response_FriendList1();
            }

            // The home manager's pending guild request is answered only when that request is still
            // flagged. The chat side's ReqGuildInfoData flag is then cleared.
            if (LANLETEC.CUIHomeManager.Ins != null && LANLETEC.CUIHomeManager.Ins.IsRequestGuildInfo == true)
            {
                LANLETEC.CUIHomeManager.Ins.Response_GuildInfo();
            }

            if (KGlobalData.Ins.ChatData.ReqGuildInfoData == true)
            {
                KGlobalData.Ins.ChatData.ReqGuildInfoData = false;
            }

            return true;
        }

        bool CreateGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.GuildInfo guildInfo)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("CreateGuildRet");

            // The new guild becomes the player's guild, and the guild lobby is redrawn when it is
            // the current UI root.
            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.SetMyGuild(guildInfo);
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                {
                    GuildLobby.DisplayUI();
                });
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool JoinGuildMemberRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, long joinedTicks)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("JoinGuildMemberRet");

            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

            // On success the guild name comes from LastSelectedGuildInfo, not from the message, so
            // that field must still hold the guild the request was sent for. The request time is
            // the server's ticks read as UTC. The lobby is redrawn only in the guild lobby state.
            if (KErrorCodeMgr.IsSuccess())
            {
                var msg = Singleton<KLangManager>.Ins.GetData("Client_CreateGuildRet_Success");
                KMessageBoxUI.ins.Show(msg);

                KGlobalData.Ins.GuildJoinRequestedName = KGlobalData.Ins.LastSelectedGuildInfo.GuildName;
                KGlobalData.Ins.GuildJoinRequestedTime = new System.DateTime(joinedTicks, System.DateTimeKind.Utc);

                if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                    {
                        GuildLobby.DisplayUI();
                    });
                }
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool LeaveGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("LeaveGuildRet");

            if (KErrorCodeMgr.IsSuccess())
            {
                // The stored guild is cleared before the detail popup is closed and the success
                // message shown.
                KGlobalData.Ins.SetMyGuild(null);

                LANLETEC.UIGuildDetailPopup.Ins.ClickClose();

                string successMsg = Singleton<KLangManager>.Ins.GetData("Client_Msg_LeaveGuildRet_Success");
                KMessageBoxUI.ins.Show(successMsg);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool SearchGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.GuildInfo> GuildInfoList)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            KErrorCodeMgr.SetErrorLogName("SearchGuildRet");

            // Search results are stored on success; the guild lobby is redrawn only while
            // HomeState is STATE_GUILD_LOBBY.
            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.SetSearchedGuild(GuildInfoList);
                if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                    {
                        GuildLobby.DisplayUI();
                    });
                }
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool UpdatePrivateGPRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int privateGP)
        {
            // The guild point total replaces the wallet field; no screen is refreshed.
            KGlobalData.Ins.MyUserData.MyWallet.PrivateGP = privateGP;
            return true;
        }

        bool WriteGuildNotifyRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, string guildNotifyMsg)
        {
            KErrorCodeMgr.SetErrorLogName("WriteGuildNotifyRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            if (KErrorCodeMgr.IsSuccess())
            {
                // The new notice is appended locally on success, so the server does not have to
                // resend the guild before the info view is repainted.
                KGlobalData.Ins.MyGuildInfo.GuildNotifyList.Add(guildNotifyMsg);

                //길드 내부 - 인포 창으로 강제 과귀환.
                LANLETEC.UIGuildDetailInfo.Repaint();
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }


            return true;
        }

        /// <summary>
        /// On success the kicked member is removed from three copies of the guild. MyGuildInfo is
        /// always updated; the matching entry in the ranking list and, when it exists, in the
        /// searched list follow. Guilds are matched by GuildName through CompareTo, which compares
        /// culture-sensitively, and each loop stops at its first match.
        /// </summary>
        public bool KickOutGuildMemberRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int accountUID)
        {
            KErrorCodeMgr.SetErrorLogName("KickOutGuildMemberRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.RemoveGuildMember(KGlobalData.Ins.MyGuildInfo, accountUID);

                for (int i = 0; i < KGlobalData.Ins.GuildRankingList.Count; i++)
                {
                    if (KGlobalData.Ins.GuildRankingList[i].GuildName.CompareTo(KGlobalData.Ins.MyGuildInfo.GuildName) == 0)
                    {
                        KGlobalData.Ins.RemoveGuildMember(KGlobalData.Ins.GuildRankingList[i], accountUID);
                        break;
                    }
                }

                if (KGlobalData.Ins.SearchedGuildList != null)
                {
                    for (int i = 0; i < KGlobalData.Ins.SearchedGuildList.Count; i++)
                    {
                        if (KGlobalData.Ins.SearchedGuildList[i].GuildName.CompareTo(KGlobalData.Ins.MyGuildInfo.GuildName) == 0)
                        {
                            KGlobalData.Ins.RemoveGuildMember(KGlobalData.Ins.SearchedGuildList[i], accountUID);
                            break;
                        }
                    }
                }

                // The confirmation and the member view repaint follow all three removals, so the
                // repainted view reads the updated lists.
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyKickOutGuildMember"));
                LANLETEC.UIGuildDetailMember.Repaint();
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool BreakUpGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            KErrorCodeMgr.SetErrorLogName("BreakUpGuildRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // On success all cleanup waits inside the message box callback, which ignores the
            // answer. The stored guild and the lists keep the disbanded guild until the box is
            // closed.
            if (KErrorCodeMgr.IsSuccess())
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_GuildDis_Success"), (ok) =>
                {
                    LANLETEC.UIGuildDetailPopup.Ins.ClickClose();

                    // The name is read before SetMyGuild(null) clears the guild. It is needed
                    // afterwards to find and remove the guild's first match in the ranking list
                    // and in the searched list.
                    string guildName = KGlobalData.Ins.MyGuildInfo.GuildName;
                    KGlobalData.Ins.SetMyGuild(null);

                    for(int i=0; i<KGlobalData.Ins.GuildRankingList.Count; i++)
                    {
                        if(KGlobalData.Ins.GuildRankingList[i].GuildName.CompareTo(guildName) == 0)
                        {
                            KGlobalData.Ins.GuildRankingList.RemoveAt(i);
                            break;
                        }
                    }

                    if (KGlobalData.Ins.SearchedGuildList != null)
                    {
                        for (int i = 0; i < KGlobalData.Ins.SearchedGuildList.Count; i++)
                        {
                            if (KGlobalData.Ins.SearchedGuildList[i].GuildName.CompareTo(guildName) == 0)
                            {
                                KGlobalData.Ins.SearchedGuildList.RemoveAt(i);
                                break;
                            }
                        }
                    }

                    if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
                    {
                        LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                        {
                            GuildLobby.DisplayUI();
                        });
                    }
                });
                
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool ChangeGuildLeaderRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int tarAccountUID)
        {
            KErrorCodeMgr.SetErrorLogName("ChangeGuildLeaderRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // On success the leader id in the stored guild is switched to the target before the
            // member view is repainted.
            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.MyGuildInfo.LeaderAccountUID = tarAccountUID;

                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyMandateGuildLeader"));

                LANLETEC.UIGuildDetailMember.Repaint();
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool SendChattingMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, byte chatType)
        {
            KErrorCodeMgr.SetErrorLogName("SendChattingMsgRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // Only failures reach the chat log, as an error line in the chat type the message was
            // sent on. A successful send adds nothing here; the sent text comes back through
            // NotifyChattingMsgRet.
            if(KErrorCodeMgr.IsSuccess() == false)
            {
                var msg = KErrorCodeMgr.ParseMsg();
                KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayErrorTable, chatType, 0, string.Empty, string.Empty, 0, msg);
            }

            return true;
        }

        bool NotifyChattingMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Shared.ChattingMsg msg)
        {

            // Every incoming chat message is pushed with its own type, grade, names, TID and text.
            KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayTable, msg.ChattingType, msg.Grade, msg.SenderName, msg.ReceiverName, msg.TID, msg.Msg);

            return true;
        }

        bool GetGuildMsgRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, System.Collections.Generic.List<Shared.ChattingMsg> guildMsgList)
        {
            KErrorCodeMgr.SetErrorLogName("GetGuildMsgRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // The guild chat text and its pending flag are cleared before the result is examined.
            // On failure only the single error line remains in guild chat.
            KGlobalData.Ins.ChatData.ClearGuildText();
            KGlobalData.Ins.ChatData.ReqGuildChatData = false;

            if (KErrorCodeMgr.IsSuccess() == false)
            {
                var msg = KErrorCodeMgr.ParseMsg();
                KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayErrorTable, (int)Shared.E_CHATTING_TYPE.Guild, 0, string.Empty, string.Empty, 0, msg);
            }
            else
            {
                string leaderName = string.Empty;
                // The leader's nickname is found by scanning the member list for LeaderAccountUID.
                // If no member matches, leaderName stays an empty string.
                for(int i=0; i < KGlobalData.Ins.MyGuildInfo.MemberList.Count; i++)
                {
                    if(KGlobalData.Ins.MyGuildInfo.MemberList[i].AccountUID == KGlobalData.Ins.MyGuildInfo.LeaderAccountUID)
                    {
                        leaderName = KGlobalData.Ins.MyGuildInfo.MemberList[i].Nickname;
                        break;
                    }
                }

                for (int count = 0; count < guildMsgList.Count; count++)
                {
                    Shared.ChattingMsg msg = guildMsgList[count];

                    if(msg.ChattingType == (int)Shared.E_CHATTING_TYPE.Guild)
                    {
                        //길드 정보가 없는 경우. 이 부분에서 처리하지 못한 gray 처리
                        //길드 들어갔을때는 msg.Grade = 3(일반유저)이나 gameServer로 redis 통해 돌아와서 msg.Grade = 1 이 되버림.
                        if (KGlobalData.Ins.HasGuildInfo == false)
                        {
                            continue;
                        }

                        // A guild message whose sender name equals the leader's is pushed with
                        // Grade 1, whatever grade the server sent. Messages of other chat types
                        // are pushed unchanged.
                        if(msg.SenderName == leaderName)
                        {
                            msg.Grade = 1;
                        }
                    }
                    
                    KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayTable, msg.ChattingType, msg.Grade, msg.SenderName, msg.ReceiverName, msg.TID, msg.Msg);
                }

            }

            return true;
        }

        /// <summary>
        /// The toast appears only in the home scene. The join request state is cleared on every
        /// path: the time becomes the current UTC time and the name an empty string. The silent
        /// guild refresh also runs only in the home scene, and the guild lobby is redrawn after it
        /// if it is open.
        /// </summary>
        bool NotifyConsentGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
        {
            if(KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyConsentGuildRet"), joinGuildName));
            }
            KGlobalData.Ins.GuildJoinRequestedTime = System.DateTime.UtcNow;
            KGlobalData.Ins.GuildJoinRequestedName = string.Empty;

            if(KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                KFAGSeqManager.Ins.Process(KFAGSeqManager.EPurposeSeq.SilenceGuildList, (Seq) =>
                {
                    if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
                    {
                        LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                        {
                            GuildLobby.DisplayUI();
                        });
                    }
                });
            }
            

            return true;
        }

        bool NotifyRejectJoinGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
        {
            if (KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyRejectJoinGuildRet"), joinGuildName));
            }
            // Same request-state reset as a consent. The guild lobby is redrawn directly, with no
            // silent refresh first.
            KGlobalData.Ins.GuildJoinRequestedTime = System.DateTime.UtcNow;
            KGlobalData.Ins.GuildJoinRequestedName = string.Empty;

            if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
            {
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                {
                    GuildLobby.DisplayUI();
                });
            }

            return true;
        }

        bool NotifyKickOutGuildRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
        {
            if (KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                LANLETEC.UIToast.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyKickOutGuildRet"), joinGuildName));
            }

            // The stored guild is cleared in every scene, while the toast appears only in the home
            // scene.
            KGlobalData.Ins.SetMyGuild(null);
            if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
            {
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                {
                    GuildLobby.DisplayUI();
                });
            }

            return true;
        }

        bool NotifyChangeGuildLeaderRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string joinGuildName)
        {
            // Everything here happens only in the home scene. The message shows the player's own
            // nickname, the leader id becomes the player's own account, and the detail popup is
            // repainted when an instance exists.
            if (KSingleton<KSceneSystem>.ins.isHomeScene)
            {
                KMessageBoxUI.ins.Show(string.Format(Singleton<KLangManager>.Ins.GetData("Client_Msg_NotifyChangeGuildLeaderRet")
                    , KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName));

                if (KGlobalData.Ins.MyGuildInfo != null)
                {
                    KGlobalData.Ins.MyGuildInfo.LeaderAccountUID = KGlobalData.Ins.MyUserData.AccountUID;
                }

                if (LANLETEC.UIGuildDetailPopup.Ins != null)
                {
                    LANLETEC.UIGuildDetailPopup.Repaint();
                }
            }

            return true;
        }

        bool NotifyJoinGuildRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int AccountUID)
        {
            // A new join triggers a silent guild refresh. Once it calls back, the lobby's guild
            // icon is updated, unless a game scene is active.
            KFAGSeqManager.Ins.Process(KFAGSeqManager.EPurposeSeq.SilenceGuildList, (Seq) => {

                if (KSingleton<KSceneSystem>.ins.isGameScene == false)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UILobby>((UI) =>
                    {
                        UI.Update_GuildNewIcon();
                    });
                }
            });

            return true;            
        }

        bool WaitJoinedGuildRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, string guildName, long requestTicks)
        {
            // Restores a pending join request from the server, with the ticks read as UTC. The
            // guild lobby is then redrawn if it is the current state.
            KGlobalData.Ins.GuildJoinRequestedName = guildName;
            KGlobalData.Ins.GuildJoinRequestedTime = new System.DateTime(requestTicks, System.DateTimeKind.Utc);

            if(LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
            {
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                {
                    GuildLobby.DisplayUI();
                });
            }

            return true;
        }

        bool NotifyCancelWaitMemberRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int accountUID)
        {
            // Only a leader with guild info acts on this notice. The first waiting member with the
            // given account id is removed; when none matches, the wait list is left as is.
            if (KGlobalData.Ins.HasGuildInfo && KGlobalData.Ins.IsGuildLeader)
            {
                GuildMemberInfo target = KGlobalData.Ins.MyGuildInfo.WaitMemberList.Find((GuildMember) =>
                {
                    return GuildMember.AccountUID == accountUID;
                });

                if (target != null)
                {
                    KGlobalData.Ins.MyGuildInfo.WaitMemberList.Remove(target);
                }
            }

            return true;
        }

        bool CancelWaitGuildMemberRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode, string GuildName)
        {
            KErrorCodeMgr.SetErrorLogName("CancelWaitGuildMemberRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            // On success only the requested guild name is cleared; GuildJoinRequestedTime keeps
            // its value.
            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.GuildJoinRequestedName = string.Empty;

                if(LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_GUILD_LOBBY)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGuildLobby>((GuildLobby) =>
                    {
                        GuildLobby.DisplayUI();
                    });
                }
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        /// <summary>
        /// On success the account id is stored in two places. A one-shot TIMEOUT_LOGIN timer of 60
        /// seconds is then added, which sends the client to the title unless EndLoadingDataRet or
        /// RequestCreateChar removes it first. On failure the ConnectFrontServer coroutine is
        /// stopped and started again, so exactly one new run begins.
        /// </summary>
        bool UserLoginRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int ErrorCode, int AccountUID)
        {
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

            KErrorCodeMgr.SetErrorLogName("UserLoginRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.LastSelectedAccountID = AccountUID;
                KGlobalData.Ins.MyUserData.AccountUID = AccountUID;

                KSingleton<TimerComponent>.ins.AddTimer("TIMEOUT_LOGIN", 60f, 1, (timeid)=>
                {
                    KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay();
                });

                // Cleared here and set true only by a successful EndLoadingDataRet, so it stays
                // false while the login data is still loading.
                KSingleton<KServerNetwork>.ins.LoginDataRecvComplete = false;
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
 
                KSingleton<KServerNetwork>.ins.StopCoroutine("ConnectFrontServer");
                KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectFrontServer");
            }

            return true;
        }

        bool CreateNickNameRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            KErrorCodeMgr.SetErrorLogName("CreateNickNameRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // On success the nickname popup closes and the login request is sent again through
            // KServerNetwork.Login.
            if (KErrorCodeMgr.IsSuccess())
            {
                LANLETEC.UINickNamePopup.CloseNickNamePopup();
                KSingleton<KServerNetwork>.ins.Login();
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool TimeGapFromUTCToServerNotify(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, double TimeGapFromUTCToServer)
        {
            // The server's gap from UTC is stored as sent, as a double; no conversion is made
            // here.
            KGlobalData.Ins.GameServerUtcGapTime = TimeGapFromUTCToServer;

            return true;
        }

        bool AttendanceEventNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.AttendanceEventProgress> userAttendanceEventList)
        {
            // The attendance list replaces the stored one by reference.
            KGlobalData.Ins.MyUserData.attendEventList = userAttendanceEventList;
            return true;
        }

        bool GetPvPRewardRet(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int errorCode, int PVPRewardItemTID, int pvpRanking, int PVPParticipateItemTID, short pvpParticipateCnt, long calPvPTicks)
        {
            KErrorCodeMgr.SetErrorLogName("GetPvPRewardRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // ClearPVPTime is updated only on success, from ticks read as UTC. The league screen
            // is given the reward values with a flag matching the outcome, and the wait popup is
            // closed on both outcomes.
            if (KErrorCodeMgr.IsSuccess())
            {
                KGlobalData.Ins.ClearPVPTime = new System.DateTime(calPvPTicks, System.DateTimeKind.Utc);
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPLeague>((UI) =>
                {
                    UI.PVPRewardResult(PVPRewardItemTID, pvpRanking, PVPParticipateItemTID, pvpParticipateCnt, true);
                });

            }
            else
            {
                LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPLeague>((UI) =>
                {
                    UI.PVPRewardResult(PVPRewardItemTID, pvpRanking, PVPParticipateItemTID, pvpParticipateCnt, false);
                });
            }

            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            return true;
        }

        bool StrengthenPetRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, Shared.DbPetData petData)
        {
            // Pet strengthen errors are logged under this handler's own name.
            KErrorCodeMgr.SetErrorLogName("StrengthenPetRet");
            KErrorCodeMgr.SetErrorCode(errorCode);

            // On success the enchant popup receives the updated pet. On failure it receives null
            // along with a toast, and the wait popup is closed either way.
            if (KErrorCodeMgr.IsSuccess())
            {
                LANLETEC.UIPetEnchantPopup.External_Enchant_Result(true, petData);
            }
            else
            {
                LANLETEC.UIPetEnchantPopup.External_Enchant_Result(false, null);
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            return true;
        }

        bool UpdateMedalPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short medalPoint, short bonusMedalPoint, long lastlyUpdateTick)
        {
            // Both medal values are written to the wallet before any screen reads them. Only the
            // champion league or pet PvP screen redraws its medal display, according to HomeState,
            // and neither does when no home manager exists.
            KGlobalData.Ins.MyUserData.MyWallet.BonusPvPMedalPoint = bonusMedalPoint;
            KGlobalData.Ins.MyUserData.MyWallet.PvPMedalPoint = medalPoint;

            if (LANLETEC.CUIHomeManager.Ins != null)
            {
                if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_CHAMPIONLEAGUE)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPLeague>((UI) =>
                    {
                        UI.Display_Medal();
                    });
                }
                else if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PETPVP)
                {
                    LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPetPVP>((UI) =>
                    {
                        UI.Display_Medal();
                    });
                }
            }
            //Medal Update
            return true;
        }

        bool NotifyFinishGameRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            // Both locals start at zero because C# requires a ref argument to be assigned before
            // the call. GetTeamHP fills them with the team's maximum and current HP.
            float curHp =0f;
            float maxHp = 0f;

            KSingleton<KPetManager>.ins.GetTeamHP(ref maxHp, ref curHp);
            // The float values are cast to int, which drops the fraction: 57.8 becomes 57. The
            // maximum goes before the current value, matching the order GetTeamHP filled them.
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyAlivePetHpReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)maxHp, (int)curHp);
            return true;
        }

        bool NotifyGameResultRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int straightWin, int gainPoint, int totalPoint, int petPvPResult)
        {
            // A petPvPResult of 2 maps to GAMERESULT value 1, and every other value maps to 0. The
            // points gained and the total follow, and the last argument is fixed at 0.
            KPetPVPIngameUI.Ins.ShowPVPResultWindow((KResultUIProcess.GAMERESULT)(petPvPResult == 2 ? 1 : 0), gainPoint, totalPoint, 0);
            return true;
        }

        bool RegisterOGPCouponRet(Nettention.Proud.HostID hostID, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            // The wait popup is closed, then the result code is sent to UIEventCoupon.
            // RegisterCommonCouponRet below sends its code to UIEventCouponEvent instead.
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIEventCoupon", KEventType.RegisterOGPCouponRet, errorCode);

            return true;
        }

        bool RegisterCommonCouponRet(Nettention.Proud.HostID hostID, Nettention.Proud.RmiContext rmiContext, int errorCode)
        {
            LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
            KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UIEventCouponEvent", KEventType.RegisterCommonCouponRet, errorCode);

            return true;
        }

        bool ClientCommandConfigNotify(Nettention.Proud.HostID RemoteHostID, Nettention.Proud.RmiContext RmiContext, int CmdName, int CmdValue)
        {
            // The command id is cast to the shared enum. An id that matches neither case below
            // falls through the switch and changes nothing.
            Shared.eClientCommandName cmdName = (Shared.eClientCommandName)CmdName;

            switch (cmdName)
            {
                case Shared.eClientCommandName.CouponWindow_OnOff:
                    // The coupon window opens only for exactly 1: a value of 2 or 0 turns it off.
                    if (CmdValue == 1)
                    {
                        KGlobalData.Ins.clientConfig.openCouponSystem = true;
                    }
                    else
                    {
                        KGlobalData.Ins.clientConfig.openCouponSystem = false;
                    }
                    break;

                 case Shared.eClientCommandName.PushWindow_OnOff:
                    // The push option is hidden only for exactly 0: a value of 1 or 2 makes it
                    // visible. This rule is the reverse of the coupon rule above.
                    if (CmdValue == 0)
                    {
                        KGlobalData.Ins.clientConfig.VisiblePushEnableOption = false;
                    }
                    else
                    {
                        KGlobalData.Ins.clientConfig.VisiblePushEnableOption = true;
                    }
                    break;
            }
            return true;
        }

        bool EnterDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode)
        {
            KErrorCodeMgr.SetErrorLogName("EnterDailyDungeonRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            if (KErrorCodeMgr.IsSuccess())
            {
                // On success the mode becomes daily dungeon, both continue flags are raised, and
                // the three loading flags are reset before the stage scene is loaded. The loading
                // flags therefore start false for the new scene.
                KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_DAILYDUNGEON;

                KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
                KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;

                KClientData.IsIngameClientLoaded = false;
                KClientData.isIngameLoaded = false;
                KClientData.isRequestIngameReady = false;

                // The selected day and level are cast to byte for the lookup. In C#'s default
                // unchecked context a value above 255 keeps only its low 8 bits: 300 becomes 44.
                RecDailyDungeonContentsTable recDailyDungeonContentsTable =
                   DailyDungeonContentsTable.Ins.GetRecord((byte)KGlobalData.Ins.SelectDailyDungeonDay, (byte)KGlobalData.Ins.SelectDailyDungeonLevel);

                KSingleton<KSceneSystem>.ins.LoadSceneAsync(recDailyDungeonContentsTable.StageScene, true);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool LeaveDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode)
        {
            KErrorCodeMgr.SetErrorLogName("LeaveDailyDungeonRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            // Only a failure has an effect: a toast with the parsed error message.
            if (!KErrorCodeMgr.IsSuccess())
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

        bool ResultDailyDungeonRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode, bool IsSuccess)
        {
            KErrorCodeMgr.SetErrorLogName("ResultDailyDungeonRet");
            KErrorCodeMgr.SetErrorCode(ErrorCode);

            // The clear time is set to the server's current time only when both the error code and
            // IsSuccess report success. The in-game result process starts whenever the code
            // succeeds and is passed IsSuccess either way.
            if (KErrorCodeMgr.IsSuccess())
            {
                if(IsSuccess == true)
                {
                    KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.LastClearTimeDailyDungeon = KGlobalData.Ins.GetGameServerNowTime();
                }

                KIngameUI.Ins.StartUIProcess_DailyDungeon(IsSuccess);
            }
            else
            {
                LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
            }

            return true;
        }

    }
}
