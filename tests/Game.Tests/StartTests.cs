using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

public class StartTests
{
	// The start against the server stand-in: the tables load, the scenes go through Logo and
	// Download to Home, and the title screen comes up connected to the front server.
	[Fact]
	public void BootReachesTheTitleConnectedToTheFrontServer()
	{
		GameServerHost host = GameServerHost.Start();
		string persistent = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		try
		{
			// The home state a fresh program starts with; other tests leave theirs behind.
			KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_TITLE;
			GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), persistent, "127.0.0.1", (ushort)host.FrontPort);
			Assert.Equal(3, SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.AccureExpToLevel(350));

			List<string> levels = new List<string>();
			Action<string> levelLoaded = UnityPlayer.LevelLoaded;
			UnityPlayer.LevelLoaded = level => { levels.Add(level); levelLoaded(level); };

			Stopwatch clock = Stopwatch.StartNew();
			while (!GameStart.AtTitle() && clock.Elapsed.TotalSeconds < 20)
			{
				UnityPlayer.Frame();
				Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
			}

			Assert.Equal(new[] { "Logo", "Download", "Home" }, levels);
			Assert.Equal(LANLETEC.HOMESTATE.STATE_TITLE, LANLETEC.CUIHomeManager.Ins.HomeState);
			Assert.IsType<LANLETEC.UITitle>(LANLETEC.CUIHomeManager.Ins.CurrentUIRoot);
			Assert.True(Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.IsConnection);
			Assert.Single(host.Front.Server.GetClientHostIDs());
			Assert.True(GameStart.AtTitle());
		}
		finally
		{
			Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
			UnityPlayer.Reset();
			host.Stop();
			Directory.Delete(persistent, true);
		}
	}
}
