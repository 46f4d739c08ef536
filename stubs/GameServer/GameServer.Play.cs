// Stand-in for the game's servers: the game server's part in play (story-book and raid rooms, invitations, PvP, the infinity tower, the daily dungeon), which sends players on to the battle server, and the play's pay from the client's own tables.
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
			m_stub.GetTowerRewardReq = GetTowerRewardReq;

			m_stub.EnterDailyDungeonReq = EnterDailyDungeonReq;
			m_stub.LeaveDailyDungeonReq = (HostID remote, RmiContext rmiContext) => { m_proxy.LeaveDailyDungeonRet(remote, Reliable, Code(ErrorCode.Success)); return true; };
			m_stub.ResultDailyDungeonReq = ResultDailyDungeonReq;

			m_stub.SelectPageRewardReq = SelectPageRewardReq;
			m_stub.BuyStageBuffShopGoodsReq = BuyStageBuffShopGoodsReq;
		}

#region # Story book play
		/// <summary>
		/// The account has the stamina a stage asks, bonus stamina included, once refilled.
		/// </summary>
		internal bool HasActivePoint(Account account, int need)
		{
			RefillActivePoint(account.Wallet);
			return account.Wallet.Stamina >= need;
		}

		/// <summary>
		/// Below the top, stamina grows by RefreshActivePoint each RefreshActivePointMinutes, and
		/// the wallet holds the time of the next point, which the lobby's top bar counts down to; at
		/// the top that time moves along with the present. A new account's wallet has never been
		/// refilled, so its bar starts full.
		/// </summary>
		internal static void RefillActivePoint(Wallet wallet)
		{
			DateTime now = DateTime.UtcNow;
			while (wallet.ActivePoint < SharedDefined.DefaultMaxActivePoint && wallet.LatelyUpdateActivePointTime <= now)
			{
				wallet.ActivePoint = (short)Math.Min(wallet.ActivePoint + SharedDefined.RefreshActivePoint, SharedDefined.DefaultMaxActivePoint);
				wallet.LatelyUpdateActivePointTime = wallet.LatelyUpdateActivePointTime.AddMinutes(SharedDefined.RefreshActivePointMinutes);
			}
			if (wallet.ActivePoint >= SharedDefined.DefaultMaxActivePoint)
			{
				wallet.LatelyUpdateActivePointTime = now.AddMinutes(SharedDefined.RefreshActivePointMinutes);
			}
		}

		// Spends the bonus stamina first, and tells the client its stamina.
		internal void SpendActivePoint(Account account, int need)
		{
			Wallet wallet = account.Wallet;
			int bonus = Math.Min((int)wallet.BonusActivePoint, need);
			wallet.BonusActivePoint -= (short)bonus;
			wallet.ActivePoint -= (short)(need - bonus);
			m_proxy.UpdateActivityPointRet(account.GameHostID, Reliable, wallet.ActivePoint, wallet.BonusActivePoint, wallet.LatelyUpdateActivePointTick);
		}

		/// <summary>
		/// Pays a cleared stage: the experience, whose total gives the level by the experience
		/// table, the gold and one page reward point; the client hears of each and of the clear.
		/// </summary>
		internal void PayStory(Account account, int bookTID, int gainExp, int gainGold, StoryBookResult result)
		{
			CharacterInfo info = account.Selected.Info;
			info.Exp += gainExp;
			RaiseLevel(account);
			account.Wallet.Gold += gainGold;
			account.Wallet.RewardPoint = Math.Min(account.Wallet.RewardPoint + 1, SharedDefined.MaxPageRewardPoint);
			result.TotalGainExp = gainExp;
			result.TotalGainGold = gainGold;
			result.PageRewardPoint = 1;

			m_proxy.UpdatePcLevelRet(account.GameHostID, Reliable, info.Level, info.Exp);
			m_proxy.UpdateGoldRet(account.GameHostID, Reliable, account.Wallet.Gold);
			m_proxy.UpdateRewardPointRet(account.GameHostID, Reliable, account.Wallet.RewardPoint);
			m_proxy.UpdateMagicbook(account.GameHostID, Reliable, bookTID);
		}

		// The farthest page among the account's cleared story books, the first page without one.
		static byte ClearedPage(Account account)
		{
			byte page = 1;
			foreach (int bookTID in account.MagicBooks)
			{
				RecBookDetailTable book = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(bookTID);
				RecBookContentsTable contents = book != null ? SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(book.BookID) : null;
				if (contents != null && contents.PageNo > page)
				{
					page = contents.PageNo;
				}
			}
			return page;
		}

		// One row by the rates of the rows, or null when none has a rate.
		static T Draw<T>(List<T> rows, Func<T, int> rate)
		{
			int total = 0;
			rows.ForEach((Row) => total += rate(Row));
			int roll = total > 0 ? m_random.Next(total) : -1;
			foreach (T row in rows)
			{
				roll -= rate(row);
				if (roll < 0 && total > 0)
				{
					return row;
				}
			}
			return default(T);
		}
		static readonly Random m_random = new Random();

		/// <summary>
		/// A spin of the page reward: ten reward points buy a draw from the reward group of the
		/// character's class (or every class) on the farthest page cleared, then an item of that
		/// slot's gamble box, which goes to the bag.
		/// </summary>
		bool SelectPageRewardReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			if (account == null || account.Selected == null || account.Wallet.RewardPoint < SharedDefined.NeedRulletRewardPoint)
			{
				m_proxy.SelectPageRewardRet(remote, Reliable, Code(account == null ? ErrorCode.InvalidAccountUID : ErrorCode.NotEnoughRewardPoint), outputs);
				return true;
			}

			byte page = ClearedPage(account);
			RecPageRewardInfoTable info = SingletonSD<PageRewardInfoTable, int, RecPageRewardInfoTable>.Ins.GetList().Find((Row) => Row.PageNo == page && (Row.Class == 0 || Row.Class == account.Selected.Info.Class));
			if (info != null && DrawReward(remote, account, info.RewardGID, outputs))
			{
				account.Wallet.RewardPoint -= SharedDefined.NeedRulletRewardPoint;
				m_proxy.UpdateRewardPointRet(remote, Reliable, account.Wallet.RewardPoint);
			}
			m_proxy.SelectPageRewardRet(remote, Reliable, Code(outputs.Count > 0 ? ErrorCode.Success : ErrorCode.InvalidTableID), outputs);
			return true;
		}

		/// <summary>
		/// Draws a slot of the reward group, then an item of that slot's gamble box, and puts it in
		/// the bag; false when the tables give nothing to draw.
		/// </summary>
		bool DrawReward(HostID remote, Account account, int rewardGID, List<GambleItemOutput> outputs)
		{
			RecPageRewardGroupTable slot = Draw(SingletonSD<PageRewardGroupTable, int, RecPageRewardGroupTable>.Ins.GetList().FindAll((Row) => Row.RewardGID == rewardGID), (Row) => Row.Rate);
			RecGambleBoxTable box = slot != null ? Draw(SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetList().FindAll((Row) => Row.Group == slot.BoxGID), (Row) => Row.Rate) : null;
			if (box == null)
			{
				return false;
			}
			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			AddItem(account, box.Value, (int)Math.Max(box.Count, 1u), updates);
			GambleItemOutput output = new GambleItemOutput();
			output.OutputType = (byte)EOutputType.Item;
			output.Value = box.Value;
			output.RouletteType = slot.Order;
			output.BonusCount = (int)Math.Max(box.Count, 1u);
			outputs.Add(output);
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			return true;
		}

		/// <summary>
		/// A buff or potion of the stage's shop, at the stage's price in gold, or the raid's in a
		/// raid room; a buff goes on the room, a potion to the bag worn in its potion slot.
		/// </summary>
		bool BuyStageBuffShopGoodsReq(HostID remote, RmiContext rmiContext, int bookTID, int goodsType, int goodsTID)
		{
			Account account = Session(remote);
			RecBookDetailTable book = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(bookTID);
			RecRaidContentsTable raid = account != null && account.Room != null && account.Room.RoomType == (byte)eStoryBookType.RAID ? SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(bookTID) : null;
			// the buffs' skills and gold, then the health and mana potions' items and prices
			uint[,] goods = raid != null ? new uint[,] { { raid.BuffSKill1TID, raid.BuffSkill1Gold }, { raid.BuffSKill2TID, raid.BuffSkill2Gold }, { raid.BuffSKill3TID, raid.BuffSkill3Gold }, { raid.BuffSKill4TID, raid.BuffSkill4Gold }, { raid.HPPotionTID, raid.HPPotionPrice }, { raid.MPPotionTID, raid.MPPotionPrice } }
				: book != null ? new uint[,] { { book.BuffSKill1TID, book.BuffSkill1Gold }, { book.BuffSKill2TID, book.BuffSkill2Gold }, { book.BuffSKill3TID, book.BuffSkill3Gold }, { book.BuffSKill4TID, book.BuffSkill4Gold }, { book.HPPotionTID, book.HPPotionPrice }, { book.MPPotionTID, book.MPPotionPrice } } : null;
			int price = -1;
			if (goods != null && goodsType == (int)eStageShopGoodsType.Buff)
			{
				for (int i = 0; i < 4; i++)
				{
					if (goods[i, 0] == goodsTID && goodsTID != 0)
					{
						price = (int)goods[i, 1];
					}
				}
			}
			else if (goods != null && goodsType == (int)eStageShopGoodsType.PotionHealth && goods[4, 0] == goodsTID)
			{
				price = (int)goods[4, 1];
			}
			else if (goods != null && goodsType == (int)eStageShopGoodsType.PotionMana && goods[5, 0] == goodsTID)
			{
				price = (int)goods[5, 1];
			}

			ErrorCode result = account == null || account.Selected == null ? ErrorCode.InvalidAccountUID
				: price < 0 ? ErrorCode.InvalidTableID
				: account.Wallet.Gold < price ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.Wallet.Gold -= price;
				m_proxy.UpdateGoldRet(remote, Reliable, account.Wallet.Gold);
				if (goodsType != (int)eStageShopGoodsType.Buff)
				{
					List<UpdateItemStack> updates = new List<UpdateItemStack>();
					int equipPos = goodsType == (int)eStageShopGoodsType.PotionHealth ? (int)eEquipType.Potion_Health : (int)eEquipType.Potion_Mana;
					ItemInfo worn = account.Selected.Items.Find((Item) => Item.EquipPos == equipPos && Item.ItemTID != goodsTID);
					ItemInfo potion = AddItem(account, goodsTID, 1, updates);
					potion.EquipPos = equipPos;
					if (worn != null)
					{
						worn.EquipPos = 0;
					}
					m_proxy.UpdateItemRet(remote, Reliable, updates);
					// the room waits for the potion's equip as well
					m_proxy.EquipItemRet(remote, Reliable, Code(ErrorCode.Success), potion.ItemUID, worn != null ? worn.ItemUID : 0, (byte)equipPos);
				}
				else if (account.Room != null)
				{
					// the room keeps the buff for its next play, and every member's room info lists it
					BuyDungeonBuff buff = new BuyDungeonBuff();
					buff.CharUID = account.Selected.Info.CharUID;
					buff.SkillTID = goodsTID;
					account.Room.Buffs.Add(buff);
					m_host.Battle.SendRoomInfo(account.Room);
				}
			}
			m_proxy.BuyStageBuffShopGoodsRet(remote, Reliable, Code(result), goodsType, goodsTID);
			return true;
		}
