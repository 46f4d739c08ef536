/*
 * The client's global state: the account and character data, the room, guild, friend and ranking
 * lists the server's replies fill in, the mode of the game being played, and the helpers that
 * derive stats from the tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using Shared;
using KClient;

public class KGlobalData : Singleton<KGlobalData>
{
	#region ENUM : CONSTANT
	/// <summary>
	/// Starts empty; nothing in this class assigns it.
	/// </summary>
	public static string ASSETBUNDLE_URL = string.Empty;
	public static bool isGameQuit = false;
	public static bool IsViewerEditor = false;

	public const int ITEM_SLOT_MAX = 100;
	public const int PET_SLOT_MAX = 50;
	public const int GRADE_MAX = 5;

	public static string PREFAB_PETPATH = "Prefab/Pet/";
	/// <summary>
	/// Index 0 holds an empty string, so entries 1 to 4 are the four character prefab folders and a
	/// lookup with 0 yields no path.
	/// </summary>
	public static string[] BASE_CHAR_PREFAB = { string.Empty, "Prefab/Characters/Warrior/", "Prefab/Characters/Wizard/", "Prefab/Characters/Archer/", "Prefab/Characters/Assassin/" };
	/// <summary>
	/// Both rank arrays have four entries, so valid indexes are 0 to 3; index 0 has no medal sprite
	/// but still has a slot sprite, so ranks without a medal keep a plain box.
	/// </summary>
	public static string[] PVP_RANKING_MEDALNAME = { string.Empty, "Img_G_medal", "Img_S_medal", "Img_B_medal" };
	public static string[] PVP_RANKING_SLOTNAME = { "Box_Rank", "Box_Rank_G", "Box_Rank_S", "Box_Rank_B" };

	public static int PLAYER_AVOIDANCEPRIORITY = 50;
	public static int PET_AVOIDANCEPRIORITY = 60;
	public static int ENEMY_AVOIDANCEPRIORITY = 40;

	public static float BROADCAST_PLAYER_INTERVAL = 0.1f;
	public static float BRDADCAST_PET_INTERVAL = 0.1f;
	public static float BROADCAST_ENEMY_INTERVAL = 0.1f;
	#endregion

	#region ENUM : ACCOUNT
	/// <summary>
	/// Account, wallet, character, item and pet selection all go through this one object; the
	/// character and pet UID properties below read it on every call.
	/// </summary>
	public KUserData MyUserData = new KUserData();
	public KClientConfig clientConfig = new KClientConfig();
	public KChatData ChatData = new KChatData();
	public BookUnlockCondition BookUnlockCondition = new BookUnlockCondition();
	public KPetBookHistory petbook = new KPetBookHistory();
	public KPlayerSaveData playerSaveData = new KPlayerSaveData();

	public List<ServerInfo> LoginServerList = new List<ServerInfo>();
	public ServerInfo SelectedLoginServerInfo;
	public int LastSelectedLoginServerNo;
	public int LastSelectedAccountID;

	/// <summary>
	/// Read from the front server event singleton on each access, so it reflects the login type
	/// selected there.
	/// </summary>
	public bool IsGuestLogin { get { return Net.TemplateServerEvent<Net.FrontServerEvent, FrontS2C.Stub, Net.FrontProxy>.Ins.SelectedSNSLoginType == E_LOGIN_TYPE.Guest; } }

	public int CurrentAgreementVersion;
	public bool UsedAgreeUI;

	/// <summary>
	/// Hours to add to UTC to get the game server's clock; GetGameServerNowTime applies it.
	/// </summary>
	public double GameServerUtcGapTime;
	public int ClearTutorialTID;
	#endregion

	#region ENUM : PLAY
	/// <summary>
	/// With the default NONET, every one of the mode properties below (isSingle to isDailyDungeon)
	/// is false.
	/// </summary>
	public GAMENETMODE gameNetMode = GAMENETMODE.NONET;
	public LANLETEC.HOMESTATE HomeState;
	public bool isTutorial;
	public bool IngamePlaying;
	public bool IsGamePlayWait;
	public bool IsBotMode;
	public bool IsNoBackKey;
	public bool isWaitWaypoint;
	public bool isRePVPBattleStart;

	public int SelectStageTID;
	public int SelectRaidStageTID;
	public int SelectDailyDungeonDay;
	public int SelectDailyDungeonLevel;
	public byte SelectPVPType;
	public byte SelectPVPMemberCount;
	/// <summary>
	/// Tower stage selection starts at stage 1 on the normal tower.
	/// </summary>
	public int selectInfiniteTowerStage = 1;
	public eTowerType selectInfiniteTowerLevel = eTowerType.Normal_Tower;
	public RecInfinityTowerTable recInfinityTowerTable;
	public int lastSelectMagicbookMode;
	public int lastSelectPetBookTID;
	public int lastPVPRoomCaptainCharUID;
	/// <summary>
	/// Set to the UTC time at which this singleton is constructed.
	/// </summary>
	public DateTime ClearPVPTime = DateTime.UtcNow;

	public KStopwatch gameStopwatch = new KStopwatch(KStopwatch.STOPWATCHTYPE.MINUS);
	public KStopwatch gamePlayTime = new KStopwatch(KStopwatch.STOPWATCHTYPE.PLUS);

	public bool isSingle { get { return gameNetMode == GAMENETMODE.MODE_SINGLE; } }
	public bool isParty { get { return gameNetMode == GAMENETMODE.MODE_MULTI; } }
	public bool isPVP { get { return gameNetMode == GAMENETMODE.MODE_PVP; } }
	public bool isPetPVP { get { return gameNetMode == GAMENETMODE.MODE_PETPVP; } }
	public bool isRaid { get { return gameNetMode == GAMENETMODE.MODE_RAID; } }
	public bool isInfinityTower { get { return gameNetMode == GAMENETMODE.MODE_INFINITYTOWER; } }
	public bool isDailyDungeon { get { return gameNetMode == GAMENETMODE.MODE_DAILYDUNGEON; } }

	/// <summary>
	/// No cached value: the UID is read through MyUserData each time, so it follows a replaced
	/// character info.
	/// </summary>
	public int MyCharUID { get { return MyUserData.MyCharInfo.CharDisplayInfo.CharUID; } }
	/// <summary>
	/// 0 when no pet is selected in the main position; MySubPetUID does the same for the sub
	/// position.
	/// </summary>
	public int MyPetUID { get { DbPetData pet = MyUserData.GetSelectPetData(PETPOSITION.MAIN); return pet != null ? pet.PetUID : 0; } }
	public int MySubPetUID { get { DbPetData pet = MyUserData.GetSelectPetData(PETPOSITION.SUB); return pet != null ? pet.PetUID : 0; } }
	/// <summary>
	/// Null when no pet UID is set or the pet manager does not exist yet, so callers must check
	/// before use.
	/// </summary>
	public KPetBase MyPet { get { return MyPetUID > 0 && KSingleton<KPetManager>.IsExist ? KSingleton<KPetManager>.ins.GetPetData(MyPetUID) : null; } }
	public KPetBase MySubPet { get { return MySubPetUID > 0 && KSingleton<KPetManager>.IsExist ? KSingleton<KPetManager>.ins.GetPetData(MySubPetUID) : null; } }
	#endregion

	#region ENUM : ROOM
	public RoomInfo RoomInfo = new RoomInfo();
	/// <summary>
	/// Falls back to HostID_None if RoomInfo has been set to null.
	/// </summary>
	public HostID groupID { get { return RoomInfo != null ? RoomInfo.P2PGroupHostID : HostID.HostID_None; } }
	/// <summary>
	/// Filled by SetRoomPeerData in the order the server lists the peers; entries are marked out,
	/// never removed, while in a room.
	/// </summary>
	public List<KPeerData> HostIDList = new List<KPeerData>();
	public List<DisplayCharInfo> RoomUserList = new List<DisplayCharInfo>();
	public List<DbPetData> RoomPetList = new List<DbPetData>();
	public List<CharacterData> RoomRankList = new List<CharacterData>();
	public List<PassiveSkillInfo> RoomPassiveSkillList = new List<PassiveSkillInfo>();
	public List<BuyDungeonBuff> BuyDungeonBuffList = new List<BuyDungeonBuff>();
	public List<int> LoadingLeaveUserList = new List<int>();

	public List<DbPetData> myPetEntryList = new List<DbPetData>();
	public List<DbPetData> tarPetEntryList = new List<DbPetData>();
	public PetPvPRanking myPetRanking = new PetPvPRanking();
	public PetPvPRanking tarPetRanking = new PetPvPRanking();

	/// <summary>
	/// With no peer list (single play) this client is the host; otherwise the peer at the player
	/// manager's host index is.
	/// </summary>
	public bool isHost
	{
		get
		{
			// An empty peer list or a missing player manager makes this client the host.
			if (HostIDList.Count <= 0 || !KSingleton<KPlayerManager>.IsExist) return true;
			// The manager's GameHostID is compared with this client's own character UID.
			return KSingleton<KPlayerManager>.ins.GameHostID == MyCharUID;
		}
	}

	/// <summary>
	/// Compares the given remote with the local host ID of the battle server session.
	/// </summary>
	public bool IsMe(HostID remote)
	{
		return Net.ServerSessionTemplate<Net.BattleServerSession>.Ins.LocalHostID == remote;
	}

	public bool IsPetPVPMyTeam(int petUID)
	{
		// Only my own entry list is searched, so a pet in neither list counts as not mine.
		return myPetEntryList.Exists(pet => pet.PetUID == petUID);
	}

	public int GetRoomUserCount()
	{
		return RoomUserList.Count;
	}

	public DisplayCharInfo GetRoomUserInfo(int index)
	{
		// No bounds check; an index outside 0 to count minus 1 throws from the list indexer.
		return RoomUserList[index];
	}

	public DisplayCharInfo GetDisplayCharInfoFind(int charUID)
	{
		// Returns the first user whose character UID matches.
		return RoomUserList.Find(user => user.CharDisplayInfo.CharUID == charUID);
	}

	/// <summary>
	/// The given lists are stored by reference, not copied, so RemoveAllRoomUserList later clears
	/// the caller's lists as well.
	/// </summary>
	public void SetRoomUserList(List<DisplayCharInfo> userList, List<PassiveSkillInfo> passiveInfoList)
	{
		RoomUserList = userList;
		RoomPassiveSkillList = passiveInfoList;
	}

	public void AddRoomUser(DisplayCharInfo userInfo)
	{
		RoomUserList.Add(userInfo);
	}

	public void RemoveAllRoomUserList()
	{
		RoomUserList.Clear();
		// Passive skills are cleared with the users because they are looked up by the users'
		// character UIDs.
		RoomPassiveSkillList.Clear();
	}

	public void SetRoomPetList(List<DbPetData> petList)
	{
		// Stored by reference, like the user list.
		RoomPetList = petList;
	}

	/// <summary>
	/// An empty pet slot (null) is not added.
	/// </summary>
	public void AddRoomPet(DbPetData petData)
	{
		if (petData != null) RoomPetList.Add(petData);
	}

	public void RemoveAllRoomPetList()
	{
		RoomPetList.Clear();
	}

	public DbPetData GetRoomPetData(int charUID)
	{
		// Pets are matched by their owner's character UID, giving that owner's first pet.
		return RoomPetList.Find(pet => pet.CharUID == charUID);
	}

	public void SetRoomRankList(List<CharacterData> rankList)
	{
		RoomRankList = rankList;
	}

	public void RemoveRoomRank(int charUID)
	{
		// Every rank entry with this UID is removed, duplicates included.
		RoomRankList.RemoveAll(rank => rank.CharUID == charUID);
	}

	public void SetRoomPeerData(List<int> peerCharUIDList)
	{
		// The old peers are dropped first; each UID then gets one entry in list order, so a
		// repeated UID yields two entries.
		HostIDList.Clear();
		for (int i = 0; i < peerCharUIDList.Count; i++)
		{
			HostIDList.Add(new KPeerData() { charUID = peerCharUIDList[i] });
		}
	}

	/// <summary>
	/// The slot is marked out rather than removed, so the host index of the other peers stays valid.
	/// </summary>
	public void RemoveRoomPeerData(int charUID)
	{
		// An unknown UID leaves the list unchanged.
		KPeerData data = HostIDList.Find(peer => peer.charUID == charUID);
		if (data != null) data.isOut = true;
	}

	public void AddRoomPassiveSkill(int charUID, int skillTID)
	{
		// No duplicate check; the same skill added twice appears twice.
		RoomPassiveSkillList.Add(new PassiveSkillInfo() { CharUID = charUID, SkillTID = skillTID });
	}

	public List<PassiveSkillInfo> GetRoomUserPassiveSkillInfo(int charUID)
	{
		return RoomPassiveSkillList.FindAll(info => info.CharUID == charUID);
	}

	/// <summary>
	/// Fills the active slots (EquipPos 1 to 3) with the user's equipped skills.
	/// </summary>
	public void GetRoomUserActiveSkill(int charUID, ref RecSkillTable[] skillSlotData)
	{
		// Takes every passive entry of the user, then keeps only those with a usable equip
		// position.
		List<PassiveSkillInfo> skillList = GetRoomUserPassiveSkillInfo(charUID);
		for (int i = 0; i < skillList.Count; i++)
		{
			// Valid positions run from 1 to the slot array's length; EquipPos 2 lands in
			// skillSlotData[1], and a later entry with the same position overwrites an earlier
			// one.
			if (skillList[i].EquipPos <= 0 || skillList[i].EquipPos > skillSlotData.Length) continue;

			RecSkillTable skillRec = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillList[i].SkillTID);
			// Slots with no matching skill keep whatever the caller put there.
			if (skillRec != null)
				skillSlotData[skillList[i].EquipPos - 1] = skillRec.Clone();
		}
	}

	public void ClearBuffList()
	{
		BuyDungeonBuffList.Clear();
	}
	#endregion

	#region ENUM : RANKING
	public CharacterData myRanking = new CharacterData();
	public List<CharacterData> rankingList = new List<CharacterData>();
	public List<CharacterData> friendRankingList = new List<CharacterData>();
	public List<PetPvPRanking> petRankingList = new List<PetPvPRanking>();
	public List<PetPvPRanking> friendPetRanking = new List<PetPvPRanking>();

	public void SetPVPRankingList(List<CharacterData> ranking)
	{
		rankingList = ranking;
	}

	public void ApplyFriendRankingList(List<CharacterData> ranking)
	{
		friendRankingList = ranking;
	}
	#endregion

	#region ENUM : FRIEND
	public List<FriendData> FriendList = new List<FriendData>();
	public List<FriendData> RequestFriendList = new List<FriendData>();
	public List<FriendData> RecommendFriendList = new List<FriendData>();
	public List<FriendData> SearchedFriendList = new List<FriendData>();
	public List<int> MyRequestFriendAccountIDList = new List<int>();

	/// <summary>
	/// Friends who are members of my guild.
	/// </summary>
	public List<FriendData> GuildFriendList
	{
		// Each access builds a new list; with no guild it is empty.
		get { return FriendList.FindAll(friend => HasGuildInfo && FindGuildMember(MyGuildInfo, friend.CharInfo.AccountUID) != null); }
	}

	public List<FriendData> NotGuildFriendList
	{
		// The complement of GuildFriendList: with no guild every friend is included.
		get { return FriendList.FindAll(friend => !HasGuildInfo || FindGuildMember(MyGuildInfo, friend.CharInfo.AccountUID) == null); }
	}

	public void SetFriendList(List<FriendData> list) { FriendList = list; }
	public void SetRequestFriendList(List<FriendData> list) { RequestFriendList = list; }
	public void SetRecommendFriendList(List<FriendData> list) { RecommendFriendList = list; }
	public void SetSearchedFriendList(List<FriendData> list) { SearchedFriendList = list; }
	public void SetMyRequestFriendList(List<int> list) { MyRequestFriendAccountIDList = list; }

	public FriendData FindFriend(int accountUID)
	{
		return FriendList.Find(friend => friend.CharInfo.AccountUID == accountUID);
	}

	public FriendData FindRequestFriend(int accountUID)
	{
		return RequestFriendList.Find(friend => friend.CharInfo.AccountUID == accountUID);
	}

	public void RemoveFriend(int accountUID)
	{
		FriendList.RemoveAll(friend => friend.CharInfo.AccountUID == accountUID);
	}

	public void RemoveRequestFriend(int accountUID)
	{
		RequestFriendList.RemoveAll(friend => friend.CharInfo.AccountUID == accountUID);
	}

	public void RemoveRecommendFriend(int accountUID)
	{
		RecommendFriendList.RemoveAll(friend => friend.CharInfo.AccountUID == accountUID);
	}

	public void AddMyRequestFriendList(int accountUID)
	{
		// Guards against duplicates, which also lets the single Remove below clear the UID fully.
		if (!MyRequestFriendAccountIDList.Contains(accountUID)) MyRequestFriendAccountIDList.Add(accountUID);
	}

	public void RemoveMyRequestFriendList(int accountUID)
	{
		MyRequestFriendAccountIDList.Remove(accountUID);
	}

	/// <summary>
	/// Looks in the friend list first, then in my guild; an empty string when neither knows the
	/// account.
	/// </summary>
	public string FindNickNameFromFriendOrGuild(int accountUID)
	{
		FriendData friend = FindFriend(accountUID);
		// A friend's nickname wins over a guild member's for the same account.
		if (friend != null) return friend.CharInfo.Nickname;

		GuildMemberInfo member = FindGuildMember(accountUID);
		if (member != null) return member.Nickname;

		return string.Empty;
	}
	#endregion

	#region ENUM : GUILD
	public GuildInfo MyGuildInfo;
	public GuildInfo LastSelectedGuildInfo;
	public List<GuildInfo> SearchedGuildList = new List<GuildInfo>();
	public List<GuildInfo> GuildRankingList;
	public List<GuildInfo> RecommendGuildList;
	public string GuildJoinRequestedName = string.Empty;
	public DateTime GuildJoinRequestedTime;

	public bool HasGuildInfo { get { return MyGuildInfo != null; } }
	/// <summary>
	/// A join request counts as pending only while the requested guild name is not empty.
	/// </summary>
	public bool HasGuildJoinRequested { get { return !string.IsNullOrEmpty(GuildJoinRequestedName); } }
	/// <summary>
	/// False with no guild; otherwise the leader's account UID must equal mine.
	/// </summary>
	public bool IsGuildLeader { get { return HasGuildInfo && MyGuildInfo.LeaderAccountUID == MyUserData.AccountUID; } }

	public void SetMyGuild(GuildInfo guildInfo) { MyGuildInfo = guildInfo; }
	public void SetSearchedGuild(List<GuildInfo> list) { SearchedGuildList = list; }
	public void SetGuildRankingList(List<GuildInfo> list) { GuildRankingList = list; }
	public void SetRecommendGuildList(List<GuildInfo> list) { RecommendGuildList = list; }

	public bool IsMyGuild(string guildName)
	{
		// False with no guild; the name must match exactly, case included.
		return HasGuildInfo && MyGuildInfo.GuildName == guildName;
	}

	public GuildMemberInfo FindGuildMember(int accountUID)
	{
		return HasGuildInfo ? FindGuildMember(MyGuildInfo, accountUID) : null;
	}

	public GuildMemberInfo FindGuildMember(GuildInfo guildInfo, int accountUID)
	{
		// A null guild gives null instead of throwing.
		if (guildInfo == null) return null;
		return guildInfo.MemberList.Find(member => member.AccountUID == accountUID);
	}

	public void RemoveGuildMember(GuildInfo guildInfo, int accountUID)
	{
		if (guildInfo == null) return;
		// Removes every member entry with the account UID; a null guild does nothing.
		guildInfo.MemberList.RemoveAll(member => member.AccountUID == accountUID);
	}
	#endregion

	#region ENUM : USER DATA
	/// <summary>
	/// A created item joins the costume or equipment list by its table type and a deleted one
	/// leaves it; the held item then takes the stack's values.
	/// </summary>
	public void UpdateItemList(UpdateItemStack updateItemStack)
	{
		DisplayCharInfo charInfo = MyUserData.MyCharInfo;
		if (updateItemStack.ItemWorkingType == (byte)eItemWorkingType.Delete)
		{
			// Removal is called with both flag values, and the method returns before UpdateItem,
			// so a deleted item gets no further update.
			charInfo.RemoveItem(updateItemStack.ItemUID, false);
			charInfo.RemoveItem(updateItemStack.ItemUID, true);
			return;
		}
		// Only creates an entry when the UID is not held yet, so a repeated create message does
		// not add a second copy.
		if (updateItemStack.ItemWorkingType == (byte)eItemWorkingType.Create && charInfo.GetItemInfo(updateItemStack.ItemUID) == null)
		{
			ItemInfo item = new ItemInfo();
			item.AccountUID = MyUserData.AccountUID;
			item.CharUID = MyCharUID;
			item.ItemUID = updateItemStack.ItemUID;
			item.ItemTID = updateItemStack.ItemTableId;
			// Costume type goes to the costume list; any other type, or a TID missing from the
			// table, goes to the equipment list.
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(item.ItemTID);
			(record != null && record.Type == (byte)eItemType.Costume ? charInfo.CostumeItemList : charInfo.EquipItemList).Add(item);
		}
		// Runs for newly created items and for every other working type except delete.
		charInfo.UpdateItem(updateItemStack);
	}

	public void UpdateActivePoint(int activePoint, int bonusActivePoint, long latelyUpdateTick)
	{
		// The int values are cast to short, so values outside the short range wrap in the default
		// unchecked context.
		MyUserData.MyWallet.ActivePoint = (short)activePoint;
		MyUserData.MyWallet.BonusActivePoint = (short)bonusActivePoint;
		MyUserData.MyWallet.LatelyUpdateActivePointTick = latelyUpdateTick;
	}

	public DateTime GetGameServerNowTime()
	{
		// With a gap of 9, 03:00 UTC becomes 12:00 server time.
		return DateTime.UtcNow.AddHours(GameServerUtcGapTime);
	}

	/// <summary>
	/// True while an event of this type is within its period in the event table.
	/// </summary>
	public bool IsEvent(GAMEEVENTTYPE eventType)
	{
		// Today's date string from KUtil is checked against each record's start and end day; any
		// one matching record of the type is enough.
		string now = KUtil.GetNow_YYYYMMDD();
		return SingletonSD<EventMasterTable, int, RecEventMasterTable>.Ins.GetList().Exists(record =>
			record.Type == (byte)eventType && KUtil.IsInPeriod(record.StartDay, record.EndDay, now));
	}

	/// <summary>
	/// Key of this account's local data.
	/// </summary>
	public string GetUserLocalID()
	{
		// The account UID as text keys account-wide local data; GetUserLocalCharacterID does the
		// same per character.
		return MyUserData.AccountUID.ToString();
	}

	public string GetUserLocalCharacterID()
	{
		return MyCharUID.ToString();
	}

	public void SaveAgreement()
	{
		// Save writes the stored version to disk right away.
		PlayerPrefs.SetInt("AgreementVersion", CurrentAgreementVersion);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Zoom and auto mode are kept per game mode; without a saved value the caller's default stays.
	/// </summary>
	public void LoadGameModeOption(GAMENETMODE mode, ref KSmoothFollwCamera.ZOOMSTATE zoomState, ref bool autoMode)
	{
		// Keys are the mode's enum name plus a suffix, such as MODE_PVP_Zoom and MODE_PVP_Auto.
		string key = mode.ToString();
		if (PlayerPrefs.HasKey(key + "_Zoom")) zoomState = (KSmoothFollwCamera.ZOOMSTATE)PlayerPrefs.GetInt(key + "_Zoom");
		// Auto mode is stored as 1 for on and 0 for off.
		if (PlayerPrefs.HasKey(key + "_Auto")) autoMode = PlayerPrefs.GetInt(key + "_Auto") == 1;
	}

	public void SaveGameModeOption(GAMENETMODE mode, KSmoothFollwCamera.ZOOMSTATE zoomState, bool autoMode)
	{
		PlayerPrefs.SetInt(mode.ToString() + "_Zoom", (int)zoomState);
		// SaveAutoMode calls PlayerPrefs.Save, which also writes the zoom value set just above.
		SaveAutoMode(mode, autoMode);
	}

	public void SaveAutoMode(GAMENETMODE mode, bool autoMode)
	{
		PlayerPrefs.SetInt(mode.ToString() + "_Auto", autoMode ? 1 : 0);
		PlayerPrefs.Save();
	}
	#endregion

	#region ENUM : ABILITY
	/// <summary>
	/// Main stat of an item: the first stat the item has, in ITEMOPTIONTYPE order; max when none.
	/// </summary>
	public ITEMOPTIONTYPE GetOptionType(RecItemTable record)
	{
		float[] values = GetItemStats(record);
		// Index 0 is skipped because ITEMOPTIONTYPE starts at HP = 1; zero and negative stats
		// never count as the main stat.
		for (int i = (int)ITEMOPTIONTYPE.HP; i < (int)ITEMOPTIONTYPE.max; i++)
		{
			if (values[i] > 0f) return (ITEMOPTIONTYPE)i;
		}
		return ITEMOPTIONTYPE.max;
	}

	/// <summary>
	/// A stat grows with the item level by the enchant variable, in ten-thousandths a level.
	/// </summary>
	public float GetItemEnchantVariable(int itemLv, float value, uint rare, uint enchantVariable)
	{
		// Value 100 at level 10 with variable 50 gives 100 + 100 * 10 * 50 / 10000 = 105.
		return value + value * itemLv * enchantVariable / 10000f;
	}

	/// <summary>
	/// Name and value text of the item's main stat at the level; both empty when it has none.
	/// </summary>
	public string[] GetItemMainstats(RecItemTable record, byte itemLv, ref ITEMOPTIONTYPE optionType)
	{
		string[] mainStats = new string[] { string.Empty, string.Empty };
		optionType = GetOptionType(record);
		if (optionType == ITEMOPTIONTYPE.max) return mainStats;

		// The rarity is the TID of the enchant variable table; with no row the base stat is shown
		// unscaled.
		RecExItemEnchantVariableTable variable = SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.GetRecord((int)record.Rare);
		float value = GetItemStats(record)[(int)optionType];
		if (variable != null)
			value = GetItemEnchantVariable(itemLv, value, variable.Rare, variable.GetItemEnchantVariable(optionType));

		mainStats[0] = ItemAttributeValue.ITEMOPTRIONTYPE_NAME[(int)optionType];
		// Percent stats are kept in hundredths, so 1250 shows as 12.5%; the others are truncated,
		// so 105.7 shows as 105.
		mainStats[1] = IsPercentOption(optionType) ? string.Format("{0:F1}%", value * 0.01f) : ((int)value).ToString();
		return mainStats;
	}

	/// <summary>
	/// One line for an option: a set option shows its table value, an item option its value at
	/// the item's level. ValueType 1 is a whole number, other types are percent in hundredths.
	/// </summary>
	public string GetItemOptionString(ItemInfo itemInfo, RecItemOptionTable option, bool isSetOption)
	{
		// Set options always show their table value; only item options are scaled by the item's
		// level.
		float value = option.MaxValue;
		if (!isSetOption)
		{
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
			// The variable row is found by the item's rarity and picked for the option's own stat
			// type.
			RecExItemEnchantVariableTable variable = SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.GetRecord((int)record.Rare);
			if (variable != null)
				value = GetItemEnchantVariable(itemInfo.ItemLv, option.MaxValue, variable.Rare, variable.GetItemEnchantVariable((ITEMOPTIONTYPE)option.Type));
		}

		string name = ItemAttributeValue.ITEMOPTRIONTYPE_NAME[option.Type];
		// ValueType 1 prints a whole number; any other type prints hundredths, so 375 becomes
		// 3.75%. Each line ends in a newline so lines can be joined.
		if (option.ValueType == 1)
			return string.Format("{0} +{1}\n", name, (int)value);
		return string.Format("{0} +{1:F2}%\n", name, value * 0.01f);
	}

	/// <summary>
	/// Set bonus that the worn set of this item gives now, indexed by ITEMOPTIONTYPE.
	/// </summary>
	public float[] GetSetItemAbillity(int itemTID)
	{
		// Sized by ITEMOPTIONTYPE.max with index 0 unused; an item outside any set returns all
		// zeros.
		float[] ability = new float[(int)ITEMOPTIONTYPE.max];
		DisplayCharInfo charInfo = MyUserData.MyCharInfo;
		RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
		int setNumber;
		// The set is looked up for the item's own class, and setNumber is then that set's TID.
		if (record == null || !SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.IsHave(record.Class, itemTID, out setNumber))
			return ability;

		int wornCount = 0;
		List<int> equipList = charInfo.GetEquipItemList();
		// The equip list holds item TIDs; each worn TID that belongs to the same set adds one
		// piece.
		for (int i = 0; i < equipList.Count; i++)
		{
			RecItemTable equip = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(equipList[i]);
			int equipSetNumber;
			if (equip != null && SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.IsHave(equip.Class, equipList[i], out equipSetNumber) && equipSetNumber == setNumber)
				wornCount++;
		}

		// Like the worn stats, a set gives nothing below two pieces and the tiers up to the count stack.
		if (wornCount < 2) return ability;
		// Three worn pieces add the groups for counts 1, 2 and 3, each one that exists in the
		// table.
		for (int tier = 1; tier <= wornCount; tier++)
		{
			RecItemOptionGroupTable group = SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>.Ins.GetRecord(setNumber, tier);
			if (group == null) continue;

			// Each group has three option slots; a TID with no option row is skipped.
			int[] options = { group.Option1, group.Option2, group.Option3 };
			for (int j = 0; j < options.Length; j++)
			{
				RecItemOptionTable option = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(options[j]);
				// Set options add their raw MaxValue to the stat named by the option's type, with
				// no level scaling.
				if (option != null) ability[option.Type] += option.MaxValue;
			}
		}
		return ability;
	}

	/// <summary>
	/// Sum of the passive skills' stats, indexed like ITEMOPTIONTYPE.
	/// </summary>
	public float[] GetPassiveSkillValue(List<int> passiveSkillList, CharacterInfo charInfo)
	{
		float[] total = new float[(int)ITEMOPTIONTYPE.max];
		// A null list gives all zeros.
		if (passiveSkillList == null) return total;

		for (int i = 0; i < passiveSkillList.Count; i++)
		{
			float[] passiveAttr = new float[(int)ITEMOPTIONTYPE.max];
			// Each skill fills a fresh array, so values from one skill do not leak into the next;
			// a skill with no passive row adds nothing.
			if (SingletonSD<SkillPassiveTable, int, RecSkillPassiveTable>.Ins.GetRecord(passiveSkillList[i], ref passiveAttr) == null) continue;

			for (int j = 0; j < total.Length; j++) total[j] += passiveAttr[j];
		}
		return total;
	}

	/// <summary>
	/// Level stats plus worn parts plus passive skills.
	/// </summary>
	public KBaseAbility GetBaseAbility(DisplayCharInfo charInfo, List<int> passiveSkillList)
	{
		// The player ability is built here and returned through its base type.
		KPlayerAbillity ability = new KPlayerAbillity();
		// Looked up by class and level; with no row the result holds only the item and passive
		// stats.
		RecPcLevelTable levelTable = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class, charInfo.CharDisplayInfo.Level);

		ItemAttributeValue itemValue = new ItemAttributeValue();
		// The attribute holder is initialised before the worn parts add their stats to it.
		itemValue.Init();
		charInfo.GetPartsStatus(ref itemValue);
		float[] passive = GetPassiveSkillValue(passiveSkillList, charInfo.CharDisplayInfo);

		if (levelTable != null)
		{
			ability.maxHP = levelTable.HP; ability.maxMP = levelTable.MP;
			ability.ap = levelTable.AP; ability.sp = levelTable.SP; ability.dp = levelTable.DP; ability.mr = levelTable.MR;
			ability.cr = levelTable.CR; ability.cd = levelTable.CD;
			ability.hpr = levelTable.HPRegen; ability.mpr = levelTable.MPRegen; ability.sd = levelTable.SD; ability.ct = levelTable.CoolTime;
		}

		// Each stat is level value plus worn parts plus passives for that same ITEMOPTIONTYPE.
		ability.maxHP += AddStat(itemValue, passive, ITEMOPTIONTYPE.HP);
		ability.maxMP += AddStat(itemValue, passive, ITEMOPTIONTYPE.MP);
		ability.ap += AddStat(itemValue, passive, ITEMOPTIONTYPE.AP);
		ability.sp += AddStat(itemValue, passive, ITEMOPTIONTYPE.SP);
		ability.dp += AddStat(itemValue, passive, ITEMOPTIONTYPE.DP);
		ability.mr += AddStat(itemValue, passive, ITEMOPTIONTYPE.MR);
		ability.cr += AddStat(itemValue, passive, ITEMOPTIONTYPE.CR);
		ability.cd += AddStat(itemValue, passive, ITEMOPTIONTYPE.CD);
		ability.hpr += AddStat(itemValue, passive, ITEMOPTIONTYPE.HPR);
		ability.mpr += AddStat(itemValue, passive, ITEMOPTIONTYPE.MPR);
		ability.sd += AddStat(itemValue, passive, ITEMOPTIONTYPE.SD);
		ability.ct += AddStat(itemValue, passive, ITEMOPTIONTYPE.CT);
		// Current HP and MP start full, equal to their maxima.
		ability.hp = ability.maxHP;
		ability.mp = ability.maxMP;
		return ability;
	}

	/// <summary>
	/// Level stats of the pet plus its option (socket) stats.
	/// </summary>
	public void GetPetBaseAbility(ref KPetAbillity stat, DbPetData petData)
	{
		RecPetLevelTable levelTable = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(petData.LevelTID);
		// The pet's option stats are set first and the level stats are added on top.
		ItemAttributeValue optionVal = petData.GetttributeValue();

		// Only HP and the six combat stats are set here; MP, regeneration, SD and cooldown are
		// left as they were.
		stat.maxHP = optionVal.GetValue(ITEMOPTIONTYPE.HP);
		stat.ap = optionVal.GetValue(ITEMOPTIONTYPE.AP);
		stat.sp = optionVal.GetValue(ITEMOPTIONTYPE.SP);
		stat.dp = optionVal.GetValue(ITEMOPTIONTYPE.DP);
		stat.mr = optionVal.GetValue(ITEMOPTIONTYPE.MR);
		stat.cr = optionVal.GetValue(ITEMOPTIONTYPE.CR);
		stat.cd = optionVal.GetValue(ITEMOPTIONTYPE.CD);
		if (levelTable != null)
		{
			stat.maxHP += levelTable.HP;
			stat.ap += levelTable.AP; stat.sp += levelTable.SP; stat.dp += levelTable.DP; stat.mr += levelTable.MR;
			stat.cr += levelTable.CR; stat.cd += levelTable.CD;
		}
		// Current HP starts full.
		stat.hp = stat.maxHP;
	}

	float AddStat(ItemAttributeValue itemValue, float[] passive, ITEMOPTIONTYPE type)
	{
		// Item stat plus passive stat for one type; the passive array must have at least
		// ITEMOPTIONTYPE.max entries.
		return itemValue.GetValue(type) + passive[(int)type];
	}

	bool IsPercentOption(ITEMOPTIONTYPE type)
	{
		// Critical rate, critical damage and cooldown are kept as hundredths of a percent and
		// shown with a % sign.
		return type == ITEMOPTIONTYPE.CR || type == ITEMOPTIONTYPE.CD || type == ITEMOPTIONTYPE.CT;
	}

	float[] GetItemStats(RecItemTable record)
	{
		// Laid out by ITEMOPTIONTYPE so callers can index it by stat; index 0 stays 0.
		float[] values = new float[(int)ITEMOPTIONTYPE.max];
		values[(int)ITEMOPTIONTYPE.HP] = record.HP;
		values[(int)ITEMOPTIONTYPE.MP] = record.MP;
		values[(int)ITEMOPTIONTYPE.AP] = record.AP;
		values[(int)ITEMOPTIONTYPE.SP] = record.SP;
		values[(int)ITEMOPTIONTYPE.DP] = record.DP;
		values[(int)ITEMOPTIONTYPE.MR] = record.MR;
		values[(int)ITEMOPTIONTYPE.CR] = record.CR;
		values[(int)ITEMOPTIONTYPE.CD] = record.CD;
		values[(int)ITEMOPTIONTYPE.HPR] = record.HPRegen;
		values[(int)ITEMOPTIONTYPE.MPR] = record.MPRegen;
		values[(int)ITEMOPTIONTYPE.SD] = record.SD;
		values[(int)ITEMOPTIONTYPE.CT] = record.CoolTime;
		return values;
	}
	#endregion
}
