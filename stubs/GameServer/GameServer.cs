// Stand-in for the game's servers: the game server's login, characters and the data a selected character loads.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// Answers GameC2S with GameS2C from the accounts in memory. Login binds a connection to an
	/// account; an account with no character is asked to create one, else its last character is
	/// selected and its data sent, ending with EndLoadingDataRet.
	/// </summary>
	public partial class GameServer
	{
		static readonly RmiContext Reliable = RmiContext.ReliableSend;

		readonly GameServerHost m_host;
		readonly GameC2S.Stub m_stub = new GameC2S.Stub();
		readonly GameS2C.Proxy m_proxy = new GameS2C.Proxy();
		readonly Dictionary<HostID, Account> m_sessions = new Dictionary<HostID, Account>();

		public NetServer Server { get; private set; }

		public GameServer(GameServerHost host)
		{
			m_host = host;
			Server = new NetServer();
			Server.AttachStub(m_stub);
			Server.AttachProxy(m_proxy);
			Server.ClientLeaveHandler = (NetClientInfo Info, ErrorInfo Error) =>
			{
				Account account;
				if (m_sessions.TryGetValue(Info.hostID, out account))
				{
					m_sessions.Remove(Info.hostID);
					if (account.GameHostID == Info.hostID)
					{
						account.GameHostID = HostID.HostID_None;
						account.LastConnTime = DateTime.UtcNow;
					}
				}
			};

			m_stub.NotifyKeepAlive = NotifyKeepAlive;
			m_stub.CheckSameEmailReq = CheckSameEmailReq;
			m_stub.CheckSameNickNameReq = CheckSameNickNameReq;
			m_stub.CreateAccountIdReq = CreateAccountIdReq;
			m_stub.CreateSNSAccountIdReq = CreateSNSAccountIdReq;
			m_stub.UserLoginReq = UserLoginReq;
			m_stub.UserSNSLoginReq = UserSNSLoginReq;
			m_stub.NewUserLoginReq = NewUserLoginReq;
			m_stub.CreateNickNameReq = CreateNickNameReq;
			m_stub.NewCreateNickNameReq = CreateNickNameReq;
			m_stub.TryReconnectReq = TryReconnectReq;
			m_stub.ChangeChannelReq = ChangeChannelReq;

			m_stub.CreateCharacterReq = CreateCharacterReq;
			m_stub.GetCharacterListReq = GetCharacterListReq;
			m_stub.SelectCharReq = SelectCharReq;
			m_stub.ChangeStateSelectCharReq = ChangeStateSelectCharReq;

			RegisterHome();
		}

		// The account logged in on this connection, or null.
		Account Session(HostID remote)
		{
			Account account;
			m_sessions.TryGetValue(remote, out account);
			return account;
		}

		static int Code(ErrorCode errorCode)
		{
			return (int)errorCode;
		}

#region # Account and login
		bool CheckSameEmailReq(HostID remote, RmiContext rmiContext, string email)
		{
			ErrorCode result = string.IsNullOrEmpty(email) ? ErrorCode.NullStringEmail
				: m_host.Users.Find((Account) => Account.Email == email) != null ? ErrorCode.ExistEmail : ErrorCode.Success;
			m_proxy.CheckSameEmailRet(remote, Reliable, Code(result));
			return true;
		}

		ErrorCode CheckNickName(string nickName)
		{
			if (string.IsNullOrEmpty(nickName))
			{
				return ErrorCode.NullStringNickname;
			}
			return m_host.Users.FindByNickName(nickName) != null ? ErrorCode.ExistNickname : ErrorCode.Success;
		}

		bool CheckSameNickNameReq(HostID remote, RmiContext rmiContext, string nickName)
		{
			m_proxy.CheckSameNickNameRet(remote, Reliable, Code(CheckNickName(nickName)));
			return true;
		}

		bool CreateAccountIdReq(HostID remote, RmiContext rmiContext, string email, string pwd, string nickName)
		{
			ErrorCode result = string.IsNullOrEmpty(email) ? ErrorCode.NullStringEmail
				: m_host.Users.Find((Account) => Account.Email == email) != null ? ErrorCode.ExistEmail : CheckNickName(nickName);
			if (result == ErrorCode.Success)
			{
				Account account = m_host.Users.Create();
				account.Email = email;
				account.Password = pwd ?? string.Empty;
				account.NickName = nickName;
			}
			m_proxy.CreateAccountIdRet(remote, Reliable, Code(result));
			return true;
		}

		bool CreateSNSAccountIdReq(HostID remote, RmiContext rmiContext, string snsId, byte loginType)
		{
			ErrorCode result = string.IsNullOrEmpty(snsId) ? ErrorCode.InvalidSnsId
				: FindSns(snsId, loginType) != null ? ErrorCode.ExistsAccountUID : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				Account account = m_host.Users.Create();
				account.SnsId = snsId;
				account.LoginType = loginType;
			}
			m_proxy.CreateAccountIdRet(remote, Reliable, Code(result));
			return true;
		}

		Account FindSns(string snsId, byte loginType)
		{
			return m_host.Users.Find((Account) => Account.SnsId == snsId && Account.LoginType == loginType);
		}

		bool UserLoginReq(HostID remote, RmiContext rmiContext, string email, string pwd)
		{
			Account account = m_host.Users.Find((Account) => !string.IsNullOrEmpty(email) && Account.Email == email);
			Login(remote, account != null && account.Password == (pwd ?? string.Empty) ? account : null, ErrorCode.InvalidEmailOrNickName);
			return true;
		}

		bool UserSNSLoginReq(HostID remote, RmiContext rmiContext, string snsId, byte loginType)
		{
			Login(remote, string.IsNullOrEmpty(snsId) ? null : FindSns(snsId, loginType), ErrorCode.InvalidSnsId);
			return true;
		}

		// The account UID is the one the front server handed out.
		bool NewUserLoginReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Login(remote, m_host.Users.Get(accountUID), ErrorCode.InvalidAccountUID);
			return true;
		}

		/// <summary>
		/// Binds the connection to the account, ending an older connection of the same account
		/// with NotifyDoubleLoginRet, then sends the account's data.
		/// </summary>
		void Login(HostID remote, Account account, ErrorCode notFound)
		{
			if (account == null)
			{
				m_proxy.UserLoginRet(remote, Reliable, Code(notFound), 0);
				return;
			}

			Bind(remote, account);
			account.ServerNo = FrontServer.ServerNo;

			m_proxy.UserLoginRet(remote, Reliable, Code(ErrorCode.Success), account.AccountUID);
			m_proxy.TimeGapFromUTCToServerNotify(remote, Reliable, 0.0);
			// the decks are the account's, sent once a login: the client adds them and takes no second copy
			m_proxy.PetPvPDeckRet(remote, Reliable, account.SelectedDeckNo, account.PetDecks[0], account.PetDecks[1], account.PetDecks[2]);

			if (account.Characters.Count == 0)
			{
				m_proxy.RequestCreateCharRet(remote, Reliable);
				return;
			}
			SendCharacterData(remote, account, account.Selected ?? account.Characters[0]);
		}

		void Bind(HostID remote, Account account)
		{
			HostID old = account.GameHostID;
			if (old != HostID.HostID_None && old != remote && m_sessions.ContainsKey(old))
			{
				m_proxy.NotifyDoubleLoginRet(old, Reliable, Code(ErrorCode.DoubleLogin));
				m_sessions.Remove(old);
				Server.CloseConnection(old);
			}
			m_sessions[remote] = account;
			account.GameHostID = remote;
			account.LastConnTime = DateTime.UtcNow;
		}

		bool CreateNickNameReq(HostID remote, RmiContext rmiContext, string nickName, int accountUID)
		{
			Account account = m_host.Users.Get(accountUID);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID : CheckNickName(nickName);
			if (result == ErrorCode.Success)
			{
				account.NickName = nickName;
				foreach (Character character in account.Characters)
				{
					character.Info.NickName = nickName;
				}
			}
			m_proxy.CreateNickNameRet(remote, Reliable, Code(result));
			return true;
		}

		/// <summary>
		/// A dropped connection comes back: the account is bound again, with no data resent. The
		/// client dropped the chat with it; outside play it goes back to the lobby, and
		/// EndLoadingDataRet's chat address joins the chat again as at a login's end.
		/// </summary>
		bool TryReconnectReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = m_host.Users.Get(accountUID);
			if (account == null || account.Selected == null)
			{
				m_proxy.TryReconnectRet(remote, Reliable, Code(ErrorCode.TryReconnectFailed));
				return true;
			}
			Bind(remote, account);
			m_proxy.TryReconnectRet(remote, Reliable, Code(ErrorCode.Success));
			if (account.Room == null || !account.Room.Started)
			{
				m_proxy.EndLoadingDataRet(remote, Reliable, Code(ErrorCode.Success), m_host.Host, (ushort)m_host.ChatPort);
			}
			return true;
		}

		// There is one game server, so a channel change stays on it.
		bool ChangeChannelReq(HostID remote, RmiContext rmiContext, byte channelIndex)
		{
			m_proxy.ChangeChannelRet(remote, Reliable, Code(ErrorCode.CannotChangeChannel), m_host.Host, (ushort)m_host.GamePort);
			return true;
		}