#endregion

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

		// The result's next stage: the room plays, pays and marks the stage asked for.
		bool ResetBookDataForRoomReq(HostID remote, RmiContext rmiContext, int bookTID)
		{
			Account account = Session(remote);
			if (account != null && account.Room != null)
			{
				account.Room.BookTID = bookTID;
			}
			m_proxy.ResetBookDataForRoomRet(remote, Reliable, Code(account != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID), bookTID);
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
			// every player's place may move: each in the lobby hears the rankings again
			foreach (Account other in m_host.Users.FindAll((Other) => Other.IsOnline && Other.Selected != null))
			{
				SendPetRankings(other.GameHostID, other);
			}
		}
#endregion

#region # Daily dungeon
		// Today's dungeon as the client numbers the days: Monday 1 to Sunday 7, by the server's clock.
		static RecDailyDungeonContentsTable Dungeon(byte level)
		{
			DayOfWeek today = DateTime.UtcNow.DayOfWeek;
			byte day = (byte)(today == DayOfWeek.Sunday ? 7 : (int)today);
			return SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetRecord(day, level);
		}

		static bool ClearedToday(Character character)
		{
			return character.Info.LastClearTimeDailyDungeon.Date == DateTime.UtcNow.Date;
		}

		/// <summary>
		/// Today's dungeon of that level, once a day; cleared today, it is played again for the
		/// level's rubies.
		/// </summary>
		bool EnterDailyDungeonReq(HostID remote, RmiContext rmiContext, byte difficult, bool isUseRuby)
		{
			Account account = Session(remote);
			RecDailyDungeonContentsTable dungeon = Dungeon(difficult);
			bool replay = account != null && account.Selected != null && ClearedToday(account.Selected);
			ErrorCode result = account == null || account.Selected == null ? ErrorCode.InvalidAccountUID
				: dungeon == null ? ErrorCode.InvalidTableID
				: replay && !isUseRuby ? ErrorCode.IsWrongRequest
				: replay && account.Wallet.Ruby < dungeon.RePlayNeedRuby ? ErrorCode.NotEnoughRuby : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.DungeonLevel = difficult;
				if (replay)
				{
					account.Wallet.Ruby -= dungeon.RePlayNeedRuby;
					m_proxy.UpdateRubyRet(remote, Reliable, account.Wallet.Ruby);
				}
			}
			m_proxy.EnterDailyDungeonRet(remote, Reliable, Code(result));
			return true;
		}

		// A clear is the day's clear and pays an item of the level's gamble box.
		bool ResultDailyDungeonReq(HostID remote, RmiContext rmiContext, bool isSuccess)
		{
			Account account = Session(remote);
			Character character = account != null ? account.Selected : null;
			RecDailyDungeonContentsTable dungeon = Dungeon(account != null ? account.DungeonLevel : (byte)0);
			if (character != null && isSuccess && dungeon != null)
			{
				character.Info.LastClearTimeDailyDungeon = DateTime.UtcNow;
				RecGambleBoxTable box = Draw(SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetList().FindAll((Row) => Row.Group == dungeon.GambleBoxGID), (Row) => Row.Rate);
				if (box != null)
				{
					List<UpdateItemStack> updates = new List<UpdateItemStack>();
					AddItem(account, box.Value, (int)Math.Max(box.Count, 1u), updates);
					m_proxy.UpdateItemRet(remote, Reliable, updates);
				}
			}
			m_proxy.ResultDailyDungeonRet(remote, Reliable, Code(character != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID), isSuccess);
			return true;
		}
