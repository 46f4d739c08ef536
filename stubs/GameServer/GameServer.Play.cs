// Stand-in for the game's servers: the game server's part in play (story-book and raid rooms, invitations, PvP, the infinity tower), which sends players on to the battle server.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	public partial class GameServer
	{
		void RegisterPlay()
		{
			m_stub.ChangeStateStoryBookReq = ChangeStateStoryBookReq;
			m_stub.CreateRoomReq = CreateRoomReq;
			m_stub.CreateRaidReq = CreateRaidReq;
			m_stub.StoryBookQuickJoinReq = StoryBookQuickJoinReq;
			m_stub.InviteRoomFriendOrGuildReq = InviteRoomFriendOrGuildReq;
			m_stub.JoinRoomFriendRes = JoinRoomFriendRes;
			m_stub.ResetBookDataForRoomReq = ResetBookDataForRoomReq;
			m_stub.StartAutoMatchingReq = StartAutoMatchingReq;

			m_stub.StartPvPReq = StartPvPReq;
			m_stub.RestartPvPReq = RestartPvPReq;
			m_stub.PvPInviteFriendOrGuildReq = PvPInviteFriendOrGuildReq;
			m_stub.RequestPvPInviteRes = RequestPvPInviteRes;

			m_stub.StartPetPvPMatchingReq = StartPetPvPMatchingReq;
			m_stub.NotifyHitPetReq = (HostID remote, RmiContext rmiContext, int petUID, int damage) => true;
			m_stub.NotifyKillPetReq = NotifyKillPetReq;
			m_stub.NotifyAlivePetHpReq = NotifyAlivePetHpReq;
			m_stub.LeavePetPvPReq = LeavePetPvPReq;
			m_stub.RestartPetPvPReq = StartPetPvPMatchingReq;

			m_stub.EntarInfiniteTowerReq = EntarInfiniteTowerReq;
			m_stub.ClearInfiniteTowerStageReq = ClearInfiniteTowerStageReq;
			m_stub.GameOverInfiniteTowerReq = GameOverInfiniteTowerReq;
			m_stub.LeaveInfiniteTowerReq = LeaveInfiniteTowerReq;
			m_stub.GetInfiniteRankingReq = GetInfiniteRankingReq;
			m_stub.GetMyInfiniteRankingReq = GetMyInfiniteRankingReq;
			m_stub.GetTowerRewardReq = (HostID remote, RmiContext rmiContext) => true;
		}

#region # Story book and raid rooms
		// The battle server's address, where story books and raids are played.
		bool ChangeStateStoryBookReq(HostID remote, RmiContext rmiContext, byte roomType)
		{
			ErrorCode result = Selected(remote) != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID;
			m_proxy.ChangeStateStoryBookRet(remote, Reliable, Code(result), roomType, m_host.Host, (ushort)m_host.BattlePort);
			return true;
		}

		// The room is opened on the battle server, where the captain enters it next.
		void CreateRoom(HostID remote, byte roomType, int bookTID, bool isParty)
		{
			Account account = Session(remote);
			if (account == null || account.Selected == null)
			{
				m_proxy.CreateRoomRet(remote, Reliable, Code(ErrorCode.InvalidAccountUID), 0, roomType);
				return;
			}
			BattleRoom room = m_host.Battle.CreateRoom(account, roomType, bookTID, isParty);
			m_proxy.CreateRoomRet(remote, Reliable, Code(ErrorCode.Success), room.RoomID, roomType);
		}

		bool CreateRoomReq(HostID remote, RmiContext rmiContext, int bookTID, bool isParty, int sbsRemoteID)
		{
			CreateRoom(remote, (byte)eStoryBookType.STORYBOOK, bookTID, isParty);
			return true;
		}

		bool CreateRaidReq(HostID remote, RmiContext rmiContext, int bookTID, int sbsRemoteID)
		{
			CreateRoom(remote, (byte)eStoryBookType.RAID, bookTID, true);
			return true;
		}

		bool StoryBookQuickJoinReq(HostID remote, RmiContext rmiContext, int bookDetailTID, byte roomType, int sbsRemoteID)
		{
			Account account = Session(remote);
			BattleRoom room = account != null ? m_host.Battle.FindOpenRoom(roomType, bookDetailTID) : null;
			if (room == null)
			{
				m_proxy.StoryBookQuickJoinRet(remote, Reliable, Code(ErrorCode.NotExistsRoom), roomType, bookDetailTID);
				return true;
			}
			account.PendingRoom = room;
			m_proxy.StoryBookQuickJoinRet(remote, Reliable, Code(ErrorCode.Success), roomType, bookDetailTID);
			m_proxy.ReadyStoryBookServerNotify(remote, Reliable, Code(ErrorCode.Success), room.RoomID, roomType);
			return true;
		}

		/// <summary>
		/// Asks a friend or guild member in the lobby to join the inviter's room; the room number
		/// travels as the channel and comes back in JoinRoomFriendRes.
		/// </summary>
		bool InviteRoomFriendOrGuildReq(HostID remote, RmiContext rmiContext, int trgAccountUID, bool isFriend)
		{
			Account account = Session(remote);
			Account target = m_host.Users.Get(trgAccountUID);
			BattleRoom room = account != null ? account.Room : null;
			if (room == null || target == null || !target.IsOnline)
			{
				m_proxy.JoinRoomFriendRet(remote, Reliable, Code(room == null ? ErrorCode.HaveNotRoom : ErrorCode.OffLineUser), 1, target != null ? target.NickName : string.Empty, 0);
				return true;
			}
			m_proxy.InviteRoomFriendSend(target.GameHostID, Reliable, account.AccountUID, room.RoomType, account.NickName, m_host.Host, (ushort)m_host.BattlePort, room.RoomID.ToString(), room.BookTID);
			return true;
		}

		// Reply 0 accepts, 1 refuses with a reason; the inviter hears either.
		bool JoinRoomFriendRes(HostID remote, RmiContext rmiContext, int reqAccountUID, int reply, string sbsChannel, int reason)
		{
			Account account = Session(remote);
			Account inviter = m_host.Users.Get(reqAccountUID);
			int roomID;
			BattleRoom room = int.TryParse(sbsChannel, out roomID) ? m_host.Battle.FindRoom(roomID) : null;
			if (account == null || inviter == null)
			{
				return true;
			}
			ErrorCode result = m_host.Battle.AnswerInvitation(account, room, reply == 0);
			if (reply == 0 && result == ErrorCode.Success)
			{
				account.PendingRoom = room;
				m_proxy.ReadyStoryBookServerNotify(remote, Reliable, Code(ErrorCode.Success), room.RoomID, room.RoomType);
			}
			else if (reply == 0)
			{
				m_proxy.JoinRoomResultNotify(remote, Reliable, Code(result));
			}
			if (inviter.IsOnline)
			{
				m_proxy.JoinRoomFriendRet(inviter.GameHostID, Reliable, Code(ErrorCode.Success), reply, account.NickName, reason);
			}
			return true;
		}

		bool ResetBookDataForRoomReq(HostID remote, RmiContext rmiContext, int bookTID)
		{
			m_proxy.ResetBookDataForRoomRet(remote, Reliable, Code(Session(remote) != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID), bookTID);
			return true;
		}

		bool StartAutoMatchingReq(HostID remote, RmiContext rmiContext, int roomID, int remainderCount)
		{
			m_proxy.StartAutoMatchingRes(remote, Reliable, Code(m_host.Battle.FindRoom(roomID) != null ? ErrorCode.Success : ErrorCode.NotExistsRoom));
			return true;
		}
#endregion

#region # PvP
		// The PvP type is the team size, a mode of the PvP table, which costs its medals; matching
		// itself is the battle server's.
		bool StartPvPReq(HostID remote, RmiContext rmiContext, byte pvpType)
		{
			Account account = Session(remote);
			RecPVPTable table = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetRecord((int)Net.ePVPType.Money, pvpType);
			ErrorCode result = account == null || account.Selected == null ? ErrorCode.InvalidAccountUID
				: table == null ? ErrorCode.IncorrectPvPType
				: !SpendMedals(account, table.NeedMedal) ? ErrorCode.NotEnoughMedal : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.PvPType = pvpType;
			}
			m_proxy.StartPvPRet(remote, Reliable, Code(result), pvpType, m_host.Host, (ushort)m_host.BattlePort);
			return true;
		}

		bool RestartPvPReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			m_proxy.RestartPvPRet(remote, Reliable, Code(account != null && account.PvPType != 0 ? ErrorCode.Success : ErrorCode.IncorrectPvPType));
			return true;
		}

		bool PvPInviteFriendOrGuildReq(HostID remote, RmiContext rmiContext, HostID roomGroupId, int friendAccountUID, bool isFriend)
		{
			Account account = Session(remote);
			Account target = m_host.Users.Get(friendAccountUID);
			if (account == null || target == null || !target.IsOnline)
			{
				m_proxy.PvPInviteFriendOrGuildRet(remote, Reliable, Code(ErrorCode.OffLineUser), false, friendAccountUID, 0);
				return true;
			}
			m_proxy.RequestPvPInviteAsk(target.GameHostID, Reliable, roomGroupId, account.AccountUID, account.NickName, string.Empty, string.Empty);
			return true;
		}

		// The inviter hears the answer; one who accepts is sent to the battle server for the
		// inviter's PvP type.
		bool RequestPvPInviteRes(HostID remote, RmiContext rmiContext, HostID roomGroupId, bool isInvite, int invitorAccountUID, string invitorChannel, string playPvPChannel, int reason)
		{
			Account account = Session(remote);
			Account inviter = m_host.Users.Get(invitorAccountUID);
			if (account == null || inviter == null)
			{
				return true;
			}
			// one who accepts pays the mode's medals too, and takes the slot the inviter kept
			RecPVPTable table = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetRecord((int)Net.ePVPType.Money, inviter.PvPType);
			ErrorCode result = !isInvite ? ErrorCode.Success : table == null ? ErrorCode.IncorrectPvPType
				: !SpendMedals(account, table.NeedMedal) ? ErrorCode.NotEnoughMedal : ErrorCode.Success;
			if (inviter.IsOnline)
			{
				m_proxy.PvPInviteFriendOrGuildRet(inviter.GameHostID, Reliable, Code(result == ErrorCode.NotEnoughMedal ? ErrorCode.FriendNotEnoughMedal : result), isInvite && result == ErrorCode.Success, account.AccountUID, reason);
			}
			if (isInvite)
			{
				account.PvPType = inviter.PvPType;
				m_proxy.StartPvPRet(remote, Reliable, Code(result), inviter.PvPType, m_host.Host, (ushort)m_host.BattlePort);
			}
			if (!isInvite || result != ErrorCode.Success)
			{
				m_host.Battle.ReleasePvPSlot(inviter, account.AccountUID);
			}
			return true;
		}