#endregion

#region # Characters
		List<DisplayCharInfo> DisplayChars(Account account)
		{
			List<DisplayCharInfo> list = new List<DisplayCharInfo>();
			foreach (Character character in account.Characters)
			{
				list.Add(Display(account, character));
			}
			return list;
		}

		// A character as others see it: its info with the items and costumes it wears.
		internal static DisplayCharInfo Display(Account account, Character character)
		{
			DisplayCharInfo info = new DisplayCharInfo();
			info.CharDisplayInfo = character.Info;
			info.CharDisplayInfo.NickName = account.NickName;
			info.EquipItemList = character.Items.FindAll((Item) => Item.EquipPos != 0);
			info.CostumeItemList = character.Costumes.FindAll((Item) => Item.EquipPos != 0);
			return info;
		}

		bool GetCharacterListReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			m_proxy.DisplayCharsDataRet(remote, Reliable, account != null ? DisplayChars(account) : new List<DisplayCharInfo>());
			return true;
		}

		/// <summary>
		/// One character a class; the new character is selected and its data sent.
		/// </summary>
		bool CreateCharacterReq(HostID remote, RmiContext rmiContext, int accountUID, byte jobClass)
		{
			Account account = Session(remote);
			ErrorCode result = account == null || account.AccountUID != accountUID ? ErrorCode.InvalidAccountUID
				: !Enum.IsDefined(typeof(CHARCLASS), (int)jobClass) || jobClass == (byte)CHARCLASS.COMMON ? ErrorCode.InvalidTableID
				: account.Characters.Exists((Char) => Char.Info.Class == jobClass) ? ErrorCode.AlreadyExistsJobClass : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				m_proxy.CreateCharacterRet(remote, Reliable, Code(result));
				return true;
			}

			Character character = new Character();
			character.Info.AccountUID = account.AccountUID;
			character.Info.NickName = account.NickName;
			character.Info.Class = jobClass;
			character.Info.CharUID = m_host.Users.NewUID();
			character.Info.Level = 1;
			character.Info.SkillPoint = TotalSkillPoint(character);
			GiveNewCharacterItems(character, m_host.Users);
			account.Characters.Add(character);
			if (account.Characters.Count == 1)
			{
				GiveBasicSetting(account, character);
			}

			m_proxy.CreateCharacterRet(remote, Reliable, Code(ErrorCode.Success));
			m_proxy.DisplayCharsDataRet(remote, Reliable, DisplayChars(account));
			SendCharacterData(remote, account, character);
			return true;
		}

		bool SelectCharReq(HostID remote, RmiContext rmiContext, int charUID)
		{
			Account account = Session(remote);
			Character character = account != null ? account.FindCharacter(charUID) : null;
			if (character == null)
			{
				m_proxy.SelectCharRet(remote, Reliable, Code(ErrorCode.NotExistsCharInDB), account != null ? account.AccountUID : 0);
				return true;
			}
			m_proxy.SelectCharRet(remote, Reliable, Code(ErrorCode.Success), account.AccountUID);
			SendCharacterData(remote, account, character);
			return true;
		}

		bool ChangeStateSelectCharReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.ChangeStateSelectCharRet(remote, Reliable, Code(Session(remote) != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID));
			return true;
		}

		/// <summary>
		/// Selects the character and sends what the lobby loads, in the order the client's
		/// handlers need it: tutorial state before EndLoadingDataRet, which also hands out the chat
		/// server's address.
		/// </summary>
		void SendCharacterData(HostID remote, Account account, Character character)
		{
			foreach (Character other in account.Characters)
			{
				other.Info.IsSelected = other == character;
			}
			account.Selected = character;
			character.Info.NickName = account.NickName;

			m_proxy.SelectedCharDataRet(remote, Reliable, character.Info);
			m_proxy.InvenDataRet(remote, Reliable, character.Items);
			m_proxy.CostumeDataRet(remote, Reliable, character.Costumes);
			RefillMedals(account);
			RefillActivePoint(account.Wallet);
			m_proxy.WalletDataRet(remote, Reliable, account.Wallet);
			m_proxy.SkillDataRet(remote, Reliable, character.Skills);
			m_proxy.PetDataRet(remote, Reliable, account.Pets);
			m_proxy.PetCollectionNotify(remote, Reliable, account.PetBook);
			m_proxy.MagicBookRet(remote, Reliable, ClearBits(account.MagicBooks));
			m_proxy.RaidBookRet(remote, Reliable, account.RaidBooks);
			m_proxy.QusetClearedSend(remote, Reliable, account.Quests);
			m_proxy.MissionClearedSend(remote, Reliable, account.Missions);
			m_proxy.MailInfoListRet(remote, Reliable, account.Mails);
			SendGuildLists(remote, account);
			m_proxy.AttendanceEventNotify(remote, Reliable, Attend(account));
			m_proxy.NotifyClearPvPRankingTicksRet(remote, Reliable, m_host.Started.Ticks);
			SendPetRankings(remote, account);
			if (!string.IsNullOrEmpty(account.WaitGuildName))
			{
				m_proxy.WaitJoinedGuildRet(remote, Reliable, account.WaitGuildName, account.WaitGuildTicks);
			}
			m_proxy.CompleteTutorialRet(remote, Reliable, account.ClearTutorialTID);
			m_proxy.EndLoadingDataRet(remote, Reliable, Code(ErrorCode.Success), m_host.Host, (ushort)m_host.ChatPort);
		}
#endregion

		// The client reads the cleared books as bits over the rows of its book table, 32 to an int,
		// so the list covers every row.
		static List<int> ClearBits(List<int> clearedBookTIDs)
		{
			List<RecBookDetailTable> rows = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList();
			int[] bits = new int[(rows.Count + 31) / 32];
			for (int i = 0; i < rows.Count; ++i)
			{
				if (clearedBookTIDs.Contains(rows[i].TID))
					bits[i / 32] |= 1 << (i % 32);
			}
			return new List<int>(bits);
		}
	}
}
