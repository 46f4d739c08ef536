// Stand-in for the game's servers: the game server's part in rooms and PvP (joins the battle server seated, battle medals, the PvP ranking and its weekly rewards by the client's PvP rank table).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	public partial class GameServer
	{
		// What the battle server tells the game server comes after the battle server's own word to
		// the client.
		const int BattleServerWordMilliseconds = 200;

		static readonly Random s_RoomRandom = new Random();

		void RegisterRooms()
		{
			m_stub.GetPvPRankingReq = GetPvPRankingReq;
			m_stub.GetPvPRewardReq = GetPvPRewardReq;
		}

		/// <summary>
		/// The battle server has seated a player sent to a room, or refused it; the player hears
		/// it from the game server.
		/// </summary>
		public void JoinRoomResult(Account account, ErrorCode result)
		{
			HostID remote = account.GameHostID;
			Task.Delay(BattleServerWordMilliseconds).ContinueWith((Task) => m_proxy.JoinRoomResultNotify(remote, Reliable, Code(result)));
		}

#region # Raid
		/// <summary>
		/// Pays a cleared raid: the experience and gold of its kills with the raid's own, one page
		/// reward point, its score, and one drop of the raid result table drawn by the rows' rates
		/// out of 10000; the client hears of each.
		/// </summary>
		internal void PayRaid(Account account, int raidTID, int gainExp, int gainGold, StoryBookResult result)
		{
			RecRaidContentsTable raid = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(raidTID);
			CharacterInfo info = account.Selected.Info;
			gainExp += raid != null ? (int)raid.RewardEXP : 0;
			gainGold += raid != null ? raid.RewardGold : 0;
			info.Exp += gainExp;
			RaiseLevel(account);
			account.Wallet.Gold += gainGold;
			account.Wallet.RewardPoint = Math.Min(account.Wallet.RewardPoint + 1, SharedDefined.MaxPageRewardPoint);
			result.TotalGainExp = gainExp;
			result.TotalGainGold = gainGold;
			result.RewardGold = (ushort)gainGold;
			result.PageRewardPoint = 1;
			m_proxy.UpdatePcLevelRet(account.GameHostID, Reliable, info.Level, info.Exp);
			m_proxy.UpdateGoldRet(account.GameHostID, Reliable, account.Wallet.Gold);
			m_proxy.UpdateRewardPointRet(account.GameHostID, Reliable, account.Wallet.RewardPoint);
			m_proxy.UpdateRaidbook(account.GameHostID, Reliable, raidTID);

			int roll = s_RoomRandom.Next(10000);
			foreach (RecRaidResultTable row in SingletonSD<RaidResultTable, int, RecRaidResultTable>.Ins.GetList())
			{
				if (row.BookDetail != raidTID || (roll -= row.Rate) >= 0)
				{
					continue;
				}
				GambleItemOutput drop = new GambleItemOutput();
				drop.OutputType = (byte)EOutputType.Item;
				drop.Value = row.PetItem;
				result.resultItemList.Add(drop);
				PayItem(account, row.PetItem);
				break;
			}
		}
#endregion

#region # Battle medals
		/// <summary>
		/// Medals come back one every RefreshMedalMinutes, up to DefaultMedalMax; a new account
		/// starts full.
		/// </summary>
		internal static void RefillMedals(Account account)
		{
			Wallet wallet = account.Wallet;
			DateTime now = DateTime.UtcNow;
			if (wallet.PvPMedalPoint >= SharedDefined.DefaultMedalMax)
			{
				wallet.LatelyUpdateMedalTick = now.Ticks;
				return;
			}
			DateTime last = new DateTime(wallet.LatelyUpdateMedalTick, DateTimeKind.Utc);
			long steps = (long)((now - last).TotalMinutes / SharedDefined.RefreshMedalMinutes);
			if (steps <= 0)
			{
				return;
			}
			wallet.PvPMedalPoint = (short)Math.Min(SharedDefined.DefaultMedalMax, wallet.PvPMedalPoint + steps * SharedDefined.RefreshMedalPoint);
			wallet.LatelyUpdateMedalTick = wallet.PvPMedalPoint >= SharedDefined.DefaultMedalMax ? now.Ticks : last.AddMinutes(steps * SharedDefined.RefreshMedalMinutes).Ticks;
		}

		/// <summary>
		/// Spends the medals a match asks, the bonus medals first; false when the account has too
		/// few.
		/// </summary>
		internal bool SpendMedals(Account account, int need)
		{
			Wallet wallet = account.Wallet;
			RefillMedals(account);
			if (wallet.PvPMedalPoint + wallet.BonusPvPMedalPoint < need)
			{
				return false;
			}
			int bonus = Math.Min((int)wallet.BonusPvPMedalPoint, need);
			wallet.BonusPvPMedalPoint -= (short)bonus;
			wallet.PvPMedalPoint -= (short)(need - bonus);
			m_proxy.UpdateMedalPointRet(account.GameHostID, Reliable, wallet.PvPMedalPoint, wallet.BonusPvPMedalPoint, wallet.LatelyUpdateMedalTick);
			return true;
		}
#endregion

#region # PvP ranking and rewards
		// The week of PvP ranking now running, counted from the servers' start.
		int PvPSeason()
		{
			return (int)((DateTime.UtcNow - m_host.Started).TotalDays / 7);
		}

		bool GetPvPRankingReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			List<CharacterData> top = new List<CharacterData>();
			List<Account> ranked = m_host.Battle.PvPRanking();
			for (int i = 0; i < ranked.Count && i < 50; i++)
			{
				top.Add(m_host.Battle.PvPRecord(ranked[i]));
			}
			m_proxy.GetPvPRankingRet(remote, Reliable, top);
			if (account != null)
			{
				m_proxy.GetMyPvPRankingRet(remote, Reliable, m_host.Battle.PvPRecord(account));
			}
			return true;
		}

		/// <summary>
		/// Once a week, the rewards of the PvP rank table: the first rank or top-share row the
		/// account's place reaches, and the highest games-played row its games reach.
		/// </summary>
		bool GetPvPRewardReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			int season = PvPSeason();
			long nextClear = m_host.Started.AddDays(7 * (season + 1)).Ticks;
			CharacterData record = account != null ? m_host.Battle.PvPRecord(account) : new CharacterData();
			RecPVPRankTable rankReward = null;
			RecPVPRankTable countReward = null;
			foreach (RecPVPRankTable row in SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetTableListByOneTwo(1))
			{
				if (rankReward == null && record.Ranking >= 0 && (row.RewardType == 1 ? record.Ranking + 1 <= row.Value : record.PercentRanking <= row.Value * 0.01))
				{
					rankReward = row;
				}
			}
			foreach (RecPVPRankTable row in SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetTableListByThree(1))
			{
				if (record.ParticipateCnt >= row.Value && (countReward == null || row.Value > countReward.Value))
				{
					countReward = row;
				}
			}
			if (account == null || account.PvPRewardSeason > season || (rankReward == null && countReward == null))
			{
				m_proxy.GetPvPRewardRet(remote, Reliable, Code(ErrorCode.EmptyPvPReward), 0, 0, 0, 0, nextClear);
				return true;
			}

			account.PvPRewardSeason = season + 1;
			int rankItem = rankReward != null ? rankReward.ItemTID : 0;
			int countItem = countReward != null ? countReward.ItemTID : 0;
			PayItem(account, rankItem);
			PayItem(account, countItem);
			m_proxy.GetPvPRewardRet(remote, Reliable, Code(ErrorCode.Success), rankItem, record.Ranking + 1, countItem, record.ParticipateCnt, nextClear);
			return true;
		}

		// The account's place among the pet PvP players, the most points first, counted from 0;
		// -1 when it has not played.
		int PetPvPRank(Account account)
		{
			if (account.PetPvPWin + account.PetPvPLose == 0)
			{
				return -1;
			}
			List<Account> ranked = m_host.Users.FindAll((Other) => Other.PetPvPWin + Other.PetPvPLose > 0);
			return ranked.FindAll((Other) => Other.PetPvPPoint > account.PetPvPPoint || (Other.PetPvPPoint == account.PetPvPPoint && Other.AccountUID < account.AccountUID)).Count;
		}

		// The client asks for no pet PvP ranking: its record, the top fifty and its friends' come
		// with the character's data and after each match, any player's.
		void SendPetRankings(HostID remote, Account account)
		{
			m_proxy.NotifyPetPvPRankingRet(remote, Reliable, PetRanking(account, PetPvPRank(account)));
			GetPetPvPFiftyRankingReq(remote, null);
			GetFriendPetRankingReq(remote, null);
		}

		// An item of the reward tables: a currency goes into the wallet, its Count at a time, any
		// other item into the bag.
		void PayItem(Account account, int itemTID)
		{
			RecItemTable item = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
			if (item == null)
			{
				return;
			}
			Wallet wallet = account.Wallet;
			switch ((eItemType)item.Type)
			{
				case eItemType.Gold:
					wallet.Gold += (int)item.Count;
					m_proxy.UpdateGoldRet(account.GameHostID, Reliable, wallet.Gold);
					break;
				case eItemType.Ruby:
					wallet.Ruby += (int)item.Count;
					m_proxy.UpdateRubyRet(account.GameHostID, Reliable, wallet.Ruby);
					break;
				case eItemType.PvPMedal:
					wallet.BonusPvPMedalPoint += (short)item.Count;
					m_proxy.UpdateMedalPointRet(account.GameHostID, Reliable, wallet.PvPMedalPoint, wallet.BonusPvPMedalPoint, wallet.LatelyUpdateMedalTick);
					break;
				default:
					List<UpdateItemStack> updates = new List<UpdateItemStack>();
					GiveItem(account.Selected, m_host.Users, item, Math.Max((int)item.Count, 1), updates);
					m_proxy.UpdateItemRet(account.GameHostID, Reliable, updates);
					break;
			}
		}
#endregion
	}
}
