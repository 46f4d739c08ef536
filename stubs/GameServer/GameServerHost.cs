// Stand-in for the game's servers: hosts the front, balance, game, battle and chat servers on loopback ports in one process.
using System;
using System.IO;
using Nettention.Proud;
using UnityEngine;

namespace GameServer
{
	/// <summary>
	/// Starts every server the client connects to and stops them together. A port of 0 takes a
	/// free one; the ports actually listened on are read back from the properties.
	/// </summary>
	public class GameServerHost
	{
		// The protocol version the client sends when it joins (Net.ServerSession.Connect).
		public static readonly Guid ProtocolVersion = new Guid("{0x1da8b75d,0xffbb,0x4963,{0x8e,0x63,0x93,0x4a,0xdb,0x85,0xe0,0x20}}");

		public const int DefaultFrontPort = 21000;
		public const int DefaultBalancePort = 21001;
		public const int DefaultGamePort = 21002;
		public const int DefaultBattlePort = 21003;
		public const int DefaultChatPort = 21004;

		public string Host { get; private set; }
		public DateTime Started { get; private set; }
		public int FrontPort { get { return Front.Server.ListenPort; } }
		public int BalancePort { get { return Balance.Server.ListenPort; } }
		public int GamePort { get { return Game.Server.ListenPort; } }
		public int BattlePort { get { return Battle.Server.ListenPort; } }
		public int ChatPort { get { return Chat.Server.ListenPort; } }

		public UserStore Users { get; private set; }
		public FrontServer Front { get; private set; }
		public BalanceServer Balance { get; private set; }
		public GameServer Game { get; private set; }
		public BattleServer Battle { get; private set; }
		public ChatServer Chat { get; private set; }
		public PatchServer Patch { get; private set; }

		/// <summary>
		/// Starts all servers on free loopback ports, as the tests do.
		/// </summary>
		public static GameServerHost Start()
		{
			return Start("127.0.0.1", 0, 0, 0, 0, 0);
		}

		public static GameServerHost Start(string host, int frontPort, int balancePort, int gamePort, int battlePort, int chatPort)
		{
			LoadTables();
			GameServerHost ins = new GameServerHost();
			ins.Host = host;
			ins.Started = DateTime.UtcNow;
			ins.Users = new UserStore();
			ins.Chat = new ChatServer(ins);
			ins.Battle = new BattleServer(ins);
			ins.Game = new GameServer(ins);
			ins.Balance = new BalanceServer(ins);
			ins.Front = new FrontServer(ins);
			Listen(ins.Chat.Server, host, chatPort);
			Listen(ins.Battle.Server, host, battlePort);
			Listen(ins.Game.Server, host, gamePort);
			Listen(ins.Balance.Server, host, balancePort);
			Listen(ins.Front.Server, host, frontPort);
			return ins;
		}

		/// <summary>
		/// Serves the folder's patch files over HTTP, for a client that uses the packing system.
		/// </summary>
		public PatchServer StartPatch(string folder, int port)
		{
			Patch = new PatchServer(folder);
			Patch.Start(Host, port);
			return Patch;
		}

		public void Stop()
		{
			if (Patch != null)
			{
				Patch.Stop();
			}
			Front.Server.Stop();
			Balance.Server.Stop();
			Game.Server.Stop();
			Battle.Server.Stop();
			Chat.Server.Stop();
		}

		/// <summary>
		/// The answers read the client's own tables. A client in the same process has loaded them
		/// already; alone, the servers find src/Resources above the working folder.
		/// </summary>
		static void LoadTables()
		{
			for (DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory); dir != null && !Directory.Exists(UnityPlayer.ResourcesPath); dir = dir.Parent)
			{
				UnityPlayer.ResourcesPath = Path.Combine(dir.FullName, "src", "Resources");
			}
			Singleton<TableLoader>.Ins.LoadAll();
		}

		// Stubs and proxies are attached in each server's constructor, before any client can join.
		static void Listen(NetServer server, string host, int port)
		{
			StartServerParameter param = new StartServerParameter();
			param.protocolVersion = ProtocolVersion;
			param.localNicAddr = host;
			param.tcpPort = port;
			server.Start(param);
		}
	}
}
