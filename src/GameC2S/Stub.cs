namespace GameC2S
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// the name of RMI. you might use this for reporting of performance profiling result or something.
		/// </summary>
		private const string RmiName_NotifyKeepAlive = "NotifyKeepAlive";
		/// <summary>
		/// Each value is exactly the identifier text after "RmiName_". Reports then show the same
		/// name as the matching Stub delegate type and its m_...cb slot. When a message is renamed,
		/// change the constant, the delegate and the slot together, or reports will name a
		/// different handler than the one that ran.
		/// </summary>
		private const string RmiName_ChangeStateStoryBookReq = "ChangeStateStoryBookReq";
		private const string RmiName_OutStoryBookServerReq = "OutStoryBookServerReq";
		private const string RmiName_CreateRoomReq = "CreateRoomReq";
		private const string RmiName_CreateRaidReq = "CreateRaidReq";
		private const string RmiName_ResetBookDataForRoomReq = "ResetBookDataForRoomReq";
		private const string RmiName_InviteRoomFriendOrGuildReq = "InviteRoomFriendOrGuildReq";
		/// <summary>
		/// This name ends in "Res", not "Req". The value keeps that suffix so reports match the
		/// JoinRoomFriendRes delegate and slot exactly.
		/// </summary>
		private const string RmiName_JoinRoomFriendRes = "JoinRoomFriendRes";
		private const string RmiName_StartAutoMatchingReq = "StartAutoMatchingReq";
		private const string RmiName_BuyStageBuffShopGoodsReq = "BuyStageBuffShopGoodsReq";
		private const string RmiName_SelectPageRewardReq = "SelectPageRewardReq";
		private const string RmiName_StoryBookQuickJoinReq = "StoryBookQuickJoinReq";
		/// <summary>
		/// Character names start here. Each one has a handler slot below with the same name and a
		/// "cb" suffix.
		/// </summary>
		private const string RmiName_CreateCharacterReq = "CreateCharacterReq";
		private const string RmiName_GetCharacterListReq = "GetCharacterListReq";
		private const string RmiName_SelectCharReq = "SelectCharReq";
		private const string RmiName_ChangeStateSelectCharReq = "ChangeStateSelectCharReq";
		private const string RmiName_ChangeChannelReq = "ChangeChannelReq";
		/// <summary>
		/// Mail names. Each has its own m_...cb slot, so adding a name here means adding a matching
		/// slot and delegate.
		/// </summary>
		private const string RmiName_LoadMailReq = "LoadMailReq";
		private const string RmiName_CheatReq = "CheatReq";
		private const string RmiName_SendMailReq = "SendMailReq";
		private const string RmiName_DeleteMailReq = "DeleteMailReq";
		private const string RmiName_DetachMailItemReq = "DetachMailItemReq";
		private const string RmiName_AllDetachMailItemReq = "AllDetachMailItemReq";
		private const string RmiName_ReadMailAllReq = "ReadMailAllReq";
		/// <summary>
		/// Item, equipment and gem names. The spelling of every value is kept exactly as the
		/// identifier spells it.
		/// </summary>
		private const string RmiName_BuyItemReq = "BuyItemReq";
		private const string RmiName_SellItemReq = "SellItemReq";
		private const string RmiName_EquipItemReq = "EquipItemReq";
		private const string RmiName_EquipCostumeItemReq = "EquipCostumeItemReq";
		private const string RmiName_TakeOffEquipitemReq = "TakeOffEquipitemReq";
		private const string RmiName_BuildUpItemReq = "BuildUpItemReq";
		private const string RmiName_InsertJemOnSocketReq = "InsertJemOnSocketReq";
		private const string RmiName_JoinedItemReq = "JoinedItemReq";
		private const string RmiName_ExtractJemStoneReq = "ExtractJemStoneReq";
		private const string RmiName_JemStoneComposeReq = "JemStoneComposeReq";
		private const string RmiName_BuyShopItemReq = "BuyShopItemReq";
		private const string RmiName_PresentShopItemReq = "PresentShopItemReq";
		private const string RmiName_UseItemReq = "UseItemReq";
		private const string RmiName_ItemComposeReq = "ItemComposeReq";
		/// <summary>
		/// Account, nickname and login names. Both the older and the "New" login and nickname names
		/// are listed, and each has its own handler slot.
		/// </summary>
		private const string RmiName_CheckSameEmailReq = "CheckSameEmailReq";
		private const string RmiName_CheckSameNickNameReq = "CheckSameNickNameReq";
		private const string RmiName_CreateAccountIdReq = "CreateAccountIdReq";
		private const string RmiName_CreateSNSAccountIdReq = "CreateSNSAccountIdReq";
		private const string RmiName_UserLoginReq = "UserLoginReq";
		private const string RmiName_UserSNSLoginReq = "UserSNSLoginReq";
		private const string RmiName_CreateNickNameReq = "CreateNickNameReq";
		private const string RmiName_NewCreateNickNameReq = "NewCreateNickNameReq";
		private const string RmiName_NewUserLoginReq = "NewUserLoginReq";
		/// <summary>
		/// Pet names, including the pet PvP messages that run through RestartPetPvPReq.
		/// </summary>
		private const string RmiName_PetTogetherReq = "PetTogetherReq";
		private const string RmiName_TakeOffSubPetReq = "TakeOffSubPetReq";
		private const string RmiName_UpgradePetReq = "UpgradePetReq";
		private const string RmiName_ReturnPetToStoryReq = "ReturnPetToStoryReq";
		private const string RmiName_InsertJemOnSocketToPetReq = "InsertJemOnSocketToPetReq";
		private const string RmiName_ExtractJemStoneToPetReq = "ExtractJemStoneToPetReq";
		private const string RmiName_StrengthenPetReq = "StrengthenPetReq";
		private const string RmiName_PetCompositeReq = "PetCompositeReq";
		private const string RmiName_UsePetItemReq = "UsePetItemReq";
		private const string RmiName_CombinePetItemReq = "CombinePetItemReq";
		private const string RmiName_CreatePetByCollectionReq = "CreatePetByCollectionReq";
		private const string RmiName_CreatePetByRubyReq = "CreatePetByRubyReq";
		private const string RmiName_SetPetPvPDeckReq = "SetPetPvPDeckReq";
		private const string RmiName_GetFriendPetRankingReq = "GetFriendPetRankingReq";
		private const string RmiName_GetPetPvPFiftyRankingReq = "GetPetPvPFiftyRankingReq";
		private const string RmiName_StartPetPvPMatchingReq = "StartPetPvPMatchingReq";
		private const string RmiName_NotifyHitPetReq = "NotifyHitPetReq";
		private const string RmiName_NotifyKillPetReq = "NotifyKillPetReq";
		private const string RmiName_NotifyAlivePetHpReq = "NotifyAlivePetHpReq";
		private const string RmiName_LeavePetPvPReq = "LeavePetPvPReq";
		private const string RmiName_RestartPetPvPReq = "RestartPetPvPReq";
		/// <summary>
		/// Skill names.
		/// </summary>
		private const string RmiName_ResetSkillReq = "ResetSkillReq";
		private const string RmiName_LearnSkillReq = "LearnSkillReq";
		private const string RmiName_EquipSkillReq = "EquipSkillReq";
		/// <summary>
		/// PvP names. The request and invite names here are separate from the pet PvP ones above.
		/// </summary>
		private const string RmiName_StartPvPReq = "StartPvPReq";
		private const string RmiName_GetPvPRankingReq = "GetPvPRankingReq";
		private const string RmiName_PvPInviteFriendOrGuildReq = "PvPInviteFriendOrGuildReq";
		/// <summary>
		/// Like JoinRoomFriendRes, this keeps its "Res" suffix, because the string must equal the
		/// delegate and slot name character for character.
		/// </summary>
		private const string RmiName_RequestPvPInviteRes = "RequestPvPInviteRes";
		private const string RmiName_GetPvPRewardReq = "GetPvPRewardReq";
		private const string RmiName_RestartPvPReq = "RestartPvPReq";
		/// <summary>
		/// Friend names.
		/// </summary>
		private const string RmiName_RequestFriendReq = "RequestFriendReq";
		private const string RmiName_AcceptFriendReq = "AcceptFriendReq";
		private const string RmiName_DeleteFriendReq = "DeleteFriendReq";
		private const string RmiName_SendFriendShipPointReq = "SendFriendShipPointReq";
		private const string RmiName_FriendListReq = "FriendListReq";
		private const string RmiName_SearchFriendReq = "SearchFriendReq";
		private const string RmiName_RejectRequestedFriendReq = "RejectRequestedFriendReq";
		/// <summary>
		/// This name is listed like the others and has its own handler slot below.
		/// </summary>
		private const string RmiName_TestConsumeTicketReq = "TestConsumeTicketReq";
		private const string RmiName_TryReconnectReq = "TryReconnectReq";
		/// <summary>
		/// Infinite tower names. Each value is spelled exactly as its identifier.
		/// </summary>
		private const string RmiName_EntarInfiniteTowerReq = "EntarInfiniteTowerReq";
		private const string RmiName_LeaveInfiniteTowerReq = "LeaveInfiniteTowerReq";
		private const string RmiName_ClearInfiniteTowerStageReq = "ClearInfiniteTowerStageReq";
		private const string RmiName_GameOverInfiniteTowerReq = "GameOverInfiniteTowerReq";
		private const string RmiName_GetTowerRewardReq = "GetTowerRewardReq";
		private const string RmiName_GetInfiniteRankingReq = "GetInfiniteRankingReq";
		private const string RmiName_GetMyInfiniteRankingReq = "GetMyInfiniteRankingReq";
		/// <summary>
		/// Mission and quest names.
		/// </summary>
		private const string RmiName_ProgressMissionReq = "ProgressMissionReq";
		private const string RmiName_ProgressQuestReq = "ProgressQuestReq";
		/// <summary>
		/// The underscore is part of the name and must stay in the string, so that it matches
		/// ProgressQuest_MultiAndReqDelegate and m_ProgressQuest_MultiAndReqcb.
		/// </summary>
		private const string RmiName_ProgressQuest_MultiAndReq = "ProgressQuest_MultiAndReq";
		private const string RmiName_FinishMissionReq = "FinishMissionReq";
		private const string RmiName_FinishQuestReq = "FinishQuestReq";
		private const string RmiName_CompleteAllMissionReq = "CompleteAllMissionReq";
		/// <summary>
		/// Guild names, from the guild name check through CancelWaitGuildMemberReq.
		/// </summary>
		private const string RmiName_CheckGuildNameReq = "CheckGuildNameReq";
		private const string RmiName_CreateGuildReq = "CreateGuildReq";
		private const string RmiName_JoinGuildMemberReq = "JoinGuildMemberReq";
		private const string RmiName_ConsentGuildMemberReq = "ConsentGuildMemberReq";
		private const string RmiName_LeaveGuildReq = "LeaveGuildReq";
		private const string RmiName_GetGuildInfoReq = "GetGuildInfoReq";
		private const string RmiName_ChangeEmblemReq = "ChangeEmblemReq";
		private const string RmiName_GetRecommendGuildListReq = "GetRecommendGuildListReq";
		private const string RmiName_SearchGuildReq = "SearchGuildReq";
		private const string RmiName_AllConsentGuildMemberReq = "AllConsentGuildMemberReq";
		private const string RmiName_AllRejectJoinGuildMemberReq = "AllRejectJoinGuildMemberReq";
		private const string RmiName_KickOutGuildMemberReq = "KickOutGuildMemberReq";
		private const string RmiName_WriteGuildNotifyReq = "WriteGuildNotifyReq";
		private const string RmiName_BreakUpGuildReq = "BreakUpGuildReq";
		private const string RmiName_ChangeGuildLeaderReq = "ChangeGuildLeaderReq";
		private const string RmiName_OpenGuildShopReq = "OpenGuildShopReq";
		private const string RmiName_RefreshGuildShopReq = "RefreshGuildShopReq";
		private const string RmiName_BuyGuildItemReq = "BuyGuildItemReq";
		private const string RmiName_CancelWaitGuildMemberReq = "CancelWaitGuildMemberReq";
		private const string RmiName_ClearTutorialReq = "ClearTutorialReq";
		private const string RmiName_SendChattingMsgReq = "SendChattingMsgReq";
		private const string RmiName_GetGuildMsgReq = "GetGuildMsgReq";
		/// <summary>
		/// Purchase names for the Google and iOS in-app billing messages, followed by device,
		/// account link and coupon names.
		/// </summary>
		private const string RmiName_GetGoogleIABDevPayloadReq = "GetGoogleIABDevPayloadReq";
		private const string RmiName_GoogleIABPurchaseReq = "GoogleIABPurchaseReq";
		private const string RmiName_IOSIABPurchaseReq = "IOSIABPurchaseReq";
		private const string RmiName_UserDeviceIDReq = "UserDeviceIDReq";
		private const string RmiName_ChangeGuestToSnsIdReq = "ChangeGuestToSnsIdReq";
		private const string RmiName_RegisterOGPCouponReq = "RegisterOGPCouponReq";
		private const string RmiName_RegisterCommonCouponReq = "RegisterCommonCouponReq";
		private const string RmiName_AlterGameOptionReq = "AlterGameOptionReq";
		/// <summary>
		/// Daily dungeon names: enter, leave and result.
		/// </summary>
		private const string RmiName_EnterDailyDungeonReq = "EnterDailyDungeonReq";
		private const string RmiName_LeaveDailyDungeonReq = "LeaveDailyDungeonReq";
		private const string RmiName_ResultDailyDungeonReq = "ResultDailyDungeonReq";
		/// <summary>
		/// The underscore before "Req" is part of the name. Keep it in the string so it matches
		/// GetPurchaseItemForTWM_ReqDelegate and its slot.
		/// </summary>
		private const string RmiName_GetPurchaseItemForTWM_Req = "GetPurchaseItemForTWM_Req";
		private const string RmiName_CheckDamageReq = "CheckDamageReq";
		/// <summary>
		/// This is the last name in the list. RmiName_First points at the head of the list, not at
		/// this one.
		/// </summary>
		private const string RmiName_TestStressLoginReq = "TestStressLoginReq";
		/// <summary>
		/// This aliases NotifyKeepAlive because that is the first name declared in this list. It
		/// refers to a constant, not to a position, so adding or moving names above it does not
		/// update it; change it by hand if the head of the list changes. Because it points at
		/// another const, it stays a compile-time constant string.
		/// </summary>
		private const string RmiName_First = RmiName_NotifyKeepAlive;

		/// <summary>
		/// This is applied whenever stub receive a RMI invocation. It is useful when you profile the delay of RMI processing or something. Don't do any time-consuming task here.
		/// </summary>
		private static Nettention.Proud.RmiStub.AfterRmiInvocationDelegate m_AfterCallbackercb;
		/// <summary>
		/// This is applied just before a RMI function call from proxy is issue. It is useful when you profile the propagation delay of RMI. Don't do any time-consuming task here.
		/// </summary>
		private static Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate m_BeforeCallbackercb;
		/// <summary>
		/// RMI ID: Stub.NotifyKeepAlive
		/// </summary>
		private static Stub.NotifyKeepAliveDelegate m_NotifyKeepAlivecb;
		/// <summary>
		/// RMI ID: Stub.ChangeStateStoryBookReq
		/// </summary>
		private static Stub.ChangeStateStoryBookReqDelegate m_ChangeStateStoryBookReqcb;
		/// <summary>
		/// RMI ID: Stub.OutStoryBookServerReq
		/// </summary>
		private static Stub.OutStoryBookServerReqDelegate m_OutStoryBookServerReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateRoomReq
		/// </summary>
		private static Stub.CreateRoomReqDelegate m_CreateRoomReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateRaidReq
		/// </summary>
		private static Stub.CreateRaidReqDelegate m_CreateRaidReqcb;
		/// <summary>
		/// RMI ID: Stub.ResetBookDataForRoomReq
		/// </summary>
		private static Stub.ResetBookDataForRoomReqDelegate m_ResetBookDataForRoomReqcb;
		/// <summary>
		/// RMI ID: Stub.InviteRoomFriendOrGuildReq
		/// </summary>
		private static Stub.InviteRoomFriendOrGuildReqDelegate m_InviteRoomFriendOrGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.JoinRoomFriendRes
		/// </summary>
		private static Stub.JoinRoomFriendResDelegate m_JoinRoomFriendRescb;
		/// <summary>
		/// RMI ID: Stub.StartAutoMatchingReq
		/// </summary>
		private static Stub.StartAutoMatchingReqDelegate m_StartAutoMatchingReqcb;
		/// <summary>
		/// RMI ID: Stub.BuyStageBuffShopGoodsReq
		/// </summary>
		private static Stub.BuyStageBuffShopGoodsReqDelegate m_BuyStageBuffShopGoodsReqcb;
		/// <summary>
		/// RMI ID: Stub.SelectPageRewardReq
		/// </summary>
		private static Stub.SelectPageRewardReqDelegate m_SelectPageRewardReqcb;
		/// <summary>
		/// RMI ID: Stub.StoryBookQuickJoinReq
		/// </summary>
		private static Stub.StoryBookQuickJoinReqDelegate m_StoryBookQuickJoinReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateCharacterReq
		/// </summary>
		private static Stub.CreateCharacterReqDelegate m_CreateCharacterReqcb;
		/// <summary>
		/// RMI ID: Stub.GetCharacterListReq
		/// </summary>
		private static Stub.GetCharacterListReqDelegate m_GetCharacterListReqcb;
		/// <summary>
		/// RMI ID: Stub.SelectCharReq
		/// </summary>
		private static Stub.SelectCharReqDelegate m_SelectCharReqcb;
		/// <summary>
		/// RMI ID: Stub.ChangeStateSelectCharReq
		/// </summary>
		private static Stub.ChangeStateSelectCharReqDelegate m_ChangeStateSelectCharReqcb;
		/// <summary>
		/// RMI ID: Stub.ChangeChannelReq
		/// </summary>
		private static Stub.ChangeChannelReqDelegate m_ChangeChannelReqcb;
		/// <summary>
		/// RMI ID: Stub.LoadMailReq
		/// </summary>
		private static Stub.LoadMailReqDelegate m_LoadMailReqcb;
		/// <summary>
		/// RMI ID: Stub.CheatReq
		/// </summary>
		private static Stub.CheatReqDelegate m_CheatReqcb;
		/// <summary>
		/// RMI ID: Stub.SendMailReq
		/// </summary>
		private static Stub.SendMailReqDelegate m_SendMailReqcb;
		/// <summary>
		/// RMI ID: Stub.DeleteMailReq
		/// </summary>
		private static Stub.DeleteMailReqDelegate m_DeleteMailReqcb;
		/// <summary>
		/// RMI ID: Stub.DetachMailItemReq
		/// </summary>
		private static Stub.DetachMailItemReqDelegate m_DetachMailItemReqcb;
		/// <summary>
		/// RMI ID: Stub.AllDetachMailItemReq
		/// </summary>
		private static Stub.AllDetachMailItemReqDelegate m_AllDetachMailItemReqcb;
		/// <summary>
		/// RMI ID: Stub.ReadMailAllReq
		/// </summary>
		private static Stub.ReadMailAllReqDelegate m_ReadMailAllReqcb;
		/// <summary>
		/// RMI ID: Stub.BuyItemReq
		/// </summary>
		private static Stub.BuyItemReqDelegate m_BuyItemReqcb;
		/// <summary>
		/// RMI ID: Stub.SellItemReq
		/// </summary>
		private static Stub.SellItemReqDelegate m_SellItemReqcb;
		/// <summary>
		/// RMI ID: Stub.EquipItemReq
		/// </summary>
		private static Stub.EquipItemReqDelegate m_EquipItemReqcb;
		/// <summary>
		/// RMI ID: Stub.EquipCostumeItemReq
		/// </summary>
		private static Stub.EquipCostumeItemReqDelegate m_EquipCostumeItemReqcb;
		/// <summary>
		/// RMI ID: Stub.TakeOffEquipitemReq
		/// </summary>
		private static Stub.TakeOffEquipitemReqDelegate m_TakeOffEquipitemReqcb;
		/// <summary>
		/// RMI ID: Stub.BuildUpItemReq
		/// </summary>
		private static Stub.BuildUpItemReqDelegate m_BuildUpItemReqcb;
		/// <summary>
		/// RMI ID: Stub.InsertJemOnSocketReq
		/// </summary>
		private static Stub.InsertJemOnSocketReqDelegate m_InsertJemOnSocketReqcb;
		/// <summary>
		/// RMI ID: Stub.JoinedItemReq
		/// </summary>
		private static Stub.JoinedItemReqDelegate m_JoinedItemReqcb;
		/// <summary>
		/// RMI ID: Stub.ExtractJemStoneReq
		/// </summary>
		private static Stub.ExtractJemStoneReqDelegate m_ExtractJemStoneReqcb;
		/// <summary>
		/// RMI ID: Stub.JemStoneComposeReq
		/// </summary>
		private static Stub.JemStoneComposeReqDelegate m_JemStoneComposeReqcb;
		/// <summary>
		/// RMI ID: Stub.BuyShopItemReq
		/// </summary>
		private static Stub.BuyShopItemReqDelegate m_BuyShopItemReqcb;
		/// <summary>
		/// RMI ID: Stub.PresentShopItemReq
		/// </summary>
		private static Stub.PresentShopItemReqDelegate m_PresentShopItemReqcb;
		/// <summary>
		/// RMI ID: Stub.UseItemReq
		/// </summary>
		private static Stub.UseItemReqDelegate m_UseItemReqcb;
		/// <summary>
		/// RMI ID: Stub.ItemComposeReq
		/// </summary>
		private static Stub.ItemComposeReqDelegate m_ItemComposeReqcb;
		/// <summary>
		/// RMI ID: Stub.CheckSameEmailReq
		/// </summary>
		private static Stub.CheckSameEmailReqDelegate m_CheckSameEmailReqcb;
		/// <summary>
		/// RMI ID: Stub.CheckSameNickNameReq
		/// </summary>
		private static Stub.CheckSameNickNameReqDelegate m_CheckSameNickNameReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateAccountIdReq
		/// </summary>
		private static Stub.CreateAccountIdReqDelegate m_CreateAccountIdReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateSNSAccountIdReq
		/// </summary>
		private static Stub.CreateSNSAccountIdReqDelegate m_CreateSNSAccountIdReqcb;
		/// <summary>
		/// RMI ID: Stub.UserLoginReq
		/// </summary>
		private static Stub.UserLoginReqDelegate m_UserLoginReqcb;
		/// <summary>
		/// RMI ID: Stub.UserSNSLoginReq
		/// </summary>
		private static Stub.UserSNSLoginReqDelegate m_UserSNSLoginReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateNickNameReq
		/// </summary>
		private static Stub.CreateNickNameReqDelegate m_CreateNickNameReqcb;
		/// <summary>
		/// RMI ID: Stub.NewCreateNickNameReq
		/// </summary>
		private static Stub.NewCreateNickNameReqDelegate m_NewCreateNickNameReqcb;
		/// <summary>
		/// RMI ID: Stub.NewUserLoginReq
		/// </summary>
		private static Stub.NewUserLoginReqDelegate m_NewUserLoginReqcb;
		/// <summary>
		/// RMI ID: Stub.PetTogetherReq
		/// </summary>
		private static Stub.PetTogetherReqDelegate m_PetTogetherReqcb;
		/// <summary>
		/// RMI ID: Stub.TakeOffSubPetReq
		/// </summary>
		private static Stub.TakeOffSubPetReqDelegate m_TakeOffSubPetReqcb;
		/// <summary>
		/// RMI ID: Stub.UpgradePetReq
		/// </summary>
		private static Stub.UpgradePetReqDelegate m_UpgradePetReqcb;
		/// <summary>
		/// RMI ID: Stub.ReturnPetToStoryReq
		/// </summary>
		private static Stub.ReturnPetToStoryReqDelegate m_ReturnPetToStoryReqcb;
		/// <summary>
		/// RMI ID: Stub.InsertJemOnSocketToPetReq
		/// </summary>
		private static Stub.InsertJemOnSocketToPetReqDelegate m_InsertJemOnSocketToPetReqcb;
		/// <summary>
		/// RMI ID: Stub.ExtractJemStoneToPetReq
		/// </summary>
		private static Stub.ExtractJemStoneToPetReqDelegate m_ExtractJemStoneToPetReqcb;
		/// <summary>
		/// RMI ID: Stub.StrengthenPetReq
		/// </summary>
		private static Stub.StrengthenPetReqDelegate m_StrengthenPetReqcb;
		/// <summary>
		/// RMI ID: Stub.PetCompositeReq
		/// </summary>
		private static Stub.PetCompositeReqDelegate m_PetCompositeReqcb;
		/// <summary>
		/// RMI ID: Stub.UsePetItemReq
		/// </summary>
		private static Stub.UsePetItemReqDelegate m_UsePetItemReqcb;
		/// <summary>
		/// RMI ID: Stub.CombinePetItemReq
		/// </summary>
		private static Stub.CombinePetItemReqDelegate m_CombinePetItemReqcb;
		/// <summary>
		/// RMI ID: Stub.CreatePetByCollectionReq
		/// </summary>
		private static Stub.CreatePetByCollectionReqDelegate m_CreatePetByCollectionReqcb;
		/// <summary>
		/// RMI ID: Stub.CreatePetByRubyReq
		/// </summary>
		private static Stub.CreatePetByRubyReqDelegate m_CreatePetByRubyReqcb;
		/// <summary>
		/// RMI ID: Stub.SetPetPvPDeckReq
		/// </summary>
		private static Stub.SetPetPvPDeckReqDelegate m_SetPetPvPDeckReqcb;
		/// <summary>
		/// RMI ID: Stub.GetFriendPetRankingReq
		/// </summary>
		private static Stub.GetFriendPetRankingReqDelegate m_GetFriendPetRankingReqcb;
		/// <summary>
		/// RMI ID: Stub.GetPetPvPFiftyRankingReq
		/// </summary>
		private static Stub.GetPetPvPFiftyRankingReqDelegate m_GetPetPvPFiftyRankingReqcb;
		/// <summary>
		/// RMI ID: Stub.StartPetPvPMatchingReq
		/// </summary>
		private static Stub.StartPetPvPMatchingReqDelegate m_StartPetPvPMatchingReqcb;
		/// <summary>
		/// RMI ID: Stub.NotifyHitPetReq
		/// </summary>
		private static Stub.NotifyHitPetReqDelegate m_NotifyHitPetReqcb;
		/// <summary>
		/// RMI ID: Stub.NotifyKillPetReq
		/// </summary>
		private static Stub.NotifyKillPetReqDelegate m_NotifyKillPetReqcb;
		/// <summary>
		/// RMI ID: Stub.NotifyAlivePetHpReq
		/// </summary>
		private static Stub.NotifyAlivePetHpReqDelegate m_NotifyAlivePetHpReqcb;
		/// <summary>
		/// RMI ID: Stub.LeavePetPvPReq
		/// </summary>
		private static Stub.LeavePetPvPReqDelegate m_LeavePetPvPReqcb;
		/// <summary>
		/// RMI ID: Stub.RestartPetPvPReq
		/// </summary>
		private static Stub.RestartPetPvPReqDelegate m_RestartPetPvPReqcb;
		/// <summary>
		/// RMI ID: Stub.ResetSkillReq
		/// </summary>
		private static Stub.ResetSkillReqDelegate m_ResetSkillReqcb;
		/// <summary>
		/// RMI ID: Stub.LearnSkillReq
		/// </summary>
		private static Stub.LearnSkillReqDelegate m_LearnSkillReqcb;
		/// <summary>
		/// RMI ID: Stub.EquipSkillReq
		/// </summary>
		private static Stub.EquipSkillReqDelegate m_EquipSkillReqcb;
		/// <summary>
		/// RMI ID: Stub.StartPvPReq
		/// </summary>
		private static Stub.StartPvPReqDelegate m_StartPvPReqcb;
		/// <summary>
		/// RMI ID: Stub.GetPvPRankingReq
		/// </summary>
		private static Stub.GetPvPRankingReqDelegate m_GetPvPRankingReqcb;
		/// <summary>
		/// RMI ID: Stub.PvPInviteFriendOrGuildReq
		/// </summary>
		private static Stub.PvPInviteFriendOrGuildReqDelegate m_PvPInviteFriendOrGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.RequestPvPInviteRes
		/// </summary>
		private static Stub.RequestPvPInviteResDelegate m_RequestPvPInviteRescb;
		/// <summary>
		/// RMI ID: Stub.GetPvPRewardReq
		/// </summary>
		private static Stub.GetPvPRewardReqDelegate m_GetPvPRewardReqcb;
		/// <summary>
		/// RMI ID: Stub.RestartPvPReq
		/// </summary>
		private static Stub.RestartPvPReqDelegate m_RestartPvPReqcb;
		/// <summary>
		/// RMI ID: Stub.RequestFriendReq
		/// </summary>
		private static Stub.RequestFriendReqDelegate m_RequestFriendReqcb;
		/// <summary>
		/// RMI ID: Stub.AcceptFriendReq
		/// </summary>
		private static Stub.AcceptFriendReqDelegate m_AcceptFriendReqcb;
		/// <summary>
		/// RMI ID: Stub.DeleteFriendReq
		/// </summary>
		private static Stub.DeleteFriendReqDelegate m_DeleteFriendReqcb;
		/// <summary>
		/// RMI ID: Stub.SendFriendShipPointReq
		/// </summary>
		private static Stub.SendFriendShipPointReqDelegate m_SendFriendShipPointReqcb;
		/// <summary>
		/// RMI ID: Stub.FriendListReq
		/// </summary>
		private static Stub.FriendListReqDelegate m_FriendListReqcb;
		/// <summary>
		/// RMI ID: Stub.SearchFriendReq
		/// </summary>
		private static Stub.SearchFriendReqDelegate m_SearchFriendReqcb;
		/// <summary>
		/// RMI ID: Stub.RejectRequestedFriendReq
		/// </summary>
		private static Stub.RejectRequestedFriendReqDelegate m_RejectRequestedFriendReqcb;
		/// <summary>
		/// RMI ID: Stub.TestConsumeTicketReq
		/// </summary>
		private static Stub.TestConsumeTicketReqDelegate m_TestConsumeTicketReqcb;
		/// <summary>
		/// RMI ID: Stub.TryReconnectReq
		/// </summary>
		private static Stub.TryReconnectReqDelegate m_TryReconnectReqcb;
		/// <summary>
		/// RMI ID: Stub.EntarInfiniteTowerReq
		/// </summary>
		private static Stub.EntarInfiniteTowerReqDelegate m_EntarInfiniteTowerReqcb;
		/// <summary>
		/// RMI ID: Stub.LeaveInfiniteTowerReq
		/// </summary>
		private static Stub.LeaveInfiniteTowerReqDelegate m_LeaveInfiniteTowerReqcb;
		/// <summary>
		/// RMI ID: Stub.ClearInfiniteTowerStageReq
		/// </summary>
		private static Stub.ClearInfiniteTowerStageReqDelegate m_ClearInfiniteTowerStageReqcb;
		/// <summary>
		/// RMI ID: Stub.GameOverInfiniteTowerReq
		/// </summary>
		private static Stub.GameOverInfiniteTowerReqDelegate m_GameOverInfiniteTowerReqcb;
		/// <summary>
		/// RMI ID: Stub.GetTowerRewardReq
		/// </summary>
		private static Stub.GetTowerRewardReqDelegate m_GetTowerRewardReqcb;
		/// <summary>
		/// RMI ID: Stub.GetInfiniteRankingReq
		/// </summary>
		private static Stub.GetInfiniteRankingReqDelegate m_GetInfiniteRankingReqcb;
		/// <summary>
		/// RMI ID: Stub.GetMyInfiniteRankingReq
		/// </summary>
		private static Stub.GetMyInfiniteRankingReqDelegate m_GetMyInfiniteRankingReqcb;
		/// <summary>
		/// RMI ID: Stub.ProgressMissionReq
		/// </summary>
		private static Stub.ProgressMissionReqDelegate m_ProgressMissionReqcb;
		/// <summary>
		/// RMI ID: Stub.ProgressQuestReq
		/// </summary>
		private static Stub.ProgressQuestReqDelegate m_ProgressQuestReqcb;
		/// <summary>
		/// RMI ID: Stub.ProgressQuest_MultiAndReq
		/// </summary>
		private static Stub.ProgressQuest_MultiAndReqDelegate m_ProgressQuest_MultiAndReqcb;
		/// <summary>
		/// RMI ID: Stub.FinishMissionReq
		/// </summary>
		private static Stub.FinishMissionReqDelegate m_FinishMissionReqcb;
		/// <summary>
		/// RMI ID: Stub.FinishQuestReq
		/// </summary>
		private static Stub.FinishQuestReqDelegate m_FinishQuestReqcb;
		/// <summary>
		/// RMI ID: Stub.CompleteAllMissionReq
		/// </summary>
		private static Stub.CompleteAllMissionReqDelegate m_CompleteAllMissionReqcb;
		/// <summary>
		/// RMI ID: Stub.CheckGuildNameReq
		/// </summary>
		private static Stub.CheckGuildNameReqDelegate m_CheckGuildNameReqcb;
		/// <summary>
		/// RMI ID: Stub.CreateGuildReq
		/// </summary>
		private static Stub.CreateGuildReqDelegate m_CreateGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.JoinGuildMemberReq
		/// </summary>
		private static Stub.JoinGuildMemberReqDelegate m_JoinGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.ConsentGuildMemberReq
		/// </summary>
		private static Stub.ConsentGuildMemberReqDelegate m_ConsentGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.LeaveGuildReq
		/// </summary>
		private static Stub.LeaveGuildReqDelegate m_LeaveGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.GetGuildInfoReq
		/// </summary>
		private static Stub.GetGuildInfoReqDelegate m_GetGuildInfoReqcb;
		/// <summary>
		/// RMI ID: Stub.ChangeEmblemReq
		/// </summary>
		private static Stub.ChangeEmblemReqDelegate m_ChangeEmblemReqcb;
		/// <summary>
		/// RMI ID: Stub.GetRecommendGuildListReq
		/// </summary>
		private static Stub.GetRecommendGuildListReqDelegate m_GetRecommendGuildListReqcb;
		/// <summary>
		/// RMI ID: Stub.SearchGuildReq
		/// </summary>
		private static Stub.SearchGuildReqDelegate m_SearchGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.AllConsentGuildMemberReq
		/// </summary>
		private static Stub.AllConsentGuildMemberReqDelegate m_AllConsentGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.AllRejectJoinGuildMemberReq
		/// </summary>
		private static Stub.AllRejectJoinGuildMemberReqDelegate m_AllRejectJoinGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.KickOutGuildMemberReq
		/// </summary>
		private static Stub.KickOutGuildMemberReqDelegate m_KickOutGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.WriteGuildNotifyReq
		/// </summary>
		private static Stub.WriteGuildNotifyReqDelegate m_WriteGuildNotifyReqcb;
		/// <summary>
		/// RMI ID: Stub.BreakUpGuildReq
		/// </summary>
		private static Stub.BreakUpGuildReqDelegate m_BreakUpGuildReqcb;
		/// <summary>
		/// RMI ID: Stub.ChangeGuildLeaderReq
		/// </summary>
		private static Stub.ChangeGuildLeaderReqDelegate m_ChangeGuildLeaderReqcb;
		/// <summary>
		/// RMI ID: Stub.OpenGuildShopReq
		/// </summary>
		private static Stub.OpenGuildShopReqDelegate m_OpenGuildShopReqcb;
		/// <summary>
		/// RMI ID: Stub.RefreshGuildShopReq
		/// </summary>
		private static Stub.RefreshGuildShopReqDelegate m_RefreshGuildShopReqcb;
		/// <summary>
		/// RMI ID: Stub.BuyGuildItemReq
		/// </summary>
		private static Stub.BuyGuildItemReqDelegate m_BuyGuildItemReqcb;
		/// <summary>
		/// RMI ID: Stub.CancelWaitGuildMemberReq
		/// </summary>
		private static Stub.CancelWaitGuildMemberReqDelegate m_CancelWaitGuildMemberReqcb;
		/// <summary>
		/// RMI ID: Stub.ClearTutorialReq
		/// </summary>
		private static Stub.ClearTutorialReqDelegate m_ClearTutorialReqcb;
		/// <summary>
		/// RMI ID: Stub.SendChattingMsgReq
		/// </summary>
		private static Stub.SendChattingMsgReqDelegate m_SendChattingMsgReqcb;
		/// <summary>
		/// RMI ID: Stub.GetGuildMsgReq
		/// </summary>
		private static Stub.GetGuildMsgReqDelegate m_GetGuildMsgReqcb;
		/// <summary>
		/// RMI ID: Stub.GetGoogleIABDevPayloadReq
		/// </summary>
		private static Stub.GetGoogleIABDevPayloadReqDelegate m_GetGoogleIABDevPayloadReqcb;
		/// <summary>
		/// RMI ID: Stub.GoogleIABPurchaseReq
		/// </summary>
		private static Stub.GoogleIABPurchaseReqDelegate m_GoogleIABPurchaseReqcb;
		/// <summary>
		/// RMI ID: Stub.IOSIABPurchaseReq
		/// </summary>
		private static Stub.IOSIABPurchaseReqDelegate m_IOSIABPurchaseReqcb;
		/// <summary>
		/// RMI ID: Stub.UserDeviceIDReq
		/// </summary>
		private static Stub.UserDeviceIDReqDelegate m_UserDeviceIDReqcb;
		/// <summary>
		/// RMI ID: Stub.ChangeGuestToSnsIdReq
		/// </summary>
		private static Stub.ChangeGuestToSnsIdReqDelegate m_ChangeGuestToSnsIdReqcb;
		/// <summary>
		/// RMI ID: Stub.RegisterOGPCouponReq
		/// </summary>
		private static Stub.RegisterOGPCouponReqDelegate m_RegisterOGPCouponReqcb;
		/// <summary>
		/// RMI ID: Stub.RegisterCommonCouponReq
		/// </summary>
		private static Stub.RegisterCommonCouponReqDelegate m_RegisterCommonCouponReqcb;
		/// <summary>
		/// RMI ID: Stub.AlterGameOptionReq
		/// </summary>
		private static Stub.AlterGameOptionReqDelegate m_AlterGameOptionReqcb;
		/// <summary>
		/// RMI ID: Stub.EnterDailyDungeonReq
		/// </summary>
		private static Stub.EnterDailyDungeonReqDelegate m_EnterDailyDungeonReqcb;
		/// <summary>
		/// RMI ID: Stub.LeaveDailyDungeonReq
		/// </summary>
		private static Stub.LeaveDailyDungeonReqDelegate m_LeaveDailyDungeonReqcb;
		/// <summary>
		/// RMI ID: Stub.ResultDailyDungeonReq
		/// </summary>
		private static Stub.ResultDailyDungeonReqDelegate m_ResultDailyDungeonReqcb;
		/// <summary>
		/// RMI ID: Stub.GetPurchaseItemForTWM_Req
		/// </summary>
		private static Stub.GetPurchaseItemForTWM_ReqDelegate m_GetPurchaseItemForTWM_Reqcb;
		/// <summary>
		/// RMI ID: Stub.CheckDamageReq
		/// </summary>
		private static Stub.CheckDamageReqDelegate m_CheckDamageReqcb;
		/// <summary>
		/// RMI ID: Stub.TestStressLoginReq
		/// </summary>
		private static Stub.TestStressLoginReqDelegate m_TestStressLoginReqcb;
	}
}
