// Stand-in for the game's servers: the battle server's room rules (seats, quick join, invitations, entering and leaving) and PvP matching and results, by the client's PvP table.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	public partial class BattleRoom
	{
		// Who sits in each of the three slots, and the state of a slot no one sits in: empty
		// (invitations only), open to quick join, or kept for an invited player.
		public Account[] Seats = new Account[MaxStoryMembers];
		public eRoomSlotState[] SlotStates = new eRoomSlotState[MaxStoryMembers];
		public List<Account> Invited = new List<Account>();     // accepted an invitation and not come in yet

		// A PvP room's slots, 1 to twice its PvP type: blue odd, red even; and the slots kept
		// for invited accounts, by account UID.
		public Dictionary<Account, int> PvPSlots = new Dictionary<Account, int>();
		public Dictionary<int, int> PvPKept = new Dictionary<int, int>();

		// The lowest PvP slot no one holds or is kept for, or 0.
		public int FreePvPSlot()
		{
			for (int slot = 1; slot <= PvPType * 2; slot++)
			{
				if (!PvPSlots.ContainsValue(slot) && !PvPKept.ContainsValue(slot))
				{
					return slot;
				}
			}
			return 0;
		}

		// The first free slot in that state, or -1.
		public int FreeSeat(eRoomSlotState state)
		{
			for (int i = 0; i < Seats.Length; i++)
			{
				if (Seats[i] == null && SlotStates[i] == state)
				{
					return i;
				}
			}
			return -1;
		}
	}

	public partial class BattleServer
	{
#region # Seats
		// A party room of that book with a slot open to quick join.
		public BattleRoom FindOpenRoom(byte roomType, int bookTID)
		{
			lock (m_rooms)
			{
				foreach (BattleRoom room in m_rooms.Values)
				{
					if (room.IsParty && !room.Started && room.RoomType == roomType && room.BookTID == bookTID && room.FreeSeat(eRoomSlotState.QuickJoin) >= 0)
					{
						return room;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Whether the room takes one more player: a started room is closed, and a player comes in
		/// by a slot kept for an invitation or one open to quick join.
		/// </summary>
		public static ErrorCode CanJoin(BattleRoom room, bool invited)
		{
			if (room == null)
			{
				return ErrorCode.NotExistsRoom;
			}
			lock (room)
			{
				if (room.Started)
				{
					return ErrorCode.RoomIsNotReady;
				}
				return room.FreeSeat(invited ? eRoomSlotState.Invite : eRoomSlotState.QuickJoin) < 0 ? ErrorCode.RoomIsAlreadyFull : ErrorCode.Success;
			}
		}

		// The slots as the room screens number them, 1 to 3.
		static RoomSlotList Slots(BattleRoom room)
		{
			RoomSlotList slots = new RoomSlotList();
			for (int i = 0; i < slots.RoomSlotArray.Length; i++)
			{
				RoomSlot slot = new RoomSlot();
				slot.SlotNumber = (byte)(i + 1);
				if (room.Seats[i] != null)
				{
					slot.CharUID = room.Seats[i].Selected.Info.CharUID;
					slot.SlotState = (byte)eRoomSlotState.Fill;
				}
				else
				{
					slot.SlotState = (byte)room.SlotStates[i];
					slot.IsQuickJoin = room.SlotStates[i] == eRoomSlotState.QuickJoin;
				}
				slots.RoomSlotArray[i] = slot;
			}
			return slots;
		}

		void SendSlots(BattleRoom room)
		{
			m_proxy.ChangeRoomSlotStateNotify(Hosts(room), Reliable, room.RoomID, Slots(room));
		}

		/// <summary>
		/// Seats the account in the room it was sent to and puts it in the room's P2P group: the
		/// captain in the first slot, an invited player in a kept slot, anyone else in a slot open
		/// to quick join.
		/// </summary>
		ErrorCode Enter(Account account, BattleRoom room)
		{
			if (room == null || account.Selected == null)
			{
				return ErrorCode.NotExistsRoom;
			}
			lock (room)
			{
				if (!room.Members.Contains(account))
				{
					bool invited = room.Invited.Remove(account);
					int seat = room.Members.Count == 0 ? room.FreeSeat(eRoomSlotState.EmptySlot) : -1;
					ErrorCode result = seat >= 0 ? ErrorCode.Success : CanJoin(room, invited);
					if (result != ErrorCode.Success)
					{
						return result;
					}
					if (seat < 0)
					{
						seat = room.FreeSeat(invited ? eRoomSlotState.Invite : eRoomSlotState.QuickJoin);
					}
					room.Seats[seat] = account;
					room.SlotStates[seat] = eRoomSlotState.EmptySlot;
					room.Members.Add(account);
				}
			}
			// a player is in one room at a time: a party or raid exit sends no leave
			if (account.Room != null && account.Room != room)
			{
				Leave(account, false);
			}
			account.Room = room;
			account.PendingRoom = null;
			Server.JoinP2PGroup(account.BattleHostID, room.Group, new ByteArray());
			return ErrorCode.Success;
		}

		/// <summary>
		/// Takes the account out of its room; the others hear of it, and a room left empty is
		/// closed. A PvP room's leaver hears its own leave too, which takes it back to the league.
		/// </summary>
		void Leave(Account account, bool gameOver)
		{
			BattleRoom room = account.Room;
			if (room == null)
			{
				return;
			}
			account.Room = null;
			lock (room)
			{
				room.Members.Remove(account);
				room.Loaded.Remove(account);
				room.PvPSlots.Remove(account);
				int seat = Array.IndexOf(room.Seats, account);
				if (seat >= 0)
				{
					room.Seats[seat] = null;
				}
			}
			Server.LeaveP2PGroup(account.BattleHostID, room.Group);
			if (room.Members.Count == 0)
			{
				Server.DestroyP2PGroup(room.Group);
				lock (m_rooms)
				{
					m_rooms.Remove(room.RoomID);
				}
			}
			else if (room.Captain == account)
			{
				room.Captain = room.Members[0];
			}
			int charUID = account.Selected != null ? account.Selected.Info.CharUID : 0;
			if (room.PvPType > 0)
			{
				List<HostID> hosts = new List<HostID>(Hosts(room));
				hosts.Add(account.BattleHostID);
				m_proxy.NotifyMemberLeaveRet(hosts.ToArray(), Reliable, room.Captain.Selected.Info.CharUID, charUID, gameOver);
			}
			else if (room.Members.Count > 0)
			{
				m_proxy.LeaveStoryBookNotify(Hosts(room), Reliable, charUID);
				SendRoomInfo(room);
			}
		}

		// The captain opens an empty slot to quick join, or closes it again.
		bool OpenMyRoomSlotQuickJoinReq(HostID remote, RmiContext rmiContext, int roomID, byte slotNumber, byte isOpen)
		{
			BattleRoom room = RoomOf(remote);
			int seat = slotNumber - 1;
			ErrorCode result = room == null || room.RoomID != roomID ? ErrorCode.NotExistsRoom
				: room.Captain != Member(remote) ? ErrorCode.NotRoomCaptain
				: seat < 0 || seat >= BattleRoom.MaxStoryMembers ? ErrorCode.NotExistSlot
				: room.Seats[seat] != null || room.SlotStates[seat] == eRoomSlotState.Invite ? ErrorCode.AlreadyReserveSlot : ErrorCode.Success;
			m_proxy.OpenMyRoomSlotQuickJoinRet(remote, Reliable, (int)result, slotNumber);
			if (result == ErrorCode.Success)
			{
				room.SlotStates[seat] = isOpen != 0 ? eRoomSlotState.QuickJoin : eRoomSlotState.EmptySlot;
				SendSlots(room);
			}
			return true;
		}

		// The invitation itself goes through the game server; this keeps an empty slot for the
		// invited player.
		bool InviteRoomFriendOrGuildReq(HostID remote, RmiContext rmiContext, int roomID)
		{
			BattleRoom room = RoomOf(remote);
			int seat = room != null ? room.FreeSeat(eRoomSlotState.EmptySlot) : -1;
			ErrorCode result = room == null || room.RoomID != roomID ? ErrorCode.NotExistsRoom
				: room.Captain != Member(remote) ? ErrorCode.NotRoomCaptain
				: seat < 0 ? ErrorCode.RoomIsAlreadyFull : ErrorCode.Success;
			m_proxy.InviteRoomFriendOrGuildRet(remote, Reliable, (int)result, (byte)(seat + 1));
			if (result == ErrorCode.Success)
			{
				room.SlotStates[seat] = eRoomSlotState.Invite;
				SendSlots(room);
			}
			return true;
		}

		/// <summary>
		/// The invited account answered: one who accepts may come in by a kept slot; a refusal
		/// frees one. Called from the game server's threads.
		/// </summary>
		public ErrorCode AnswerInvitation(Account account, BattleRoom room, bool accept)
		{
			if (room == null)
			{
				return ErrorCode.NotExistsRoom;
			}
			lock (room)
			{
				if (accept)
				{
					ErrorCode result = CanJoin(room, true);
					if (result == ErrorCode.Success)
					{
						room.Invited.Add(account);
					}
					return result;
				}
				// a slot kept for one who has accepted and not come in yet stays kept
				int kept = Array.FindAll(room.SlotStates, (State) => State == eRoomSlotState.Invite).Length;
				int seat = room.FreeSeat(eRoomSlotState.Invite);
				if (seat < 0 || room.Invited.Count >= kept)
				{
					return ErrorCode.Success;
				}
				room.SlotStates[seat] = eRoomSlotState.EmptySlot;
			}
			SendSlots(room);
			return ErrorCode.Success;
		}
#endregion

#region # PvP
		/// <summary>
		/// A player asking for a match takes the slot an invitation kept for it, or the first free
		/// slot of the first waiting room of its PvP type, or opens one; everyone in the room
		/// gets the members' data, and a full room is told to load the battle.
		/// </summary>
		bool StartMatchingReq(HostID remote, RmiContext rmiContext, int charUID)
		{
			Account account = Join(remote, charUID);
			if (account == null || account.PvPType == 0)
			{
				m_proxy.StartMatchingRet(remote, Reliable, (int)(account == null ? ErrorCode.NotExistsCharInDB : ErrorCode.IncorrectPvPType));
				return true;
			}
			m_proxy.StartMatchingRet(remote, Reliable, (int)ErrorCode.Success);
			BattleRoom room;
			lock (m_rooms)
			{
				List<BattleRoom> waiting = new List<BattleRoom>(m_rooms.Values).FindAll((Room) => Room.PvPType == account.PvPType && !Room.Started);
				room = waiting.Find((Room) => Room.PvPKept.ContainsKey(account.AccountUID)) ?? waiting.Find((Room) => Room.FreePvPSlot() > 0);
				if (room == null)
				{
					room = new BattleRoom();
					room.Group = Server.CreateP2PGroup(new HostID[0], new ByteArray());
					room.PvPType = account.PvPType;
					room.Captain = account;
					m_rooms.Add(room.RoomID, room);
				}
				int slot;
				if (room.PvPKept.TryGetValue(account.AccountUID, out slot))
				{
					room.PvPKept.Remove(account.AccountUID);
				}
				else
				{
					slot = room.FreePvPSlot();
				}
				room.PvPSlots[account] = slot;
				room.Members.Add(account);
				room.Started = room.Members.Count == room.PvPType * 2;
			}
			account.Room = room;
			account.PvPDown = false;
			Server.JoinP2PGroup(account.BattleHostID, room.Group, new ByteArray());
			SendBattleMembers(room);
			if (room.Started)
			{
				room.Loaded.Clear();
				m_proxy.NotifyStartBattleRet(Hosts(room), Reliable);
			}
			return true;
		}

		void SendBattleMembers(BattleRoom room)
		{
			List<DisplayCharInfo> displays = new List<DisplayCharInfo>();
			List<DbPetData> pets = new List<DbPetData>();
			List<PassiveSkillInfo> passives = new List<PassiveSkillInfo>();
			List<int> peers = new List<int>();
			List<CharacterData> records = new List<CharacterData>();
			Collect(room, displays, pets, passives, new List<ActiveSkillInfo>());
			foreach (Account player in room.Members)
			{
				peers.Add(player.Selected.Info.CharUID);
				records.Add(PvPRecord(player));
			}
			m_proxy.NotifyBattleMemberInfoRet(Hosts(room), Reliable, room.Captain.Selected.Info.CharUID, displays, pets, peers, records, passives);
		}

		/// <summary>
		/// The captain of a waiting PvP room keeps a free slot for a friend it invites; the friend
		/// takes it when it asks for a match.
		/// </summary>
		bool InviteReserveSlotReq(HostID remote, RmiContext rmiContext, byte slot, int friendAccountUID)
		{
			BattleRoom room = RoomOf(remote);
			if (room != null && room.PvPType > 0 && !room.Started && room.Captain == Member(remote) && slot >= 1 && slot <= room.PvPType * 2)
			{
				lock (m_rooms)
				{
					if (!room.PvPSlots.ContainsValue(slot) && !room.PvPKept.ContainsValue(slot))
					{
						room.PvPKept[friendAccountUID] = slot;
					}
				}
			}
			return true;
		}

		// An invitation refused frees the slot kept for it.
		public void ReleasePvPSlot(Account inviter, int friendAccountUID)
		{
			BattleRoom room = inviter.Room;
			if (room != null)
			{
				lock (m_rooms)
				{
					room.PvPKept.Remove(friendAccountUID);
				}
			}
		}

		// PvP's LoadingDoneReq: the battle starts for all once every player has loaded it.
		bool ReadyDoneReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Member(remote);
			if (account != null && account.Room != null && AllLoaded(account))
			{
				m_proxy.ReadyDoneRet(Hosts(account.Room), Reliable);
			}
			return true;
		}

		/// <summary>
		/// When a whole team is down, the other team wins: the battle is over for all, and each
		/// player's record gains the PvP table's win or lose points.
		/// </summary>
		bool KillOtherPlayerReq(HostID remote, RmiContext rmiContext, int dieCharUID)
		{
			BattleRoom room = RoomOf(remote);
			if (room == null || room.PvPType == 0 || !room.Started)
			{
				return true;
			}
			Account dead = room.Members.Find((Member) => Member.Selected.Info.CharUID == dieCharUID);
			if (dead == null)
			{
				return true;
			}
			dead.PvPDown = true;
			int team = room.PvPSlots[dead] % 2;
			if (room.Members.Exists((Member) => room.PvPSlots[Member] % 2 == team && !Member.PvPDown))
			{
				return true;
			}

			room.Started = false;
			m_proxy.NotifyBattleOverRet(Hosts(room), Reliable);
			RecPVPTable table = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetRecord((int)Net.ePVPType.Money, room.PvPType);
			int[] gains = new int[room.Members.Count];
			for (int i = 0; i < room.Members.Count; i++)
			{
				Account player = room.Members[i];
				bool win = room.PvPSlots[player] % 2 != team;
				gains[i] = Math.Max(table == null ? 0 : win ? table.WinPoint : table.LosePoint, -player.PvPPoint);
				player.PvPPoint += gains[i];
				player.PvPDown = false;
				m_host.Game.CreditGuildPoint(player, GainGuildPoint.PvPPlay);
				if (win)
				{
					player.PvPWin++;
					player.PvPStraightWin++;
				}
				else
				{
					player.PvPLose++;
					player.PvPStraightWin = 0;
				}
			}
			// the places are counted once every player's record has its result
			for (int i = 0; i < room.Members.Count; i++)
			{
				CharacterData record = PvPRecord(room.Members[i]);
				m_proxy.UpdatePvPResultRet(room.Members[i].BattleHostID, Reliable, (short)gains[i], record.TotalPoint, record.Win, record.Lose, (byte)record.ConsecutiveWin, record.Ranking, record.PercentRanking, record.ParticipateCnt);
			}
			return true;
		}

		/// <summary>
		/// The players who have played PvP, the most points first.
		/// </summary>
		public List<Account> PvPRanking()
		{
			List<Account> ranked = m_host.Users.FindAll((Other) => Other.PvPWin + Other.PvPLose > 0);
			ranked.Sort((A, B) => B.PvPPoint != A.PvPPoint ? B.PvPPoint.CompareTo(A.PvPPoint) : A.AccountUID.CompareTo(B.AccountUID));
			return ranked;
		}

		/// <summary>
		/// The account's PvP record with its place in the ranking, counted from 0; -1 when it has
		/// not played, and the share of players ranked at or above it.
		/// </summary>
		public CharacterData PvPRecord(Account account)
		{
			List<Account> ranked = PvPRanking();
			CharacterData data = account.ToCharacterData();
			data.TotalPoint = account.PvPPoint;
			data.ConsecutiveWin = (ushort)account.PvPStraightWin;
			data.Ranking = ranked.IndexOf(account);
			data.PercentRanking = data.Ranking < 0 ? 0.0 : (data.Ranking + 1) * 100.0 / ranked.Count;
			return data;
		}
#endregion
	}
}
