// Stand-in for the game's servers: the battle server, which gathers the players of one room in a P2P group so their ClientC2C messages are relayed.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// A story-book, raid or PvP room. Its number is the HostID of its P2P group, which the client
	/// also uses as the room ID.
	/// </summary>
	public partial class BattleRoom
	{
		public const int MaxStoryMembers = 3;

		public HostID Group;
		public byte RoomType;
		public int BookTID;
		public bool IsParty;
		public byte PvPType;
		public Account Captain;
		public List<Account> Members = new List<Account>();
		public List<Account> Loaded = new List<Account>();
		public List<int> Kills = new List<int>();      // the NPC table IDs killed in this play
		public List<BuyDungeonBuff> Buffs = new List<BuyDungeonBuff>();     // the stage buffs bought for the next play
		public bool Started;

		public int RoomID
		{
			get { return (int)Group; }
		}
	}

	public partial class BattleServer
	{
		static readonly RmiContext Reliable = RmiContext.ReliableSend;
		// the client's reconnect: ten tries three seconds apart
		const int ReconnectWaitMilliseconds = 30000;

		readonly GameServerHost m_host;
		readonly PvPC2S.Stub m_stub = new PvPC2S.Stub();
		readonly PvPS2C.Proxy m_proxy = new PvPS2C.Proxy();
		readonly Dictionary<HostID, Account> m_members = new Dictionary<HostID, Account>();
		readonly Dictionary<int, BattleRoom> m_rooms = new Dictionary<int, BattleRoom>();

		public NetServer Server { get; private set; }

		public BattleServer(GameServerHost host)
		{
			m_host = host;
			Server = new NetServer();
			Server.AttachStub(m_stub);
			Server.AttachProxy(m_proxy);
			Server.ClientLeaveHandler = (NetClientInfo Info, ErrorInfo Error) =>
			{
				Account account;
				if (m_members.TryGetValue(Info.hostID, out account))
				{
					BattleRoom room = account.Room;
					if (room != null && room.Started && room.Members.Count == 1)
					{
						// a stage played alone waits out the client's tries to come back with ReconnectStoryBookReq
						Task.Delay(ReconnectWaitMilliseconds).ContinueWith((Task) =>
						{
							if (account.Room == room && account.BattleHostID == HostID.HostID_None)
							{
								Leave(account, false);
							}
						});
					}
					else
					{
						Leave(account, false);
					}
					m_members.Remove(Info.hostID);
					account.BattleHostID = HostID.HostID_None;
				}
			};

			m_stub.NotifyKeepAlive = (HostID remote, RmiContext rmiContext) => true;
			m_stub.EnterStoryBookServerReq = (HostID remote, RmiContext rmiContext, int charUID) => EnterRoom(remote, charUID, false);
			m_stub.GoStoryBookServerReq = (HostID remote, RmiContext rmiContext, int charUID) => EnterRoom(remote, charUID, true);
			m_stub.ReconnectStoryBookReq = ReconnectStoryBookReq;
			m_stub.RoomStartCountReq = RoomStartCountReq;
			m_stub.StartStoryBookReq = StartStoryBookReq;
			m_stub.LoadingDoneReq = LoadingDoneReq;
			m_stub.KillMonsterReq = KillMonsterReq;
			m_stub.ResurrectionReq = ResurrectionReq;
			m_stub.EndStoryReq = EndStoryReq;
			m_stub.GiveupStoryReq = GiveupStoryReq;
			m_stub.LeaveStoryBookReq = LeaveStoryBookReq;
			m_stub.OpenMyRoomSlotQuickJoinReq = OpenMyRoomSlotQuickJoinReq;
			m_stub.InviteRoomFriendOrGuildReq = InviteRoomFriendOrGuildReq;

			m_stub.StartMatchingReq = StartMatchingReq;
			m_stub.ReadyDoneReq = ReadyDoneReq;
			m_stub.KillOtherPlayerReq = KillOtherPlayerReq;
			m_stub.InviteReserveSlotReq = InviteReserveSlotReq;
			m_stub.LeaveRoomReq = (HostID remote, RmiContext rmiContext) => LeaveRoom(remote);
			m_stub.ReturnToLobbyReq = (HostID remote, RmiContext rmiContext) => LeaveRoom(remote);
		}

#region # Rooms
		/// <summary>
		/// Opens a room for its captain, who enters it with EnterStoryBookServerReq. Called from
		/// the game server's threads, hence the lock on the room list.
		/// </summary>
		public BattleRoom CreateRoom(Account captain, byte roomType, int bookTID, bool isParty)
		{
			BattleRoom room = new BattleRoom();
			room.Group = Server.CreateP2PGroup(new HostID[0], new ByteArray());
			room.RoomType = roomType;
			room.BookTID = bookTID;
			room.IsParty = isParty;
			room.Captain = captain;
			lock (m_rooms)
			{
				m_rooms.Add(room.RoomID, room);
			}
			captain.PendingRoom = room;
			return room;
		}

		public BattleRoom FindRoom(int roomID)
		{
			lock (m_rooms)
			{
				BattleRoom room;
				m_rooms.TryGetValue(roomID, out room);
				return room;
			}
		}

		HostID[] Hosts(BattleRoom room)
		{
			List<HostID> hosts = new List<HostID>();
			foreach (Account member in room.Members)
			{
				hosts.Add(member.BattleHostID);
			}
			return hosts.ToArray();
		}

		// The account whose selected character has that UID; the connection plays it.
		Account Join(HostID remote, int charUID)
		{
			Account account = m_host.Users.Find((Account) => Account.Selected != null && Account.Selected.Info.CharUID == charUID);
			if (account != null)
			{
				account.BattleHostID = remote;
				m_members[remote] = account;
			}
			return account;
		}

		Account Member(HostID remote)
		{
			Account account;
			m_members.TryGetValue(remote, out account);
			return account;
		}

		BattleRoom RoomOf(HostID remote)
		{
			Account account = Member(remote);
			return account != null ? account.Room : null;
		}

		RoomInfo Info(BattleRoom room)
		{
			RoomInfo info = new RoomInfo();
			info.P2PGroupHostID = room.Group;
			info.CaptainAccountUID = room.Captain.AccountUID;
			info.CaptainNickName = room.Captain.NickName;
			info.bookDetailTID = room.BookTID;
			info.roomType = room.RoomType;
			info.RoomSlotArray = Slots(room).RoomSlotArray;
			return info;
		}

		// The members as the room screens and the game scene show them: characters, worn pets,
		// skills and the stage buffs they bought.
		public void SendRoomInfo(BattleRoom room)
		{
			List<DisplayCharInfo> displays = new List<DisplayCharInfo>();
			List<DbPetData> pets = new List<DbPetData>();
			List<PassiveSkillInfo> passives = new List<PassiveSkillInfo>();
			List<ActiveSkillInfo> actives = new List<ActiveSkillInfo>();
			Collect(room, displays, pets, passives, actives);
			m_proxy.SendRoomInfoNotify(Hosts(room), Reliable, Info(room), displays, pets, passives, actives, room.Buffs);
		}

		void Collect(BattleRoom room, List<DisplayCharInfo> displays, List<DbPetData> pets, List<PassiveSkillInfo> passives, List<ActiveSkillInfo> actives)
		{
			for (int i = 0; i < room.Members.Count; i++)
			{
				Account member = room.Members[i];
				DisplayCharInfo display = GameServer.Display(member, member.Selected);
				display.PvPSlot = room.PvPType > 0 ? room.PvPSlots[member] : i + 1;
				display.PvPTeam = room.PvPType > 0 ? (int)(display.PvPSlot % 2 == 1 ? ePvPTeam.TeamBlue : ePvPTeam.TeamRed) : (int)ePvPTeam.None;
				displays.Add(display);
				pets.AddRange(member.Pets.FindAll((Pet) => Pet.EquipPos != 0));
				foreach (LearnSkillInfo skill in member.Selected.Skills)
				{
					ActiveSkillInfo active = new ActiveSkillInfo();
					active.CharUID = member.Selected.Info.CharUID;
					active.SkillTID = skill.SkillTID;
					active.EquipPos = skill.EquipPos;
					actives.Add(active);
				}
			}
		}

#endregion

#region # Story book and raid
		// The captain enters the room it created; an invited or quick-joining player (go) the
		// room the game server sent it to.
		bool EnterRoom(HostID remote, int charUID, bool go)
		{
			Account account = Join(remote, charUID);
			BattleRoom room = account != null ? account.PendingRoom : null;
			int result = (int)(account == null ? ErrorCode.NotExistsCharInDB : Enter(account, room));
			byte roomType = room != null ? room.RoomType : (byte)0;
			if (go)
			{
				m_proxy.GoStoryBookServerRet(remote, Reliable, result, roomType);
			}
			else
			{
				m_proxy.EnterStoryBookServerRet(remote, Reliable, result, roomType);
			}
			if (result == (int)ErrorCode.Success)
			{
				SendRoomInfo(room);
			}
			if (go && account != null)
			{
				m_host.Game.JoinRoomResult(account, (ErrorCode)result);
			}
			return true;
		}

		bool ReconnectStoryBookReq(HostID remote, RmiContext rmiContext, int charUID)
		{
			Account account = Join(remote, charUID);
			BattleRoom room = account != null ? account.Room : null;
			ErrorCode result = account == null ? ErrorCode.NotExistsCharInDB : Enter(account, room);
			m_proxy.ReconnectStoryBookRet(remote, Reliable, (int)result);
			return true;
		}

		bool RoomStartCountReq(HostID remote, RmiContext rmiContext, int roomID)
		{
			BattleRoom room = RoomOf(remote);
			ErrorCode result = room == null || room.RoomID != roomID ? ErrorCode.NotExistsRoom
				: room.Captain != Member(remote) ? ErrorCode.NotRoomCaptain : ErrorCode.Success;
			m_proxy.RoomStartCountRet(remote, Reliable, (int)result, roomID);
			if (result == ErrorCode.Success)
			{
				m_proxy.RoomStartCountNotify(Hosts(room), Reliable);
			}
			return true;
		}

		/// <summary>
		/// Starts the room's play once each member has the stage's stamina, which is spent then.
		/// </summary>
		bool StartStoryBookReq(HostID remote, RmiContext rmiContext, int roomID)
		{
			BattleRoom room = RoomOf(remote);
			ErrorCode result = room == null || room.RoomID != roomID ? ErrorCode.NotExistsRoom
				: room.Captain != Member(remote) ? ErrorCode.NotRoomCaptain
				: room.Members.Exists((Member) => !m_host.Game.HasActivePoint(Member, NeedActivity(room))) ? ErrorCode.NotEnoughAP : ErrorCode.Success;
			m_proxy.StartStoryBookRet(remote, Reliable, (int)result);
			if (result == ErrorCode.Success)
			{
				room.Members.ForEach((Member) => m_host.Game.SpendActivePoint(Member, NeedActivity(room)));
				room.Started = true;
				room.Kills.Clear();
				room.Loaded.Clear();
				m_proxy.StartStoryNotify(Hosts(room), Reliable, roomID);
				List<int> peers = new List<int>();
				room.Members.ForEach((Member) => peers.Add(Member.Selected.Info.CharUID));
				m_proxy.PartyPeerRankNotify(Hosts(room), Reliable, roomID, peers);
			}
			return true;
		}

		// Marks the member's game scene loaded; true once every member of its room has.
		bool AllLoaded(Account account)
		{
			BattleRoom room = account.Room;
			if (!room.Loaded.Contains(account))
			{
				room.Loaded.Add(account);
			}
			return room.Loaded.Count == room.Members.Count;
		}

		// The play starts for all once every member has loaded the game scene.
		bool LoadingDoneReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Member(remote);
			BattleRoom room = account != null ? account.Room : null;
			m_proxy.LoadingDoneRet(remote, Reliable, (int)(room != null ? ErrorCode.Success : ErrorCode.HaveNotRoom));
			if (room != null && AllLoaded(account))
			{
				m_proxy.AllReadyStartGame(Hosts(room), Reliable);
			}
			return true;
		}

		bool KillMonsterReq(HostID remote, RmiContext rmiContext, int roomID, int charUID, int trgMonsterTID)
		{
			BattleRoom room = RoomOf(remote);
			ErrorCode result = room == null || room.RoomID != roomID ? ErrorCode.NotExistsRoom : !room.Started ? ErrorCode.RoomStateIsNotPlay : ErrorCode.Success;
			m_proxy.KillMonsterRet(remote, Reliable, (int)result, roomID, charUID, trgMonsterTID);
			if (result == ErrorCode.Success)
			{
				room.Kills.Add(trgMonsterTID);
			}
			return true;
		}

		// A revive in play costs the ruby price of the shop table's ETC row 2, as the revive popup shows it.
		bool ResurrectionReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Member(remote);
			BattleRoom room = account != null ? account.Room : null;
			RecShopTable price = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(LANLETEC.SHOP_TAB.ETC, 2, LANLETEC.SHOP_BUYTYPE.RUBY);
			ErrorCode result = room == null ? ErrorCode.HaveNotRoom : !room.Started ? ErrorCode.RoomStateIsNotPlay
				: price == null || account.Wallet.Ruby < price.PurchasePrice ? ErrorCode.NotEnoughRuby : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.Wallet.Ruby -= (int)price.PurchasePrice;
				m_host.Game.UpdateRuby(account);
			}
			m_proxy.ResurrectionRet(remote, Reliable, (int)result);
			return true;
		}

		// The stamina a story book's stage or a raid asks.
		static int NeedActivity(BattleRoom room)
		{
			if (room.RoomType == (byte)eStoryBookType.RAID)
			{
				RecRaidContentsTable raid = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(room.BookTID);
				return raid != null ? raid.NeedActivity : 0;
			}
			RecBookDetailTable book = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(room.BookTID);
			return room.RoomType == (byte)eStoryBookType.STORYBOOK && book != null ? book.NeedActivity : 0;
		}

		/// <summary>
		/// Ends the play for the whole room. A clear marks the book cleared for each member and
		/// pays each the experience and gold of the room's kills and the stage's gold.
		/// </summary>
		bool EndStoryReq(HostID remote, RmiContext rmiContext, int roomID, bool resultClear, double totalMilliseconds)
		{
			BattleRoom room = RoomOf(remote);
			if (room == null || room.RoomID != roomID)
			{
				m_proxy.EndStoryRet(remote, Reliable, (int)ErrorCode.NotExistsRoom, roomID);
				return true;
			}

			room.Started = false;
			m_proxy.EndStoryRet(remote, Reliable, (int)ErrorCode.Success, roomID);
			int gainExp = 0;
			int gainGold = 0;
			foreach (int npcTID in room.Kills)
			{
				RecNpcTable npc = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcTID);
				gainExp += npc != null ? npc.Exp : 0;
				gainGold += npc != null ? npc.Gold : 0;
			}
			RecBookDetailTable book = room.RoomType == (byte)eStoryBookType.STORYBOOK ? SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(room.BookTID) : null;
			room.Kills.Clear();
			room.Buffs.Clear();
			// what the run earns each member's guild: a raid played, or a story book cleared alone, by two or by three
			int guildPoints = room.RoomType == (byte)eStoryBookType.RAID ? GainGuildPoint.RaidPlay : !resultClear ? 0
				: room.Members.Count == 1 ? GainGuildPoint.SingleMagicbook : room.Members.Count == 2 ? GainGuildPoint.TwoMagicbook : GainGuildPoint.ThreeMagicbook;
			foreach (Account member in room.Members)
			{
				List<int> cleared = room.RoomType == (byte)eStoryBookType.RAID ? member.RaidBooks : member.MagicBooks;
				if (resultClear && !cleared.Contains(room.BookTID))
				{
					cleared.Add(room.BookTID);
				}
				StoryBookResult result = new StoryBookResult();
				result.resultClear = resultClear;
				if (resultClear && room.RoomType == (byte)eStoryBookType.RAID)
				{
					m_host.Game.PayRaid(member, room.BookTID, gainExp, gainGold, result);
				}
				else if (resultClear)
				{
					m_host.Game.PayStory(member, room.BookTID, gainExp, gainGold + (book != null ? book.RewardGold : 0), result);
				}
				result.CurrentLevel = member.Selected.Info.Level;
				result.CurrentExp = member.Selected.Info.Exp;
				result.P2PGroupHostID = room.RoomID;
				result.totalMilliseconds = totalMilliseconds;
				result.GainPrivateGP = m_host.Game.CreditGuildPoint(member, guildPoints);
				m_proxy.EndStoryNotify(member.BattleHostID, Reliable, roomID, result);
			}
			return true;
		}

		bool GiveupStoryReq(HostID remote, RmiContext rmiContext, int roomID)
		{
			Account account = Member(remote);
			BattleRoom room = account != null ? account.Room : null;
			if (room != null && room.RoomID == roomID)
			{
				m_proxy.GiveupStoryNotify(Hosts(room), Reliable, account.Selected.Info.CharUID);
				Leave(account, true);
			}
			return true;
		}

		bool LeaveStoryBookReq(HostID remote, RmiContext rmiContext, int roomID)
		{
			Account account = Member(remote);
			BattleRoom room = account != null ? account.Room : null;
			if (room == null || room.RoomID != roomID)
			{
				m_proxy.LeaveStoryBookRet(remote, Reliable, (int)ErrorCode.HaveNotRoom);
				return true;
			}
			m_proxy.LeaveStoryBookRet(remote, Reliable, (int)ErrorCode.Success);
			// the leaver is told too, and drops its room
			m_proxy.LeaveStoryBookNotify(remote, Reliable, account.Selected.Info.CharUID);
			Leave(account, false);
			return true;
		}

		bool LeaveRoom(HostID remote)
		{
			Account account = Member(remote);
			if (account != null)
			{
				Leave(account, account.Room != null && account.Room.Started);
			}
			return true;
		}

#endregion
	}
}
