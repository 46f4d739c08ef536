/*
 * The client's network manager. It lives across scene loads, pumps every connected server session
 * once a frame, and keeps which server connections are under way. It runs the login path (front
 * server for the account and the server list, balance server for the game server's address, then
 * the game server) and the ways back after a lost connection: to the title, to the lobby, or back
 * into the game being played.
 */
using System.Collections;
using UnityEngine;
using Net;
using Shared;
using Nettention.Proud;
using LANLETEC;

public class KServerNetwork : KImmortalSingleton<KServerNetwork>
{
	public delegate void UpdateEventDelegate(float DeltaTime);

	// 접속 재시도 간격(초)과 횟수
	private const float ReconnectCoolTime = 3f;
	private const int ReconnectCount = 10;

#region # Value
	/// <summary> Each session adds its UpdateEvent here while it is connecting or connected. </summary>
	public UpdateEventDelegate UpdateEventHandler;

	public bool Relogin { get; set; }

	public bool ReselectGameServer { get; set; }

	public bool FirstCreateCharacter { get; set; }

	public bool LoginDataRecvComplete { get; set; }

	/// <summary>
	/// The game scene waits on these while it loads; they are false only while a reconnect into
	/// the running game is under way.
	/// </summary>
	public bool ContinueIngameSingleDone { get; set; }

	public bool ContinueIngameInfinityTowerDone { get; set; }

	public bool GameServerTryReconnectRetDone { get; set; }

	public EGameServerTryReconnectRetMode GameServerTryReconnectRetMode { get; private set; }

	private KConnectServerFlags ConnectServerFlags = new KConnectServerFlags();

	private Coroutine GameServerReconnectRoutine;
#endregion

	protected override void OnCreate()
	{
		base.OnCreate();

		// A new bit flag starts with every value of the enum set.
		ConnectServerFlags.Clear();
		ContinueIngameSingleDone = true;
		ContinueIngameInfinityTowerDone = true;
		GameServerTryReconnectRetDone = true;
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		if (UpdateEventHandler != null)
		{
			UpdateEventHandler(deltaTime);
		}
	}

	public static bool IsInternetAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

#region # Flag
	public void AddConnectServerFlag(EConnectServerFlags Flag)
	{
		ConnectServerFlags.Add(Flag);
	}

	public void RemoveConnectServerFlag(EConnectServerFlags Flag)
	{
		ConnectServerFlags.Remove(Flag);
	}

	public bool ContainsConnectServerFlag(EConnectServerFlags Flag)
	{
		return ConnectServerFlags.Contains(Flag);
	}
#endregion

#region # Login
	/// <summary>
	/// Title screen: connects to the front server, retrying until it answers.
	/// </summary>
	private IEnumerator ConnectFrontServer()
	{
		FrontServerSession Session = ServerSessionTemplate<FrontServerSession>.Ins;

		// A disconnect put off to the next frame lands first, so it cannot close the new link. The
		// first connect has none to wait for and goes at once, so its reload of the system info
		// table comes before the title's start puts back the language the player chose.
		if (!string.IsNullOrEmpty(Session.LastConnectedIP))
		{
			yield return null;
		}

		if (Session.IsConnection)
		{
			yield break;
		}

		Session.Connect();
		yield return new SessionReconnecter(this, Session, ReconnectCoolTime, -1).Run();
	}

	/// <summary>
	/// Options screen: logs in to the front server again with the saved account so the server
	/// list comes back and another game server can be chosen.
	/// </summary>
	private IEnumerator ReconnectFrontServerSilent()
	{
		ReselectGameServer = true;

		FrontServerSession Session = ServerSessionTemplate<FrontServerSession>.Ins;
		Session.Disconnect();
		yield return null;

		Session.Connect();
		yield return new SessionReconnecter(this, Session, ReconnectCoolTime, ReconnectCount).Run();

		if (Session.IsConnection)
		{
			TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq();
		}
	}