#endregion

#region # Pet PvP
		// The result NotifyGameResultRet reads as a win.
		const int PetPvPWin = 2;
		const int PetPvPLose = 1;

		// The deck's pets in the order of its slots, which the client's spawn points and slots follow.
		List<DbPetData> Deck(Account account)
		{
			List<DbPetData> pets = new List<DbPetData>();
			foreach (int petUID in account.PetDecks[account.SelectedDeckNo - 1])
			{
				DbPetData pet = account.Pets.Find((Pet) => Pet.PetUID == petUID);
				if (pet != null)
				{
					pets.Add(pet);
				}
			}
			return pets;
		}

		/// <summary>
		/// The player's deck meets the selected deck of another player, played by the client; a
		/// match costs the pet PvP mode's medals.
		/// </summary>
		bool StartPetPvPMatchingReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			Account target = account != null ? m_host.Users.Find((Other) => Other != account && Deck(Other).Count > 0) : null;
			RecPVPTable table = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetTypeRecord((int)PVPTYPE.PETPVP);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: Deck(account).Count == 0 ? ErrorCode.NotExistsPet
				: target == null ? ErrorCode.NotExistsUser
				: !SpendMedals(account, table != null ? table.NeedMedal : 0) ? ErrorCode.NotEnoughMedal : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				m_proxy.StartPetPvPMatchingRet(remote, Reliable, Code(result), new PetPvPRanking(), new List<DbPetData>(), new PetPvPRanking(), new List<DbPetData>());
				return true;
			}
			account.PetPvPAlive = Deck(account).Count;
			account.PetPvPTargetAlive = Deck(target).Count;
			m_proxy.StartPetPvPMatchingRet(remote, Reliable, Code(ErrorCode.Success), PetRanking(account, PetPvPRank(account)), Deck(account), PetRanking(target, PetPvPRank(target)), Deck(target));
			return true;
		}

		// Once one side has no pet left the match is over; the client answers with its team's HP.
		bool NotifyKillPetReq(HostID remote, RmiContext rmiContext, int tarPetUID, bool isMyPet)
		{
			Account account = Session(remote);
			if (account == null || account.PetPvPAlive <= 0 || account.PetPvPTargetAlive <= 0)
			{
				return true;
			}
			if (isMyPet)
			{
				account.PetPvPAlive--;
			}
			else
			{
				account.PetPvPTargetAlive--;
			}
			if (account.PetPvPAlive == 0 || account.PetPvPTargetAlive == 0)
			{
				m_proxy.NotifyFinishGameRet(remote, Reliable);
			}
			return true;
		}

		// The team with more HP left wins, once a match: at its time's end the client asks every
		// frame until the result comes.
		bool NotifyAlivePetHpReq(HostID remote, RmiContext rmiContext, int playerPetTotalHP, int tarPetTotalHP)
		{
			Account account = Session(remote);
			if (account != null && (account.PetPvPAlive > 0 || account.PetPvPTargetAlive > 0))
			{
				PetPvPResult(remote, account, playerPetTotalHP > tarPetTotalHP);
			}
			return true;
		}

		// Leaving a match loses it.
		bool LeavePetPvPReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account != null && account.PetPvPAlive > 0)
			{
				PetPvPResult(remote, account, false);
			}
			return true;
		}

		// The record gains the pet PvP mode's win or lose points.
		void PetPvPResult(HostID remote, Account account, bool win)
		{
			RecPVPTable table = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetTypeRecord((int)PVPTYPE.PETPVP);
			int gain = Math.Max(table == null ? 0 : win ? table.WinPoint : table.LosePoint, -account.PetPvPPoint);
			account.PetPvPPoint += gain;
			account.PetPvPAlive = 0;
			account.PetPvPTargetAlive = 0;
			account.PetPvPStraightWin = win ? account.PetPvPStraightWin + 1 : 0;
			if (win)
			{
				account.PetPvPWin++;
			}
			else
			{
				account.PetPvPLose++;
			}
			m_proxy.NotifyGameResultRet(remote, Reliable, account.PetPvPStraightWin, gain, account.PetPvPPoint, win ? PetPvPWin : PetPvPLose);
		}
