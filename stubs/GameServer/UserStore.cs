// Stand-in for the game's servers: the accounts, characters and guilds they keep in memory.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// One character of an account with what it owns itself: worn and carried items, costumes and
	/// learned skills.
	/// </summary>
	public class Character
	{
		public CharacterInfo Info = new CharacterInfo();
		public List<ItemInfo> Items = new List<ItemInfo>();
		public List<ItemInfo> Costumes = new List<ItemInfo>();
		public List<LearnSkillInfo> Skills = new List<LearnSkillInfo>();
	}

	/// <summary>
	/// Everything one player has created or changed, shared by all servers of the process.
	/// </summary>
	public class Account
	{
		public int AccountUID;
		public string SnsId = string.Empty;
		public byte LoginType;
		public string Email = string.Empty;
		public string Password = string.Empty;
		public string NickName = string.Empty;
		public byte ServerNo;
		public DateTime LastConnTime = DateTime.UtcNow;

		// HostID_None while the account is not on that server.
		public HostID GameHostID = HostID.HostID_None;
		public HostID ChatHostID = HostID.HostID_None;
		public HostID BattleHostID = HostID.HostID_None;
		public int ChatChannel = 1;
		public BattleRoom PendingRoom;     // the room the battle server is to put this account in
		public BattleRoom Room;
		public byte PvPType;
		public bool PvPDown;
		public int PvPWin;
		public int PvPLose;
		public int PvPPoint;
		public int PvPStraightWin;
		public int PvPRewardSeason;        // the PvP week after the one whose rewards were taken last
		public int PetPvPAlive;            // pets still up in a pet PvP match: this account's
		public int PetPvPTargetAlive;      // and the opponent deck's
		public int PetPvPStraightWin;
		public int PetPvPPoint;
		public int PetPvPWin;
		public int PetPvPLose;

		public List<Character> Characters = new List<Character>();
		public Character Selected;
		public Wallet Wallet = new Wallet();
		public List<DbPetData> Pets = new List<DbPetData>();
		public List<int> PetBook = new List<int>();       // the table IDs of every pet the account has had
		public byte SelectedDeckNo = 1;
		public List<int>[] PetDecks = new List<int>[] { new List<int>(), new List<int>(), new List<int>() };
		public List<MailInfo> Mails = new List<MailInfo>();
		public List<int> Friends = new List<int>();
		public List<int> FriendRequests = new List<int>();     // requests this account received
		public Dictionary<int, DateTime> FriendPointTimes = new Dictionary<int, DateTime>();     // when this account may send each friend a point again
		public string GuildName = string.Empty;
		public string WaitGuildName = string.Empty;     // the guild this account asked to join
		public long WaitGuildTicks;
		public List<int> GuildShop = new List<int>();     // the guild shop goods offered to this account, until GuildShopRefresh
		public DateTime GuildShopRefresh;
		public int ClearTutorialTID;
		public List<int> MagicBooks = new List<int>();
		public List<int> RaidBooks = new List<int>();
		public List<QuestProgressData> Quests = new List<QuestProgressData>();
		public TowerInfo Tower = new TowerInfo();
		public byte TowerType;
		public DateTime TowerStart;
		public long[] TowerMilliSeconds = new long[4];     // the time of each tower type's best run, as far as its last clear
		public bool TowerRewardReady;      // a finished tower run's reward draw is still to be taken
		public byte DungeonLevel;          // the daily dungeon level entered last
		public Dictionary<int, BookMissionCleared> Missions = new Dictionary<int, BookMissionCleared>();
		public List<AttendanceEventProgress> Attendance = new List<AttendanceEventProgress>();
		public List<string> UsedCoupons = new List<string>();
		public byte OsType;                // the device the game option came from, and its push choice
		public string DeviceID = string.Empty;
		public byte PushReceive = 1;

		public bool IsOnline
		{
			get { return GameHostID != HostID.HostID_None; }
		}

		public Character FindCharacter(int charUID)
		{
			return Characters.Find((Char) => Char.Info.CharUID == charUID);
		}

		/// <summary>
		/// The account as friend, guild and ranking lists show it: its selected character, or its
		/// first one.
		/// </summary>
		public CharacterData ToCharacterData()
		{
			CharacterData data = new CharacterData();
			data.AccountUID = AccountUID;
			data.Nickname = NickName;
			data.Win = (ushort)PvPWin;
			data.Lose = (ushort)PvPLose;
			data.ParticipateCnt = (short)(PvPWin + PvPLose);
			data.LastClearedBookDetailTID = MagicBooks.Count > 0 ? MagicBooks[MagicBooks.Count - 1] : 0;
			data.LastClearedRaidTID = RaidBooks.Count > 0 ? RaidBooks[RaidBooks.Count - 1] : 0;
			Character shown = Selected ?? (Characters.Count > 0 ? Characters[0] : null);
			if (shown != null)
			{
				data.CharUID = shown.Info.CharUID;
				data.Level = shown.Info.Level;
				data.JobClass = shown.Info.Class;
			}
			DbPetData pet = Pets.Find((Pet) => Pet.EquipPos == 1);
			if (pet != null)
			{
				data.PetTID = pet.PetTID;
				data.PetLevel = pet.Level;
			}
			return data;
		}

		public FriendData ToFriendData()
		{
			FriendData data = new FriendData();
			data.CharInfo = ToCharacterData();
			data.IsOnline = IsOnline;
			data.LatelyConnTime = LastConnTime.Ticks;
			return data;
		}
	}

	/// <summary>
	/// The accounts and guilds of all connections, with the counters that hand out unique IDs.
	/// Every member locks the store, since each server dispatches on its own threads.
	/// </summary>
	public class UserStore
	{
		readonly Dictionary<int, Account> m_accounts = new Dictionary<int, Account>();
		readonly Dictionary<string, GuildInfo> m_guilds = new Dictionary<string, GuildInfo>();
		int m_lastUID;

		public int NewUID()
		{
			lock (this)
			{
				return ++m_lastUID;
			}
		}

		public Account Get(int accountUID)
		{
			lock (this)
			{
				Account account;
				m_accounts.TryGetValue(accountUID, out account);
				return account;
			}
		}

		public Account Create()
		{
			lock (this)
			{
				Account account = new Account();
				account.AccountUID = NewUID();
				account.Wallet.accountUID = account.AccountUID;
				m_accounts.Add(account.AccountUID, account);
				return account;
			}
		}

		public Account Find(Predicate<Account> match)
		{
			lock (this)
			{
				foreach (Account account in m_accounts.Values)
				{
					if (match(account))
					{
						return account;
					}
				}
				return null;
			}
		}

		public List<Account> FindAll(Predicate<Account> match)
		{
			lock (this)
			{
				List<Account> found = new List<Account>();
				foreach (Account account in m_accounts.Values)
				{
					if (match(account))
					{
						found.Add(account);
					}
				}
				return found;
			}
		}

		public Account FindByNickName(string nickName)
		{
			return Find((Account) => !string.IsNullOrEmpty(nickName) && Account.NickName == nickName);
		}

		public GuildInfo GetGuild(string guildName)
		{
			lock (this)
			{
				GuildInfo guild;
				m_guilds.TryGetValue(guildName ?? string.Empty, out guild);
				return guild;
			}
		}

		public bool AddGuild(GuildInfo guild)
		{
			lock (this)
			{
				if (m_guilds.ContainsKey(guild.GuildName))
				{
					return false;
				}
				m_guilds.Add(guild.GuildName, guild);
				return true;
			}
		}

		public void RemoveGuild(string guildName)
		{
			lock (this)
			{
				m_guilds.Remove(guildName);
			}
		}

		public List<GuildInfo> FindGuilds(Predicate<GuildInfo> match)
		{
			lock (this)
			{
				List<GuildInfo> found = new List<GuildInfo>(m_guilds.Values);
				return found.FindAll(match);
			}
		}
	}
}