	/// <summary>
	/// Server chosen: the balance server of that server hands out a game server, and once the
	/// game server has joined, the login goes to it.
	/// </summary>
	private IEnumerator ConnectBalanceServer()
	{
		ServerInfo LoginServerInfo = KGlobalData.Ins.SelectedLoginServerInfo;

		// A game server joined before belongs to the server chosen before.
		GameServerSession GameSession = ServerSessionTemplate<GameServerSession>.Ins;
		if (GameSession.IsConnection)
		{
			Disconnect_ChatServer();
			GameSession.Disconnect();
		}

		BalanceServerSession BalanceSession = ServerSessionTemplate<BalanceServerSession>.Ins;
		BalanceSession.Disconnect();
		yield return null;

		if (LoginServerInfo == null || !BalanceSession.Connect(LoginServerInfo.ServerIP, LoginServerInfo.ServerPort, true))
		{
			To_Title_ResetAndPlay();
			yield break;
		}

		// The flags stay up while the balance answer or the game server join is still pending.
		while (!GameSession.IsConnection)
		{
			if (!ContainsConnectServerFlag(EConnectServerFlags.BalanceServer) && !ContainsConnectServerFlag(EConnectServerFlags.GameServer))
			{
				yield break;
			}

			yield return null;
		}

		// The balance server has done its part.
		BalanceSession.Disconnect();

		// Joined for the login screen's account screen and ID login, with no front server account.
		if (KGlobalData.Ins.LastSelectedAccountID == 0)
		{
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOGIN;
			yield break;
		}

		// An account on its first server has no nickname yet: the popup names it, and its reply
		// logs in.
		if (KGlobalData.Ins.LastSelectedLoginServerNo == 0)
		{
			UINickNamePopup.OpenNickNamePopup();
			yield break;
		}

		Login();
	}

	public void Login()
	{
		CUIHomeManager.Ins.OpenNetWaitPopup();

		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NewUserLoginReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.LastSelectedAccountID);
	}
#endregion

#region # Chat
	public void Connect_ChatServer_ResetAndPlay()
	{
		ChatServerSession Session = ServerSessionTemplate<ChatServerSession>.Ins;
		Session.Disconnect();

		GameServerEvent Event = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins;
		Session.Connect(Event.ChatServerIP, Event.ChatServerPort, true);
	}

	public void Disconnect_ChatServer()
	{
		ServerSessionTemplate<ChatServerSession>.Ins.Disconnect();
	}
#endregion

#region # Battle
	/// <summary>
	/// The story book server is ready: the move request goes once the battle server has joined.
	/// </summary>
	private IEnumerator TryGoStoryBookServeReq()
	{
		BattleServerSession Session = ServerSessionTemplate<BattleServerSession>.Ins;
		while (!Session.IsConnection)
		{
			yield return null;
		}

		TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.GoStoryBookServerReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
	}
#endregion

#region # Disconnect
	private IEnumerator DisconnectNextFrame(ServerSession Session)
	{
		yield return null;

		Session.Disconnect();
	}

	public void DisconnectNextFrameAll()
	{
		StartCoroutine("DisconnectNextFrame", ServerSessionTemplate<FrontServerSession>.Ins);
		StartCoroutine("DisconnectNextFrame", ServerSessionTemplate<BalanceServerSession>.Ins);
		StartCoroutine("DisconnectNextFrame", ServerSessionTemplate<GameServerSession>.Ins);
		StartCoroutine("DisconnectNextFrame", ServerSessionTemplate<BattleServerSession>.Ins);
		StartCoroutine("DisconnectNextFrame", ServerSessionTemplate<ChatServerSession>.Ins);
	}
#endregion