#endregion

#region # Infinity tower
		bool EntarInfiniteTowerReq(HostID remote, RmiContext rmiContext, int stage, byte towerType)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: towerType >= account.Tower.ClearStageTowers.Length ? ErrorCode.IsWrongRequest
				: stage > account.Tower.ClearStageTowers[towerType] + 1 ? ErrorCode.IncorrectStage : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.TowerType = towerType;
				account.TowerStart = DateTime.UtcNow;
			}
			m_proxy.EntarInfiniteTowerRet(remote, Reliable, Code(result));
			return true;
		}

		bool ClearInfiniteTowerStageReq(HostID remote, RmiContext rmiContext, int stage, int gainScore)
		{
			Account account = Session(remote);
			if (account == null)
			{
				return true;
			}
			TowerInfo tower = account.Tower;
			tower.ClearStageTowers[account.TowerType] = Math.Max(tower.ClearStageTowers[account.TowerType], stage);
			tower.Score[account.TowerType] += gainScore;
			m_proxy.ClearInfiniteTowerStage(remote, Reliable, tower.ClearStageTowers[(int)eTowerType.Legendary_Tower], tower.ClearStageTowers[(int)eTowerType.Difficult_Tower], tower.ClearStageTowers[(int)eTowerType.Normal_Tower]);
			return true;
		}

		// The stand-in gives no experience or gold for the tower.
		bool GameOverInfiniteTowerReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account != null)
			{
				m_proxy.GameOverInfiniteTowerRet(remote, Reliable, 0, 0, account.Tower.ClearStageTowers[account.TowerType], (int)(DateTime.UtcNow - account.TowerStart).TotalMilliseconds);
			}
			return true;
		}

		bool LeaveInfiniteTowerReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.LeaveInfiniteTowerRet(remote, Reliable);
			return true;
		}

		InfiniteRankInfo TowerRank(Account account, int towerType, int ranking)
		{
			CharacterData data = account.ToCharacterData();
			InfiniteRankInfo info = new InfiniteRankInfo();
			info.TowerType = (byte)towerType;
			info.AccountUID = account.AccountUID;
			info.JobClass = data.JobClass;
			info.Level = data.Level;
			info.MainPetTID = data.PetTID;
			info.MainPetLv = data.PetLevel;
			info.Stage = (short)account.Tower.ClearStageTowers[towerType];
			info.Score = account.Tower.Score[towerType];
			info.Ranking = ranking;
			info.Nickname = account.NickName;
			return info;
		}

		// Up to 50 players of one tower type, the highest stage first.
		List<InfiniteRankInfo> TowerRanking(int towerType)
		{
			List<Account> accounts = m_host.Users.FindAll((Other) => Other.Tower.ClearStageTowers[towerType] > 0);
			accounts.Sort((A, B) => B.Tower.ClearStageTowers[towerType].CompareTo(A.Tower.ClearStageTowers[towerType]));
			List<InfiniteRankInfo> list = new List<InfiniteRankInfo>();
			for (int i = 0; i < accounts.Count && i < 50; i++)
			{
				list.Add(TowerRank(accounts[i], towerType, i + 1));
			}
			return list;
		}

		bool GetInfiniteRankingReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.GetInfiniteRankingRet(remote, Reliable, TowerRanking((int)eTowerType.Normal_Tower), TowerRanking((int)eTowerType.Difficult_Tower), TowerRanking((int)eTowerType.Legendary_Tower));
			return true;
		}

		bool GetMyInfiniteRankingReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account == null)
			{
				return true;
			}
			InfiniteRankInfo[] mine = new InfiniteRankInfo[4];
			for (int towerType = (int)eTowerType.Normal_Tower; towerType <= (int)eTowerType.Legendary_Tower; towerType++)
			{
				InfiniteRankInfo ranked = TowerRanking(towerType).Find((Info) => Info.AccountUID == account.AccountUID);
				mine[towerType] = ranked ?? TowerRank(account, towerType, 0);
			}
			m_proxy.GetMyInfiniteRankingRet(remote, Reliable, mine[1], mine[2], mine[3]);
			return true;
		}
#endregion
	}
}
