// Stand-in for the game's servers: the game server's guilds, their members, applicants, notices and shop.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// A guild is known by its name. A player applies, the leader consents or rejects; members
	/// who are online hear of what concerns them.
	/// </summary>
	public partial class GameServer
	{
		void RegisterGuild()
		{
			m_stub.CheckGuildNameReq = CheckGuildNameReq;
			m_stub.CreateGuildReq = CreateGuildReq;
			m_stub.GetGuildInfoReq = GetGuildInfoReq;
			m_stub.JoinGuildMemberReq = JoinGuildMemberReq;
			m_stub.CancelWaitGuildMemberReq = CancelWaitGuildMemberReq;
			m_stub.ConsentGuildMemberReq = ConsentGuildMemberReq;
			m_stub.AllConsentGuildMemberReq = (HostID remote, RmiContext rmiContext, List<int> accountUIDList) => { AnswerAll(remote, accountUIDList, true); return true; };
			m_stub.AllRejectJoinGuildMemberReq = (HostID remote, RmiContext rmiContext, List<int> accountUIDList) => { AnswerAll(remote, accountUIDList, false); return true; };
			m_stub.LeaveGuildReq = LeaveGuildReq;
			m_stub.KickOutGuildMemberReq = KickOutGuildMemberReq;
			m_stub.ChangeGuildLeaderReq = ChangeGuildLeaderReq;
			m_stub.BreakUpGuildReq = BreakUpGuildReq;
			m_stub.WriteGuildNotifyReq = WriteGuildNotifyReq;
			m_stub.ChangeEmblemReq = ChangeEmblemReq;
			m_stub.GetRecommendGuildListReq = GetRecommendGuildListReq;
			m_stub.SearchGuildReq = SearchGuildReq;
			m_stub.OpenGuildShopReq = OpenGuildShopReq;
			m_stub.RefreshGuildShopReq = RefreshGuildShopReq;
			m_stub.BuyGuildItemReq = BuyGuildItemReq;
		}

		GuildMemberInfo Member(Account account)
		{
			CharacterData data = account.ToCharacterData();
			GuildMemberInfo member = new GuildMemberInfo();
			member.AccountUID = account.AccountUID;
			member.CharUID = data.CharUID;
			member.Level = data.Level;
			member.Class = data.JobClass;
			member.PetTID = data.PetTID;
			member.PetLevel = data.PetLevel;
			member.IsOnline = account.IsOnline;
			member.LatelyConnTime = account.LastConnTime.Ticks;
			member.RequireJoindGuildTick = account.WaitGuildTicks;
			member.Nickname = account.NickName;
			return member;
		}

		// The guild with its members' current state and what each has contributed, as the guild screens show it.
		GuildInfo Refresh(GuildInfo guild)
		{
			for (int i = 0; i < guild.MemberList.Count; i++)
			{
				Account member = m_host.Users.Get(guild.MemberList[i].AccountUID);
				if (member != null)
				{
					int contribution = guild.MemberList[i].GuildContributePoint;
					guild.MemberList[i] = Member(member);
					guild.MemberList[i].GuildContributePoint = contribution;
				}
			}
			return guild;
		}

		/// <summary>
		/// A member's act earns the guild points GainGuildPoint names for it: the member's private
		/// points, which the wallet shows, its contribution and the guild's points. Every player
		/// then hears the guild lists again, as the guild's rank may have changed. An account in no
		/// guild earns none; returns what was earned.
		/// </summary>
		internal int CreditGuildPoint(Account account, int points)
		{
			GuildInfo guild = m_host.Users.GetGuild(account.GuildName);
			GuildMemberInfo member = guild != null ? guild.GetMyMember(account.AccountUID) : null;
			if (member == null || points == 0)
			{
				return 0;
			}
			account.Wallet.PrivateGP += points;
			member.GuildContributePoint += points;
			guild.GuildPoint += points;
			m_proxy.UpdatePrivateGPRet(account.GameHostID, Reliable, account.Wallet.PrivateGP);
			SendGuildLists();
			return points;
		}

		// Every guild ranked by its points, the most first, with its place counted from 0 as the client counts.
		List<GuildInfo> RankGuilds()
		{
			List<GuildInfo> guilds = m_host.Users.FindGuilds((Guild) => true);
			guilds.Sort((A, B) => B.GuildPoint != A.GuildPoint ? B.GuildPoint.CompareTo(A.GuildPoint) : string.CompareOrdinal(A.GuildName, B.GuildName));
			for (int i = 0; i < guilds.Count; i++)
			{
				guilds[i].Ranking = i;
			}
			return guilds;
		}

		// The first ten guilds of the ranking other than the account's own.
		List<GuildInfo> RecommendGuilds(Account account, List<GuildInfo> ranked)
		{
			string own = account != null ? account.GuildName : string.Empty;
			List<GuildInfo> guilds = ranked.FindAll((Guild) => Guild.GuildName != own);
			return guilds.GetRange(0, Math.Min(guilds.Count, 10));
		}

		/// <summary>
		/// The guild ranking's first 30 and the guilds recommended to the account, which the client
		/// takes unasked and no screen asks for.
		/// </summary>
		void SendGuildLists(HostID remote, Account account)
		{
			List<GuildInfo> guilds = RankGuilds();
			m_proxy.GuildRankingListRet(remote, Reliable, guilds.GetRange(0, Math.Min(guilds.Count, 30)));
			m_proxy.GetRecommendGuildListRet(remote, Reliable, Code(ErrorCode.Success), RecommendGuilds(account, guilds));
		}

		// Every player in the lobby hears the guild lists again once a guild is made, ended or gains points.
		void SendGuildLists()
		{
			foreach (Account account in m_host.Users.FindAll((Account) => Account.IsOnline && Account.Selected != null))
			{
				SendGuildLists(account.GameHostID, account);
			}
		}

		// The guild the connection's account leads, or null.
		GuildInfo LedGuild(Account account)
		{
			GuildInfo guild = account != null ? m_host.Users.GetGuild(account.GuildName) : null;
			return guild != null && guild.LeaderAccountUID == account.AccountUID ? guild : null;
		}

		void Notify(int accountUID, Action<HostID> send)
		{
			Account account = m_host.Users.Get(accountUID);
			if (account != null && account.IsOnline)
			{
				send(account.GameHostID);
			}
		}

		ErrorCode CheckGuildName(string guildName)
		{
			if (string.IsNullOrEmpty(guildName) || guildName.Trim().Length == 0)
			{
				return ErrorCode.NullStringGuildName;
			}
			return m_host.Users.GetGuild(guildName) != null ? ErrorCode.AlreadyExists : ErrorCode.Success;
		}

		bool CheckGuildNameReq(HostID remote, RmiContext rmiContext, string guildName)
		{
			m_proxy.CheckGuildNameRet(remote, Reliable, Code(CheckGuildName(guildName)));
			return true;
		}

		bool CreateGuildReq(HostID remote, RmiContext rmiContext, string guildName, int emblemIndex)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: !string.IsNullOrEmpty(account.GuildName) ? ErrorCode.ExistsGuild : CheckGuildName(guildName);
			GuildInfo guild = new GuildInfo();
			if (result == ErrorCode.Success)
			{
				guild.GuildName = guildName;
				guild.EmblemIndex = emblemIndex;
				guild.LeaderAccountUID = account.AccountUID;
				guild.MemberList.Add(Member(account));
				result = m_host.Users.AddGuild(guild) ? ErrorCode.Success : ErrorCode.AlreadyExists;
			}
			if (result == ErrorCode.Success)
			{
				account.GuildName = guildName;
				WithdrawApplication(account);
				SendGuildLists();
			}
			m_proxy.CreateGuildRet(remote, Reliable, Code(result), guild);
			return true;
		}

		bool GetGuildInfoReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			GuildInfo guild = account != null ? m_host.Users.GetGuild(account.GuildName) : null;
			m_proxy.GetGuildInfoRet(remote, Reliable, Code(guild != null ? ErrorCode.Success : ErrorCode.NotExistsGuild), guild != null ? Refresh(guild) : new GuildInfo());
			return true;
		}

		bool JoinGuildMemberReq(HostID remote, RmiContext rmiContext, string guildName)
		{
			Account account = Session(remote);
			GuildInfo guild = m_host.Users.GetGuild(guildName);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: guild == null ? ErrorCode.NotExistsGuild
				: !string.IsNullOrEmpty(account.GuildName) ? ErrorCode.ExistsGuild
				: !string.IsNullOrEmpty(account.WaitGuildName) ? ErrorCode.WaitGuildMember : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.WaitGuildName = guildName;
				account.WaitGuildTicks = DateTime.UtcNow.Ticks;
				guild.WaitMemberList.Add(Member(account));
				Notify(guild.LeaderAccountUID, (Leader) => m_proxy.NotifyJoinGuildRet(Leader, Reliable, account.AccountUID));
			}
			m_proxy.JoinGuildMemberRet(remote, Reliable, Code(result), account != null ? account.WaitGuildTicks : 0);
			return true;
		}

		// Takes the account off the applicant list of the guild it applied to.
		void WithdrawApplication(Account account)
		{
			GuildInfo guild = m_host.Users.GetGuild(account.WaitGuildName);
			if (guild != null)
			{
				guild.WaitMemberList.RemoveAll((Member) => Member.AccountUID == account.AccountUID);
			}
			account.WaitGuildName = string.Empty;
			account.WaitGuildTicks = 0;
		}

		bool CancelWaitGuildMemberReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			string guildName = account != null ? account.WaitGuildName : string.Empty;
			GuildInfo guild = m_host.Users.GetGuild(guildName);
			if (guild == null)
			{
				m_proxy.CancelWaitGuildMemberRet(remote, Reliable, Code(ErrorCode.NotWaitGuildMember), guildName);
				return true;
			}
			WithdrawApplication(account);
			Notify(guild.LeaderAccountUID, (Leader) => m_proxy.NotifyCancelWaitMemberRet(Leader, Reliable, account.AccountUID));
			m_proxy.CancelWaitGuildMemberRet(remote, Reliable, Code(ErrorCode.Success), guildName);
			return true;
		}

		// The leader takes an applicant in, or turns it away.
		ErrorCode Answer(Account leader, int accountUID, bool consent)
		{
			GuildInfo guild = LedGuild(leader);
			if (guild == null)
			{
				return ErrorCode.NotGuildLeader;
			}
			Account applicant = m_host.Users.Get(accountUID);
			if (applicant == null || applicant.WaitGuildName != guild.GuildName)
			{
				return ErrorCode.NotExistsWaitGuildMember;
			}

			WithdrawApplication(applicant);
			if (consent)
			{
				applicant.GuildName = guild.GuildName;
				guild.MemberList.Add(Member(applicant));
				Notify(accountUID, (Host) => m_proxy.NotifyConsentGuildRet(Host, Reliable, guild.GuildName));
				CreditGuildPoint(applicant, GainGuildPoint.ConsentGuild);
			}
			else
			{
				Notify(accountUID, (Host) => m_proxy.NotifyRejectJoinGuildRet(Host, Reliable, guild.GuildName));
			}
			return ErrorCode.Success;
		}

		bool ConsentGuildMemberReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			m_proxy.ConsentGuildMemberRet(remote, Reliable, Code(Answer(Session(remote), accountUID, true)), accountUID);
			return true;
		}

		// Answers each listed applicant; the reply lists those answered and the last error.
		void AnswerAll(HostID remote, List<int> accountUIDList, bool consent)
		{
			ErrorCode result = ErrorCode.Success;
			List<int> done = new List<int>();
			foreach (int accountUID in accountUIDList)
			{
				ErrorCode answer = Answer(Session(remote), accountUID, consent);
				if (answer == ErrorCode.Success)
				{
					done.Add(accountUID);
				}
				else
				{
					result = answer;
				}
			}
			if (consent)
			{
				m_proxy.AllConsentGuildMemberRet(remote, Reliable, Code(result), done);
			}
			else
			{
				m_proxy.AllRejectJoinGuildMemberRet(remote, Reliable, Code(result), done);
			}
		}

		// A leader leaves only a guild with no other member; BreakUpGuildReq ends one.
		bool LeaveGuildReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			GuildInfo guild = account != null ? m_host.Users.GetGuild(account.GuildName) : null;
			ErrorCode result = guild == null ? ErrorCode.NotExistsGuild
				: guild.LeaderAccountUID == account.AccountUID && guild.MemberList.Count > 1 ? ErrorCode.GuildLeaderNotDropOut : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				guild.MemberList.RemoveAll((Member) => Member.AccountUID == account.AccountUID);
				account.GuildName = string.Empty;
				if (guild.MemberList.Count == 0)
				{
					m_host.Users.RemoveGuild(guild.GuildName);
					SendGuildLists();
				}
			}
			m_proxy.LeaveGuildRet(remote, Reliable, Code(result));
			return true;
		}

		bool KickOutGuildMemberReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			GuildInfo guild = LedGuild(account);
			Account member = m_host.Users.Get(accountUID);
			ErrorCode result = guild == null ? ErrorCode.NotGuildLeader
				: member == null || member == account || member.GuildName != guild.GuildName ? ErrorCode.NotExistsGuildMember : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				guild.MemberList.RemoveAll((Member) => Member.AccountUID == accountUID);
				member.GuildName = string.Empty;
				Notify(accountUID, (Host) => m_proxy.NotifyKickOutGuildRet(Host, Reliable, guild.GuildName));
			}
			m_proxy.KickOutGuildMemberRet(remote, Reliable, Code(result), accountUID);
			return true;
		}

		bool ChangeGuildLeaderReq(HostID remote, RmiContext rmiContext, int tarAccountUID)
		{
			Account account = Session(remote);
			GuildInfo guild = LedGuild(account);
			Account member = m_host.Users.Get(tarAccountUID);
			ErrorCode result = guild == null ? ErrorCode.NotGuildLeader
				: member == account ? ErrorCode.SameLeaderUID
				: member == null || member.GuildName != guild.GuildName ? ErrorCode.NotExistsGuildMember : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				guild.LeaderAccountUID = tarAccountUID;
				Notify(tarAccountUID, (Host) => m_proxy.NotifyChangeGuildLeaderRet(Host, Reliable, guild.GuildName));
			}
			m_proxy.ChangeGuildLeaderRet(remote, Reliable, Code(result), tarAccountUID);
			return true;
		}

		bool BreakUpGuildReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			GuildInfo guild = LedGuild(account);
			if (guild != null)
			{
				foreach (GuildMemberInfo member in guild.MemberList)
				{
					Account other = m_host.Users.Get(member.AccountUID);
					if (other != null)
					{
						other.GuildName = string.Empty;
					}
				}
				foreach (GuildMemberInfo waiting in guild.WaitMemberList)
				{
					Account other = m_host.Users.Get(waiting.AccountUID);
					if (other != null)
					{
						other.WaitGuildName = string.Empty;
					}
				}
				m_host.Users.RemoveGuild(guild.GuildName);
			}
			m_proxy.BreakUpGuildRet(remote, Reliable, Code(guild != null ? ErrorCode.Success : ErrorCode.NotGuildLeader));
			if (guild != null)
			{
				SendGuildLists();
			}
			return true;
		}

		bool WriteGuildNotifyReq(HostID remote, RmiContext rmiContext, string guildNotifyMsg)
		{
			GuildInfo guild = LedGuild(Session(remote));
			if (guild != null)
			{
				guild.GuildNotifyList.Add(guildNotifyMsg ?? string.Empty);
			}
			m_proxy.WriteGuildNotifyRet(remote, Reliable, Code(guild != null ? ErrorCode.Success : ErrorCode.NotGuildLeader), guildNotifyMsg);
			return true;
		}

		bool ChangeEmblemReq(HostID remote, RmiContext rmiContext, int emblemIndex)
		{
			GuildInfo guild = LedGuild(Session(remote));
			if (guild != null)
			{
				guild.EmblemIndex = emblemIndex;
			}
			m_proxy.ChangeEmblemRet(remote, Reliable, Code(guild != null ? ErrorCode.Success : ErrorCode.NotGuildLeader), emblemIndex);
			return true;
		}

		bool GetRecommendGuildListReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.GetRecommendGuildListRet(remote, Reliable, Code(ErrorCode.Success), RecommendGuilds(Session(remote), RankGuilds()));
			return true;
		}

		bool SearchGuildReq(HostID remote, RmiContext rmiContext, string guildName)
		{
			List<GuildInfo> guilds = string.IsNullOrEmpty(guildName) ? new List<GuildInfo>() : m_host.Users.FindGuilds((Guild) => Guild.GuildName.Contains(guildName));
			m_proxy.SearchGuildRet(remote, Reliable, Code(guilds.Count > 0 ? ErrorCode.Success : ErrorCode.NotExistsGuild), guilds);
			return true;
		}

