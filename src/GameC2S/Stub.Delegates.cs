/*
 * Declares, inside the partial Stub class that derives from the ProudNet RmiStub, one delegate
 * type for each client-to-server request this stub can receive. Every delegate takes the same
 * first two parameters: the HostID of the peer that sent the message and the RmiContext that came
 * with it. After those come that message's own arguments, which are plain values such as int,
 * byte, bool, float and string, HostID values, lists of ints, or types from the Shared namespace.
 * Each delegate returns bool. The GetRmiIDList override ties this class to the message ID set held
 * in Common, so the set of requests the stub answers to is defined in one place.
 */
using Nettention.Proud;

namespace GameC2S
{
	public partial class Stub : RmiStub
	{
/// <summary>
/// The RmiStub base class reads this list to decide which incoming message IDs belong to this stub.
/// The override returns Common.RmiIDList directly rather than building its own array, so the IDs
/// this stub accepts are whatever Common holds when the property is read. Adding a delegate in this
/// file does not add its message ID to that list.
/// </summary>
public override RmiID[] GetRmiIDList { get{ return Common.RmiIDList; } }


		// AcceptFriendReq
public delegate bool AcceptFriendReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// AllConsentGuildMemberReq
public delegate bool AllConsentGuildMemberReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> accountUIDList);

		// AllDetachMailItemReq
public delegate bool AllDetachMailItemReqDelegate(HostID remote, RmiContext rmiContext, byte mailType);

		// AllRejectJoinGuildMemberReq
public delegate bool AllRejectJoinGuildMemberReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> accountUIDList);

		// AlterGameOptionReq
public delegate bool AlterGameOptionReqDelegate(HostID remote, RmiContext rmiContext, byte osType, string deviceID, byte pushReceive);

		// BreakUpGuildReq
public delegate bool BreakUpGuildReqDelegate(HostID remote, RmiContext rmiContext);

		// BuildUpItemReq
public delegate bool BuildUpItemReqDelegate(HostID remote, RmiContext rmiContext, int itemUID, System.Collections.Generic.List<int> materialItems);

		// BuyGuildItemReq
public delegate bool BuyGuildItemReqDelegate(HostID remote, RmiContext rmiContext, int shopTID, byte category);

		// BuyItemReq
public delegate bool BuyItemReqDelegate(HostID remote, RmiContext rmiContext, int tableId);

		// BuyShopItemReq
public delegate bool BuyShopItemReqDelegate(HostID remote, RmiContext rmiContext, int selectTID);

		// BuyStageBuffShopGoodsReq
public delegate bool BuyStageBuffShopGoodsReqDelegate(HostID remote, RmiContext rmiContext, int bookTID, int GoodsType, int GoodsTID);

		// CancelWaitGuildMemberReq
public delegate bool CancelWaitGuildMemberReqDelegate(HostID remote, RmiContext rmiContext);

		// ChangeChannelReq
public delegate bool ChangeChannelReqDelegate(HostID remote, RmiContext rmiContext, byte channelIndex);

		// ChangeEmblemReq
public delegate bool ChangeEmblemReqDelegate(HostID remote, RmiContext rmiContext, int emblemIndex);

		// ChangeGuestToSnsIdReq
public delegate bool ChangeGuestToSnsIdReqDelegate(HostID remote, RmiContext rmiContext, string snsId, byte loginType);

		// ChangeGuildLeaderReq
public delegate bool ChangeGuildLeaderReqDelegate(HostID remote, RmiContext rmiContext, int tarAccountUID);

		// ChangeStateSelectCharReq
public delegate bool ChangeStateSelectCharReqDelegate(HostID remote, RmiContext rmiContext);

		// ChangeStateStoryBookReq
public delegate bool ChangeStateStoryBookReqDelegate(HostID remote, RmiContext rmiContext, byte roomType);

		// CheatReq
public delegate bool CheatReqDelegate(HostID remote, RmiContext rmiContext, string command);

		// CheckDamageReq
public delegate bool CheckDamageReqDelegate(HostID remote, RmiContext rmiContext, byte attackSystemType, int skillTID, float finalDamage, int attackerType, int attackerUID, bool isCritical);

		// CheckGuildNameReq
