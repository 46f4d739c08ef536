#pragma warning disable 1591
namespace GameS2C
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Message names passed to RmiSend next to the numeric ID. Each method passes the name and
		/// ID of the same message together, so a method has to use the constant that belongs to the
		/// ID it writes. A mismatch would label one message with another message's name.
		/// </summary>
		const string RmiName_ClientCommandConfigNotify = "ClientCommandConfigNotify";
		const string RmiName_MailInfoListRet = "MailInfoListRet";
		const string RmiName_AddMailInfoNotify = "AddMailInfoNotify";
		const string RmiName_SendMailRet = "SendMailRet";
		const string RmiName_DeleteMailRet = "DeleteMailRet";
		const string RmiName_DetachMailItemRet = "DetachMailItemRet";
		const string RmiName_AllDetachMailItemRet = "AllDetachMailItemRet";
		const string RmiName_UpdateItemRet = "UpdateItemRet";
		const string RmiName_BuyItemRet = "BuyItemRet";
		const string RmiName_SellItemRet = "SellItemRet";
		const string RmiName_EquipItemRet = "EquipItemRet";
		const string RmiName_EquipCostumeItemRet = "EquipCostumeItemRet";
		const string RmiName_UpdateGoldRet = "UpdateGoldRet";
		const string RmiName_TakeOffEquipitemRet = "TakeOffEquipitemRet";
		const string RmiName_BuildUpItemRet = "BuildUpItemRet";
		const string RmiName_InsertJemOnSocketRet = "InsertJemOnSocketRet";
		const string RmiName_JoinedItemReq = "JoinedItemReq";
		const string RmiName_JemStoneComposeRet = "JemStoneComposeRet";
		const string RmiName_ExtractJemStoneRet = "ExtractJemStoneRet";
		const string RmiName_UpdateRubyRet = "UpdateRubyRet";
		const string RmiName_BuyShopItemRet = "BuyShopItemRet";
		const string RmiName_PresentShopItemRet = "PresentShopItemRet";
		const string RmiName_UpdateRewardPointRet = "UpdateRewardPointRet";
		const string RmiName_UpdateFriendshipRet = "UpdateFriendshipRet";
		const string RmiName_UpdatePetUpgradeStoneRet = "UpdatePetUpgradeStoneRet";
		const string RmiName_UpdateActivityPointRet = "UpdateActivityPointRet";
		const string RmiName_UseItemRet = "UseItemRet";
		const string RmiName_ItemComposeRet = "ItemComposeRet";
		const string RmiName_CheckSameEmailRet = "CheckSameEmailRet";
		const string RmiName_CheckSameNickNameRet = "CheckSameNickNameRet";
		const string RmiName_CreateAccountIdRet = "CreateAccountIdRet";
		const string RmiName_CreateNickNameRet = "CreateNickNameRet";
		const string RmiName_UserLoginRet = "UserLoginRet";
		const string RmiName_DisplayCharsDataRet = "DisplayCharsDataRet";
		const string RmiName_RequestCreateCharRet = "RequestCreateCharRet";
		const string RmiName_CreateCharacterRet = "CreateCharacterRet";
		const string RmiName_SelectCharRet = "SelectCharRet";
		const string RmiName_ChangeStateSelectCharRet = "ChangeStateSelectCharRet";
		const string RmiName_SelectedCharDataRet = "SelectedCharDataRet";
		const string RmiName_InvenDataRet = "InvenDataRet";
		const string RmiName_CostumeDataRet = "CostumeDataRet";
		const string RmiName_WalletDataRet = "WalletDataRet";
		const string RmiName_SkillDataRet = "SkillDataRet";
		const string RmiName_PetDataRet = "PetDataRet";
		const string RmiName_MagicBookRet = "MagicBookRet";
		const string RmiName_RaidBookRet = "RaidBookRet";
		const string RmiName_CompleteTutorialRet = "CompleteTutorialRet";
		const string RmiName_WaitJoinedGuildRet = "WaitJoinedGuildRet";
		const string RmiName_PetPvPDeckRet = "PetPvPDeckRet";
		const string RmiName_NotifyPetPvPRankingRet = "NotifyPetPvPRankingRet";
		const string RmiName_EndLoadingDataRet = "EndLoadingDataRet";
		const string RmiName_ChangeChannelRet = "ChangeChannelRet";
		const string RmiName_NotifyDoubleLoginRet = "NotifyDoubleLoginRet";
		const string RmiName_UserSanctionDisconnectNotify = "UserSanctionDisconnectNotify";
		const string RmiName_PetTogetherRet = "PetTogetherRet";
		const string RmiName_TakeOffSubPetRet = "TakeOffSubPetRet";
		const string RmiName_UpgradePetRet = "UpgradePetRet";
		const string RmiName_ReturnPetToStoryRet = "ReturnPetToStoryRet";
		const string RmiName_InsertJemOnSocketToPetRet = "InsertJemOnSocketToPetRet";
		const string RmiName_ExtractJemStoneToPetRet = "ExtractJemStoneToPetRet";
		const string RmiName_StrengthenPetRet = "StrengthenPetRet";
		const string RmiName_PetCompositeRet = "PetCompositeRet";
		const string RmiName_UsePetItemRet = "UsePetItemRet";
		const string RmiName_CombinePetItemRet = "CombinePetItemRet";
		const string RmiName_CreatePetByCollectionRet = "CreatePetByCollectionRet";
		const string RmiName_CreatePetByRubyRet = "CreatePetByRubyRet";
		const string RmiName_PetCollectionNotify = "PetCollectionNotify";
		const string RmiName_AddPetNotify = "AddPetNotify";
		const string RmiName_SetPetPvPDeckRet = "SetPetPvPDeckRet";
		const string RmiName_NotifyPetPvPBattleRet = "NotifyPetPvPBattleRet";
		const string RmiName_GetFriendPetRankingRet = "GetFriendPetRankingRet";
		const string RmiName_GetPetPvPFiftyRankingRet = "GetPetPvPFiftyRankingRet";
		const string RmiName_StartPetPvPMatchingRet = "StartPetPvPMatchingRet";
		const string RmiName_NotifyFinishGameRet = "NotifyFinishGameRet";
		const string RmiName_NotifyGameResultRet = "NotifyGameResultRet";
		const string RmiName_ResetSkillRet = "ResetSkillRet";
		const string RmiName_LearnSkillRet = "LearnSkillRet";
		const string RmiName_UpdateSkillPointRet = "UpdateSkillPointRet";
		const string RmiName_EquipSkillRet = "EquipSkillRet";
		const string RmiName_UpdateSkillPointNotify = "UpdateSkillPointNotify";
		const string RmiName_ProgressMissionRet = "ProgressMissionRet";
		const string RmiName_ProgressQuestRet = "ProgressQuestRet";
		const string RmiName_ProgressQuest_MultiAndRet = "ProgressQuest_MultiAndRet";
		const string RmiName_FinishMissionRet = "FinishMissionRet";
		const string RmiName_FinishQuestRet = "FinishQuestRet";
		const string RmiName_MissionClearedSend = "MissionClearedSend";
		const string RmiName_QusetClearedSend = "QusetClearedSend";
		const string RmiName_CompleteAllMissionRet = "CompleteAllMissionRet";
		const string RmiName_ConsumeActivityPointRet = "ConsumeActivityPointRet";
		const string RmiName_UpdatePcLevelRet = "UpdatePcLevelRet";
		const string RmiName_UpdatePetLevelRet = "UpdatePetLevelRet";
		const string RmiName_UpdateMagicbook = "UpdateMagicbook";
		const string RmiName_UpdateRaidbook = "UpdateRaidbook";
		const string RmiName_CreatePetRet = "CreatePetRet";
		const string RmiName_UpdatePetInfo = "UpdatePetInfo";
		const string RmiName_StartPvPRet = "StartPvPRet";
		const string RmiName_GetPvPRankingRet = "GetPvPRankingRet";
		const string RmiName_GetMyPvPRankingRet = "GetMyPvPRankingRet";
		const string RmiName_PvPInviteFriendOrGuildRet = "PvPInviteFriendOrGuildRet";
		const string RmiName_UpdateMedalPointRet = "UpdateMedalPointRet";
		const string RmiName_GetPvPRewardRet = "GetPvPRewardRet";
		const string RmiName_NotifyClearPvPRankingTicksRet = "NotifyClearPvPRankingTicksRet";
		const string RmiName_RestartPvPRet = "RestartPvPRet";
		const string RmiName_RequestPvPInviteAsk = "RequestPvPInviteAsk";
		const string RmiName_RequestFriendRet = "RequestFriendRet";
		const string RmiName_AcceptFriendRet = "AcceptFriendRet";
		const string RmiName_DeleteFriendRet = "DeleteFriendRet";
		const string RmiName_SendFriendShipPointRet = "SendFriendShipPointRet";
		const string RmiName_FrinedListRet = "FrinedListRet";
		const string RmiName_SearchFriendRet = "SearchFriendRet";
		const string RmiName_RejectRequestedFriendRet = "RejectRequestedFriendRet";
		const string RmiName_NotifyRejectFriendRet = "NotifyRejectFriendRet";
		const string RmiName_CheatRet = "CheatRet";
		const string RmiName_TryReconnectRet = "TryReconnectRet";
		const string RmiName_EntarInfiniteTowerRet = "EntarInfiniteTowerRet";
		const string RmiName_LeaveInfiniteTowerRet = "LeaveInfiniteTowerRet";
		const string RmiName_ClearInfiniteTowerStage = "ClearInfiniteTowerStage";
		const string RmiName_GameOverInfiniteTowerRet = "GameOverInfiniteTowerRet";
		const string RmiName_CheckGuildNameRet = "CheckGuildNameRet";
		const string RmiName_CreateGuildRet = "CreateGuildRet";
		const string RmiName_JoinGuildMemberRet = "JoinGuildMemberRet";
		const string RmiName_ConsentGuildMemberRet = "ConsentGuildMemberRet";
		const string RmiName_LeaveGuildRet = "LeaveGuildRet";
		const string RmiName_GetGuildInfoRet = "GetGuildInfoRet";
		const string RmiName_GetRecommendGuildListRet = "GetRecommendGuildListRet";
		const string RmiName_SearchGuildRet = "SearchGuildRet";
		const string RmiName_GuildRankingListRet = "GuildRankingListRet";
		const string RmiName_ChangeEmblemRet = "ChangeEmblemRet";
		const string RmiName_AllConsentGuildMemberRet = "AllConsentGuildMemberRet";
		const string RmiName_AllRejectJoinGuildMemberRet = "AllRejectJoinGuildMemberRet";
		const string RmiName_RejectJoinGuildMemberRet = "RejectJoinGuildMemberRet";
		const string RmiName_KickOutGuildMemberRet = "KickOutGuildMemberRet";
		const string RmiName_WriteGuildNotifyRet = "WriteGuildNotifyRet";
		const string RmiName_BreakUpGuildRet = "BreakUpGuildRet";
		const string RmiName_ChangeGuildLeaderRet = "ChangeGuildLeaderRet";
		const string RmiName_OpenGuildShopRet = "OpenGuildShopRet";
		const string RmiName_BuyGuildItemRet = "BuyGuildItemRet";
		const string RmiName_UpdatePrivateGPRet = "UpdatePrivateGPRet";
		const string RmiName_NotifyConsentGuildRet = "NotifyConsentGuildRet";
		const string RmiName_NotifyRejectJoinGuildRet = "NotifyRejectJoinGuildRet";
		const string RmiName_NotifyKickOutGuildRet = "NotifyKickOutGuildRet";
		const string RmiName_NotifyChangeGuildLeaderRet = "NotifyChangeGuildLeaderRet";
		const string RmiName_NotifyJoinGuildRet = "NotifyJoinGuildRet";
		const string RmiName_CancelWaitGuildMemberRet = "CancelWaitGuildMemberRet";
		const string RmiName_NotifyCancelWaitMemberRet = "NotifyCancelWaitMemberRet";
		const string RmiName_ClearTutorialRet = "ClearTutorialRet";
		const string RmiName_SendChattingMsgRet = "SendChattingMsgRet";
		const string RmiName_NotifyChattingMsgRet = "NotifyChattingMsgRet";
		const string RmiName_GetGuildMsgRet = "GetGuildMsgRet";
		const string RmiName_AttendanceEventNotify = "AttendanceEventNotify";
		const string RmiName_GetInfiniteRankingRet = "GetInfiniteRankingRet";
		const string RmiName_GetMyInfiniteRankingRet = "GetMyInfiniteRankingRet";
		const string RmiName_GetGoogleIABDevPayloadRet = "GetGoogleIABDevPayloadRet";
		const string RmiName_IABPurchaseRet = "IABPurchaseRet";
		const string RmiName_ChangeGuestToSnsIdRet = "ChangeGuestToSnsIdRet";
		const string RmiName_RegisterOGPCouponRet = "RegisterOGPCouponRet";
		const string RmiName_NotifyRequestFriendRet = "NotifyRequestFriendRet";
		const string RmiName_NofityAcceptFriendRet = "NofityAcceptFriendRet";
		const string RmiName_RegisterCommonCouponRet = "RegisterCommonCouponRet";
		const string RmiName_EnterDailyDungeonRet = "EnterDailyDungeonRet";
		const string RmiName_LeaveDailyDungeonRet = "LeaveDailyDungeonRet";
		const string RmiName_ResultDailyDungeonRet = "ResultDailyDungeonRet";
		const string RmiName_ChangeStateStoryBookRet = "ChangeStateStoryBookRet";
		const string RmiName_CreateRoomRet = "CreateRoomRet";
		const string RmiName_ResetBookDataForRoomRet = "ResetBookDataForRoomRet";
		const string RmiName_InviteRoomFriendSend = "InviteRoomFriendSend";
		const string RmiName_JoinRoomFriendRet = "JoinRoomFriendRet";
		const string RmiName_JoinRoomResultNotify = "JoinRoomResultNotify";
		const string RmiName_ReadyStoryBookServerNotify = "ReadyStoryBookServerNotify";
		const string RmiName_SelectPageRewardRet = "SelectPageRewardRet";
		const string RmiName_StartAutoMatchingRes = "StartAutoMatchingRes";
		const string RmiName_BuyStageBuffShopGoodsRet = "BuyStageBuffShopGoodsRet";
		const string RmiName_StoryBookQuickJoinRet = "StoryBookQuickJoinRet";
		const string RmiName_TimeGapFromUTCToServerNotify = "TimeGapFromUTCToServerNotify";
		const string RmiName_GetPurchaseItemForTWM_Ret = "GetPurchaseItemForTWM_Ret";
		const string RmiName_TestStressLoginRet = "TestStressLoginRet";
		/// <summary>
		/// Aliases the name of ClientCommandConfigNotify, whose ID 3474 is the lowest used by the
		/// methods here. Because it is a const built from another const, it always holds the same
		/// string as that constant.
		/// </summary>
		const string RmiName_First = RmiName_ClientCommandConfigNotify;
		/// <summary>
		/// Takes no arguments and sets nothing itself. Every send reads base.core, so the core on
		/// RmiProxy has to be in place before the first call, or the IsSimplePacketMode call would
		/// be made on null and throw.
		/// </summary>
		public Proxy() {}
 		/// <summary>
 		/// Sends two Int32 values to one host under ID 3474, cmdName first and then cmdValue.
 		/// Despite its name, cmdName travels as an integer. For example, cmdName 5 and cmdValue 1
 		/// give a message holding 3474, 5, 1 in that order.
 		/// </summary>
 		public bool ClientCommandConfigNotify(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 cmdName,System.Int32 cmdValue)
		{
			// A new Message is made on every call, so nothing written for one send carries over
			// into the next.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// Copies the core's packet mode onto the message before anything is written, so the
			// body is built in the mode the core is running in. Every method in the class repeats
			// this as its first step.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// IDs here run consecutively in declaration order, from 3474 for
			// ClientCommandConfigNotify up to 3485 for EquipCostumeItemRet, one ID per message.
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3474;
			// The ID goes in ahead of any argument, so a receiver can pick the handler from the
			// leading value before it reads the rest.
			__msg.Write(__msgID);
			// Arguments follow in parameter order with no field names, so a reader must take
			// cmdName before cmdValue. Swapping these two writes would swap the values at the
			// other end without raising any error.
			Nettention.Proud.Marshaler.Write(__msg,cmdName);
			Nettention.Proud.Marshaler.Write(__msg,cmdValue);
			// Wraps the single target in a one-element array so this overload reaches the same
			// RmiSend as the array overload.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// The ID is passed again beside the name and must equal the one already written into
			// the message. The bool from RmiSend is returned unchanged.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_ClientCommandConfigNotify,(Nettention.Proud.RmiID)3474);
		}
  		/// <summary>
  		/// Array overload: the caller's remotes array goes straight to RmiSend, so the message is
  		/// built once and aimed at every listed host. The body is written exactly as in the
  		/// single-host overload above.
  		/// </summary>
  		public bool ClientCommandConfigNotify(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 cmdName,System.Int32 cmdValue)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3474;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,cmdName);
			Nettention.Proud.Marshaler.Write(__msg,cmdValue);
			return RmiSend(remotes,rmiContext,__msg,RmiName_ClientCommandConfigNotify,(Nettention.Proud.RmiID)3474);
		}
 		/// <summary>
 		/// Sends a list of Shared.MailInfo to one host under 3475. The list goes through
 		/// Shared.DataMarshaler rather than Nettention.Proud.Marshaler, so that marshaler alone
 		/// decides how the list and its entries are laid out.
 		/// </summary>
 		public bool MailInfoListRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.MailInfo> MailList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3475;
			__msg.Write(__msgID);
			// The whole list is written in one call right after the ID, so it is the only field in
			// the body.
			Shared.DataMarshaler.Write(__msg,MailList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_MailInfoListRet,(Nettention.Proud.RmiID)3475);
		}
  		/// <summary>
  		/// Same ID and payload as the single-host version, built once for every host in remotes.
  		/// </summary>
  		public bool MailInfoListRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.MailInfo> MailList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3475;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg,MailList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_MailInfoListRet,(Nettention.Proud.RmiID)3475);
		}
 		/// <summary>
 		/// Carries exactly the same payload type as MailInfoListRet. Only the ID (3476 against
 		/// 3475) and the name tell a receiver which of the two it got, so the two IDs have to stay
 		/// distinct.
 		/// </summary>
 		public bool AddMailInfoNotify(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.MailInfo> MailList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3476;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg,MailList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_AddMailInfoNotify,(Nettention.Proud.RmiID)3476);
		}
  		/// <summary>
  		/// Array form of AddMailInfoNotify with the same 3476 body, sent to every host in remotes.
  		/// </summary>
  		public bool AddMailInfoNotify(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.MailInfo> MailList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3476;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg,MailList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_AddMailInfoNotify,(Nettention.Proud.RmiID)3476);
		}
 		/// <summary>
 		/// Sends only the errorCode, one Int32 after ID 3477, with no mail data attached.
 		/// </summary>
 		public bool SendMailRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3477;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_SendMailRet,(Nettention.Proud.RmiID)3477);
		}
  		/// <summary>
  		/// Same single-field body as above, sent to every host in remotes.
  		/// </summary>
  		public bool SendMailRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3477;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			return RmiSend(remotes,rmiContext,__msg,RmiName_SendMailRet,(Nettention.Proud.RmiID)3477);
		}
 		/// <summary>
 		/// Writes errorCode before mailUID under 3478. For example, errorCode 0 and mailUID 12 give
 		/// a body of 3478, 0, 12. A reader taking the two integers the other way round would see
 		/// mail 0 with code 12.
 		/// </summary>
 		public bool DeleteMailRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 mailUID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3478;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// mailUID is an Int32, the same type as the mail UIDs listed in AllDetachMailItemRet's
			// removeMailList.
			Nettention.Proud.Marshaler.Write(__msg,mailUID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_DeleteMailRet,(Nettention.Proud.RmiID)3478);
		}
  		/// <summary>
  		/// Array form of DeleteMailRet, keeping the same errorCode-then-mailUID order.
  		/// </summary>
  		public bool DeleteMailRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 mailUID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3478;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,mailUID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_DeleteMailRet,(Nettention.Proud.RmiID)3478);
		}
 		/// <summary>
 		/// Sends three fields under 3479: errorCode, mailUID, then outputList of
 		/// Shared.GambleItemOutput. The two integers use Nettention.Proud.Marshaler and the list
 		/// uses Shared.DataMarshaler, so one message mixes both marshalers, and the order of the
 		/// three writes must be kept for the reader.
 		/// </summary>
 		public bool DetachMailItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 mailUID,System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3479;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,mailUID);
			// The list comes last, after both fixed-size integers, so its length does not shift
			// where errorCode and mailUID sit in the body.
			Shared.DataMarshaler.Write(__msg,outputList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_DetachMailItemRet,(Nettention.Proud.RmiID)3479);
		}
  		/// <summary>
  		/// Array form with the same three fields in the same order, sent to every host in remotes.
  		/// </summary>
  		public bool DetachMailItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 mailUID,System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3479;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,mailUID);
			Shared.DataMarshaler.Write(__msg,outputList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_DetachMailItemRet,(Nettention.Proud.RmiID)3479);
		}
 		/// <summary>
 		/// Under 3480, errorCode is followed by two lists: removeMailList of Int32, then
 		/// outputList. The body carries no field names, so a reader can tell the two lists apart
 		/// only by their position.
 		/// </summary>
 		public bool AllDetachMailItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Collections.Generic.List<System.Int32> removeMailList,System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3480;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// Even this list of plain integers goes through Shared.DataMarshaler rather than
			// Nettention.Proud.Marshaler, so its layout follows that marshaler.
			Shared.DataMarshaler.Write(__msg,removeMailList);
			Shared.DataMarshaler.Write(__msg,outputList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_AllDetachMailItemRet,(Nettention.Proud.RmiID)3480);
		}
  		/// <summary>
  		/// Array form of AllDetachMailItemRet, with both lists written in the same order.
  		/// </summary>
  		public bool AllDetachMailItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Collections.Generic.List<System.Int32> removeMailList,System.Collections.Generic.List<Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3480;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,removeMailList);
			Shared.DataMarshaler.Write(__msg,outputList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_AllDetachMailItemRet,(Nettention.Proud.RmiID)3480);
		}
 		/// <summary>
 		/// Sends a list of Shared.UpdateItemStack under 3481. Unlike the result messages around it,
 		/// it carries no error code, only the list in a single write.
 		/// </summary>
 		public bool UpdateItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.UpdateItemStack> UpdateItemList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3481;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg,UpdateItemList);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_UpdateItemRet,(Nettention.Proud.RmiID)3481);
		}
  		/// <summary>
  		/// Array form sending the same 3481 list body to every host in remotes.
  		/// </summary>
  		public bool UpdateItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.UpdateItemStack> UpdateItemList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3481;
			__msg.Write(__msgID);
			Shared.DataMarshaler.Write(__msg,UpdateItemList);
			return RmiSend(remotes,rmiContext,__msg,RmiName_UpdateItemRet,(Nettention.Proud.RmiID)3481);
		}
 		/// <summary>
 		/// Under 3482, writes errorCode then tableId, both Int32. For example, code 0 and tableId 7
 		/// give 3482, 0, 7.
 		/// </summary>
 		public bool BuyItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 tableId)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3482;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,tableId);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_BuyItemRet,(Nettention.Proud.RmiID)3482);
		}
  		/// <summary>
  		/// Array form of BuyItemRet with the same two fields.
  		/// </summary>
  		public bool BuyItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 tableId)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3482;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,tableId);
			return RmiSend(remotes,rmiContext,__msg,RmiName_BuyItemRet,(Nettention.Proud.RmiID)3482);
		}
 		/// <summary>
 		/// Under 3483, writes errorCode then sellTotalGold. The total is an Int32, so whatever sum
 		/// the caller builds must fit in the signed 32-bit range (at most 2,147,483,647) before it
 		/// is passed here.
 		/// </summary>
 		public bool SellItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 sellTotalGold)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3483;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// The total is written as a single value, so any per-item breakdown has to be done by
			// the caller before this call.
			Nettention.Proud.Marshaler.Write(__msg,sellTotalGold);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_SellItemRet,(Nettention.Proud.RmiID)3483);
		}
  		/// <summary>
  		/// Array form of SellItemRet with the same two fields.
  		/// </summary>
  		public bool SellItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 sellTotalGold)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3483;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,sellTotalGold);
			return RmiSend(remotes,rmiContext,__msg,RmiName_SellItemRet,(Nettention.Proud.RmiID)3483);
		}
 		/// <summary>
 		/// Under 3484, writes four fields in order: errorCode, equitItemUID, unringItemUID and
 		/// equipPos. The first three are Int32, while equipPos is a Byte, so the caller must
 		/// already have the position in the 0 to 255 range.
 		/// </summary>
 		public bool EquipItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 equitItemUID,System.Int32 unringItemUID,System.Byte equipPos)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3484;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			// The two UIDs go in the same order as the parameters, equitItemUID ahead of
			// unringItemUID, and a reader tells them apart only by that position.
			Nettention.Proud.Marshaler.Write(__msg,equitItemUID);
			Nettention.Proud.Marshaler.Write(__msg,unringItemUID);
			// equipPos goes through the Byte overload of Marshaler.Write, matching its parameter
			// type. Widening the parameter would change what the reader has to take at this
			// position.
			Nettention.Proud.Marshaler.Write(__msg,equipPos);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes,rmiContext,__msg,RmiName_EquipItemRet,(Nettention.Proud.RmiID)3484);
		}
  		/// <summary>
  		/// Array form of EquipItemRet, keeping all four fields in the same order.
  		/// </summary>
  		public bool EquipItemRet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 equitItemUID,System.Int32 unringItemUID,System.Byte equipPos)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3484;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,equitItemUID);
			Nettention.Proud.Marshaler.Write(__msg,unringItemUID);
			Nettention.Proud.Marshaler.Write(__msg,equipPos);
			return RmiSend(remotes,rmiContext,__msg,RmiName_EquipItemRet,(Nettention.Proud.RmiID)3484);
		}
 		/// <summary>
 		/// Under 3485, follows EquipItemRet's layout but with only one item UID: errorCode,
 		/// equipItemUID, then the Byte equipPos. A reader applying the four-field 3484 layout to it
 		/// would misread the position and run past the body.
 		/// </summary>
 		public bool EquipCostumeItemRet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 errorCode,System.Int32 equipItemUID,System.Byte equipPos)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)3485;
			__msg.Write(__msgID);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,equipItemUID);
			// equipPos is written as a Byte here too, so costume positions share the 0 to 255
			// range of equipment positions.
			Nettention.Proud.Marshaler.Write(__msg,equipPos);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			// Sent to the one host only. This is the last message in the class, and it has no
			// array overload here.
			return RmiSend(__remotes,rmiContext,__msg,RmiName_EquipCostumeItemRet,(Nettention.Proud.RmiID)3485);
		}
	}
}
#pragma warning restore 1591
