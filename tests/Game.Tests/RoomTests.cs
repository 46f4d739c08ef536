using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using GameServer;
using LANLETEC;
using Shared;
using Xunit;

// Two players side by side: the in-process player and a second start, each with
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

	// The in-process player's stage has loaded and its play has begun.
	static bool InStage()
	{
		return KSingleton<KSceneSystem>.ins.isGameScene && KIngameUI.Ins != null && KClientData.isIngameLoaded;
	}

	// The second player moves with the pad, and the in-process player sees its character move.
	static void SeesTheOtherMove(GameServerHost host, Player player, OtherPlayer other)
	{
		UnityEngine.Transform moved = KSingleton<KPlayerManager>.ins.GetCharacter(host.Users.FindByNickName("Bravo").Selected.Info.CharUID).transform;
		UnityEngine.Vector3 from = moved.position;
		other.Play("drag DynamicPad 100 0 20");
		player.Play("wait 10");
		Assert.True(UnityEngine.Vector3.Distance(from, moved.position) > 1f, "the other player's character stayed at " + from);
	}

	// Two new guests in the lobby, through the first character's tutorial, each with a main pet
	// and a full day's stamina; the second player takes them by choosing its character again.
	static void WithTwoPlayers(string nickName, string otherNickName, Action<GameServerHost, Player, OtherPlayer> play)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby(nickName, "Warrior");
				player.Play("tap Btn_Main", "wait 5", "tap Battle/btn_stage", "wait 60", "tap StageSelect/View/Anchor_Left/Back_Btn", "wait 30");
				KGlobalData.Ins.MyUserData.AddPet(GivePetAndStamina(host, nickName).CopyData());
				KGlobalData.Ins.MyUserData.MyWallet.ActivePoint = SharedDefined.DefaultMaxActivePoint;
				using (OtherPlayer other = new OtherPlayer(host, player))
				{
					other.EnterLobby(otherNickName, "Archer");
					other.PlayUntil("label_playerName", "tap Btn_Main", "wait 5", "tap Battle/btn_stage", "wait 60", "tap StageSelect/View/Anchor_Left/Back_Btn", "wait 30");
					GivePetAndStamina(host, otherNickName);
					other.PlayUntil("Equ_Archer_Base_Select", "tap btn_character", "wait 30");
					other.PlayUntil("label_playerName", "wait 2", "tap Equ_Archer_Base_Select/Body", "wait 2", "tap btn_select", "wait 30");
					play(host, player, other);
				}
			}
		}
		finally
		{
			host.Stop();
		}
	}

	static DbPetData GivePetAndStamina(GameServerHost host, string nickName)
	{
		Account account = host.Users.FindByNickName(nickName);
		account.Wallet.ActivePoint = SharedDefined.DefaultMaxActivePoint;
		DbPetData pet = new DbPetData { CharUID = account.Selected.Info.CharUID, PetUID = host.Users.NewUID(), PetTID = 6001, Level = 1, EquipPos = 1 };
		account.Pets.Add(pet);
		return pet;
	}

	// Makes the two players friends on the server, as accepted requests do, and the second one a
	// player who has cleared the first stage, whom the invite list of a multi room shows.
	static void BeFriends(GameServerHost host)
	{
		Account one = host.Users.FindByNickName("Alpha");
		Account other = host.Users.FindByNickName("Bravo");
		one.Friends.Add(other.AccountUID);
		other.Friends.Add(one.AccountUID);
		other.MagicBooks.Add(1);
	}

	// A multi room is made from the stage select, its captain invites a friend from the
	// invite list, the friend accepts and joins, the captain starts, each sees the other move in
	// the stage, the goblins reach and strike the waiting captain, and both get the stage's result
	// when the goblins are down. Out of the result, the captain makes a new room and the friend,
	// in the lobby, is invited into it: a player is in one room at a time.
	[Fact]
	public void MultiRoomIsJoinedByInviteAndPlayedToItsResult()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			BeFriends(host);
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_STAGE_SELECT), "tap btn_stage");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_MULTIREADY_GAME), "wait 60", "tap Toggle_Multi", "wait 2", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn");
			string screen = LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<UIFriendListPopup>() != null, "tap InviteBattle_Btn");
			screen = player.Play("wait 5", "show");
			Assert.Contains("Profile/Profile_Text \"Lv.1 Bravo\"", screen);

			player.Play("tap Invite/Invite_Btn", "wait 10");
			screen = other.PlayUntil("YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("\"Alpha invites you to page 1, stage 1 (Normal).\"", screen);
			screen = other.PlayUntil("Slot2/Profile/Text", "tap YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", player.Play("wait 10", "show"));

			LoginTests.PlayUntil(player, InStage, "tap Start_Btn");
			other.PlayUntil("partyInfo_Pos1/UI_PartyInfo(Clone)/hero/face [Face_Warrior]");
			SeesTheOtherMove(host, player, other);
			Stopwatch clock = Stopwatch.StartNew();
			while ((screen = player.Play("wait 15", "show")).Contains("myInfo/hp/gauge/Label \"500/500\"") && clock.Elapsed.TotalSeconds < 30) { }
			Assert.Matches("myInfo/hp/gauge/Label \"[1-4][0-9][0-9]/500\"", screen);

			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<KResultUIProcess>() != null, "hold btn_Attack 300");
			Assert.Contains("Anchor_Right/RewardGold \"140\"", player.Play("wait 60", "show"));
			Assert.Contains("Anchor_Right/RewardGold \"140\"", other.PlayUntil("StageReward/View"));

			LoginTests.PlayUntil(player, () => !UnityEngine.Object.FindObjectOfType<KRewardGameOther>().IsResultSeqPlaying);
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_STAGE_SELECT), "tap StageMission_Popup/Camera/View/Anchor_Center/Btn_OK", "wait 5", "tap Anchor_Right/Btn_Exit");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_MULTIREADY_GAME), "wait 60", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn");
			other.PlayUntil("StageMission_Popup/Camera/View/Anchor_Center/Btn_OK");
			other.PlayUntil("StageSelect/View/Anchor_Left/Back_Btn", "tap StageMission_Popup/Camera/View/Anchor_Center/Btn_OK", "wait 5", "tap Anchor_Right/Btn_Exit");
			other.PlayUntil("label_playerName", "wait 30", "tap StageSelect/View/Anchor_Left/Back_Btn");
			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<UIFriendListPopup>() != null, "tap InviteBattle_Btn");
			player.Play("wait 5", "tap Invite/Invite_Btn", "wait 10");
			other.PlayUntil("YesNoMessageBox(Clone)/OK_Btn");
			screen = other.PlayUntil("Slot2/Profile/Text", "tap YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.2 Alpha\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.2 Bravo\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.2 Bravo\"", player.Play("wait 10", "show"));
		});
	}

	// A raid room is made by one player and opened to quick join, the other joins it,
	// both see each other in its slots, and the captain's start takes both into the raid stage,
	// where each sees the other move; the boss falls and both get the raid's pay, its score and
	// its drop. The room's shop sells at the raid's prices, and the captain's bought buff shows on
	// it in the stage for both.
	[Fact]
	public void RaidRoomIsMadeJoinedAndPlayedToItsResult()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_RAID_STAGESELECT), "tap btn_raid");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_RAID_ROOM), "tap Container/9001", "wait 5", "tap GoReady_Btn");
			Account account = host.Users.FindByNickName("Alpha");
			int gold = account.Wallet.Gold;
			player.Play("tap Bottom/APUP", "wait 5");
			LoginTests.PlayUntil(player, () => account.Wallet.Gold != gold, "tap YesNoMessageBox(Clone)/OK_Btn");
			Assert.Equal(gold - (int)SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(9001).BuffSkill1Gold, account.Wallet.Gold);

			string screen = player.Play("tap Slot/Slot2", "wait 10", "show");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Quick join[-]", screen);

			other.PlayUntil("Container/9001", "tap btn_raid");
			screen = other.PlayUntil("Slot2/Profile/Text", "tap Container/9001", "wait 5", "tap QuickStart_Btn");
			Assert.Contains("Slot/Slot1/Profile/Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", screen);
			Assert.DoesNotContain("Start_Btn", screen);
			Assert.Contains("Slot/Slot2/Profile/Text \"Lv.1 Bravo\"", player.Play("wait 5", "show"));

			LoginTests.PlayUntil(player, InStage, "tap Start_Btn");
			Assert.Contains("myInfo/skillbuff_Att [Buff_6001]", player.Play("wait 5", "show"));
			other.PlayUntil("partyInfo_Pos1/UI_PartyInfo(Clone)/skillbuff_Att [Buff_6001]");
			SeesTheOtherMove(host, player, other);

			screen = LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<UIRaidResult>() != null, "hold btn_Attack 600");
			screen = player.Play("wait 30", "show");
			Assert.Contains("Item_Text_Value \"Ruby Chest\"", screen);
			Assert.Contains("Text_Score_Value \"1\"", screen);
			Assert.Contains("Text_Gold_Value \"350\"", screen);
			Assert.Contains("Text_EXP_Value \"400\"", screen);
			Assert.Contains("ExpBox/MyLv \"Lv.3 Alpha\"", screen);
			screen = other.PlayUntil("RaidResult(Clone)");
			Assert.Contains("ExpBox/MyLv \"Lv.3 Bravo\"", screen);
			Assert.Contains("Item_Text_Value \"Ruby Chest\"", screen);
			Assert.Equal(30, host.Users.FindByNickName("Bravo").Wallet.Ruby);
		});
	}

	// Both players start a single PvP match of the league and are matched together;
	// the warrior beats the archer, each sees its result, both ask for another match from it
	// and play that to its result too, the league's ranking, opened before the matches, is
	// asked again within a minute and shows both with the PvP table's points, and the winner
	// takes the week's rewards of the PvP rank table, once: a second claim says why.
	[Fact]
	public void PvPMatchEndsWithAWinnerAndTheRankingShowsBoth()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PVP_CHAMPIONLEAGUE), "tap btn_arena");
			string screen = player.Play("wait 5", "tap Tab_TopRanker", "wait 30", "show", "tap Start_Btn", "wait 10", "show", "tap Toggle_VS1", "wait 10");
			Assert.DoesNotContain("User_Text", screen);
			Assert.Contains("Medal/Medal_Icon/Label \"5/5\"", screen);
			Assert.Contains("Toggle_VS1/Cost \"x1\"", screen);

			other.PlayUntil("Toggle_VS1", "tap btn_arena", "wait 20", "tap Start_Btn", "wait 10");
			other.PlayUntil("Team_Blue/Profile/Player_Text \"Alpha\"", "tap Toggle_VS1");
			LoginTests.PlayUntil(player, InStage);
			other.PlayUntil("InGameUI/Camera");

			LoginTests.PlayUntil(player, () => !KGlobalData.Ins.IsGamePlayWait);
			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<KPVPResultUIWindow>() != null, "drag DynamicPad 0 -100 25", "hold btn_Attack 300");
			screen = player.Play("wait 10", "show");
			Assert.Contains("Anchor_Center/win [Result_Win]", screen);
			Assert.Contains("Result/point_val \"20\"", screen);
			Assert.Contains("Anchor_Center/fail [Result_Lose]", other.PlayUntil("PVPResult(Clone)"));

			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PVP_SINGLE_GAME), "tap Btn_Again");
			other.PlayUntil("Team_Blue/Profile/Player_Text \"Alpha\"", "tap Btn_Again");
			LoginTests.PlayUntil(player, InStage);
			other.PlayUntil("InGameUI/Camera");
			LoginTests.PlayUntil(player, () => !KGlobalData.Ins.IsGamePlayWait);
			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<KPVPResultUIWindow>() != null, "drag DynamicPad 0 -100 25", "hold btn_Attack 300");
			Assert.Contains("Result/rstPoint_val \"40\"", player.Play("wait 10", "show"));
			Assert.Contains("Anchor_Center/fail [Result_Lose]", other.PlayUntil("PVPResult(Clone)"));

			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PVP_CHAMPIONLEAGUE), "tap Btn_Gohome");
			Stopwatch clock = Stopwatch.StartNew();
			while (!(screen = player.Play("wait 5", "tap Tab_RankReward", "wait 5", "tap Tab_TopRanker", "wait 30", "show")).Contains("User_Text") && clock.Elapsed.TotalSeconds < 90) { }
			Assert.Contains("Info/Info/Rank_Text \"Rank 1 (top 50%)\"", screen);
			Assert.Contains("ScrollView/1/User_Text \"Alpha\"", screen);
			Assert.Contains("ScrollView/1/Point_Text_Top \"40 points\"", screen);
			Assert.Contains("ScrollView/2/User_Text \"Bravo\"", screen);
			Assert.Contains("ScrollView/2/Point_Text_Top \"0 points\"", screen);

			screen = player.Play("tap Reward_Btn", "wait 30", "show");
			Assert.Contains("View/Rank/Reward \"30\"", screen);
			Assert.Contains("View/PartiNum/Reward \"1,000\"", screen);
			Assert.Contains("ruby/Label \"30\"", screen);
			screen = player.Play("tap View/Btn_Reward", "wait 5", "tap Reward_Btn", "wait 30", "show");
			Assert.Contains("View/Desc \"There is no reward to claim: this week's reward has already been received, or none has been earned yet.\"", screen);
		});
	}

	// Each player sets a pet PvP deck from its pets; the in-process player's two pets meet
	// the other's one until a side falls or the time runs out, the side with more HP left wins,
	// and the screen shows the player's record and the ranking the server sends back after the
	// match. The other player's match comes after: its lone pet bites while the opposing bots
	// never cast a skill, so it may win or lose, and the first player's ranking then lists both
	// with the points the server holds. A player with no medals buys them for rubies by the
	// shop's medal row; with too few rubies the purchase changes nothing.
	[Fact]
	public void PetPvPDeckIsSetAndAMatchPlayedToItsResult()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			int otherPet = host.Users.FindByNickName("Bravo").Pets[0].PetUID;
			other.PlayUntil("MainTeam/" + otherPet + "/Icon", "tap btn_petpvp", "wait 30", "tap ScrollView/" + otherPet, "wait 5", "tap MainTeam/-1");
			Account account = host.Users.FindByNickName("Alpha");
			foreach (Wallet wallet in new[] { account.Wallet, KGlobalData.Ins.MyUserData.MyWallet })
			{
				wallet.PvPMedalPoint = 0;
				wallet.Ruby = 150;
			}
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PETPVP), "tap btn_petpvp");
			string[] shows = player.Play("wait 10", "show", "tap Medal/Ruby_Icon", "wait 5", "tap ConfirmPopup/Camera/View/Anchor_Center/OK_Btn", "wait 30", "show").Split("--\n");
			Assert.Contains("Medal/Ruby_Icon (tap)", shows[0]);
			Assert.Contains("Anchor_TopLeft/ruby/Label \"150\"", shows[0]);
			Assert.Contains("Anchor_TopLeft/ruby/Label \"50\"", shows[1]);
			Assert.Contains("Medal/Medal_Icon/Label \"5/5\"", shows[1]);
			player.Play("tap ScrollView/" + account.Pets[0].PetUID, "wait 5", "tap MainTeam/-1", "wait 10", "tap ScrollView/" + account.Pets[1].PetUID, "wait 5", "tap MainTeam/-1", "wait 10");
			Assert.Equal(2, account.PetDecks[account.SelectedDeckNo - 1].FindAll((PetUID) => PetUID > 0).Count);

			// the room shows each side's wins in a row, as the server holds them
			account.PetPvPStraightWin = 2;
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PETPVPROOM), "tap Start_Btn");
			Assert.Contains("Team_Blue/Profile/Victory_Text \"2 wins in a row\"", player.Play("wait 2", "show"));
			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<KPetPVPResultUIWindow>() != null, "wait 2700");
			string screen = player.Play("wait 10", "show");
			Assert.Contains("Anchor_Center/win [Result_Win]", screen);
			Assert.Contains("Result/point_val \"20\"", screen);

			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PETPVP), "tap Btn_Gohome");
			screen = player.Play("wait 5", "tap Tab_TopRanker", "wait 10", "show");
			Assert.Contains("Info/Info/WinLose_Text \"1 wins 0 losses\"", screen);
			Assert.Contains("Info/Info/Rank_Text \"Rank 1 (top 100%)\"", screen);
			Assert.Contains("Ranking/ScrollView/0/Point_TopText \"20\"", screen);
			Assert.DoesNotContain("Ranking/ScrollView/1/", screen);
			Assert.Contains("Medal/Medal_Icon/Label \"4/5\"", screen);

			other.Play("tap Start_Btn", "wait 1500");
			other.PlayUntil("PVPResult(Clone)", "wait 1200");
			other.PlayUntil("Info/Info/Rank_Text \"Rank 2 (top 100%)\"", "tap Btn_Gohome", "wait 60", "tap Tab_TopRanker", "wait 10");
			LoginTests.PlayUntil(player, () => KGlobalData.Ins.petRankingList.Count == 2);
			screen = player.Play("tap Tab_TeamFormation", "wait 5", "tap Tab_TopRanker", "wait 10", "show");
			Assert.Contains("Ranking/ScrollView/1/No_TopText \"2\"", screen);
			Assert.Contains("Ranking/ScrollView/1/Point_TopText \"" + host.Users.FindByNickName("Bravo").PetPvPPoint + "\"", screen);

			account.Wallet.PvPMedalPoint = KGlobalData.Ins.MyUserData.MyWallet.PvPMedalPoint = 0;
			int ruby = account.Wallet.Ruby;
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_LOBBY), "tap PetPVP/View/Anchor_Left/Back_Btn");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PETPVP), "tap btn_petpvp");
			screen = player.Play("wait 10", "tap Medal/Ruby_Icon", "wait 5", "tap ConfirmPopup/Camera/View/Anchor_Center/OK_Btn", "wait 30", "show");
			Assert.Contains("Medal/Ruby_Icon (tap)", screen);
			Assert.Contains("Anchor_TopLeft/ruby/Label \"" + ruby + "\"", screen);
			Assert.Equal(ruby, account.Wallet.Ruby);
			Assert.Equal(0, account.Wallet.PvPMedalPoint);
		});
	}

	// An invitation answered after its room has closed finds no room: the invited player is
	// told so and stays out, in the lobby.
	[Fact]
	public void InvitationToAClosedRoomShowsTheMessage()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			BeFriends(host);
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_STAGE_SELECT), "tap btn_stage");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_MULTIREADY_GAME), "wait 60", "tap Toggle_Multi", "wait 2", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn");
			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<UIFriendListPopup>() != null, "tap InviteBattle_Btn");
			player.Play("wait 5", "tap Invite/Invite_Btn", "wait 5");
			other.PlayUntil("YesNoMessageBox(Clone)/OK_Btn");

			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_STAGE_SELECT), "tap Anchor_Left/Back_Btn");
			string screen = other.PlayUntil("DefaultToast(Clone)/Text", "tap YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("DefaultToast(Clone)/Text \"The room is closed.\"", screen);
			Assert.Contains("label_playerName \"Bravo\"", screen);
			Assert.Null(host.Users.FindByNickName("Bravo").Room);
		});
	}

	// A team PvP room: the captain keeps a slot of its team for a friend and invites it, the
	// friend accepts and takes that slot, and both see the team; the other team's slots wait.
	// The friend's back button takes it back to the league, and the captain sees it go.
	[Fact]
	public void PvPTeamRoomTakesAnInvitedFriendIntoTheCaptainsTeam()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			BeFriends(host);
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PVP_CHAMPIONLEAGUE), "tap btn_arena");
			string screen = LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_PVP_MULTI_GAME), "wait 5", "tap Start_Btn", "wait 10", "tap Toggle_VS2");
			screen = player.Play("wait 10", "show");
			Assert.Contains("Team_Blue/Slot_1/Profile/Level_Text \"Lv.1 Alpha\"", screen);
			Assert.DoesNotContain("Slot_3", screen);

			LoginTests.PlayUntil(player, () => UnityEngine.Object.FindObjectOfType<UIFriendListPopup>() != null, "tap Team_Blue/Slot_2/Wait");
			player.Play("wait 5", "tap Invite/Invite_Btn", "wait 5");
			screen = other.PlayUntil("YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("Alpha", screen);
			screen = other.PlayUntil("Team_Blue/Slot_2/Profile/Level_Text", "tap YesNoMessageBox(Clone)/OK_Btn");
			Assert.Contains("Team_Blue/Slot_1/Profile/Level_Text \"Lv.1 Alpha\"", screen);
			Assert.Contains("Team_Blue/Slot_2/Profile/Level_Text \"Lv.1 Bravo\"", screen);
			Assert.DoesNotContain("Team_Red/Slot_1/Profile", screen);
			Assert.Contains("Team_Blue/Slot_2/Profile/Level_Text \"Lv.1 Bravo\"", player.Play("wait 10", "show"));
			Assert.Equal(4, host.Users.FindByNickName("Bravo").Wallet.PvPMedalPoint);

			other.PlayUntil("PVPLeague/View/Anchor_Right/Start_Btn", "tap PVPMulti/View/Anchor_Left/Back_Btn");
			Assert.DoesNotContain("Team_Blue/Slot_2/Profile/Level_Text", player.Play("wait 10", "show"));
		});
	}

	// A room whose captain opened no slot takes no quick join: the popup makes the player a
	// room of its own instead, with the player as its captain.
	[Fact]
	public void QuickJoinWithNoOpenSlotMakesARoomOfOnesOwn()
	{
		WithTwoPlayers("Alpha", "Bravo", (host, player, other) =>
		{
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_RAID_STAGESELECT), "tap btn_raid");
			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_RAID_ROOM), "tap Container/9001", "wait 5", "tap GoReady_Btn");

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
