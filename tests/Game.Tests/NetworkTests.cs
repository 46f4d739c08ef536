using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using LANLETEC;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	/// <summary>
	/// A fresh player with the tables loaded, fresh sessions and events, and the home scene's
	/// manager showing the given state.
	/// </summary>
	internal static void StartHome(HOMESTATE state)
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		UnityPlayer.PersistentDataPath = Path.Combine(Path.GetTempPath(), "networktests-" + System.Guid.NewGuid().ToString("N"));
		Singleton<TableLoader>.Ins.LoadAll();

		DisconnectAll();
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.ResetInstance();
		BalanceServerEvent.ResetInstance();
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.ResetInstance();
		TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.ResetInstance();
		ServerSessionTemplate<FrontServerSession>.ResetInstance();
		ServerSessionTemplate<BalanceServerSession>.ResetInstance();
		ServerSessionTemplate<GameServerSession>.ResetInstance();
		ServerSessionTemplate<ChatServerSession>.ResetInstance();

		KGlobalData.Ins.HomeState = state;
		KGlobalData.Ins.MyUserData = new KUserData();
		new GameObject("UIHomeManager").AddComponent<CUIHomeManager>();
		UnityPlayer.Frame();
	}

	internal static void DisconnectAll()
	{
		ServerSessionTemplate<FrontServerSession>.Ins.Disconnect();
		ServerSessionTemplate<BalanceServerSession>.Ins.Disconnect();
		ServerSessionTemplate<GameServerSession>.Ins.Disconnect();
		ServerSessionTemplate<ChatServerSession>.Ins.Disconnect();
	}

	// Runs the player loop in real time until the condition holds, for at most 20 seconds.
	internal static bool RunUntil(Func<bool> done)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(20);
		while (!done())
		{
			if (DateTime.UtcNow > end)
			{
				return false;
			}
			UnityPlayer.Frame();
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
		return true;
	}

	/// <summary>
	/// Logs a new account in as the title, login and server selection screens do, up to the
	/// nickname popup of its first server, and with a nickname on to the game server's request
	/// for a first character; returns the account's UID.
	/// </summary>
	internal static int LogInNewAccount(GameServerHost host, string snsId, string nickName = null)
	{
		FrontServerSession front = ServerSessionTemplate<FrontServerSession>.Ins;
		front.Connect(host.Host, (ushort)host.FrontPort, true);
		Assert.True(RunUntil(() => front.IsConnection));

		// The login screen's call; a new account is sent to the server selection.
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq(snsId, E_LOGIN_TYPE.Guest, eOSType.Android);
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_SELECTSERVER));
		Assert.Equal(host.BalancePort, Assert.Single(KGlobalData.Ins.LoginServerList).ServerPort);

		// The server selection's click: the balance server hands out the game server, and the
		// new account is asked for its nickname; once named, the game server asks for a first
		// character.
		KGlobalData.Ins.SelectedLoginServerInfo = KGlobalData.Ins.LoginServerList[0];
		KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
		Assert.True(RunUntil(() => UINickNamePopup.Ins != null));
		Assert.True(ServerSessionTemplate<GameServerSession>.Ins.IsConnection);
		Assert.False(ServerSessionTemplate<BalanceServerSession>.Ins.IsConnection);
		if (nickName != null)
		{
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NewCreateNickNameReq(HostID.HostID_Server, RmiContext.ReliableSend, nickName, KGlobalData.Ins.LastSelectedAccountID);
			Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_CHAR_CREATEANDSELECT));
		}
		return KGlobalData.Ins.LastSelectedAccountID;
	}

	/// <summary>
	/// The front session's proxy reaches a server built on the first commit's front stub
	/// and proxy, and the replies reach FrontServerEvent's handlers with the values sent.
	/// </summary>
	[Fact]
	public void FrontLoginAndServerListReachTheSessionHandlers()
	{
		StartHome(HOMESTATE.STATE_LOGIN);

		NetServer server = new NetServer();
		FrontC2S.Stub stub = new FrontC2S.Stub();
		FrontS2C.Proxy proxy = new FrontS2C.Proxy();
		server.AttachStub(stub);
		server.AttachProxy(proxy);
		string sentSnsId = null;
		byte sentLoginType = 0, sentOsType = 0;
		stub.UserLoginReq = (HostID remote, RmiContext rmiContext, string snsId, byte loginType, byte osType, string deviceID) =>
		{
			sentSnsId = snsId;
			sentLoginType = loginType;
			sentOsType = osType;
			proxy.UserLoginRet(remote, RmiContext.ReliableSend, (int)ErrorCode.Success, 4321, 0, "serial-4321");
			return true;
		};
		stub.ServerListReq = (HostID remote, RmiContext rmiContext) =>
		{
			List<ServerInfo> list = new List<ServerInfo>();
			for (byte i = 1; i <= 2; i++)
			{
				ServerInfo info = new ServerInfo();
				info.ServerNo = i;
				info.ServerIP = "127.0.0." + i;
				info.ServerPort = (ushort)(30000 + i);
				info.Connections = 10 * i;
				info.MaxLimiteConnections = 500;
				list.Add(info);
			}
			proxy.ServerListRet(remote, RmiContext.ReliableSend, list);
			return true;
		};
		StartServerParameter param = new StartServerParameter();
		param.protocolVersion = GameServerHost.ProtocolVersion;
		param.localNicAddr = "127.0.0.1";
		param.tcpPort = 0;
		server.Start(param);

		try
		{
			FrontServerSession session = ServerSessionTemplate<FrontServerSession>.Ins;
			Assert.True(session.Connect("127.0.0.1", (ushort)server.ListenPort, true));
			Assert.True(RunUntil(() => session.IsConnection));

			TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq("guest-5", E_LOGIN_TYPE.Guest, eOSType.Android);
			Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_SELECTSERVER));

			Assert.Equal("guest-5", sentSnsId);
			Assert.Equal((byte)E_LOGIN_TYPE.Guest, sentLoginType);
			Assert.Equal((byte)eOSType.Android, sentOsType);
			Assert.Equal(4321, KGlobalData.Ins.LastSelectedAccountID);
			Assert.Equal(0, KGlobalData.Ins.LastSelectedLoginServerNo);
			Assert.Equal("serial-4321", TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserSerialID);

			List<ServerInfo> servers = KGlobalData.Ins.LoginServerList;
			Assert.Equal(2, servers.Count);
			Assert.Equal(2, servers[1].ServerNo);
			Assert.Equal("127.0.0.2", servers[1].ServerIP);
			Assert.Equal(30002, servers[1].ServerPort);
			Assert.Equal(20, servers[1].Connections);
			Assert.Equal(500, servers[1].MaxLimiteConnections);
			Assert.False(KSingleton<KServerNetwork>.ins.ContainsConnectServerFlag(EConnectServerFlags.FrontServer));
		}
		finally
		{
			DisconnectAll();
			server.Stop();
		}
	}

	/// <summary>
	/// The character list reply's type: a character with its equipment and costume lists comes
	/// back from the marshaler field by field.
	/// </summary>
	[Fact]
	public void DisplayCharInfoRoundTripsThroughTheMarshaler()
	{
		DisplayCharInfo sent = new DisplayCharInfo();
		sent.IsBot = true;
		sent.PvPTeam = 2;
		sent.PvPSlot = 3;
		sent.CharDisplayInfo.AccountUID = 7;
		sent.CharDisplayInfo.NickName = "Hero";
		sent.CharDisplayInfo.Class = (byte)CHARCLASS.CLASS_ARCHER;
		sent.CharDisplayInfo.CharUID = 70;
		sent.CharDisplayInfo.Level = 12;
		sent.CharDisplayInfo.Exp = 345;
		sent.CharDisplayInfo.IsSelected = true;
		sent.CharDisplayInfo.SkillPoint = 4;
		sent.CharDisplayInfo.BuySkillPoint = 5;
		sent.CharDisplayInfo.LastClearTimeDailyDungeon = new DateTime(2015, 3, 4, 5, 6, 7);
		for (int i = 1; i <= 2; i++)
		{
			ItemInfo item = new ItemInfo();
			item.ItemUID = 100 + i;
			item.ItemTID = 2000 + i;
			item.EquipPos = i;
			item.Stack = 1;
			item.Option3 = 9 * i;
			sent.EquipItemList.Add(item);
		}
		ItemInfo costume = new ItemInfo();
		costume.ItemUID = 300;
		costume.ItemTID = 4000;
		sent.CostumeItemList.Add(costume);

		Message msg = new Message();
		DataMarshaler.Write(msg, new List<DisplayCharInfo>() { sent });
		List<DisplayCharInfo> list;
		Assert.True(DataMarshaler.Read(new Message(msg.ToArray()), out list));

		DisplayCharInfo got = Assert.Single(list);
		Assert.True(got.IsBot);
		Assert.Equal(2, got.PvPTeam);
		Assert.Equal(3, got.PvPSlot);
		Assert.Equal(7, got.CharDisplayInfo.AccountUID);
		Assert.Equal("Hero", got.CharDisplayInfo.NickName);
		Assert.Equal((byte)CHARCLASS.CLASS_ARCHER, got.CharDisplayInfo.Class);
		Assert.Equal(70, got.CharDisplayInfo.CharUID);
		Assert.Equal(12, got.CharDisplayInfo.Level);
		Assert.Equal(345, got.CharDisplayInfo.Exp);
		Assert.True(got.CharDisplayInfo.IsSelected);
		Assert.Equal(4, got.CharDisplayInfo.SkillPoint);
		Assert.Equal(5, got.CharDisplayInfo.BuySkillPoint);
		Assert.Equal(sent.CharDisplayInfo.LastClearTimeDailyDungeon, got.CharDisplayInfo.LastClearTimeDailyDungeon);
		Assert.Equal(2, got.EquipItemList.Count);
		Assert.Equal(102, got.EquipItemList[1].ItemUID);
		Assert.Equal(2002, got.EquipItemList[1].ItemTID);
		Assert.Equal(2, got.EquipItemList[1].EquipPos);
		Assert.Equal(18L, got.EquipItemList[1].Option3);
		Assert.Equal(4000, Assert.Single(got.CostumeItemList).ItemTID);
	}

	/// <summary>
	/// The client's sessions log in through the front, balance and game servers of the
	/// server stand-in, create a character and list it back from the lobby.
	/// </summary>
	[Fact]
	public void LoginCreateCharacterAndListItBack()
	{
		StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		try
		{
			int accountUID = LogInNewAccount(host, "guest-11", "Hero11");
			Assert.Equal(accountUID, KGlobalData.Ins.MyUserData.AccountUID);

			// The character creation's request, with its reply handler; the first character
			// takes the login on to the lobby.
			GameServerEvent Event = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins;
			int createResult = -1;
			Event.Stub.CreateCharacterRet = (HostID remote, RmiContext rmiContext, int errorCode) =>
			{
				createResult = errorCode;
				KSingleton<KServerNetwork>.ins.FirstCreateCharacter = KGlobalData.Ins.MyUserData.HaveDisplayCharacterMax == 0;
				return true;
			};
			Event.Proxy.CreateCharacterReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyUserData.AccountUID, (byte)CHARCLASS.CLASS_WIZARD);
			Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_LOBBY));
			Assert.Equal((int)ErrorCode.Success, createResult);
			CharacterInfo selected = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo;
			Assert.Equal((byte)CHARCLASS.CLASS_WIZARD, selected.Class);
			Assert.Equal(accountUID, selected.AccountUID);
			Assert.Equal(1, selected.Level);
			Assert.Equal(host.Host, Event.ChatServerIP);
			Assert.Equal(host.ChatPort, Event.ChatServerPort);

			// The lobby's character button lists the account's characters again.
			KGlobalData.Ins.MyUserData.RemoteAllMyCharinfoList();
			((UILobby)CUIHomeManager.Ins.CurrentUIRoot).ClickCharacterSelect();
			Assert.True(RunUntil(() => KGlobalData.Ins.MyUserData.HaveDisplayCharacterMax > 0));
			Assert.Equal(1, KGlobalData.Ins.MyUserData.HaveDisplayCharacterMax);
			Assert.Equal(selected.CharUID, KGlobalData.Ins.MyUserData.GetMyCharInfoIdx(CHARCLASS.CLASS_WIZARD).CharDisplayInfo.CharUID);

			// The end of the login data.
			Assert.True(KSingleton<KServerNetwork>.ins.LoginDataRecvComplete);
		}
		finally
		{
			DisconnectAll();
			host.Stop();
		}
	}

	/// <summary>
	/// A refused front login takes the handler's error branch: the serial ID is cleared, the
	/// screen stays and no server list is asked for.
	/// </summary>
	[Fact]
	public void RefusedFrontLoginAsksForNoServerList()
	{
		StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		try
		{
			FrontServerSession front = ServerSessionTemplate<FrontServerSession>.Ins;
			front.Connect(host.Host, (ushort)host.FrontPort, true);
			Assert.True(RunUntil(() => front.IsConnection));

			FrontServerEvent Event = TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins;
			Event.UserSerialID = "serial-old";
			KGlobalData.Ins.LoginServerList = null;
			Event.UserLoginReq(string.Empty, E_LOGIN_TYPE.Guest, eOSType.Android);
			Assert.True(RunUntil(() => Event.UserSerialID == string.Empty));
			Assert.Equal(ErrorCode.InvalidSnsId, KErrorCodeMgr.Error);

			int frames = 0;
			RunUntil(() => ++frames > 15);
			Assert.Null(KGlobalData.Ins.LoginServerList);
			Assert.Equal(HOMESTATE.STATE_LOGIN, CUIHomeManager.Ins.HomeState);
			Assert.True(front.IsConnection);
		}
		finally
		{
			DisconnectAll();
			host.Stop();
		}
	}

	/// <summary>
	/// A nickname is set through the game server's nickname reply: a free name logs in again, a
	/// taken one takes the error branch and stays.
	/// </summary>
	[Fact]
	public void TakenNickNameIsRefusedWithoutLoggingInAgain()
	{
		StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		try
		{
			int accountUID = LogInNewAccount(host, "guest-nick");
			GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;

			KErrorCodeMgr.SetErrorLogName(string.Empty);
			proxy.NewCreateNickNameReq(HostID.HostID_Server, RmiContext.ReliableSend, "Taken", accountUID);
			Assert.True(RunUntil(() => KErrorCodeMgr.ErrorLogName == "UserLoginRet"));
			Assert.Equal(ErrorCode.Success, KErrorCodeMgr.Error);

			// The name is the account's own now.
			KErrorCodeMgr.SetErrorLogName(string.Empty);
			proxy.NewCreateNickNameReq(HostID.HostID_Server, RmiContext.ReliableSend, "Taken", accountUID);
			Assert.True(RunUntil(() => KErrorCodeMgr.ErrorLogName == "CreateNickNameRet"));
			Assert.Equal(ErrorCode.ExistNickname, KErrorCodeMgr.Error);

			int frames = 0;
			RunUntil(() => ++frames > 15);
			Assert.Equal("CreateNickNameRet", KErrorCodeMgr.ErrorLogName);
			Assert.True(ServerSessionTemplate<GameServerSession>.Ins.IsConnection);
		}
		finally
		{
			DisconnectAll();
			host.Stop();
		}
	}
}
