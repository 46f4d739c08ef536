using System;
using System.Diagnostics;
using GameServer;
using LANLETEC;
using Shared;
using UnityEngine;
using Xunit;

// Typed at the start as a player would: login, server select, characters, lobby.
public class LoginTests
{
	// Plays the lines, then waits until the condition holds (30 seconds at most); returns the screen.
	internal static string PlayUntil(Player player, Func<bool> done, params string[] lines)
	{
		string screen = player.Play(lines);
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < 30)
			screen += player.Play("wait 3");
		Assert.True(done(), "stuck after " + string.Join(", ", lines) + ":\n" + screen + player.Play("show"));
		return screen;
	}

	internal static bool At(HOMESTATE state)
	{
		return CUIHomeManager.Ins != null && CUIHomeManager.Ins.HomeState == state;
	}

	internal static void WithPlayer(Action<GameServerHost, Player> play)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
				play(host, player);
		}
		finally
		{
			host.Stop();
		}
	}

	// The login screen asks for both an ID and a password, and a sign-in service that can't sign
	// in ends in the code's failure message, leaving the login screen up.
	[Fact]
	public void LoginRefusesEmptyFieldsAndFailedSignIn()
	{
		WithPlayer((host, player) =>
		{
			PlayUntil(player, () => At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Center/Message");
			string screen = player.Play("tap btn_login", "wait 2", "show", "tap OK_Btn", "type input/ID someone", "tap btn_login", "wait 2", "show", "tap OK_Btn");
			Assert.Equal(2, screen.Split("MessageBox(Clone)/Label \"Enter your ID and password.\"").Length - 1);

			screen = player.Play("tap Btn_Facebook", "wait 2", "show", "tap OK_btn", "wait 45", "show");
			Assert.Contains("Device/Facebook [Login_Facebook]", screen);
			Assert.Contains("MessageBox(Clone)/Label \"Sign-in failed.\"", screen);
			Assert.Equal(HOMESTATE.STATE_LOGIN, CUIHomeManager.Ins.HomeState);
		});
	}

	// A guest logs in, and on its first server a nickname too short and a taken one are
	// refused and a free one names the account, which goes on to making a character.
	[Fact]
	public void GuestLogsInAndNamesItself()
	{
		WithPlayer((host, player) =>
		{
			host.Users.Create().NickName = "Taken";
			PlayUntil(player, () => At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Center/Message");
			PlayUntil(player, () => At(HOMESTATE.STATE_SELECTSERVER), "tap Btn_Guest", "wait 2", "tap OK_btn");
			PlayUntil(player, () => UINickNamePopup.Ins != null, "wait 2", "tap Server_Btn");

			string screen = player.Play("type Input_Box Ab", "tap OK_btn", "wait 2", "show");
			Assert.Contains("DefaultToast(Clone)/Text \"What you typed is too short or too long.\"", screen);
			screen = player.Play("type Input_Box Taken", "tap OK_btn", "wait 20", "show");
			Assert.Contains("DefaultToast(Clone)/Text \"Exist nickname.\"", screen);
			Assert.Contains("Login_Nickname(Clone)/View/Anchor_Center/OK_btn (tap)", screen);

			PlayUntil(player, () => At(HOMESTATE.STATE_CHAR_CREATEANDSELECT), "type Input_Box Newcomer", "tap OK_btn");
			Account account = host.Users.FindByNickName("Newcomer");
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, account.SnsId);
			Assert.Equal((byte)E_LOGIN_TYPE.Guest, account.LoginType);
			Assert.Null(UINickNamePopup.Ins);
		});
	}

	// The server list shows the stand-in's server and its load, and picking it goes on to
	// that server's game server.
	[Fact]
	public void ServerListShowsTheServerAndPickingItGoesOn()
	{
		WithPlayer((host, player) =>
		{
			PlayUntil(player, () => At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Center/Message");
			string screen = PlayUntil(player, () => At(HOMESTATE.STATE_SELECTSERVER), "tap Btn_Guest", "wait 2", "tap OK_btn");
			screen = player.Play("show");
			Assert.Contains("Grid/UISelectServerItem/green_gage [Gage_Green]", screen);
			Assert.DoesNotContain("red_gage", screen);
			Assert.Contains("Grid/UISelectServerItem/Server_Btn/Label \"1\"", screen);

			PlayUntil(player, () => UINickNamePopup.Ins != null, "tap Server_Btn");
			Assert.True(Net.ServerSessionTemplate<Net.GameServerSession>.Ins.IsConnection);
		});
	}

	// A character made with a name and class is listed, a second one lists both, and
	// selecting one loads it into the lobby.
	[Fact]
	public void CharactersAreMadeListedAndSelected()
	{
		WithPlayer((host, player) =>
		{
			player.EnterLobby("Maker", "Archer");
			Assert.Contains("facecut [Face_Archer]", player.Play("show"));

			PlayUntil(player, () => At(HOMESTATE.STATE_CHAR_CREATEANDSELECT), "tap btn_character");
			string screen = player.Play("wait 2", "tap Equ_Wizard_Base_Select/Body", "wait 2", "show");
			Assert.Contains("default_Info/class \"Wizard\"", screen);
			PlayUntil(player, () => At(HOMESTATE.STATE_LOBBY), "tap btn_select");
			Assert.Contains("facecut [Face_Wizard]", player.Play("show"));

			PlayUntil(player, () => At(HOMESTATE.STATE_CHAR_CREATEANDSELECT), "tap btn_character");
			screen = player.Play("wait 2", "tap Equ_Wizard_Base_Select/Body", "wait 2", "show", "tap Equ_Archer_Base_Select/Body", "wait 2", "show");
			Assert.Contains("select_Info/label_playerName \"Lv.1 Maker\"", screen);
			Assert.Contains("select_Info/facecut [Face_Wizard]", screen);
			Assert.Contains("select_Info/facecut [Face_Archer]", screen);
			Assert.Equal(2, host.Users.FindByNickName("Maker").Characters.Count);

			PlayUntil(player, () => At(HOMESTATE.STATE_LOBBY), "tap btn_select");
			Assert.Contains("facecut [Face_Archer]", player.Play("show"));
			Assert.Equal((byte)CHARCLASS.CLASS_ARCHER, host.Users.FindByNickName("Maker").Selected.Info.Class);
		});
	}

	// A returning player goes from the login through the notice to the lobby, whose top
	// bar shows the account's wallet; the event screen opens from the lobby and back returns.
	[Fact]
	public void ReturningPlayerSeesNoticeLobbyAndTopBar()
	{
		WithPlayer((host, player) =>
		{
			Account account = host.Users.Create();
			account.SnsId = SystemInfo.deviceUniqueIdentifier;
			account.LoginType = (byte)E_LOGIN_TYPE.Guest;
			account.NickName = "Regular";
			account.ServerNo = FrontServer.ServerNo;
			account.Wallet.Gold = 12345;
			account.Wallet.Ruby = 67;
			account.Wallet.ActivePoint = 30;
			Character character = new Character();
			character.Info.Class = (byte)CHARCLASS.CLASS_WARRIOR;
			character.Info.CharUID = host.Users.NewUID();
			character.Info.Level = 1;
			account.Characters.Add(character);

			PlayUntil(player, () => At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Center/Message");
			PlayUntil(player, () => At(HOMESTATE.STATE_NOTICE), "tap Btn_Guest", "wait 2", "tap OK_btn");
			string screen = player.Play("wait 5", "show");
			Assert.Contains("NoticePopup/View/Title \"Notice Read Error\"", screen);

			PlayUntil(player, () => At(HOMESTATE.STATE_EVENT), "tap NoticePopup/View/btn_Close", "wait 2", "tap NoticeBannerPopup/View/btn_Close");
			PlayUntil(player, () => At(HOMESTATE.STATE_LOBBY), "tap Anchor_Left/Back_Btn");
			screen = player.Play("wait 2", "show");
			Assert.Contains("label_playerName \"Regular\"", screen);
			Assert.Contains("Anchor_TopLeft/Level/Label \"Lv.1\"", screen);
			Assert.Contains("Anchor_TopLeft/gold/Label \"12,345\"", screen);
			Assert.Contains("Anchor_TopLeft/ruby/Label \"67\"", screen);
			Assert.Contains("Anchor_TopLeft/Stamina/Label \"30/30\"", screen);
			// a refill point due keeps the bonus points in the shown stamina
			KGlobalData.Ins.MyUserData.MyWallet.ActivePoint = 28;
			KGlobalData.Ins.MyUserData.MyWallet.BonusActivePoint = 5;
			KGlobalData.Ins.MyUserData.MyWallet.LatelyUpdateActivePointTime = DateTime.UtcNow;
			Assert.Contains("Anchor_TopLeft/Stamina/Label \"34/30\"", player.Play("wait 2", "show"));

			screen = PlayUntil(player, () => At(HOMESTATE.STATE_EVENT), "tap btn_event", "wait 2", "show");
			Assert.Contains("Event/Camera/View/Anchor_Center/Tab/Attend <on> (tap)", screen);
			PlayUntil(player, () => At(HOMESTATE.STATE_LOBBY), "tap Anchor_Left/Back_Btn");
		});
	}
}