#region # Move
	/// <summary>
	/// Drops every connection and goes back to the title screen, which connects again.
	/// </summary>
	public void To_Title_ResetAndPlay(EToTitleToastDisplay ToastDisplay = EToTitleToastDisplay.None)
	{
		Debug.Log(string.Format("To_Title_ResetAndPlay : {0}", ToastDisplay));

		StopCoroutine("To_ContinueIngame");
		StopCoroutine("ReconnectGameServer");
		ResetGameServerReconn();
		DisconnectNextFrameAll();

		LoginDataRecvComplete = false;
		ContinueIngameSingleDone = true;
		ContinueIngameInfinityTowerDone = true;
		GameServerTryReconnectRetDone = true;

		KGlobalData.Ins.HomeState = HOMESTATE.STATE_TITLE;
		if (KSingleton<KSceneSystem>.ins.isHomeScene && CUIHomeManager.Ins != null)
		{
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_TITLE;
		}
		else
		{
			KSingleton<KSceneSystem>.ins.LoadScene("Home");
		}
	}

	public void MoveToLobby()
	{
		KSceneSystem.MoveToHomeLobby();
	}

	/// <summary>
	/// Game server lost outside play: joins it again, and TryReconnectRet moves to the lobby.
	/// </summary>
	public void Reconnect_To_Lobby_ResetAndPlay()
	{
		GameServerTryReconnectRetMode = EGameServerTryReconnectRetMode.Home;
		KSystemUI.ins.ShowIndicator();

		StopCoroutine("ReconnectGameServer");
		StartCoroutine("ReconnectGameServer");
	}

	/// <summary>
	/// A server lost in single play or the infinity tower: joins the lost servers again and
	/// carries on with the game that is running.
	/// </summary>
	public void Reconnect_To_ContinueIngame_ResetAndPlay()
	{
		GameServerTryReconnectRetMode = EGameServerTryReconnectRetMode.ContinueGame;
		ContinueIngameSingleDone = false;
		ContinueIngameInfinityTowerDone = false;

		StopCoroutine("To_ContinueIngame");
		StartCoroutine("To_ContinueIngame");
	}

	private IEnumerator To_ContinueIngame()
	{
		if (!ServerSessionTemplate<GameServerSession>.Ins.IsConnection)
		{
			yield return StartCoroutine(ReconnectGameServer());
		}
		ContinueIngameInfinityTowerDone = true;

		BattleServerSession Session = ServerSessionTemplate<BattleServerSession>.Ins;
		if (KGlobalData.Ins.isSingle && !Session.IsConnection)
		{
			yield return null;

			Session.Reconnect();
			yield return new SessionReconnecter(this, Session, ReconnectCoolTime, ReconnectCount).Run();

			if (!Session.IsConnection)
			{
				ContinueIngameSingleDone = true;
				MoveToLobby();
				yield break;
			}

			// ReconnectStoryBookRet marks the single game as continued.
			TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.ReconnectStoryBookReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
		}
		else
		{
			ContinueIngameSingleDone = true;
		}
	}

	/// <summary>
	/// Joins the game server again at its last address and asks it to take the account back;
	/// TryReconnectRet ends the wait.
	/// </summary>
	private IEnumerator ReconnectGameServer()
	{
		GameServerTryReconnectRetDone = false;

		// The lost session is closed on the next frame; the new link starts after that.
		yield return null;

		GameServerSession Session = ServerSessionTemplate<GameServerSession>.Ins;
		Session.Reconnect();
		GameServerReconnectRoutine = new SessionReconnecter(this, Session, ReconnectCoolTime, ReconnectCount).Run();
		yield return GameServerReconnectRoutine;

		if (!Session.IsConnection)
		{
			if (GameServerTryReconnectRetMode == EGameServerTryReconnectRetMode.Home)
			{
				KSystemUI.ins.HideIndicator();
			}
			To_Title_ResetAndPlay();
			yield break;
		}

		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.TryReconnectReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyUserData.AccountUID);

		while (!GameServerTryReconnectRetDone)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Stops the game server's reconnect loop if it is still running.
	/// </summary>
	public void ResetGameServerReconn()
	{
		if (GameServerReconnectRoutine != null)
		{
			StopCoroutine(GameServerReconnectRoutine);
			GameServerReconnectRoutine = null;
		}
	}
#endregion
}
