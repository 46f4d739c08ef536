// Stand-in for the game's servers: starts them all on this machine's loopback ports and waits.
using System;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Arguments: --host ADDR --front PORT --balance PORT --game PORT --battle PORT --chat PORT;
	/// each one left out keeps its default. --patch PORT also starts the patch server, serving
	/// --patch-folder DIR (default stubs/GameServer/Patch).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string host = "127.0.0.1";
			int front = GameServerHost.DefaultFrontPort;
			int balance = GameServerHost.DefaultBalancePort;
			int game = GameServerHost.DefaultGamePort;
			int battle = GameServerHost.DefaultBattlePort;
			int chat = GameServerHost.DefaultChatPort;
			int patch = -1;
			string patchFolder = null;

			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				string value = args[i + 1];
				switch (args[i])
				{
					case "--host": host = value; break;
					case "--front": front = int.Parse(value); break;
					case "--balance": balance = int.Parse(value); break;
					case "--game": game = int.Parse(value); break;
					case "--battle": battle = int.Parse(value); break;
					case "--chat": chat = int.Parse(value); break;
					case "--patch": patch = int.Parse(value); break;
					case "--patch-folder": patchFolder = value; break;
					default:
						Console.Error.WriteLine("unknown argument " + args[i]);
						return 1;
				}
			}

			GameServerHost servers = GameServerHost.Start(host, front, balance, game, battle, chat);
			Console.WriteLine(string.Format("host {0}: front {1}, balance {2}, game {3}, battle {4}, chat {5}",
				servers.Host, servers.FrontPort, servers.BalancePort, servers.GamePort, servers.BattlePort, servers.ChatPort));
			if (patch >= 0)
			{
				// the stand-in's own patch folder lies beside src, above the resources the servers found
				patchFolder = patchFolder ?? System.IO.Path.Combine(UnityEngine.UnityPlayer.ResourcesPath, "..", "..", "stubs", "GameServer", "Patch");
				PatchServer patchServer = servers.StartPatch(patchFolder, patch);
				Console.WriteLine(string.Format("patch server http://{0}:{1}/ serving {2}", servers.Host, patchServer.ListenPort, patchServer.Folder));
			}
			Console.WriteLine("Ctrl+C stops the servers.");

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};
			stop.WaitOne();
			servers.Stop();
			return 0;
		}
	}
}