public delegate bool CheckGuildNameReqDelegate(HostID remote, RmiContext rmiContext, string guildName);

		// CheckSameEmailReq
public delegate bool CheckSameEmailReqDelegate(HostID remote, RmiContext rmiContext, string email);

		// CheckSameNickNameReq
public delegate bool CheckSameNickNameReqDelegate(HostID remote, RmiContext rmiContext, string nickName);

		// ClearInfiniteTowerStageReq
public delegate bool ClearInfiniteTowerStageReqDelegate(HostID remote, RmiContext rmiContext, int stage, int gainScore);

		// ClearTutorialReq
public delegate bool ClearTutorialReqDelegate(HostID remote, RmiContext rmiContext, int tutorialTID);

		// CombinePetItemReq
public delegate bool CombinePetItemReqDelegate(HostID remote, RmiContext rmiContext, int petItemCombineTID);

		// CompleteAllMissionReq
public delegate bool CompleteAllMissionReqDelegate(HostID remote, RmiContext rmiContext, int bookDetailTID);

		// ConsentGuildMemberReq
public delegate bool ConsentGuildMemberReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// CreateAccountIdReq
public delegate bool CreateAccountIdReqDelegate(HostID remote, RmiContext rmiContext, string email, string pwd, string nickName);

		// CreateCharacterReq
public delegate bool CreateCharacterReqDelegate(HostID remote, RmiContext rmiContext, int accountUID, byte jobClass);

		// CreateGuildReq
public delegate bool CreateGuildReqDelegate(HostID remote, RmiContext rmiContext, string guildName, int emblemIndex);

		// CreateNickNameReq
public delegate bool CreateNickNameReqDelegate(HostID remote, RmiContext rmiContext, string nickName, int accountUID);

		// CreatePetByCollectionReq
public delegate bool CreatePetByCollectionReqDelegate(HostID remote, RmiContext rmiContext, int petCreateTableTID);

		// CreatePetByRubyReq
public delegate bool CreatePetByRubyReqDelegate(HostID remote, RmiContext rmiContext, int petTID);

		// CreateRaidReq
public delegate bool CreateRaidReqDelegate(HostID remote, RmiContext rmiContext, int bookTID, int sbsRemoteID);

		// CreateRoomReq
public delegate bool CreateRoomReqDelegate(HostID remote, RmiContext rmiContext, int bookTID, bool isParty, int sbsRemoteID);

		// CreateSNSAccountIdReq
public delegate bool CreateSNSAccountIdReqDelegate(HostID remote, RmiContext rmiContext, string snsId, byte loginType);

		// DeleteFriendReq
public delegate bool DeleteFriendReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// DeleteMailReq
public delegate bool DeleteMailReqDelegate(HostID remote, RmiContext rmiContext, int mailUID);

		// DetachMailItemReq
public delegate bool DetachMailItemReqDelegate(HostID remote, RmiContext rmiContext, int mailUID);

		// EntarInfiniteTowerReq
public delegate bool EntarInfiniteTowerReqDelegate(HostID remote, RmiContext rmiContext, int stage, byte towerType);

		// EnterDailyDungeonReq
public delegate bool EnterDailyDungeonReqDelegate(HostID remote, RmiContext rmiContext, byte difficult, bool isUesRuby);

		// EquipCostumeItemReq
public delegate bool EquipCostumeItemReqDelegate(HostID remote, RmiContext rmiContext, int equipItemUID, byte equipPos);

		// EquipItemReq
public delegate bool EquipItemReqDelegate(HostID remote, RmiContext rmiContext, int equtiItemUID, byte equipPos);

		// EquipSkillReq
public delegate bool EquipSkillReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> skillTIDList);

		// ExtractJemStoneReq
public delegate bool ExtractJemStoneReqDelegate(HostID remote, RmiContext rmiContext, int srcItemUID, byte socket);

		// ExtractJemStoneToPetReq
public delegate bool ExtractJemStoneToPetReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID, byte socket);

		// FinishMissionReq
public delegate bool FinishMissionReqDelegate(HostID remote, RmiContext rmiContext, int missionTID);

		// FinishQuestReq
public delegate bool FinishQuestReqDelegate(HostID remote, RmiContext rmiContext, int questTID);

		// FriendListReq