#region # Guild shop
		// The price in private guild points that the client's refresh question shows.
		const int GuildShopRefreshPrice = 500;
		static readonly Random s_guildShopRandom = new Random();

		/// <summary>
		/// Draws the goods offered to a member: rows of the guild shop table of a grade the guild
		/// has reached, as many as its grade has shop slots, until the next day's refresh.
		/// </summary>
		static void RollGuildShop(Account account, GuildInfo guild)
		{
			RecGuildGradeTable grade = SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(guild.GuildPoint);
			List<RecGuildShopTable> rows = SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.GetList().FindAll((Row) => grade != null && Row.GuildGrade <= grade.TID);
			account.GuildShop.Clear();
			while (rows.Count > 0 && account.GuildShop.Count < grade.ShopSlot)
			{
				int i = s_guildShopRandom.Next(rows.Count);
				account.GuildShop.Add(rows[i].TID);
				rows.RemoveAt(i);
			}
			account.GuildShopRefresh = DateTime.Today.AddDays(1);
		}

		GuildInfo OwnGuild(Account account)
		{
			return account != null && account.Selected != null ? m_host.Users.GetGuild(account.GuildName) : null;
		}

		// The client counts down to the refresh time as ticks of this machine's clock.
		bool OpenGuildShopReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			GuildInfo guild = OwnGuild(account);
			if (guild == null)
			{
				m_proxy.OpenGuildShopRet(remote, Reliable, Code(ErrorCode.NotExistsGuild), new List<int>(), 0);
				return true;
			}
			if (account.GuildShopRefresh <= DateTime.Now)
			{
				RollGuildShop(account, guild);
			}
			m_proxy.OpenGuildShopRet(remote, Reliable, Code(ErrorCode.Success), account.GuildShop, account.GuildShopRefresh.Ticks);
			return true;
		}

		// A refresh before its time is paid for; the client reads the reply of OpenGuildShopReq.
		bool RefreshGuildShopReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			GuildInfo guild = OwnGuild(account);
			ErrorCode result = guild == null ? ErrorCode.NotExistsGuild
				: account.Wallet.PrivateGP < GuildShopRefreshPrice ? ErrorCode.NotEnoughPrivateGP : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				m_proxy.OpenGuildShopRet(remote, Reliable, Code(result), new List<int>(), 0);
				return true;
			}
			account.Wallet.PrivateGP -= GuildShopRefreshPrice;
			RollGuildShop(account, guild);
			m_proxy.UpdatePrivateGPRet(remote, Reliable, account.Wallet.PrivateGP);
			m_proxy.OpenGuildShopRet(remote, Reliable, Code(ErrorCode.Success), account.GuildShop, account.GuildShopRefresh.Ticks);
			return true;
		}

		/// <summary>
		/// Goods offered now, of a grade the guild has reached, paid in the buyer's private guild
		/// points; the item goes to the selected character's bag.
		/// </summary>
		bool BuyGuildItemReq(HostID remote, RmiContext rmiContext, int shopTID, byte category)
		{
			Account account = Session(remote);
			GuildInfo guild = OwnGuild(account);
			RecGuildShopTable row = SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.GetRecord(shopTID);
			RecGuildGradeTable grade = guild != null ? SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(guild.GuildPoint) : null;
			ErrorCode result = guild == null ? ErrorCode.NotExistsGuild
				: row == null || row.Category != category || SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(row.ItemTID) == null ? ErrorCode.InvalidTableID
				: !account.GuildShop.Contains(shopTID) || account.GuildShopRefresh <= DateTime.Now ? ErrorCode.GuildShopRefreshTimeOver
				: row.BuyType != (byte)LANLETEC.SHOP_BUYTYPE.GUILDPOINT ? ErrorCode.InvalidBuyType
				: grade == null || grade.TID < row.GuildGrade ? ErrorCode.InvalidGrade
				: account.Wallet.PrivateGP < row.PurchasePrice ? ErrorCode.NotEnoughPrivateGP : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.Wallet.PrivateGP -= (int)row.PurchasePrice;
				List<UpdateItemStack> updates = new List<UpdateItemStack>();
				AddItem(account, row.ItemTID, 1, updates);
				m_proxy.UpdateItemRet(remote, Reliable, updates);
				m_proxy.UpdatePrivateGPRet(remote, Reliable, account.Wallet.PrivateGP);
			}
			m_proxy.BuyGuildItemRet(remote, Reliable, Code(result), shopTID);
			return true;
		}
#endregion
	}
}
