using Nettention.Proud;

namespace GameS2C
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Runs after each received message has been handled. The default does nothing, so the
		/// shared code path needs no null check. Assigning with = replaces this default. Using +=
		/// keeps it and adds another handler; both run in the order they were added.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation = 
			new AfterRmiInvocationDelegate((summary) =>
			{
			});

		/// <summary>
		/// Runs before each received message is handed to its handler. It is paired with
		/// AfterRmiInvocation, so anything opened here, such as timing or logging scopes, should be
		/// closed there. The default does nothing.
		/// </summary>
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = 
			new BeforeRmiInvocationDelegate((summary) =>
			{
			});

		/// <summary>
		/// Carries a command name and value pushed to the client as configuration. The default
		/// ignores it. A replacement decides how each name is interpreted.
		/// </summary>
		public ClientCommandConfigNotifyDelegate ClientCommandConfigNotify = 
			new ClientCommandConfigNotifyDelegate((remote, rmiContext, cmdName, cmdValue) =>
			{
				// Every default handler in this class returns false, which is the not-handled
				// result. A replacement that actually processes the message should return true.
				// Otherwise the message still counts as not handled even though code ran.
				return false; 
			});

		/// <summary>
		/// Delivers the mail list, presumably the full current list, as opposed to
		/// AddMailInfoNotify, which carries added entries. A handler that rebuilds the mailbox from
		/// this list should not also merge it with earlier data.
		/// </summary>
		public MailInfoListRetDelegate MailInfoListRet = 
			new MailInfoListRetDelegate((remote, rmiContext, MailList) =>
			{
				// This default leaves the mailbox untouched on the client. Until a handler is
				// assigned, mail changes are silently dropped.
				return false; 
			});

		/// $RmiName=SendFriendShipPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public SendFriendShipPointRetDelegate SendFriendShipPointRet = 
			new SendFriendShipPointRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// The errorCode should be checked before accountUID is trusted. When the request
				// failed, the account id may not describe a completed transfer.
				return false; 
			});


		/// $RmiName=UpdateFriendshipRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="totalFriendship">$Desc=$
		/// $Var=common.rmi_update_status$</param>
		public UpdateFriendshipRetDelegate UpdateFriendshipRet = 
			new UpdateFriendshipRetDelegate((remote, rmiContext, totalFriendship) =>
			{
				// totalFriendship is a total, not a delta, per its name. A handler should
				// overwrite the stored value rather than add to it.
				return false; 
			});


		/// $RmiName=RejectRequestedFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public RejectRequestedFriendRetDelegate RejectRequestedFriendRet = 
			new RejectRequestedFriendRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// Reply to this client's own reject request. NotifyRejectFriendRet is the separate
				// notice sent to the other side.
				return false; 
			});

		/// $RmiName=BuyStageBuffShopGoodsRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="GoodsType">$Desc=$</param>
		/// <param name="GoodsTID">$Desc=$</param>
		public BuyStageBuffShopGoodsRetDelegate BuyStageBuffShopGoodsRet = 
			new BuyStageBuffShopGoodsRetDelegate((remote, rmiContext, errorCode, GoodsType, GoodsTID) =>
			{
				// GoodsType and GoodsTID together identify what was bought. A handler that updates
				// the shop display needs both, because a TID alone may repeat across goods types.
				return false; 
			});


		/// $RmiName=EnterDailyDungeonRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public EnterDailyDungeonRetDelegate EnterDailyDungeonRet = 
			new EnterDailyDungeonRetDelegate((remote, rmiContext, errorCode) =>
			{
				// The entry result arrives separately from LeaveDailyDungeonRet and
				// ResultDailyDungeonRet. A handler should not assume the three arrive in one
				// callback.
				return false; 
			});

		/// $RmiName=LeaveDailyDungeonRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public LeaveDailyDungeonRetDelegate LeaveDailyDungeonRet = 
			new LeaveDailyDungeonRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Leave confirmation carries only an error code. Any reward or outcome comes
				// through ResultDailyDungeonRet instead.
				return false; 
			});

		/// $RmiName=ResultDailyDungeonRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="isSuccess">$Desc=$</param>
		public ResultDailyDungeonRetDelegate ResultDailyDungeonRet = 
			new ResultDailyDungeonRetDelegate((remote, rmiContext, errorCode, isSuccess) =>
			{
				// isSuccess is the outcome of the dungeon run itself. errorCode is the outcome of
				// the request, so both must be checked.
				return false; 
			});

		/// $RmiName=ChangeStateStoryBookRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="roomType">$Desc=$</param>
		/// <param name="sbsIP">$Desc=$</param>
		/// <param name="sbsPort">$Desc=$</param>
		public ChangeStateStoryBookRetDelegate ChangeStateStoryBookRet = 
			new ChangeStateStoryBookRetDelegate((remote, rmiContext, errorCode, roomType, sbsIP, sbsPort) =>
			{
				// sbsIP and sbsPort give a separate server endpoint to connect to. These values
				// are only meaningful when errorCode reports success.
				return false; 
			});
		/// $RmiName=CreateRoomRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="roomNumber">$Desc=$</param>
		/// <param name="roomType">$Desc=$</param>
		public CreateRoomRetDelegate CreateRoomRet = 
			new CreateRoomRetDelegate((remote, rmiContext, errorCode, roomNumber, roomType) =>
			{
				// roomNumber identifies the created room for later join and invite messages. It
				// should be stored before the handler returns.
				return false; 
			});


		/// $RmiName=ResetBookDataForRoomRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="bookTID">$Desc=$</param>
		public ResetBookDataForRoomRetDelegate ResetBookDataForRoomRet = 
			new ResetBookDataForRoomRetDelegate((remote, rmiContext, errorCode, bookTID) =>
			{
				// bookTID names which book's data was reset for the room. Cached progress for that
				// book on the client is then stale.
				return false; 
			});
		/// $RmiName=InviteRoomFriendSend$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="reqAccountUID">$Desc=$</param>
		/// <param name="roomType">$Desc=$</param>
		/// <param name="NickName">$Desc=$</param>
		/// <param name="sbsIP">$Desc=$</param>
		/// <param name="sbsPort">$Desc=$</param>
		/// <param name="sbsChannel">$Desc=$</param>
		/// <param name="bookDetailTID">$Desc=$</param>
		public InviteRoomFriendSendDelegate InviteRoomFriendSend = 
			new InviteRoomFriendSendDelegate((remote, rmiContext, reqAccountUID, roomType, NickName, sbsIP, sbsPort, sbsChannel, bookDetailTID) =>
			{
				// This is an incoming invitation, not a reply. It carries everything needed to
				// join directly: the server endpoint (sbsIP, sbsPort, sbsChannel), the room type
				// and the book. No further lookup is needed before asking the player.
				return false; 
			});
		/// $RmiName=JoinRoomFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="Reply">$Desc=$
		/// 1: 승낙, 2: 거절, 3: 시간초과</param>
		/// <param name="senderNickName">$Desc=$</param>
		/// <param name="reason">$Desc=$</param>
		public JoinRoomFriendRetDelegate JoinRoomFriendRet = 
			new JoinRoomFriendRetDelegate((remote, rmiContext, errorCode, Reply, senderNickName, reason) =>
			{
				// Reply is one of three codes, per the comment above. A handler should treat any
				// other value as unknown rather than mapping it onto one of the three.
				return false; 
			});
		/// $RmiName=JoinRoomResultNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$</param>
		public JoinRoomResultNotifyDelegate JoinRoomResultNotify = 
			new JoinRoomResultNotifyDelegate((remote, rmiContext, errorCode) =>
			{
				// Only an error code is sent. The joined room's details must come from earlier
				// messages such as InviteRoomFriendSend or StoryBookQuickJoinRet.
				return false; 
			});
		/// $RmiName=ReadyStoryBookServerNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="roomType">$Desc=$</param>
		public ReadyStoryBookServerNotifyDelegate ReadyStoryBookServerNotify = 
			new ReadyStoryBookServerNotifyDelegate((remote, rmiContext, errorCode, roomNumber, roomType) =>
			{
				// Receives roomNumber as well as roomType, although the documentation above lists
				// only roomType.
				return false; 
			});


		/// $RmiName=SelectPageRewardRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="outputList">$Desc=$
		/// $Var=common.item_output_client$</param>
		public SelectPageRewardRetDelegate SelectPageRewardRet = 
			new SelectPageRewardRetDelegate((remote, rmiContext, errorCode, outputList) =>
			{
				// outputList holds the items granted by the chosen page reward. An empty list with
				// a success code means nothing was granted.
				return false; 
			});
		/// $RmiName=StartAutoMatchingRes$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public StartAutoMatchingResDelegate StartAutoMatchingRes = 
			new StartAutoMatchingResDelegate((remote, rmiContext, errorCode) =>
			{
				// Only confirms that matching started. The match itself is delivered by a later
				// message.
				return false; 
			});


		/// $RmiName=StoryBookQuickJoinRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="roomType">$Desc=$</param>
		/// <param name="bookDetailTID">$Desc=$</param>
		public StoryBookQuickJoinRetDelegate StoryBookQuickJoinRet = 
			new StoryBookQuickJoinRetDelegate((remote, rmiContext, errorCode, roomType, bookDetailTID) =>
			{
				// bookDetailTID tells which book the quick join landed in. It may differ from any
				// book the player had selected beforehand.
				return false; 
			});

		/// <summary>
		/// TimeGapFromUTCToServer is the offset to apply when turning UTC into server time. Server
		/// tick values elsewhere in this stub, such as remainTick, lastlyUpdateTick and
		/// calPvPTicks, should be read against it.
		/// </summary>
		public TimeGapFromUTCToServerNotifyDelegate TimeGapFromUTCToServerNotify = 
			new TimeGapFromUTCToServerNotifyDelegate((remote, rmiContext, TimeGapFromUTCToServer) =>
			{
				// If this message is ignored, times derived from server ticks are shown without
				// the server offset.
				return false; 
			});

		/// <summary>
		/// Only an error code is returned. Any purchased items arrive through other update
		/// messages.
		/// </summary>
		public GetPurchaseItemForTWM_RetDelegate GetPurchaseItemForTWM_Ret = 
			new GetPurchaseItemForTWM_RetDelegate((remote, rmiContext, errorCode) =>
			{
				// Returning false here leaves the purchase result unprocessed on the client.
				return false; 
			});

		/// $RmiName=NotifyRequestFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$</param>
		public NotifyRequestFriendRetDelegate NotifyRequestFriendRet = 
			new NotifyRequestFriendRetDelegate((remote, rmiContext, accountUID) =>
			{
				// Sent when another account requests friendship with this player. accountUID is
				// the requester.
				return false; 
			});


		/// $RmiName=NofityAcceptFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$</param>
		public NofityAcceptFriendRetDelegate NofityAcceptFriendRet = 
			new NofityAcceptFriendRetDelegate((remote, rmiContext, accountUID) =>
			{
				// Sent when another account accepts this player's request. accountUID is the
				// accepter.
				return false; 
			});


		/// $RmiName=ClearInfiniteTowerStage$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="legendaryStage">$Desc=$</param>
		/// <param name="difficultStage">$Desc=$</param>
		/// <param name="normalStage">$Desc=$</param>
		public ClearInfiniteTowerStageDelegate ClearInfiniteTowerStage = 
			new ClearInfiniteTowerStageDelegate((remote, rmiContext, legendaryStage, difficultStage, normalStage) =>
			{
				// Sends the cleared stage for each of the three difficulties at once. A handler
				// should update all three rather than only the one currently played.
				return false; 
			});


		/// $RmiName=EntarInfiniteTowerRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public EntarInfiniteTowerRetDelegate EntarInfiniteTowerRet = 
			new EntarInfiniteTowerRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Entry result for the tower. Stage progress comes through
				// ClearInfiniteTowerStage.
				return false; 
			});

		/// <summary>
		/// This delegate takes no payload. Only the message's arrival signals that leaving
		/// finished.
		/// </summary>
		public LeaveInfiniteTowerRetDelegate LeaveInfiniteTowerRet = 
			new LeaveInfiniteTowerRetDelegate((remote, rmiContext) =>
			{
				// Ignoring this message can leave the client showing the tower after the server
				// has already ended it.
				return false; 
			});


		/// $RmiName=GameOverInfiniteTowerRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="gaintExp">$Desc=$</param>
		/// <param name="gainGold">$Desc=$</param>
		/// <param name="clearStage">$Desc=$</param>
		/// <param name="clearMilliSecond">$Desc=$</param>
		public GameOverInfiniteTowerRetDelegate GameOverInfiniteTowerRet = 
			new GameOverInfiniteTowerRetDelegate((remote, rmiContext, gaintExp, gainGold, clearStage, clearMilliSecond) =>
			{
				// clearMilliSecond is a duration in milliseconds. For example, 90500 is 90.5
				// seconds, so divide by 1000 for display in seconds.
				return false; 
			});


		/// $RmiName=ClearTutorialRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="tutorialTID">$Desc=$</param>
		public ClearTutorialRetDelegate ClearTutorialRet = 
			new ClearTutorialRetDelegate((remote, rmiContext, errorCode, tutorialTID) =>
			{
				// tutorialTID confirms which tutorial the server marked as cleared.
				// CompleteTutorialRet sends the list of cleared tutorials separately.
				return false; 
			});
		/// $RmiName=SendChattingMsgRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="chatType">$Desc=$</param>
		public SendChattingMsgRetDelegate SendChattingMsgRet = 
			new SendChattingMsgRetDelegate((remote, rmiContext, errorCode, chatType) =>
			{
				// Confirms the sender's own message. The text itself is broadcast back through
				// NotifyChattingMsgRet, so a handler should not append it here as well, or it
				// would show twice.
				return false; 
			});
		/// $RmiName=NotifyChattingMsgRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="msg">$Desc=$
		/// $Var=common.chattingMsg_output$</param>
		public NotifyChattingMsgRetDelegate NotifyChattingMsgRet = 
			new NotifyChattingMsgRetDelegate((remote, rmiContext, msg) =>
			{
				// Delivers a single chat message of any chat type. The handler must route it by
				// its type.
				return false; 
			});
		/// $RmiName=GetGuildMsgRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$</param>
		/// <param name="guildMsgList">$Desc=$
		/// $Var=common.chattingMsg_output$</param>
		public GetGuildMsgRetDelegate GetGuildMsgRet = 
			new GetGuildMsgRetDelegate((remote, rmiContext, errorCode, guildMsgList) =>
			{
				// Returns stored guild messages in bulk. Appending this list after messages
				// already received through NotifyChattingMsgRet can produce duplicates.
				return false; 
			});



		/// $RmiName=AttendanceEventNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="userAttendanceEventList">$Desc=$
		/// $Var=attendance_event_progress$</param>
		public AttendanceEventNotifyDelegate AttendanceEventNotify = 
			new AttendanceEventNotifyDelegate((remote, rmiContext, userAttendanceEventList) =>
			{
				// Carries the player's progress for every attendance event in one list.
				return false; 
			});
		/// $RmiName=GetInfiniteRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="nor50Ranking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		/// <param name="dif50Ranking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		/// <param name="leg50Ranking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		public GetInfiniteRankingRetDelegate GetInfiniteRankingRet = 
			new GetInfiniteRankingRetDelegate((remote, rmiContext, nor50Ranking, dif50Ranking, leg50Ranking) =>
			{
				// Returns three separate top lists, one per difficulty, in the same normal,
				// difficult, legendary order as ClearInfiniteTowerStage.
				return false; 
			});
		/// $RmiName=GetMyInfiniteRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="norRanking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		/// <param name="diffRanking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		/// <param name="legRanking">$Desc=$
		/// $Var=common.infiniteRanking_output$</param>
		public GetMyInfiniteRankingRetDelegate GetMyInfiniteRankingRet = 
			new GetMyInfiniteRankingRetDelegate((remote, rmiContext, norRanking, diffRanking, legRanking) =>
			{
				// The player's own rank for each difficulty, in the same order as
				// GetInfiniteRankingRet.
				return false; 
			});
		/// $RmiName=GetGoogleIABDevPayloadRet$
		/// $Desc=$인앱결제 중 구글에서 사용 필요
		/// $NotifyLevel=info$
		/// <param name="debPayload">$Desc=$</param>
		public GetGoogleIABDevPayloadRetDelegate GetGoogleIABDevPayloadRet = 
			new GetGoogleIABDevPayloadRetDelegate((remote, rmiContext, debPayload) =>
			{
				// The payload returned here is meant to be passed to the Google in-app billing
				// purchase call. A handler must have it before starting the purchase.
				return false; 
			});
		/// $RmiName=IABPurchaseRet$
		/// $Desc=$인앱결제 구매 결과
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public IABPurchaseRetDelegate IABPurchaseRet = 
			new IABPurchaseRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Final result of an in-app purchase. Granted goods arrive through other update
				// messages such as UpdateRubyRet.
				return false; 
			});


		/// $RmiName=ChangeGuestToSnsIdRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$</param>
		public ChangeGuestToSnsIdRetDelegate ChangeGuestToSnsIdRet = 
			new ChangeGuestToSnsIdRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of converting a guest account to an SNS login. Only the error code is
				// sent.
				return false; 
			});
		/// $RmiName=RegisterOGPCouponRet$
		/// $Desc=$일본 쿠폰 등록 결과
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public RegisterOGPCouponRetDelegate RegisterOGPCouponRet = 
			new RegisterOGPCouponRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of registering one coupon kind. RegisterCommonCouponRet is the result for
				// the other kind, and both carry only an error code.
				return false; 
			});
		/// $RmiName=RegisterCommonCouponRet$
		/// $Desc=$일본 쿠폰 등록 결과
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public RegisterCommonCouponRetDelegate RegisterCommonCouponRet = 
			new RegisterCommonCouponRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Items granted by the coupon are not carried here.
				return false; 
			});
		/// $RmiName=StartPetPvPMatchingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="myRanking">$Desc=$</param>
		/// <param name="myPetEntryList">$Desc=$
		/// $Var=db_pet_output$</param>
		/// <param name="tarRanking">$Desc=$</param>
		/// <param name="tarPetEntryList">$Desc=$
		/// $Var=db_pet_output$</param>
		public StartPetPvPMatchingRetDelegate StartPetPvPMatchingRet = 
			new StartPetPvPMatchingRetDelegate((remote, rmiContext, errorCode, myRanking, myPetEntryList, tarRanking, tarPetEntryList) =>
			{
				// Sends both sides' ranking and pet entry lists, so the battle can be set up from
				// this message alone.
				return false; 
			});
		/// $RmiName=NotifyGameResultRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="straightWin">$Desc=$</param>
		/// <param name="gainPoint">$Desc=$</param>
		/// <param name="totalPoint">$Desc=$</param>
		/// <param name="petPvPResult">$Desc=$</param>
		public NotifyGameResultRetDelegate NotifyGameResultRet = 
			new NotifyGameResultRetDelegate((remote, rmiContext, straightWin, gainPoint, totalPoint, petPvPResult) =>
			{
				// straightWin, gainPoint and totalPoint should be applied as given. totalPoint
				// already includes gainPoint, so adding them again would double count.
				return false; 
			});
		/// $RmiName=NotifyFinishGameRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		public NotifyFinishGameRetDelegate NotifyFinishGameRet = 
			new NotifyFinishGameRetDelegate((remote, rmiContext) =>
			{
				// This delegate takes no payload. Its arrival marks the end of the game.
				return false; 
			});
		/// $RmiName=GetFriendPetRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="friendPetRanking">$Desc=$
		/// $Var=PetPvPRanking_output$</param>
		public GetFriendPetRankingRetDelegate GetFriendPetRankingRet = 
			new GetFriendPetRankingRetDelegate((remote, rmiContext, friendPetRanking) =>
			{
				// Ranking limited to the player's friends.
				return false; 
			});
		/// $RmiName=GetPetPvPFiftyRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="PetfiftyRanking">$Desc=$
		/// $Var=PetPvPRanking_output$</param>
		public GetPetPvPFiftyRankingRetDelegate GetPetPvPFiftyRankingRet = 
			new GetPetPvPFiftyRankingRetDelegate((remote, rmiContext, PetfiftyRanking) =>
			{
				// The global top list, as its name indicates.
				return false; 
			});
		/// $RmiName=AddMailInfoNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="MailList">$Desc=$
		/// $Var=mail_info_output$</param>
		public AddMailInfoNotifyDelegate AddMailInfoNotify = 
			new AddMailInfoNotifyDelegate((remote, rmiContext, MailList) =>
			{
				// Carries only the added mail entries. They are merged into what MailInfoListRet
				// delivered.
				return false; 
			});

		/// <summary>
		/// Result of sending mail. Only the error code is sent.
		/// </summary>
		public SendMailRetDelegate SendMailRet = 
			new SendMailRetDelegate((remote, rmiContext, errorCode) =>
			{
				// The returned false leaves the send result unprocessed on the client.
				return false; 
			});

		/// <summary>
		/// mailUID names the mail the server deleted. Remove only that entry from the local list.
		/// </summary>
		public DeleteMailRetDelegate DeleteMailRet = 
			new DeleteMailRetDelegate((remote, rmiContext, errorCode, mailUID) =>
			{
				// If this message is ignored, the deleted mail still shows on the client.
				return false; 
			});

		/// <summary>
		/// outputList holds what the attachment granted. mailUID is the mail whose attachment was
		/// taken.
		/// </summary>
		public DetachMailItemRetDelegate DetachMailItemRet = 
			new DetachMailItemRetDelegate((remote, rmiContext, errorCode, mailUID, outputList) =>
			{
				// Returning false here leaves the mailbox and inventory unchanged on the client.
				return false; 
			});

		/// <summary>
		/// removeMailList can name several mails. All of them should be removed, and outputList is
		/// the combined grant from all of them.
		/// </summary>
		public AllDetachMailItemRetDelegate AllDetachMailItemRet = 
			new AllDetachMailItemRetDelegate((remote, rmiContext, errorCode, removeMailList, outputList) =>
			{
				// Ignoring this message leaves every detached mail in place on the client.
				return false; 
			});

		/// <summary>
		/// Carries changed inventory entries. A handler applies each one to the stored inventory.
		/// </summary>
		public UpdateItemRetDelegate UpdateItemRet = 
			new UpdateItemRetDelegate((remote, rmiContext, UpdateItemList) =>
			{
				// If this message is ignored, the inventory on the client falls behind the server.
				return false; 
			});

		/// <summary>
		/// tableId is the bought item's table entry, not an item instance.
		/// </summary>
		public BuyItemRetDelegate BuyItemRet = 
			new BuyItemRetDelegate((remote, rmiContext, errorCode, tableId) =>
			{
				// The returned false leaves the purchase unprocessed on the client.
				return false; 
			});

		/// <summary>
		/// sellTotalGold is the gold gained from the sale, per its name.
		/// </summary>
		public SellItemRetDelegate SellItemRet = 
			new SellItemRetDelegate((remote, rmiContext, errorCode, sellTotalGold) =>
			{
				// Ignoring this message leaves the sold item and the gold unchanged on the client.
				return false; 
			});

		/// <summary>
		/// Carries the newly equipped item (equitItemUID), the item removed from the same slot
		/// (unringItemUID) and equipPos. Both items must be updated for the slot to stay
		/// consistent.
		/// </summary>
		public EquipItemRetDelegate EquipItemRet = 
			new EquipItemRetDelegate((remote, rmiContext, errorCode, equitItemUID, unringItemUID, equipPos) =>
			{
				// If this message is ignored, the equipment slots on the client stop matching the
				// server.
				return false; 
			});

		/// <summary>
		/// Costume equip uses its own slot set, separate from EquipItemRet.
		/// </summary>
		public EquipCostumeItemRetDelegate EquipCostumeItemRet = 
			new EquipCostumeItemRetDelegate((remote, rmiContext, errorCode, equipItemUID, equipPos) =>
			{
				// Returning false here leaves the costume slot unchanged on the client.
				return false; 
			});

		/// <summary>
		/// totalGold is an absolute value, so overwrite the stored value rather than adding to it.
		/// </summary>
		public UpdateGoldRetDelegate UpdateGoldRet = 
			new UpdateGoldRetDelegate((remote, rmiContext, totalGold) =>
			{
				// Ignoring this message leaves the gold shown on the client out of date.
				return false; 
			});

		/// <summary>
		/// isCostume selects which slot set itemUID came from. Using the wrong set would unequip
		/// the wrong item.
		/// </summary>
		public TakeOffEquipitemRetDelegate TakeOffEquipitemRet = 
			new TakeOffEquipitemRetDelegate((remote, rmiContext, errorCode, itemUID, isCostume) =>
			{
				// The returned false leaves the equipment unchanged on the client.
				return false; 
			});


		/// $RmiName=SetPetPvPDeckRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="petUIDLIst">$Desc=$</param>
		public SetPetPvPDeckRetDelegate SetPetPvPDeckRet = 
			new SetPetPvPDeckRetDelegate((remote, rmiContext, errorCode, petUIDLIst) =>
			{
				// petUIDLIst is the deck as the server saved it, and it replaces the local deck.
				return false; 
			});


		/// $RmiName=NotifyPetPvPBattleRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="StraightWin">$Desc=$</param>
		/// <param name="gainPoint">$Desc=$</param>
		/// <param name="totalPoint">$Desc=$</param>
		public NotifyPetPvPBattleRetDelegate NotifyPetPvPBattleRet = 
			new NotifyPetPvPBattleRetDelegate((remote, rmiContext, StraightWin, gainPoint, totalPoint) =>
			{
				// Same fields as the first three of NotifyGameResultRet, without the battle
				// result.
				return false; 
			});
		/// $RmiName=EndLoadingDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="chattingIP">$Desc=$</param>
		/// <param name="chattingPort">$Desc=$</param>
		public EndLoadingDataRetDelegate EndLoadingDataRet = 
			new EndLoadingDataRetDelegate((remote, rmiContext, errorCode, chattingIP, chattingPort) =>
			{
				// Gives the chat server endpoint to connect to once loading has ended. The
				// endpoint is only valid on success.
				return false; 
			});
		/// $RmiName=ChangeChannelRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="ip">$Desc=$</param>
		/// <param name="port">$Desc=$</param>
		public ChangeChannelRetDelegate ChangeChannelRet = 
			new ChangeChannelRetDelegate((remote, rmiContext, errorCode, ip, port) =>
			{
				// ip and port are the endpoint of the new channel. The client is expected to
				// reconnect there.
				return false; 
			});
		/// $RmiName=NotifyDoubleLoginRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public NotifyDoubleLoginRetDelegate NotifyDoubleLoginRet = 
			new NotifyDoubleLoginRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Signals that the same account logged in elsewhere. The error code gives the
				// reason.
				return false; 
			});


		/// $RmiName=UserSanctionDisconnectNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		public UserSanctionDisconnectNotifyDelegate UserSanctionDisconnectNotify = 
			new UserSanctionDisconnectNotifyDelegate((remote, rmiContext) =>
			{
				// This delegate takes no payload. Its arrival means the server is disconnecting
				// the user for a sanction.
				return false; 
			});
		/// $RmiName=PetTogetherRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="togetherPetUID">$Desc=$</param>
		/// <param name="equipPos">$Desc=$</param>
		/// <param name="leavePetUID">$Desc=$</param>
		public PetTogetherRetDelegate PetTogetherRet = 
			new PetTogetherRetDelegate((remote, rmiContext, errorCode, togetherPetUID, equipPos, leavePetUID) =>
			{
				// leavePetUID is the pet displaced from equipPos by togetherPetUID. Both pets need
				// updating.
				return false; 
			});
		/// $RmiName=TakeOffSubPetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="equipPos">$Desc=$</param>
		public TakeOffSubPetRetDelegate TakeOffSubPetRet = 
			new TakeOffSubPetRetDelegate((remote, rmiContext, errorCode, equipPos) =>
			{
				// equipPos is the emptied sub-pet slot.
				return false; 
			});
		/// $RmiName=UpgradePetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="outPutPetUID">$Desc=$</param>
		public UpgradePetRetDelegate UpgradePetRet = 
			new UpgradePetRetDelegate((remote, rmiContext, errorCode, outPutPetUID) =>
			{
				// outPutPetUID is the resulting pet after the upgrade.
				return false; 
			});
		/// $RmiName=ReturnPetToStoryRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="gradeStoneCnt">$Desc=$</param>
		/// <param name="srcPetUIDList">$Desc=$</param>
		public ReturnPetToStoryRetDelegate ReturnPetToStoryRet = 
			new ReturnPetToStoryRetDelegate((remote, rmiContext, errorCode, gradeStoneCnt, srcPetUIDList) =>
			{
				// srcPetUIDList are the pets returned and removed. gradeStoneCnt is what they
				// yielded.
				return false; 
			});
		/// $RmiName=InsertJemOnSocketToPetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="petData">$Desc=$
		/// $Var=db_pet_output$</param>
		public InsertJemOnSocketToPetRetDelegate InsertJemOnSocketToPetRet = 
			new InsertJemOnSocketToPetRetDelegate((remote, rmiContext, errorCode, petData) =>
			{
				// petData is the full updated pet record, so the stored pet should be replaced
				// with it.
				return false; 
			});
		/// $RmiName=ExtractJemStoneToPetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="petData">$Desc=$
		/// $Var=db_pet_output$</param>
		public ExtractJemStoneToPetRetDelegate ExtractJemStoneToPetRet = 
			new ExtractJemStoneToPetRetDelegate((remote, rmiContext, errorCode, petData) =>
			{
				// Also carries a full pet record, which replaces the stored one.
				return false; 
			});
		/// $RmiName=StrengthenPetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="petData">$Desc=$
		/// $Var=db_pet_output$</param>
		public StrengthenPetRetDelegate StrengthenPetRet = 
			new StrengthenPetRetDelegate((remote, rmiContext, errorCode, petData) =>
			{
				// The full record after strengthening, which replaces the stored one.
				return false; 
			});


		/// $RmiName=PetCompositeRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="srcPetUID_1">$Desc=$</param>
		/// <param name="srcPetUID_2">$Desc=$</param>
		/// <param name="createdPetTID">$Desc=$</param>
		public PetCompositeRetDelegate PetCompositeRet = 
			new PetCompositeRetDelegate((remote, rmiContext, errorCode, srcPetUID_1, srcPetUID_2, createdPetTID) =>
			{
				// Both source pets are consumed. createdPetTID is a table id, and the new pet
				// instance comes through another message.
				return false; 
			});


		/// $RmiName=UsePetItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="srcPetUID">$Desc=$</param>
		/// <param name="currentLevel">$Desc=$</param>
		/// <param name="currentExp">$Desc=$</param>
		public UsePetItemRetDelegate UsePetItemRet = 
			new UsePetItemRetDelegate((remote, rmiContext, errorCode, srcPetUID, currentLevel, currentExp) =>
			{
				// currentLevel and currentExp are absolute values after the item was used.
				return false; 
			});

		/// <summary>
		/// commodityItems are the materials used up by combining.
		/// </summary>
		public CombinePetItemRetDelegate CombinePetItemRet = 
			new CombinePetItemRetDelegate((remote, rmiContext, errorCode, outPetItemTID, commodityItems) =>
			{
				// The returned false leaves the combine result unprocessed on the client.
				return false; 
			});

		/// <summary>
		/// outPetTID is the table id of the pet created from the collection.
		/// </summary>
		public CreatePetByCollectionRetDelegate CreatePetByCollectionRet = 
			new CreatePetByCollectionRetDelegate((remote, rmiContext, errorCode, outPetTID, commodityItems) =>
			{
				// Ignoring this message leaves the created pet and the spent materials unprocessed
				// on the client.
				return false; 
			});

		/// <summary>
		/// Ruby spent is reported separately, through UpdateRubyRet.
		/// </summary>
		public CreatePetByRubyRetDelegate CreatePetByRubyRet = 
			new CreatePetByRubyRetDelegate((remote, rmiContext, errorCode, outPetTID) =>
			{
				// The returned false leaves the created pet unprocessed on the client.
				return false; 
			});

		/// <summary>
		/// Collection ids the player has completed.
		/// </summary>
		public PetCollectionNotifyDelegate PetCollectionNotify = 
			new PetCollectionNotifyDelegate((remote, rmiContext, petCollectionTIDList) =>
			{
				// Returning false here leaves the collection list unchanged on the client.
				return false; 
			});

		/// <summary>
		/// Uses the same parameter name and shape as PetCollectionNotify.
		/// </summary>
		public AddPetNotifyDelegate AddPetNotify = 
			new AddPetNotifyDelegate((remote, rmiContext, petCollectionTIDList) =>
			{
				// The returned false leaves the new pet unprocessed on the client.
				return false; 
			});
		/// $RmiName=StartPvPRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$</param>
		/// <param name="pvpType">$Desc=$</param>
		/// <param name="ip">$Desc=$</param>
		/// <param name="port">$Desc=$</param>
		public StartPvPRetDelegate StartPvPRet = 
			new StartPvPRetDelegate((remote, rmiContext, errorCode, pvpType, ip, port) =>
			{
				// ip and port point to the PvP battle server for pvpType. They are valid only on
				// success.
				return false; 
			});
		/// $RmiName=GetPvPRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="top50Ranking">$Desc=$
		/// $Var=character_data_output$</param>
		public GetPvPRankingRetDelegate GetPvPRankingRet = 
			new GetPvPRankingRetDelegate((remote, rmiContext, top50Ranking) =>
			{
				// At most the top entries named by the parameter.
				return false; 
			});



		/// $RmiName=GetMyPvPRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="myRanking">$Desc=$
		/// $Var=character_data_output$</param>
		public GetMyPvPRankingRetDelegate GetMyPvPRankingRet = 
			new GetMyPvPRankingRetDelegate((remote, rmiContext, myRanking) =>
			{
				// The player's own ranking record.
				return false; 
			});

		/// <summary>
		/// isInvate tells the direction of the invite. reason explains a refusal.
		/// </summary>
		public PvPInviteFriendOrGuildRetDelegate PvPInviteFriendOrGuildRet = 
			new PvPInviteFriendOrGuildRetDelegate((remote, rmiContext, errorCode, isInvate, inviteAccountUID, reason) =>
			{
				// Returning false here leaves the invite result unprocessed on the client.
				return false; 
			});
		/// $RmiName=UpdateMedalPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="medalPoint">$Desc=$</param>
		/// <param name="bonusMedalPoint">$Desc=$</param>
		/// <param name="lastlyUpdateTick">$Desc=$</param>
		public UpdateMedalPointRetDelegate UpdateMedalPointRet = 
			new UpdateMedalPointRetDelegate((remote, rmiContext, medalPoint, bonusMedalPoint, lastlyUpdateTick) =>
			{
				// medalPoint and bonusMedalPoint are separate pools. lastlyUpdateTick anchors any
				// regeneration timing.
				return false; 
			});
		/// $RmiName=GetPvPRewardRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="pvpRewardItemTID">$Desc=$
		/// $Var=pvp_reward_item_tid$</param>
		/// <param name="pvpRanking">$Desc=$</param>
		/// <param name="pvpParticipateItemTID">$Desc=$
		/// $Var=pvp_participate_item_tid$</param>
		/// <param name="pvpParticipateCnt">$Desc=$</param>
		/// <param name="calPvPTicks">$Desc=$</param>
		public GetPvPRewardRetDelegate GetPvPRewardRet = 
			new GetPvPRewardRetDelegate((remote, rmiContext, errorCode, pvpRewardItemTID, pvpRanking, pvpParticipateItemTID, pvpParticipateCnt, calPvPTicks) =>
			{
				// Carries both the ranking reward and the participation reward. calPvPTicks marks
				// when rewards were calculated.
				return false; 
			});
		/// $RmiName=NotifyClearPvPRankingTicksRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="clearPvPRankingTicks">$Desc=$</param>
		public NotifyClearPvPRankingTicksRetDelegate NotifyClearPvPRankingTicksRet = 
			new NotifyClearPvPRankingTicksRetDelegate((remote, rmiContext, clearPvPRankingTicks) =>
			{
				// clearPvPRankingTicks is when the ranking resets, as a server tick.
				return false; 
			});
		/// $RmiName=RestartPvPRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public RestartPvPRetDelegate RestartPvPRet = 
			new RestartPvPRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of a restart request. Only the error code is sent.
				return false; 
			});
		/// $RmiName=RequestPvPInviteAsk$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="roomGroupId">$Desc=$</param>
		/// <param name="invitorAccountUID">$Desc=$</param>
		/// <param name="invitorNick">$Desc=$</param>
		/// <param name="invitorRedisChannel">$Desc=$</param>
		/// <param name="playPvPChannel">$Desc=$</param>
		public RequestPvPInviteAskDelegate RequestPvPInviteAsk = 
			new RequestPvPInviteAskDelegate((remote, rmiContext, roomGroupId, invitorAccountUID, invitorNick, invitorRedisChannel, playPvPChannel) =>
			{
				// This is an incoming invitation. invitorRedisChannel and playPvPChannel must be
				// kept in order to answer it.
				return false; 
			});
		/// $RmiName=RequestFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public RequestFriendRetDelegate RequestFriendRet = 
			new RequestFriendRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// Result of this player's own friend request.
				return false; 
			});
		/// $RmiName=AcceptFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public AcceptFriendRetDelegate AcceptFriendRet = 
			new AcceptFriendRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// Result of this player's own accept request.
				return false; 
			});
		/// $RmiName=DeleteFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public DeleteFriendRetDelegate DeleteFriendRet = 
			new DeleteFriendRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// Result of this player's own delete request.
				return false; 
			});
		/// $RmiName=FrinedListRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="friendList">$Desc=$
		/// $Var=friend_data_output$</param>
		/// <param name="requestList">$Desc=$
		/// $Var=friend_data_output$</param>
		/// <param name="recommendList">$Desc=$
		/// $Var=friend_data_output$</param>
		/// <param name="FriendRankingList">$Desc=$
		/// $Var=friend_charater_ranking$</param>
		/// <param name="myRequestFriendList">$Desc=$</param>
		public FrinedListRetDelegate FrinedListRet = 
			new FrinedListRetDelegate((remote, rmiContext, errorCode, friendList, requestList, recommendList, FriendRankingList, myRequestFriendList) =>
			{
				// Sends all friend-related lists at once, and they replace the client's current
				// lists.
				return false; 
			});
		/// $RmiName=SearchFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="friendDataList">$Desc=$
		/// $Var=friend_data_output$</param>
		public SearchFriendRetDelegate SearchFriendRet = 
			new SearchFriendRetDelegate((remote, rmiContext, errorCode, friendDataList) =>
			{
				// Search results, which are not yet friends.
				return false; 
			});


		/// $RmiName=NotifyRejectFriendRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$</param>
		public NotifyRejectFriendRetDelegate NotifyRejectFriendRet = 
			new NotifyRejectFriendRetDelegate((remote, rmiContext, accountUID) =>
			{
				// Sent when another account rejects this player's request.
				return false; 
			});
		/// $RmiName=CheatRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CheatRetDelegate CheatRet = 
			new CheatRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of a cheat command. Only the error code is sent.
				return false; 
			});
		/// $RmiName=TryReconnectRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public TryReconnectRetDelegate TryReconnectRet = 
			new TryReconnectRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of a reconnect attempt. A handler decides from the code whether to keep
				// the session.
				return false; 
			});
		/// $RmiName=GuildRankingListRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="guildTop30List">$Desc=$
		/// $Var=common.guild_list_output$</param>
		public GuildRankingListRetDelegate GuildRankingListRet = 
			new GuildRankingListRetDelegate((remote, rmiContext, guildTop30List) =>
			{
				// Guild top list.
				return false; 
			});
		/// $RmiName=ChangeEmblemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="emblemIndex">$Desc=$</param>
		public ChangeEmblemRetDelegate ChangeEmblemRet = 
			new ChangeEmblemRetDelegate((remote, rmiContext, errorCode, emblemIndex) =>
			{
				// emblemIndex is the emblem the server applied.
				return false; 
			});
		/// $RmiName=AllConsentGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUIDList">$Desc=$</param>
		public AllConsentGuildMemberRetDelegate AllConsentGuildMemberRet = 
			new AllConsentGuildMemberRetDelegate((remote, rmiContext, errorCode, accountUIDList) =>
			{
				// accountUIDList lists every applicant accepted by the bulk action.
				return false; 
			});
		/// $RmiName=AllRejectJoinGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUIDList">$Desc=$</param>
		public AllRejectJoinGuildMemberRetDelegate AllRejectJoinGuildMemberRet = 
			new AllRejectJoinGuildMemberRetDelegate((remote, rmiContext, errorCode, accountUIDList) =>
			{
				// accountUIDList lists every applicant rejected by the bulk action.
				return false; 
			});
		/// $RmiName=RejectJoinGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public RejectJoinGuildMemberRetDelegate RejectJoinGuildMemberRet = 
			new RejectJoinGuildMemberRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// Rejection of a single applicant.
				return false; 
			});
		/// $RmiName=KickOutGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public KickOutGuildMemberRetDelegate KickOutGuildMemberRet = 
			new KickOutGuildMemberRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// accountUID is the kicked member.
				return false; 
			});
		/// $RmiName=WriteGuildNotifyRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildNotifyMsg">$Desc=$</param>
		public WriteGuildNotifyRetDelegate WriteGuildNotifyRet = 
			new WriteGuildNotifyRetDelegate((remote, rmiContext, errorCode, guildNotifyMsg) =>
			{
				// guildNotifyMsg is the saved notice text.
				return false; 
			});
		/// $RmiName=BreakUpGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public BreakUpGuildRetDelegate BreakUpGuildRet = 
			new BreakUpGuildRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Guild breakup result. Only the error code is sent.
				return false; 
			});
		/// $RmiName=ChangeGuildLeaderRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="tarAccountUID">$Desc=$</param>
		public ChangeGuildLeaderRetDelegate ChangeGuildLeaderRet = 
			new ChangeGuildLeaderRetDelegate((remote, rmiContext, errorCode, tarAccountUID) =>
			{
				// tarAccountUID is the new guild leader.
				return false; 
			});
		/// $RmiName=OpenGuildShopRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildShopTIDList">$Desc=$</param>
		/// <param name="remainTick">$Desc=$</param>
		public OpenGuildShopRetDelegate OpenGuildShopRet = 
			new OpenGuildShopRetDelegate((remote, rmiContext, errorCode, guildShopTIDList, remainTick) =>
			{
				// remainTick is measured against server time until the shop closes.
				return false; 
			});
		/// $RmiName=BuyGuildItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="shopTID">$Desc=$</param>
		public BuyGuildItemRetDelegate BuyGuildItemRet = 
			new BuyGuildItemRetDelegate((remote, rmiContext, errorCode, shopTID) =>
			{
				// shopTID identifies the bought guild shop entry.
				return false; 
			});
		/// $RmiName=UpdatePrivateGPRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="privateGP">$Desc=$
		/// $Var=common.update_guild_status$</param>
		public UpdatePrivateGPRetDelegate UpdatePrivateGPRet = 
			new UpdatePrivateGPRetDelegate((remote, rmiContext, privateGP) =>
			{
				// privateGP is this member's own guild points.
				return false; 
			});
		/// $RmiName=NotifyConsentGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="joinGuildName">$Desc=$</param>
		public NotifyConsentGuildRetDelegate NotifyConsentGuildRet = 
			new NotifyConsentGuildRetDelegate((remote, rmiContext, joinGuildName) =>
			{
				// joinGuildName is the guild that accepted this player.
				return false; 
			});
		/// $RmiName=NotifyRejectJoinGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="joinGuildName">$Desc=$</param>
		public NotifyRejectJoinGuildRetDelegate NotifyRejectJoinGuildRet = 
			new NotifyRejectJoinGuildRetDelegate((remote, rmiContext, joinGuildName) =>
			{
				// Sent when this player's join request was rejected.
				return false; 
			});
		/// $RmiName=NotifyKickOutGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="joinGuildName">$Desc=$</param>
		public NotifyKickOutGuildRetDelegate NotifyKickOutGuildRet = 
			new NotifyKickOutGuildRetDelegate((remote, rmiContext, joinGuildName) =>
			{
				// Sent when this player was kicked from the guild.
				return false; 
			});
		/// $RmiName=NotifyChangeGuildLeaderRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="joinGuildName">$Desc=$</param>
		public NotifyChangeGuildLeaderRetDelegate NotifyChangeGuildLeaderRet = 
			new NotifyChangeGuildLeaderRetDelegate((remote, rmiContext, joinGuildName) =>
			{
				// The parameter is named joinGuildName like the other guild notices.
				return false; 
			});
		/// $RmiName=NotifyJoinGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$</param>
		public NotifyJoinGuildRetDelegate NotifyJoinGuildRet = 
			new NotifyJoinGuildRetDelegate((remote, rmiContext, accountUID) =>
			{
				// accountUID is the member who joined the guild.
				return false; 
			});
		/// $RmiName=CancelWaitGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildName">$Desc=$</param>
		public CancelWaitGuildMemberRetDelegate CancelWaitGuildMemberRet = 
			new CancelWaitGuildMemberRetDelegate((remote, rmiContext, errorCode, guildName) =>
			{
				// guildName is the guild whose pending request was cancelled.
				return false; 
			});


		/// $RmiName=NotifyCancelWaitMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$</param>
		public NotifyCancelWaitMemberRetDelegate NotifyCancelWaitMemberRet = 
			new NotifyCancelWaitMemberRetDelegate((remote, rmiContext, accountUID) =>
			{
				// accountUID is the applicant who cancelled.
				return false; 
			});

		/// <summary>
		/// After a reset, totalSkillPoint is the full pool again.
		/// </summary>
		public ResetSkillRetDelegate ResetSkillRet = 
			new ResetSkillRetDelegate((remote, rmiContext, totalSkillPoint) =>
			{
				// Ignoring this message leaves the old skill point pool shown on the client.
				return false; 
			});

		/// $RmiName=LearnSkillRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="skillInfoList">$Desc=$
		/// $Var=skill_info_output$</param>
		public LearnSkillRetDelegate LearnSkillRet = 
			new LearnSkillRetDelegate((remote, rmiContext, errorCode, skillInfoList) =>
			{
				// skillInfoList is the updated skill state after learning.
				return false; 
			});


		/// $RmiName=UpdateSkillPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="skillPoint">$Desc=$
		/// $Var=total_skillpoint$</param>
		public UpdateSkillPointRetDelegate UpdateSkillPointRet = 
			new UpdateSkillPointRetDelegate((remote, rmiContext, skillPoint) =>
			{
				// skillPoint is a total, so overwrite the stored value rather than adding to it.
				return false; 
			});
		/// $RmiName=EquipSkillRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="skillInfoList">$Desc=$
		/// $Var=skill_info_output$</param>
		public EquipSkillRetDelegate EquipSkillRet = 
			new EquipSkillRetDelegate((remote, rmiContext, errorCode, skillInfoList) =>
			{
				// Same list type as LearnSkillRet.
				return false; 
			});
		/// $RmiName=UpdateSkillPointNotify$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="totalSkillPoint">$Desc=$</param>
		public UpdateSkillPointNotifyDelegate UpdateSkillPointNotify = 
			new UpdateSkillPointNotifyDelegate((remote, rmiContext, totalSkillPoint) =>
			{
				// Pushed by the server, as opposed to UpdateSkillPointRet, which is the reply to a
				// request.
				return false; 
			});
		/// $RmiName=ProgressMissionRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="missionTID">$Desc=$</param>
		public ProgressMissionRetDelegate ProgressMissionRet = 
			new ProgressMissionRetDelegate((remote, rmiContext, errorCode, missionTID) =>
			{
				// missionTID is the mission that advanced.
				return false; 
			});
		/// $RmiName=ProgressQuestRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="questTID">$Desc=$</param>
		/// <param name="aimTID">$Desc=$</param>
		public ProgressQuestRetDelegate ProgressQuestRet = 
			new ProgressQuestRetDelegate((remote, rmiContext, errorCode, questTID, aimTID) =>
			{
				// aimTID is the quest objective that advanced.
				return false; 
			});
		/// $RmiName=ProgressQuest_MultiAndRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="questTID">$Desc=$</param>
		public ProgressQuest_MultiAndRetDelegate ProgressQuest_MultiAndRet = 
			new ProgressQuest_MultiAndRetDelegate((remote, rmiContext, errorCode, questTID) =>
			{
				// Progress update for a quest with several objectives.
				return false; 
			});
		/// $RmiName=FinishMissionRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="missionTID">$Desc=$</param>
		/// <param name="clearCount">$Desc=$</param>
		public FinishMissionRetDelegate FinishMissionRet = 
			new FinishMissionRetDelegate((remote, rmiContext, errorCode, missionTID, clearCount) =>
			{
				// clearCount is how many times the mission has been cleared.
				return false; 
			});
		/// $RmiName=FinishQuestRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="questTID">$Desc=$</param>
		public FinishQuestRetDelegate FinishQuestRet = 
			new FinishQuestRetDelegate((remote, rmiContext, errorCode, questTID) =>
			{
				// questTID is the finished quest.
				return false; 
			});
		/// $RmiName=MissionClearedSend$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="bookMissionClearedDic">$Desc=$
		/// $Var=mission_cleared_output$</param>
		public MissionClearedSendDelegate MissionClearedSend = 
			new MissionClearedSendDelegate((remote, rmiContext, bookMissionClearedDic) =>
			{
				// Cleared missions grouped by book.
				return false; 
			});
		/// $RmiName=QusetClearedSend$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="questProgressList">$Desc=$
		/// $Var=quest_progress_output$</param>
		public QusetClearedSendDelegate QusetClearedSend = 
			new QusetClearedSendDelegate((remote, rmiContext, questProgressList) =>
			{
				// Progress for every quest in the list.
				return false; 
			});
		/// $RmiName=CompleteAllMissionRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="bookDetailTID">$Desc=$</param>
		public CompleteAllMissionRetDelegate CompleteAllMissionRet = 
			new CompleteAllMissionRetDelegate((remote, rmiContext, errorCode, bookDetailTID) =>
			{
				// Marks all missions of one book as complete.
				return false; 
			});
		/// $RmiName=ConsumeActivityPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="totalActivityPoint">$Desc=$</param>
		/// <param name="lastUpdateTicks">$Desc=$</param>
		/// <param name="timePassSecond">$Desc=$</param>
		public ConsumeActivityPointRetDelegate ConsumeActivityPointRet = 
			new ConsumeActivityPointRetDelegate((remote, rmiContext, errorCode, totalActivityPoint, lastUpdateTicks, timePassSecond) =>
			{
				// lastUpdateTicks and timePassSecond anchor regeneration. totalActivityPoint is
				// absolute.
				return false; 
			});
		/// $RmiName=UpdatePcLevelRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="level">$Desc=$
		/// $Var=pc_level$</param>
		/// <param name="curExp">$Desc=$
		/// $Var=pc_curExp$</param>
		public UpdatePcLevelRetDelegate UpdatePcLevelRet = 
			new UpdatePcLevelRetDelegate((remote, rmiContext, level, curExp) =>
			{
				// level and curExp are absolute values.
				return false; 
			});


		/// $RmiName=UpdatePetLevelRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="petUID">$Desc=$
		/// $Var=pet_uid$</param>
		/// <param name="level">$Desc=$
		/// $Var=pet_level$</param>
		/// <param name="curExp">$Desc=$
		/// $Var=pet_exp$</param>
		public UpdatePetLevelRetDelegate UpdatePetLevelRet = 
			new UpdatePetLevelRetDelegate((remote, rmiContext, petUID, level, curExp) =>
			{
				// petUID selects which stored pet to update.
				return false; 
			});
		/// $RmiName=UpdateMagicbookDelegate$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="bookDetailTID">$Desc=$</param>
		public UpdateMagicbookDelegate UpdateMagicbook = 
			new UpdateMagicbookDelegate((remote, rmiContext, bookDetailTID) =>
			{
				// bookDetailTID is the magic book that changed.
				return false; 
			});
		/// $RmiName=UpdateRaidbookDelegate$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="bookDetailTID">$Desc=$</param>
		public UpdateRaidbookDelegate UpdateRaidbook = 
			new UpdateRaidbookDelegate((remote, rmiContext, bookDetailTID) =>
			{
				// bookDetailTID is the raid book that changed.
				return false; 
			});
		/// $RmiName=CreatePetRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="createPet">$Desc=$
		/// $Var=db_pet_output$</param>
		public CreatePetRetDelegate CreatePetRet = 
			new CreatePetRetDelegate((remote, rmiContext, errorCode, createPet) =>
			{
				// createPet is the full record for the new pet.
				return false; 
			});
		/// $RmiName=UpdatePetInfoDelegate$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="createPet">$Desc=$
		/// $Var=db_pet_output$</param>
		public UpdatePetInfoDelegate UpdatePetInfo = 
			new UpdatePetInfoDelegate((remote, rmiContext, createPet) =>
			{
				// Replaces the stored record of an existing pet.
				return false; 
			});

		public CreateAccountIdRetDelegate CreateAccountIdRet = 
			new CreateAccountIdRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of account creation. Only the error code is sent.
				return false; 
			});
		/// $RmiName=CreateNickNameRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CreateNickNameRetDelegate CreateNickNameRet = 
			new CreateNickNameRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of nickname creation. Only the error code is sent.
				return false; 
			});
		/// $RmiName=DisplayCharsDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="displayInfo">$Desc=$
		/// $Var=display_char_data_output$</param>
		public DisplayCharsDataRetDelegate DisplayCharsDataRet = 
			new DisplayCharsDataRetDelegate((remote, rmiContext, displayInfo) =>
			{
				// Display data for the characters on the selection screen.
				return false; 
			});
		/// $RmiName=RequestCreateCharRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		public RequestCreateCharRetDelegate RequestCreateCharRet = 
			new RequestCreateCharRetDelegate((remote, rmiContext) =>
			{
				// This delegate takes no payload. Its arrival asks the client to start character
				// creation.
				return false; 
			});
		/// $RmiName=CreateCharacterRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CreateCharacterRetDelegate CreateCharacterRet = 
			new CreateCharacterRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of character creation. Only the error code is sent.
				return false; 
			});
		/// $RmiName=SelectCharRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public SelectCharRetDelegate SelectCharRet = 
			new SelectCharRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// accountUID identifies the selected account.
				return false; 
			});
		/// $RmiName=ChangeStateSelectCharRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public ChangeStateSelectCharRetDelegate ChangeStateSelectCharRet = 
			new ChangeStateSelectCharRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of the select-character state change. Only the error code is sent.
				return false; 
			});

		public SelectedCharDataRetDelegate SelectedCharDataRet = 
			new SelectedCharDataRetDelegate((remote, rmiContext, info) =>
			{
				// info is the full data for the selected character.
				return false; 
			});
		/// $RmiName=InvenDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="InvenDataList">$Desc=$
		/// $Var=item_inventory_output$</param>
		public InvenDataRetDelegate InvenDataRet = 
			new InvenDataRetDelegate((remote, rmiContext, InvenDataList) =>
			{
				// The full inventory list, which replaces the stored inventory.
				return false; 
			});
		/// $RmiName=CostumeDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="InvenDataList">$Desc=$
		/// $Var=item_inventory_output$</param>
		public CostumeDataRetDelegate CostumeDataRet = 
			new CostumeDataRetDelegate((remote, rmiContext, InvenDataList) =>
			{
				// Costume inventory, using the same item type as InvenDataRet.
				return false; 
			});
		/// $RmiName=WalletDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="wallet">$Desc=$
		/// $Var=wallet_output$</param>
		public WalletDataRetDelegate WalletDataRet = 
			new WalletDataRetDelegate((remote, rmiContext, wallet) =>
			{
				// The full wallet record.
				return false; 
			});
		/// $RmiName=SkillDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="SkillList">$Desc=$
		/// $Var=learn_skill_output$</param>
		public SkillDataRetDelegate SkillDataRet = 
			new SkillDataRetDelegate((remote, rmiContext, SkillList) =>
			{
				// The full skill list.
				return false; 
			});
		/// $RmiName=WaitJoinedGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="guildName">$Desc=$
		/// $Var=wait_join_guild$</param>
		/// <param name="requestTicks">$Desc=$
		/// $Var=wait_join_guild$</param>
		public WaitJoinedGuildRetDelegate WaitJoinedGuildRet = 
			new WaitJoinedGuildRetDelegate((remote, rmiContext, guildName, requestTicks) =>
			{
				// requestTicks is when the pending join request was made.
				return false; 
			});

		/// $RmiName=PetPvPDeckRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="selectedDeckNo">$Desc=$</param>
		/// <param name="Dec1List">$Desc=$</param>
		/// <param name="Deck2List">$Desc=$</param>
		/// <param name="Deck3List">$Desc=$</param>
		public PetPvPDeckRetDelegate PetPvPDeckRet = 
			new PetPvPDeckRetDelegate((remote, rmiContext, selectedDeckNo, Dec1List, Deck2List, Deck3List) =>
			{
				// selectedDeckNo picks which of the three deck lists is active.
				return false; 
			});
		/// $RmiName=NotifyPetPvPRankingRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="ranking">$Desc=$
		/// $Var=PetPvPRanking_db$</param>
		public NotifyPetPvPRankingRetDelegate NotifyPetPvPRankingRet = 
			new NotifyPetPvPRankingRetDelegate((remote, rmiContext, ranking) =>
			{
				// The player's pet PvP ranking record.
				return false; 
			});
		/// $RmiName=PetDataRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="petDataList">$Desc=$
		/// $Var=db_pet_output$</param>
		public PetDataRetDelegate PetDataRet = 
			new PetDataRetDelegate((remote, rmiContext, petDataList) =>
			{
				// The full pet list, which replaces stored pets.
				return false; 
			});
		/// $RmiName=MagicBookRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="ClearMagicBookList">$Desc=$
		/// $Var=common.book_clear_output$</param>
		public MagicBookRetDelegate MagicBookRet = 
			new MagicBookRetDelegate((remote, rmiContext, ClearMagicBookList) =>
			{
				// List of cleared magic books.
				return false; 
			});


		/// $RmiName=RaidBookRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="ClearRaidBookList">$Desc=$
		/// $Var=common.book_clear_output$</param>
		public RaidBookRetDelegate RaidBookRet = 
			new RaidBookRetDelegate((remote, rmiContext, ClearRaidBookList) =>
			{
				// List of cleared raid books.
				return false; 
			});
		/// $RmiName=CompleteTutorialRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="clearTutorialTID">$Desc=$
		/// $Var=clear_tutorial_tid$</param>
		public CompleteTutorialRetDelegate CompleteTutorialRet = 
			new CompleteTutorialRetDelegate((remote, rmiContext, clearTutorialTID) =>
			{
				// Cleared tutorial ids.
				return false; 
			});
		/// $RmiName=TestStressLoginRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="accountUID">$Desc=$
		/// $Var=common.account_id_t$</param>
		/// <param name="serverNo">$Desc=$</param>
		public TestStressLoginRetDelegate TestStressLoginRet = 
			new TestStressLoginRetDelegate((remote, rmiContext, accountUID, serverNo) =>
			{
				// serverNo is the server the login was made on.
				return false; 
			});
		/// $RmiName=UserLoginRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public UserLoginRetDelegate UserLoginRet = 
			new UserLoginRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// accountUID is only meaningful when errorCode reports success.
				return false; 
			});
		/// $RmiName=BuildUpItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="itemUID">$Desc=$</param>
		/// <param name="curExp">$Desc=$</param>
		/// <param name="curLv">$Desc=$</param>
		public BuildUpItemRetDelegate BuildUpItemRet = 
			new BuildUpItemRetDelegate((remote, rmiContext, errorCode, itemUID, curExp, curLv) =>
			{
				// curExp and curLv are absolute values for itemUID.
				return false; 
			});
		/// $RmiName=ItemComposeRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="itemUID_1">$Desc=$</param>
		/// <param name="itemUID_2">$Desc=$</param>
		/// <param name="resultItemTID">$Desc=$</param>
		public ItemComposeRetDelegate ItemComposeRet = 
			new ItemComposeRetDelegate((remote, rmiContext, errorCode, itemUID_1, itemUID_2, resultItemTID) =>
			{
				// Both source items are consumed. resultItemTID is a table id.
				return false; 
			});
		/// $RmiName=InsertJemOnSocketRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public InsertJemOnSocketRetDelegate InsertJemOnSocketRet = 
			new InsertJemOnSocketRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of inserting a gem into a socket. Only the error code is sent.
				return false; 
			});
		/// $RmiName=JoinedItemReq$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public JoinedItemReqDelegate JoinedItemReq = 
			new JoinedItemReqDelegate((remote, rmiContext, errorCode) =>
			{
				// Named Req, but it is received here with only an error code.
				return false; 
			});
		/// $RmiName=JemStoneComposeRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public JemStoneComposeRetDelegate JemStoneComposeRet = 
			new JemStoneComposeRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of composing gem stones. Only the error code is sent.
				return false; 
			});
		/// $RmiName=ExtractJemStoneRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public ExtractJemStoneRetDelegate ExtractJemStoneRet = 
			new ExtractJemStoneRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of extracting a gem stone. Only the error code is sent.
				return false; 
			});
		/// $RmiName=UpdateRubyRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="totalRuby">$Desc=$
		/// $Var=common.rmi_update_status$</param>
		public UpdateRubyRetDelegate UpdateRubyRet = 
			new UpdateRubyRetDelegate((remote, rmiContext, totalRuby) =>
			{
				// totalRuby is a total, so overwrite the stored value.
				return false; 
			});


		/// $RmiName=BuyShopItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="outputList">$Desc=$
		/// $Var=common.item_output_client$</param>
		public BuyShopItemRetDelegate BuyShopItemRet = 
			new BuyShopItemRetDelegate((remote, rmiContext, errorCode, outputList) =>
			{
				// outputList holds the granted items.
				return false; 
			});
		/// $RmiName=PresentShopItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="outputList">$Desc=$
		/// $Var=common.item_output_client$</param>
		public PresentShopItemRetDelegate PresentShopItemRet = 
			new PresentShopItemRetDelegate((remote, rmiContext, errorCode, outputList) =>
			{
				// Same shape as BuyShopItemRet, for gifting.
				return false; 
			});
		/// $RmiName=UpdateRewardPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="totalRewardPoint">$Desc=$
		/// $Var=common.rmi_update_status$</param>
		public UpdateRewardPointRetDelegate UpdateRewardPointRet = 
			new UpdateRewardPointRetDelegate((remote, rmiContext, totalRewardPoint) =>
			{
				// totalRewardPoint is a total.
				return false; 
			});
		/// $RmiName=UpdatePetUpgradeStoneRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="totalPetUpgradeStone">$Desc=$
		/// $Var=common.rmi_update_status$</param>
		public UpdatePetUpgradeStoneRetDelegate UpdatePetUpgradeStoneRet = 
			new UpdatePetUpgradeStoneRetDelegate((remote, rmiContext, totalPetUpgradeStone) =>
			{
				// totalPetUpgradeStone is a total.
				return false; 
			});
		/// $RmiName=UpdateActivityPointRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="activePoint">$Desc=$</param>
		/// <param name="bonusActivePoint">$Desc=$</param>
		/// <param name="latelyUpdateTick">$Desc=$</param>
		public UpdateActivityPointRetDelegate UpdateActivityPointRet = 
			new UpdateActivityPointRetDelegate((remote, rmiContext, activePoint, bonusActivePoint, latelyUpdateTick) =>
			{
				// bonusActivePoint is separate from activePoint. latelyUpdateTick anchors any
				// regeneration timing.
				return false; 
			});
		/// $RmiName=UseItemRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="itemUID">$Desc=$</param>
		/// <param name="useCount">$Desc=$</param>
		public UseItemRetDelegate UseItemRet = 
			new UseItemRetDelegate((remote, rmiContext, errorCode, itemUID, useCount) =>
			{
				// useCount is how many of itemUID were used.
				return false; 
			});
		/// $RmiName=CheckSameEmailRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CheckSameEmailRetDelegate CheckSameEmailRet = 
			new CheckSameEmailRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of the email duplicate check. Only the error code is sent.
				return false; 
			});
		/// $RmiName=CheckSameNickNameRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CheckSameNickNameRetDelegate CheckSameNickNameRet = 
			new CheckSameNickNameRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of the nickname duplicate check. Only the error code is sent.
				return false; 
			});
		/// $RmiName=CheckGuildNameRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public CheckGuildNameRetDelegate CheckGuildNameRet = 
			new CheckGuildNameRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of the guild name check. Only the error code is sent.
				return false; 
			});
		/// $RmiName=CreateGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildInfo">$Desc=$</param>
		public CreateGuildRetDelegate CreateGuildRet = 
			new CreateGuildRetDelegate((remote, rmiContext, errorCode, guildInfo) =>
			{
				// guildInfo is the created guild.
				return false; 
			});
		/// $RmiName=JoinGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="joinedTicks">$Desc=$</param>
		public JoinGuildMemberRetDelegate JoinGuildMemberRet = 
			new JoinGuildMemberRetDelegate((remote, rmiContext, errorCode, joinedTicks) =>
			{
				// joinedTicks is when the player joined, as a server tick.
				return false; 
			});
		/// $RmiName=ConsentGuildMemberRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="accountUID">$Desc=$</param>
		public ConsentGuildMemberRetDelegate ConsentGuildMemberRet = 
			new ConsentGuildMemberRetDelegate((remote, rmiContext, errorCode, accountUID) =>
			{
				// accountUID is the accepted applicant.
				return false; 
			});
		/// $RmiName=LeaveGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		public LeaveGuildRetDelegate LeaveGuildRet = 
			new LeaveGuildRetDelegate((remote, rmiContext, errorCode) =>
			{
				// Result of leaving the guild. Only the error code is sent.
				return false; 
			});
		/// $RmiName=GetGuildInfoRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$</param>
		/// <param name="guildInfo">$Desc=$
		/// $Var=common.guild_info_output$</param>
		public GetGuildInfoRetDelegate GetGuildInfoRet = 
			new GetGuildInfoRetDelegate((remote, rmiContext, errorCode, guildInfo) =>
			{
				// guildInfo is the current guild record.
				return false; 
			});
		/// $RmiName=GetRecommendGuildListRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildInfo">$Desc=$
		/// $Var=common.guild_info_output$</param>
		public GetRecommendGuildListRetDelegate GetRecommendGuildListRet = 
			new GetRecommendGuildListRetDelegate((remote, rmiContext, errorCode, guildInfo) =>
			{
				// The parameter is named guildInfo although it holds the recommended list.
				return false; 
			});
		/// $RmiName=SearchGuildRet$
		/// $Desc=$
		/// $NotifyLevel=info$
		/// <param name="errorCode">$Desc=$
		/// $Var=common.error$</param>
		/// <param name="guildInfoList">$Desc=$
		/// $Var=common.guild_info_output$</param>
		public SearchGuildRetDelegate SearchGuildRet = 
			new SearchGuildRetDelegate((remote, rmiContext, errorCode, guildInfoList) =>
			{
				// Search results for guilds.
				return false; 
			});
		/// <summary>
		/// The constructor.
		/// </summary>
		public Stub()
		{
		}
	}
}