public delegate bool FriendListReqDelegate(HostID remote, RmiContext rmiContext);

		// GameOverInfiniteTowerReq
public delegate bool GameOverInfiniteTowerReqDelegate(HostID remote, RmiContext rmiContext);

		// GetCharacterListReq
public delegate bool GetCharacterListReqDelegate(HostID remote, RmiContext rmiContext);

		// GetFriendPetRankingReq
public delegate bool GetFriendPetRankingReqDelegate(HostID remote, RmiContext rmiContext);

		// GetGoogleIABDevPayloadReq
public delegate bool GetGoogleIABDevPayloadReqDelegate(HostID remote, RmiContext rmiContext, int friendAccountUID);

		// GetGuildInfoReq
public delegate bool GetGuildInfoReqDelegate(HostID remote, RmiContext rmiContext);

		// GetGuildMsgReq
public delegate bool GetGuildMsgReqDelegate(HostID remote, RmiContext rmiContext);

		// GetInfiniteRankingReq
public delegate bool GetInfiniteRankingReqDelegate(HostID remote, RmiContext rmiContext);

		// GetMyInfiniteRankingReq
public delegate bool GetMyInfiniteRankingReqDelegate(HostID remote, RmiContext rmiContext);

		// GetPetPvPFiftyRankingReq
public delegate bool GetPetPvPFiftyRankingReqDelegate(HostID remote, RmiContext rmiContext);

		// GetPurchaseItemForTWM_Req
public delegate bool GetPurchaseItemForTWM_ReqDelegate(HostID remote, RmiContext rmiContext);

		// GetPvPRankingReq
public delegate bool GetPvPRankingReqDelegate(HostID remote, RmiContext rmiContext);

		// GetPvPRewardReq
public delegate bool GetPvPRewardReqDelegate(HostID remote, RmiContext rmiContext);

		// GetRecommendGuildListReq
public delegate bool GetRecommendGuildListReqDelegate(HostID remote, RmiContext rmiContext);

		// GetTowerRewardReq
public delegate bool GetTowerRewardReqDelegate(HostID remote, RmiContext rmiContext);

		// GoogleIABPurchaseReq
public delegate bool GoogleIABPurchaseReqDelegate(HostID remote, RmiContext rmiContext, string inAppPurchaseData, string inappDataSignature);

		// IOSIABPurchaseReq
public delegate bool IOSIABPurchaseReqDelegate(HostID remote, RmiContext rmiContext, string receiptData);

		// InsertJemOnSocketReq
public delegate bool InsertJemOnSocketReqDelegate(HostID remote, RmiContext rmiContext, int srcItemUID, int itemJemUID, byte socket);

		// InsertJemOnSocketToPetReq
public delegate bool InsertJemOnSocketToPetReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID, int itemJemUID, byte socket);

		// InviteRoomFriendOrGuildReq
public delegate bool InviteRoomFriendOrGuildReqDelegate(HostID remote, RmiContext rmiContext, int trgAccountUID, bool isFriend);

		// ItemComposeReq
public delegate bool ItemComposeReqDelegate(HostID remote, RmiContext rmiContext, int itemUID_1, int itemUID_2);

		// JemStoneComposeReq
public delegate bool JemStoneComposeReqDelegate(HostID remote, RmiContext rmiContext, int itemUID);

		// JoinGuildMemberReq
public delegate bool JoinGuildMemberReqDelegate(HostID remote, RmiContext rmiContext, string guildName);

		// JoinRoomFriendRes
public delegate bool JoinRoomFriendResDelegate(HostID remote, RmiContext rmiContext, int reqAccountUID, int Reply, string sbsChannel, int reason);

		// JoinedItemReq
public delegate bool JoinedItemReqDelegate(HostID remote, RmiContext rmiContext, int itemUID1, int itemUID2);

		// KickOutGuildMemberReq
public delegate bool KickOutGuildMemberReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// LearnSkillReq
public delegate bool LearnSkillReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> skillTIDList);

		// LeaveDailyDungeonReq
public delegate bool LeaveDailyDungeonReqDelegate(HostID remote, RmiContext rmiContext);

		// LeaveGuildReq
public delegate bool LeaveGuildReqDelegate(HostID remote, RmiContext rmiContext);

		// LeaveInfiniteTowerReq
