using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;

/// <summary>
/// A player at the start, in this process: boots the client against the server stand-in up to
/// the title, then plays typed lines and returns what the screen printed.
/// </summary>
public sealed class Player : IDisposable
{
	public readonly GameServerHost Host;
	public readonly string DataFolder;

	public Player(GameServerHost host)
	{
		Host = host;
		DataFolder = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataFolder);
		// The home state a fresh program starts with; other tests leave theirs behind.
		KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_TITLE;
		GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), DataFolder, "127.0.0.1", (ushort)host.FrontPort);
		Stopwatch clock = Stopwatch.StartNew();
		while (!GameStart.AtTitle() && clock.Elapsed.TotalSeconds < 30)
		{
			UnityPlayer.Frame();
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
	}

	/// <summary>
	/// Types the lines, one after another, and returns what the screen printed.
	/// </summary>
	public string Play(params string[] lines)
	{
		StringWriter screen = new StringWriter();
		GameStart.Play(new StringReader(string.Join("\n", lines)), screen);
		return screen.ToString();
	}

	public void Dispose()
	{
		if (Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance())
			Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
		UnityPlayer.Reset();
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}