#endregion

#region # Infinity tower
		bool EntarInfiniteTowerReq(HostID remote, RmiContext rmiContext, int stage, byte towerType)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: towerType >= account.Tower.ClearStageTowers.Length ? ErrorCode.IsWrongRequest
				: stage > account.Tower.ClearStageTowers[towerType] + 1 ? ErrorCode.IncorrectStage
			: SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetStageRecord(stage) == null ? ErrorCode.InvalidTableID
			: !HasActivePoint(account, SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetStageRecord(stage).NeedActivity) ? ErrorCode.NotEnoughAP : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				SpendActivePoint(account, SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetStageRecord(stage).NeedActivity);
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
			if (gainScore > tower.Score[account.TowerType])
			{
				tower.Score[account.TowerType] = gainScore;
				account.TowerMilliSeconds[account.TowerType] = (long)(DateTime.UtcNow - account.TowerStart).TotalMilliseconds;
			}
			m_proxy.ClearInfiniteTowerStage(remote, Reliable, tower.ClearStageTowers[(int)eTowerType.Legendary_Tower], tower.ClearStageTowers[(int)eTowerType.Difficult_Tower], tower.ClearStageTowers[(int)eTowerType.Normal_Tower]);
			return true;
		}

		// The tower's reward row for the character's class and the floor reached.
		static RecInfinityRewardInfoTable TowerReward(Account account)
		{
			return SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>.Ins.GetRecord(account.Selected.Info.Class, 1, account.Tower.ClearStageTowers[account.TowerType]);
		}

		/// <summary>
		/// The run is over: the reward row of the floor reached pays its experience and gold.
		/// </summary>
		bool GameOverInfiniteTowerReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account == null || account.Selected == null)
			{
				return true;
			}
			RecInfinityRewardInfoTable reward = TowerReward(account);
			int gainExp = reward != null ? (int)reward.RewardExp : 0;
			int gainGold = reward != null ? (int)reward.RewardGold : 0;
			CharacterInfo info = account.Selected.Info;
			info.Exp += gainExp;
			RaiseLevel(account);
			account.Wallet.Gold += gainGold;
			account.TowerRewardReady = reward != null;
			CreditGuildPoint(account, GainGuildPoint.InfinitePlay);
			m_proxy.UpdatePcLevelRet(remote, Reliable, info.Level, info.Exp);
			m_proxy.UpdateGoldRet(remote, Reliable, account.Wallet.Gold);
			m_proxy.GameOverInfiniteTowerRet(remote, Reliable, gainExp, gainGold, account.Tower.ClearStageTowers[account.TowerType], (int)(DateTime.UtcNow - account.TowerStart).TotalMilliseconds);
			return true;
		}

		// One draw of the reward row's group once a run is over; the client hears it as a page reward.
		bool GetTowerRewardReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			if (account != null && account.Selected != null && account.TowerRewardReady)
			{
				account.TowerRewardReady = false;
				DrawReward(remote, account, TowerReward(account).RewardGID, outputs);
			}
			m_proxy.SelectPageRewardRet(remote, Reliable, Code(outputs.Count > 0 ? ErrorCode.Success : ErrorCode.InvalidTableID), outputs);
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
			info.TotalMilliSeconds = account.TowerMilliSeconds[towerType];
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