public delegate bool LeaveInfiniteTowerReqDelegate(HostID remote, RmiContext rmiContext);

		// LeavePetPvPReq
public delegate bool LeavePetPvPReqDelegate(HostID remote, RmiContext rmiContext);

		// LoadMailReq
public delegate bool LoadMailReqDelegate(HostID remote, RmiContext rmiContext);

		// NewCreateNickNameReq
public delegate bool NewCreateNickNameReqDelegate(HostID remote, RmiContext rmiContext, string nickname, int accountUID);

		// NewUserLoginReq
public delegate bool NewUserLoginReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// NotifyAlivePetHpReq
public delegate bool NotifyAlivePetHpReqDelegate(HostID remote, RmiContext rmiContext, int playerPetTotal_HP, int tarPetTotal_HP);

		// NotifyHitPetReq
public delegate bool NotifyHitPetReqDelegate(HostID remote, RmiContext rmiContext, int petUID, int damage);

		// NotifyKeepAlive
public delegate bool NotifyKeepAliveDelegate(HostID remote, RmiContext rmiContext);

		// NotifyKillPetReq
public delegate bool NotifyKillPetReqDelegate(HostID remote, RmiContext rmiContext, int tarPetUID, bool isMyPet);

		// OpenGuildShopReq
public delegate bool OpenGuildShopReqDelegate(HostID remote, RmiContext rmiContext);

		// OutStoryBookServerReq
public delegate bool OutStoryBookServerReqDelegate(HostID remote, RmiContext rmiContext, Nettention.Proud.HostID sbsHostID);

		// PetCompositeReq
public delegate bool PetCompositeReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID_1, int srcPetUID_2);

		// PetTogetherReq
public delegate bool PetTogetherReqDelegate(HostID remote, RmiContext rmiContext, int togetherPetUID, byte equipPos);

		// PresentShopItemReq
public delegate bool PresentShopItemReqDelegate(HostID remote, RmiContext rmiContext, int selectTID, int friendAccountUID);

		// ProgressMissionReq
public delegate bool ProgressMissionReqDelegate(HostID remote, RmiContext rmiContext, int missionTID, int targetUID);

		// ProgressQuestReq
public delegate bool ProgressQuestReqDelegate(HostID remote, RmiContext rmiContext, int questTID, int aimTID, int targetUID);

		// ProgressQuest_MultiAndReq
public delegate bool ProgressQuest_MultiAndReqDelegate(HostID remote, RmiContext rmiContext, int questTID, System.Collections.Generic.List<Shared.QuestAim> questAimList);

		// PvPInviteFriendOrGuildReq
public delegate bool PvPInviteFriendOrGuildReqDelegate(HostID remote, RmiContext rmiContext, Nettention.Proud.HostID roomGroupId, int friendAccountUID, bool isFriend);

		// ReadMailAllReq
public delegate bool ReadMailAllReqDelegate(HostID remote, RmiContext rmiContext);

		// RefreshGuildShopReq
public delegate bool RefreshGuildShopReqDelegate(HostID remote, RmiContext rmiContext);

		// RegisterCommonCouponReq
public delegate bool RegisterCommonCouponReqDelegate(HostID remote, RmiContext rmiContext, string coupon);

		// RegisterOGPCouponReq
public delegate bool RegisterOGPCouponReqDelegate(HostID remote, RmiContext rmiContext, string deviceID, string rewardKey);

		// RejectRequestedFriendReq
public delegate bool RejectRequestedFriendReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// RequestFriendReq
public delegate bool RequestFriendReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// RequestPvPInviteRes
public delegate bool RequestPvPInviteResDelegate(HostID remote, RmiContext rmiContext, Nettention.Proud.HostID roomGroupId, bool isInvite, int invitorAccountUID, string invitorChannel, string playPvPChannel, int reason);

		// ResetBookDataForRoomReq
public delegate bool ResetBookDataForRoomReqDelegate(HostID remote, RmiContext rmiContext, int bookTID);

		// ResetSkillReq
public delegate bool ResetSkillReqDelegate(HostID remote, RmiContext rmiContext);

		// RestartPetPvPReq
