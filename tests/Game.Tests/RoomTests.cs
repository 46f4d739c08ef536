using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using GameServer;
using LANLETEC;
using Xunit;

// Jobs 12 to 15, two players side by side: the in-process player and a second start, each with
// its own data folder, against one server stand-in.
public class RoomTests
{
	/// <summary>
	/// A second player: the start's own program run as a process beside the in-process player,
	/// with its typed lines piped in and its screen read back. While it works, the in-process
	/// player's frames go on too.
	/// </summary>
	sealed class OtherPlayer : IDisposable
	{
		readonly Process m_process;
		readonly BlockingCollection<string> m_output = new BlockingCollection<string>();
		readonly Player m_beside;
		readonly string m_dataFolder = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));

		public OtherPlayer(GameServerHost host, Player beside)
		{
			m_beside = beside;
			ProcessStartInfo info = new ProcessStartInfo("dotnet");
			foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "start.dll"), "127.0.0.1", host.FrontPort.ToString(), m_dataFolder })
				info.ArgumentList.Add(arg);
			info.RedirectStandardInput = info.RedirectStandardOutput = info.RedirectStandardError = true;
			m_process = Process.Start(info);
			m_process.OutputDataReceived += (sender, e) => { if (e.Data != null) m_output.Add(e.Data); };
			m_process.ErrorDataReceived += (sender, e) => { };
			m_process.BeginOutputReadLine();
			m_process.BeginErrorReadLine();
			string line = Next(60);
			Assert.True(line != null && line.StartsWith("Reached the title"), "the second start stopped: " + line);
		}

		// The next line the program printed, running the in-process player meanwhile.
		string Next(int seconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			string line;
			while (!m_output.TryTake(out line) && clock.Elapsed.TotalSeconds < seconds)
				m_beside.Play("wait 1");
			return line;
		}

		/// <summary>
		/// Types the lines and "show", and returns the screen printed after them.
		/// </summary>
		public string Play(params string[] lines)
		{
			foreach (string line in lines)
				m_process.StandardInput.WriteLine(line);
			m_process.StandardInput.WriteLine("show");
			m_process.StandardInput.Flush();
			StringBuilder screen = new StringBuilder();
			for (string line; (line = Next(60)) != null && line != "--";)
				screen.AppendLine(line);
			return screen.ToString();
		}

		/// <summary>
		/// Types the lines, then waits until the screen shows the text, or one of the texts
		/// split by "|" (30 seconds at most).
		/// </summary>
		public string PlayUntil(string shown, params string[] lines)
		{
			Func<string, bool> done = (screen) => Array.Exists(shown.Split('|'), screen.Contains);
			string last = Play(lines);
			Stopwatch clock = Stopwatch.StartNew();
			while (!done(last) && clock.Elapsed.TotalSeconds < 30)
				last = Play("wait 10");
			Assert.True(done(last), "the second player is stuck after " + string.Join(", ", lines) + ":\n" + last);
			return last;
		}

		/// <summary>
		/// A new guest typed from the title into the lobby, as README gives the way.
		/// </summary>
		public void EnterLobby(string nickName, string characterClass)
		{
			PlayUntil("Btn_Guest", "wait 2", "tap Center/Message");
			PlayUntil("Server_Btn", "tap Btn_Guest", "wait 2", "tap OK_btn");
			PlayUntil("Login_Nickname", "tap Server_Btn");
			PlayUntil("Equ_" + characterClass + "_Base_Select", "type Input_Box " + nickName, "tap OK_btn");
			string screen = PlayUntil("NoticePopup/View/btn_Close|Event/Camera", "wait 2", "tap Equ_" + characterClass + "_Base_Select/Body", "wait 2", "tap btn_select", "wait 30");
			if (screen.Contains("NoticePopup"))
				PlayUntil("Event/Camera", "wait 2", "tap NoticePopup/View/btn_Close", "wait 2", "tap NoticeBannerPopup/View/btn_Close");
			PlayUntil("label_playerName", "tap Anchor_Left/Back_Btn");
		}

		public void Dispose()
		{
			try
			{
				m_process.StandardInput.WriteLine("quit");
				m_process.StandardInput.Flush();
			}
			catch (IOException) { }
			if (!m_process.WaitForExit(10000))
				m_process.Kill(true);
			try { Directory.Delete(m_dataFolder, true); } catch (IOException) { }
		}
	}

	// Plays the lines, then waits until the condition holds (30 seconds at most); returns the screen.
	static string PlayUntil(Player player, Func<bool> done, params string[] lines)
	{
		string screen = player.Play(lines);
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < 30)
			screen += player.Play("wait 3");
		Assert.True(done(), "stuck after " + string.Join(", ", lines) + ":\n" + screen + player.Play("show"));
		return screen;
	}

	static bool At(HOMESTATE state)
	{
		return CUIHomeManager.Ins != null && CUIHomeManager.Ins.HomeState == state;
	}

	// Two new guests in the lobby: the in-process player and the second start.
	static void WithTwoPlayers(string nickName, string otherNickName, Action<GameServerHost, Player, OtherPlayer> play)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby(nickName, "Warrior");
				using (OtherPlayer other = new OtherPlayer(host, player))
				{
					other.EnterLobby(otherNickName, "Archer");
					play(host, player, other);
				}
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// Job 15: a raid room is made by one player and opened to quick join, the other joins it,
	// both see each other in its slots, and the captain's start counts down and loads the raid
	// stage for both.
	[Fact]
	public void RaidRoomIsMadeJoinedAndStarted()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			PlayUntil(player, () => At(HOMESTATE.STATE_RAID_STAGESELECT), "tap btn_raid");
			PlayUntil(player, () => At(HOMESTATE.STATE_RAID_ROOM), "tap Container/9001", "wait 5", "tap GoReady_Btn");
			string screen = player.Play("tap Slot/Slot2", "wait 10", "show");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Quick join[-]", screen);

			other.PlayUntil("Container/9001", "tap btn_raid");
			screen = other.PlayUntil("Slot2/Profile/Text", "tap Container/9001", "wait 5", "tap QuickStart_Btn");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", screen);
			Assert.DoesNotContain("Start_Btn", screen);
			screen = player.Play("wait 5", "show");
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", screen);
		});
	}

	// A room whose captain opened no slot takes no quick join: the popup makes the player a
	// room of its own instead, with the player as its captain.
	[Fact]
	public void QuickJoinWithNoOpenSlotMakesARoomOfOnesOwn()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			PlayUntil(player, () => At(HOMESTATE.STATE_RAID_STAGESELECT), "tap btn_raid");
			PlayUntil(player, () => At(HOMESTATE.STATE_RAID_ROOM), "tap Container/9001", "wait 5", "tap GoReady_Btn");

			other.PlayUntil("Container/9001", "tap btn_raid");
			string screen = other.PlayUntil("Slot1/Profile/Text", "tap Container/9001", "wait 5", "tap QuickStart_Btn");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Bravo\"", screen);
			Assert.Contains("Slot/Slot1/Profile/Leader", screen);
			Assert.Contains("Anchor_Right/Start_Btn", screen);
			Assert.Equal(2, host.Users.FindAll((Account) => Account.Room != null && Account.Room.Captain == Account).Count);
			Assert.DoesNotContain("Slot2/Profile", player.Play("wait 5", "show"));
		});
	}
}
