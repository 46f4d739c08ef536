/*
 * Declares, inside a ProudNet RmiStub subclass, one nested delegate type per server-to-client
 * message, plus the override that gives the base stub its message ID list from Common.RmiIDList.
 * Every delegate has the same shape: the sending host's HostID and the call's RmiContext come
 * first, then the message's own arguments, and the return type is bool. Replies to client requests
 * mostly put an int errorCode before their payload, while notices such as UpdateGoldRet or
 * NotifyJoinGuildRet carry only values. The class keeps no state of its own; it only fixes the
 * signatures that handler methods must match.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace GameS2C
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		
		/// <summary>
		/// Gives the base stub the RMI IDs it handles. The list is read from Common.RmiIDList and
		/// is not built here, so declaring a new delegate below does not add any ID to it.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		/// <summary>
		/// The reply repeats accountUID next to errorCode. A handler can tell which friend the
		/// answer concerns from the message alone, without keeping the outgoing request.
		/// </summary>
		public delegate bool AcceptFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		/// <summary>
		/// Uses the same Shared.MailInfo element type as MailInfoListRet, so both can be read with
		/// one conversion. Unlike most replies, it has no errorCode.
		/// </summary>
		public delegate bool AddMailInfoNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.MailInfo> MailList );
		/// <summary>
		/// Its parameter list is the same as PetCollectionNotify's. The two are still separate
		/// delegate types: one method can be converted to either, but a value of one type cannot be
		/// assigned to the other without wrapping it.
		/// </summary>
		public delegate bool AddPetNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> petCollectionTIDList );
		/// <summary>
		/// This is the list form of ConsentGuildMemberRet. One errorCode covers the whole
		/// accountUIDList, so nothing in the signature reports a result for each entry.
		/// </summary>
		public delegate bool AllConsentGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<int> accountUIDList );
		/// <summary>
		/// removeMailList and outputList are independent lists. Nothing in the types links index i
		/// of one to index i of the other, so their counts may differ.
		/// </summary>
		public delegate bool AllDetachMailItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<int> removeMailList , System.Collections.Generic.List<Shared.GambleItemOutput> outputList );
		/// <summary>
		/// This is the list form of RejectJoinGuildMemberRet and has the same parameter shape as
		/// AllConsentGuildMemberRet. Only the delegate type tells the two apart.
		/// </summary>
		public delegate bool AllRejectJoinGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<int> accountUIDList );
		/// <summary>
		/// A notice with no errorCode: the whole payload is the list of
		/// Shared.AttendanceEventProgress entries.
		/// </summary>
		public delegate bool AttendanceEventNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.AttendanceEventProgress> userAttendanceEventList );
		public delegate bool BreakUpGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// curLv is a byte, so it only holds 0 to 255, while curExp is an int. A level of 256
		/// cannot be sent; code that widens it to int and back must stay in range.
		/// </summary>
		public delegate bool BuildUpItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int itemUID , int curExp , byte curLv );
		/// <summary>
		/// Returns only the shop entry's TID and no granted items. Compare BuyShopItemRet, which
		/// returns a list of GambleItemOutput.
		/// </summary>
		public delegate bool BuyGuildItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int shopTID );
		/// <summary>
		/// Like BuyGuildItemRet, it echoes a single int, here named tableId, after the errorCode.
		/// </summary>
		public delegate bool BuyItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int tableId );
		public delegate bool BuyShopItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.GambleItemOutput> outputList );
		/// <summary>
		/// The goods come as two ints, GoodsType and GoodsTID. A handler needs both to find the
		/// entry, because the TID alone does not carry the type.
		/// </summary>
		public delegate bool BuyStageBuffShopGoodsRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int GoodsType , int GoodsTID );
		/// <summary>
		/// This reply identifies the guild by its guildName string. NotifyCancelWaitMemberRet
		/// instead identifies a member by accountUID.
		/// </summary>
		public delegate bool CancelWaitGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , string guildName );
		/// <summary>
		/// An address comes as a string ip plus a ushort port, so the port covers 0 to 65535. For
		/// example, 7000 fits, while 70000 cannot be stored in a ushort.
		/// </summary>
		public delegate bool ChangeChannelRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , string ip , ushort port );
		public delegate bool ChangeEmblemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int emblemIndex );
		public delegate bool ChangeGuestToSnsIdRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool ChangeGuildLeaderRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int tarAccountUID );
		public delegate bool ChangeStateSelectCharRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// roomType is a byte, followed by an sbsIP/sbsPort pair with the same string-plus-ushort
		/// shape as the channel and PvP replies.
		/// </summary>
		public delegate bool ChangeStateStoryBookRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , byte roomType , string sbsIP , ushort sbsPort );
		public delegate bool CheatRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool CheckGuildNameRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool CheckSameEmailRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool CheckSameNickNameRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// The stages arrive in the order legendary, difficult, normal. GetInfiniteRankingRet lists
		/// nor, dif, leg, the reverse order, so code passing values between the two must not keep
		/// positions unchanged.
		/// </summary>
		public delegate bool ClearInfiniteTowerStageDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int legendaryStage , int difficultStage , int normalStage );
		public delegate bool ClearTutorialRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int tutorialTID );
		/// <summary>
		/// cmdName is an int, not a string, so both the command and its value are numbers.
		/// </summary>
		public delegate bool ClientCommandConfigNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int cmdName , int cmdValue );
		/// <summary>
		/// After the errorCode come a result TID and a list of Shared.CommodityItem. The same pair
		/// of fields appears in CreatePetByCollectionRet.
		/// </summary>
		public delegate bool CombinePetItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int outPetItemTID , System.Collections.Generic.List<Shared.CommodityItem> commodityItems );
		public delegate bool CompleteAllMissionRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int bookDetailTID );
		/// <summary>
		/// Has no errorCode, unlike ClearTutorialRet. It carries only the TID, under the name
		/// clearTutorialTID.
		/// </summary>
		public delegate bool CompleteTutorialRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int clearTutorialTID );
		public delegate bool ConsentGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		/// <summary>
		/// Time arrives twice here, as a long tick count and a double second count. lastUpdateTicks
		/// should stay in a long, since assigning it to an int needs an explicit cast that can drop
		/// the high bits.
		/// </summary>
		public delegate bool ConsumeActivityPointRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int totalActivityPoint , long lastUpdateTicks , double timePassSecond );
		/// <summary>
		/// The parameters are the same as InvenDataRet's, a list of Shared.ItemInfo, but the two
		/// are distinct delegate types.
		/// </summary>
		public delegate bool CostumeDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.ItemInfo> InvenDataList );
		public delegate bool CreateAccountIdRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool CreateCharacterRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// A successful reply returns a full Shared.GuildInfo, not just an ID. The same type also
		/// comes back from GetGuildInfoRet and from the guild search and ranking lists.
		/// </summary>
		public delegate bool CreateGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.GuildInfo guildInfo );
		public delegate bool CreateNickNameRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool CreatePetByCollectionRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int outPetTID , System.Collections.Generic.List<Shared.CommodityItem> commodityItems );
		/// <summary>
		/// Compared with CreatePetByCollectionRet, this form returns only outPetTID and no
		/// commodity list.
		/// </summary>
		public delegate bool CreatePetByRubyRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int outPetTID );
		/// <summary>
		/// The parameter is named createPet but is a list of Shared.DbPetData, so a single reply
		/// can hold any number of pets, including none.
		/// </summary>
		public delegate bool CreatePetRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.DbPetData> createPet );
		/// <summary>
		/// roomNumber is an int and roomType a byte, the same pair ReadyStoryBookServerNotify uses
		/// after its errorCode.
		/// </summary>
		public delegate bool CreateRoomRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int roomNumber , byte roomType );
		public delegate bool DeleteFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool DeleteMailRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int mailUID );
		public delegate bool DetachMailItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int mailUID , System.Collections.Generic.List<Shared.GambleItemOutput> outputList );
		/// <summary>
		/// Has no errorCode; the payload is only the list of Shared.DisplayCharInfo.
		/// </summary>
		public delegate bool DisplayCharsDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo );
		/// <summary>
		/// Along with the errorCode it supplies a second address, chattingIP and chattingPort, with
		/// the same string-plus-ushort shape as the other address-carrying replies.
		/// </summary>
		public delegate bool EndLoadingDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , string chattingIP , ushort chattingPort );
		public delegate bool EntarInfiniteTowerRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool EnterDailyDungeonRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// Carries one item UID and the byte equipPos. EquipItemRet carries two UIDs.
		/// </summary>
		public delegate bool EquipCostumeItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int equipItemUID , byte equipPos );
		/// <summary>
		/// Has two item UIDs, equitItemUID and unringItemUID, plus equipPos. A handler must read
		/// them by position, because both are plain ints and the compiler cannot catch a swap.
		/// </summary>
		public delegate bool EquipItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int equitItemUID , int unringItemUID , byte equipPos );
		/// <summary>
		/// The parameters are the same as LearnSkillRet's. SkillDataRet uses the same
		/// Shared.LearnSkillInfo element type but has no errorCode.
		/// </summary>
		public delegate bool EquipSkillRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList );
		public delegate bool ExtractJemStoneRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// On reply it returns the whole Shared.DbPetData, as InsertJemOnSocketToPetRet and
		/// StrengthenPetRet also do.
		/// </summary>
		public delegate bool ExtractJemStoneToPetRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.DbPetData petData );
		/// <summary>
		/// clearCount is a byte, limited to 0 to 255, while missionTID is an int.
		/// </summary>
		public delegate bool FinishMissionRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID , byte clearCount );
		public delegate bool FinishQuestRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID );
		/// <summary>
		/// Five lists in a fixed order: three of Shared.FriendData, one of Shared.CharacterData for
		/// ranking, and last myRequestFriendList, which holds only ints and no records.
		/// </summary>
		public delegate bool FrinedListRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.FriendData> friendList , System.Collections.Generic.List<Shared.FriendData> requestList , System.Collections.Generic.List<Shared.FriendData> recommendList , System.Collections.Generic.List<Shared.CharacterData> FriendRankingList , System.Collections.Generic.List<int> myRequestFriendList );
		/// <summary>
		/// Has no errorCode. clearMilliSecond is an int, so its largest value, 2,147,483,647 ms, is
		/// about 24.8 days.
		/// </summary>
		public delegate bool GameOverInfiniteTowerRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int gaintExp , int gainGold , int clearStage , int clearMilliSecond );
		public delegate bool GetFriendPetRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.PetPvPRanking> friendPetRanking );
		/// <summary>
		/// The only value is the string debPayload; there is no errorCode.
		/// </summary>
		public delegate bool GetGoogleIABDevPayloadRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string debPayload );
		public delegate bool GetGuildInfoRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.GuildInfo guildInfo );
		public delegate bool GetGuildMsgRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.ChattingMsg> guildMsgList );
		/// <summary>
		/// The three ranking lists come in the order nor, dif, leg, each a list of
		/// Shared.InfiniteRankInfo.
		/// </summary>
		public delegate bool GetInfiniteRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.InfiniteRankInfo> nor50Ranking , System.Collections.Generic.List<Shared.InfiniteRankInfo> dif50Ranking , System.Collections.Generic.List<Shared.InfiniteRankInfo> leg50Ranking );
		/// <summary>
		/// Three single Shared.InfiniteRankInfo values in the same nor, diff, leg order as
		/// GetInfiniteRankingRet.
		/// </summary>
		public delegate bool GetMyInfiniteRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.InfiniteRankInfo norRanking , Shared.InfiniteRankInfo diffRanking , Shared.InfiniteRankInfo legRanking );
		/// <summary>
		/// Player PvP ranking uses Shared.CharacterData, while the pet PvP replies use
		/// Shared.PetPvPRanking.
		/// </summary>
		public delegate bool GetMyPvPRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.CharacterData myRanking );
		public delegate bool GetPetPvPFiftyRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.PetPvPRanking> PetfiftyRanking );
		public delegate bool GetPurchaseItemForTWM_RetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool GetPvPRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.CharacterData> top50Ranking );
		/// <summary>
		/// Mixes widths: pvpParticipateCnt is a short, limited to 32,767, while calPvPTicks is a
		/// long.
		/// </summary>
		public delegate bool GetPvPRewardRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int pvpRewardItemTID , int pvpRanking , int pvpParticipateItemTID , short pvpParticipateCnt , long calPvPTicks );
		public delegate bool GetRecommendGuildListRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.GuildInfo> guildInfo );
		public delegate bool GuildRankingListRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.GuildInfo> guildTop30List );
		public delegate bool IABPurchaseRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool InsertJemOnSocketRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool InsertJemOnSocketToPetRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.DbPetData petData );
		public delegate bool InvenDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.ItemInfo> InvenDataList );
		/// <summary>
		/// Has no errorCode. It carries an address pair plus sbsChannel and bookDetailTID, so all
		/// seven values must be read in order.
		/// </summary>
		public delegate bool InviteRoomFriendSendDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int reqAccountUID , byte roomType , string NickName , string sbsIP , ushort sbsPort , string sbsChannel , int bookDetailTID );
		/// <summary>
		/// The two inputs are item UIDs, but the result is reported as resultItemTID, a different
		/// kind of identifier.
		/// </summary>
		public delegate bool ItemComposeRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int itemUID_1 , int itemUID_2 , int resultItemTID );
		public delegate bool JemStoneComposeRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// joinedTicks is a long, just as the other tick values in these signatures are.
		/// </summary>
		public delegate bool JoinGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , long joinedTicks );
		/// <summary>
		/// Besides errorCode it has two more ints, Reply and reason, plus senderNickName, so three
		/// separate numbers describe the outcome.
		/// </summary>
		public delegate bool JoinRoomFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int Reply , string senderNickName , int reason );
		public delegate bool JoinRoomResultNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool JoinedItemReqDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool KickOutGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool LearnSkillRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList );
		public delegate bool LeaveDailyDungeonRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool LeaveGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// Takes no arguments beyond the host and context, as NotifyFinishGameRet and
		/// RequestCreateCharRet also do.
		/// </summary>
		public delegate bool LeaveInfiniteTowerRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext  );
		/// <summary>
		/// Delivers the whole list of cleared book TIDs at once. UpdateMagicbook carries one
		/// bookDetailTID at a time.
		/// </summary>
		public delegate bool MagicBookRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> ClearMagicBookList );
		public delegate bool MailInfoListRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.MailInfo> MailList );
		/// <summary>
		/// The only dictionary payload here. Each int key maps to at most one
		/// Shared.BookMissionCleared, so duplicate keys cannot arrive.
		/// </summary>
		public delegate bool MissionClearedSendDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.Dictionary<int, Shared.BookMissionCleared> bookMissionClearedDic );
		public delegate bool NofityAcceptFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID );
		public delegate bool NotifyCancelWaitMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID );
		public delegate bool NotifyChangeGuildLeaderRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string joinGuildName );
		/// <summary>
		/// Carries one Shared.ChattingMsg. GetGuildMsgRet delivers a list of the same type.
		/// </summary>
		public delegate bool NotifyChattingMsgRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.ChattingMsg msg );
		public delegate bool NotifyClearPvPRankingTicksRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , long clearPvPRankingTicks );
		public delegate bool NotifyConsentGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string joinGuildName );
		/// <summary>
		/// Only an errorCode is passed; there is no account or session data.
		/// </summary>
		public delegate bool NotifyDoubleLoginRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool NotifyFinishGameRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext  );
		/// <summary>
		/// All four values are ints. NotifyPetPvPBattleRet sends similar fields as shorts.
		/// </summary>
		public delegate bool NotifyGameResultRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int straightWin , int gainPoint , int totalPoint, int petPvPResult );
		public delegate bool NotifyJoinGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID );
		public delegate bool NotifyKickOutGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string joinGuildName );
		/// <summary>
		/// StraightWin and gainPoint are shorts, limited to -32,768 to 32,767, while totalPoint is
		/// an int.
		/// </summary>
		public delegate bool NotifyPetPvPBattleRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short StraightWin , short gainPoint , int totalPoint );
		public delegate bool NotifyPetPvPRankingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.PetPvPRanking ranking );
		public delegate bool NotifyRejectFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID );
		public delegate bool NotifyRejectJoinGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string joinGuildName );
		public delegate bool NotifyRequestFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID );
		/// <summary>
		/// remainTick is a long that follows the list of shop TIDs.
		/// </summary>
		public delegate bool OpenGuildShopRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<int> guildShopTIDList , long remainTick );
		public delegate bool PetCollectionNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> petCollectionTIDList );
		/// <summary>
		/// Two source pet UIDs go in, and the result comes back as createdPetTID, the same pattern
		/// as ItemComposeRet.
		/// </summary>
		public delegate bool PetCompositeRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int srcPetUID_1 , int srcPetUID_2 , int createdPetTID );
		public delegate bool PetDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.DbPetData> petDataList );
		/// <summary>
		/// selectedDeckNo is a byte, followed by three int lists in the order Dec1List, Deck2List,
		/// Deck3List.
		/// </summary>
		public delegate bool PetPvPDeckRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , byte selectedDeckNo , System.Collections.Generic.List<int> Dec1List , System.Collections.Generic.List<int> Deck2List , System.Collections.Generic.List<int> Deck3List );
		/// <summary>
		/// Two pet UIDs surround a byte equipPos: togetherPetUID comes first and leavePetUID last.
		/// </summary>
		public delegate bool PetTogetherRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int togetherPetUID , byte equipPos , int leavePetUID );
		public delegate bool PresentShopItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.GambleItemOutput> outputList );
		public delegate bool ProgressMissionRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID );
		public delegate bool ProgressQuestRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID , int aimTID );
		public delegate bool ProgressQuest_MultiAndRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int questTID );
		/// <summary>
		/// bool isInvate comes before two ints, inviteAccountUID and reason.
		/// </summary>
		public delegate bool PvPInviteFriendOrGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , bool isInvate , int inviteAccountUID , int reason );
		public delegate bool QusetClearedSendDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.QuestProgressData> questProgressList );
		public delegate bool RaidBookRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> ClearRaidBookList );
		public delegate bool ReadyStoryBookServerNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int roomNumber , byte roomType );
		public delegate bool RegisterCommonCouponRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool RegisterOGPCouponRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool RejectJoinGuildMemberRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool RejectRequestedFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool RequestCreateCharRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext  );
		public delegate bool RequestFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		/// <summary>
		/// roomGroupId has the same HostID type as remote. Only position tells them apart, and
		/// remote is always the first parameter.
		/// </summary>
		public delegate bool RequestPvPInviteAskDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Nettention.Proud.HostID roomGroupId , int invitorAccountUID , string invitorNick , string invitorRedisChannel , string playPvPChannel );
		public delegate bool ResetBookDataForRoomRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int bookTID );
		/// <summary>
		/// totalSkillPoint is a short, with no errorCode.
		/// </summary>
		public delegate bool ResetSkillRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , short totalSkillPoint );
		public delegate bool RestartPvPRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// isSuccess is a bool carried separately from errorCode, so a reply can report both
		/// values.
		/// </summary>
		public delegate bool ResultDailyDungeonRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , bool isSuccess );
		/// <summary>
		/// gradeStoneCnt is an int, followed by the list of source pet UIDs.
		/// </summary>
		public delegate bool ReturnPetToStoryRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int gradeStoneCnt , System.Collections.Generic.List<int> srcPetUIDList );
		public delegate bool SearchFriendRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.FriendData> friendDataList );
		public delegate bool SearchGuildRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.GuildInfo> guildInfoList );
		public delegate bool SelectCharRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool SelectPageRewardRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.GambleItemOutput> outputList );
		public delegate bool SelectedCharDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.CharacterInfo info );
		/// <summary>
		/// sellTotalGold is an int, so it is capped at 2,147,483,647.
		/// </summary>
		public delegate bool SellItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int sellTotalGold );
		public delegate bool SendChattingMsgRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , byte chatType );
		public delegate bool SendFriendShipPointRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int accountUID );
		public delegate bool SendMailRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		public delegate bool SetPetPvPDeckRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<int> petUIDLIst );
		public delegate bool SkillDataRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.LearnSkillInfo> SkillList );
		public delegate bool StartAutoMatchingResDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// Two ranking-and-entry pairs arrive in the order my then tar. Each pair is a
		/// Shared.PetPvPRanking followed by a list of Shared.DbPetData.
		/// </summary>
		public delegate bool StartPetPvPMatchingRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.PetPvPRanking myRanking , System.Collections.Generic.List<Shared.DbPetData> myPetEntryList , Shared.PetPvPRanking tarRanking , System.Collections.Generic.List<Shared.DbPetData> tarPetEntryList );
		/// <summary>
		/// pvpType is an int and comes before the ip/port pair.
		/// </summary>
		public delegate bool StartPvPRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int pvpType , string ip , ushort port );
		public delegate bool StoryBookQuickJoinRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , byte roomType , int bookDetailTID );
		public delegate bool StrengthenPetRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , Shared.DbPetData petData );
		/// <summary>
		/// A single reply serves both kinds of equipment, with isCostume telling them apart.
		/// Equipping, by contrast, is split across EquipItemRet and EquipCostumeItemRet.
		/// </summary>
		public delegate bool TakeOffEquipitemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , int itemUID , bool isCostume );
		public delegate bool TakeOffSubPetRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode , byte equipPos );
		/// <summary>
		/// serverNo is a byte, so it holds 0 to 255.
		/// </summary>
		public delegate bool TestStressLoginRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int accountUID , byte serverNo );
		/// <summary>
		/// The gap is passed as a double, the only double-only notice in the list.
		/// </summary>
		public delegate bool TimeGapFromUTCToServerNotifyDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , double TimeGapFromUTCToServer );
		public delegate bool TryReconnectRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode );
		/// <summary>
		/// The activity points are ints. UpdateMedalPointRet sends its points as shorts.
		/// </summary>
		public delegate bool UpdateActivityPointRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int activePoint , int bonusActivePoint , long latelyUpdateTick );
		public delegate bool UpdateFriendshipRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalFriendship );
		public delegate bool UpdateGoldRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalGold );
		/// <summary>
		/// Delivers changes as a list of Shared.UpdateItemStack rather than one item per message.
		/// </summary>
		public delegate bool UpdateItemRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.UpdateItemStack> UpdateItemList );
		public delegate bool UpdateMagicbookDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int bookDetailTID );
		/// <summary>
		/// medalPoint and bonusMedalPoint are shorts, so values above 32,767 cannot be sent.
		/// </summary>
		public delegate bool UpdateMedalPointRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , short medalPoint , short bonusMedalPoint , long lastlyUpdateTick );
		/// <summary>
		/// level is a byte and curExp an int, the same pair UpdatePetLevelRet sends after petUID.
		/// </summary>
		public delegate bool UpdatePcLevelRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , byte level , int curExp );
		/// <summary>
		/// Takes a single Shared.DbPetData named createPet. CreatePetRet passes a list under the
		/// same name.
		/// </summary>
		public delegate bool UpdatePetInfoDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , Shared.DbPetData createPet );
		public delegate bool UpdatePetLevelRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int petUID , byte level , int curExp );
		public delegate bool UpdatePetUpgradeStoneRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalPetUpgradeStone );
		public delegate bool UpdatePrivateGPRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int privateGP );
		/// <summary>
		/// Takes one bookDetailTID, the single-entry form of RaidBookRet's list.
		/// </summary>
		public delegate bool UpdateRaidbookDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int bookDetailTID );
		public delegate bool UpdateRewardPointRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalRewardPoint );
		/// <summary>
		/// A single int, totalRuby, like the other one-value Update notices.
		/// </summary>
		public delegate bool UpdateRubyRetDelegate( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalRuby );
	}

}