public delegate bool RestartPetPvPReqDelegate(HostID remote, RmiContext rmiContext);

		// RestartPvPReq
public delegate bool RestartPvPReqDelegate(HostID remote, RmiContext rmiContext);

		// ResultDailyDungeonReq
public delegate bool ResultDailyDungeonReqDelegate(HostID remote, RmiContext rmiContext, bool isSuccess);

		// ReturnPetToStoryReq
public delegate bool ReturnPetToStoryReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> srcPetUIDList);

		// SearchFriendReq
public delegate bool SearchFriendReqDelegate(HostID remote, RmiContext rmiContext, string nickName);

		// SearchGuildReq
public delegate bool SearchGuildReqDelegate(HostID remote, RmiContext rmiContext, string guildName);

		// SelectCharReq
public delegate bool SelectCharReqDelegate(HostID remote, RmiContext rmiContext, int charUID);

		// SelectPageRewardReq
public delegate bool SelectPageRewardReqDelegate(HostID remote, RmiContext rmiContext);

		// SellItemReq
public delegate bool SellItemReqDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<Shared.SellItemInfo> sellItemList);

		// SendChattingMsgReq
public delegate bool SendChattingMsgReqDelegate(HostID remote, RmiContext rmiContext, Shared.ChattingMsg msg);

		// SendFriendShipPointReq
public delegate bool SendFriendShipPointReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// SendMailReq
public delegate bool SendMailReqDelegate(HostID remote, RmiContext rmiContext, int recvAccountID, string comment);

		// SetPetPvPDeckReq
public delegate bool SetPetPvPDeckReqDelegate(HostID remote, RmiContext rmiContext, byte deckNo, System.Collections.Generic.List<int> petUIDLIst);

		// StartAutoMatchingReq
public delegate bool StartAutoMatchingReqDelegate(HostID remote, RmiContext rmiContext, int roomID, int remainderCount);

		// StartPetPvPMatchingReq
public delegate bool StartPetPvPMatchingReqDelegate(HostID remote, RmiContext rmiContext);

		// StartPvPReq
public delegate bool StartPvPReqDelegate(HostID remote, RmiContext rmiContext, byte pvpType);

		// StoryBookQuickJoinReq
public delegate bool StoryBookQuickJoinReqDelegate(HostID remote, RmiContext rmiContext, int bookDetailTID, byte roomType, int sbsRemoteID);

		// StrengthenPetReq
public delegate bool StrengthenPetReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID);

		// TakeOffEquipitemReq
public delegate bool TakeOffEquipitemReqDelegate(HostID remote, RmiContext rmiContext, int itemUID, bool isCostume);

		// TakeOffSubPetReq
public delegate bool TakeOffSubPetReqDelegate(HostID remote, RmiContext rmiContext);

		// TestConsumeTicketReq
public delegate bool TestConsumeTicketReqDelegate(HostID remote, RmiContext rmiContext);

		// TestStressLoginReq
public delegate bool TestStressLoginReqDelegate(HostID remote, RmiContext rmiContext, string snsId, byte loginType);

		// TryReconnectReq
public delegate bool TryReconnectReqDelegate(HostID remote, RmiContext rmiContext, int accountUID);

		// UpgradePetReq
public delegate bool UpgradePetReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID);

		// UseItemReq
public delegate bool UseItemReqDelegate(HostID remote, RmiContext rmiContext, int itemUID, byte useCount);

		// UsePetItemReq
public delegate bool UsePetItemReqDelegate(HostID remote, RmiContext rmiContext, int srcPetUID, System.Collections.Generic.List<Shared.CommodityItem> comsumeItems);

		// UserDeviceIDReq
public delegate bool UserDeviceIDReqDelegate(HostID remote, RmiContext rmiContext, string deviceID, byte osType, byte onOff);

		// UserLoginReq
public delegate bool UserLoginReqDelegate(HostID remote, RmiContext rmiContext, string email, string pwd);

		// UserSNSLoginReq
public delegate bool UserSNSLoginReqDelegate(HostID remote, RmiContext rmiContext, string snsId, byte loginType);

		// WriteGuildNotifyReq
public delegate bool WriteGuildNotifyReqDelegate(HostID remote, RmiContext rmiContext, string guildNotifyMsg);
	}
}
