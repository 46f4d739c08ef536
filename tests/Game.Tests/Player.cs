using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
		// The global data (home state, stage mode, chat lines, user data, room peers) and local saves a fresh program starts with; other tests leave theirs behind.
		typeof(Singleton<KGlobalData>).GetField("_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), DataFolder, "127.0.0.1", (ushort)host.FrontPort);
		Singleton<LocalDataManager>.Ins.Load();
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

	/// <summary>
	/// Takes a new guest from the title into the lobby, as a player types it: guest login, the
	/// first server, the nickname, a new character of the class (Warrior, Wizard, Archer or
	/// Assassin) selected, the notice and the day's event screen closed. Returns what the screen
	/// printed; the lobby is up when it returns.
	/// </summary>
	public string EnterLobby(string nickName = "Hero", string characterClass = "Warrior")
	{
		StringWriter screen = new StringWriter();
		Func<LANLETEC.HOMESTATE, bool> at = (state) => LANLETEC.CUIHomeManager.Ins != null && LANLETEC.CUIHomeManager.Ins.HomeState == state;
		Action<Func<bool>, string[]> step = (done, lines) =>
		{
			screen.Write(Play(lines));
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.Elapsed.TotalSeconds < 20)
				screen.Write(Play("wait 3"));
			if (!done())
				throw new InvalidOperationException("stuck after " + string.Join(", ", lines) + ":\n" + screen);
		};
		step(() => at(LANLETEC.HOMESTATE.STATE_LOGIN), new[] { "wait 2", "tap Center/Message" });
		step(() => at(LANLETEC.HOMESTATE.STATE_SELECTSERVER), new[] { "tap Btn_Guest", "wait 2", "tap OK_btn" });
		// the server rows are drawn by the list screen's Start, a frame after the list comes
		step(() => LANLETEC.UINickNamePopup.Ins != null, new[] { "wait 2", "tap Server_Btn" });
		step(() => at(LANLETEC.HOMESTATE.STATE_CHAR_CREATEANDSELECT), new[] { "type Input_Box " + nickName, "tap OK_btn" });
		// the first character may skip the notice, and the lobby opens the day's event screen
		step(() => at(LANLETEC.HOMESTATE.STATE_NOTICE) || at(LANLETEC.HOMESTATE.STATE_EVENT), new[] { "wait 2", "tap Equ_" + characterClass + "_Base_Select/Body", "wait 2", "tap btn_select" });
		if (at(LANLETEC.HOMESTATE.STATE_NOTICE))
			step(() => at(LANLETEC.HOMESTATE.STATE_EVENT), new[] { "wait 2", "tap NoticePopup/View/btn_Close", "wait 2", "tap NoticeBannerPopup/View/btn_Close" });
		step(() => at(LANLETEC.HOMESTATE.STATE_LOBBY), new[] { "tap Anchor_Left/Back_Btn" });
		return screen.ToString();
	}

	public void Dispose()
	{
		if (Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance())
			Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
		// a battle session open still would take the next test's battle server for this one
		if (Net.ServerSessionTemplate<Net.BattleServerSession>.ExistInstance())
			Net.ServerSessionTemplate<Net.BattleServerSession>.Ins.Disconnect();
		UnityPlayer.Reset();
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}
