using System;
using System.IO;
using GameServer;
using LANLETEC;
using UnityEngine;
using Xunit;

// The account screen, ID login and agreement, typed at the start as a player would.
public class AccountLoginTests
{
	// The account screen and the ID login first join the game server of the server picked from
	// the front server's list; the login screen comes back for them.
	static void JoinFromLogin(Player player)
	{
		// a fresh program has joined no game server; an earlier test's may still be up
		Net.ServerSessionTemplate<Net.GameServerSession>.Ins.Disconnect();
		LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Center/Message");
		LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_SELECTSERVER), "tap btn_Account");
		LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_LOGIN), "wait 2", "tap Server_Btn");
	}

	// An account made with an ID, password and nickname on the account screen logs in by
	// that ID and password, and goes on to making a character.
	[Fact]
	public void AccountMadeOnTheAccountScreenLogsIn()
	{
		LoginTests.WithPlayer((host, player) =>
		{
			JoinFromLogin(player);
			player.Play("tap btn_Account", "wait 2", "type Account_Input me@example", "type PW_Input secret", "type PWConfirm_Input secret", "type Nickname_Input Idler");
			LoginTests.PlayUntil(player, () => host.Users.FindByNickName("Idler") != null, "tap btn_AccountCreate");

			LoginTests.PlayUntil(player, () => LoginTests.At(HOMESTATE.STATE_CHAR_CREATEANDSELECT), "wait 10", "type input/ID me@example", "type input/PW secret", "tap btn_login");
			string screen = player.Play("wait 2", "show");
			Assert.DoesNotContain("Account UIRoot", screen);
			Assert.Contains("Equ_Archer_Base_Select/Body (tap)", screen);
			Assert.Equal(host.Users.FindByNickName("Idler").AccountUID, KGlobalData.Ins.MyUserData.AccountUID);
		});
	}

	// The account screen asks for every field and matching passwords and refuses a taken ID; the
	// ID login refuses a wrong password with the server's message and stays on the login screen.
	[Fact]
	public void AccountScreenAndIdLoginRefusals()
	{
		LoginTests.WithPlayer((host, player) =>
		{
			Account taken = host.Users.Create();
			taken.Email = "taken@example";
			taken.Password = "secret";
			taken.NickName = "Owner";
			JoinFromLogin(player);

			string screen = player.Play("tap btn_Account", "wait 2", "tap btn_AccountCreate", "wait 2", "show", "tap OK_Btn",
				"type Account_Input new@example", "type PW_Input one", "type PWConfirm_Input two", "type Nickname_Input Newbie", "tap btn_AccountCreate", "wait 2", "show", "tap OK_Btn");
			screen += SocialTests.PlayUntil(player, "Could not make the account.", "type Account_Input taken@example", "tap btn_AccountCheck", "wait 20", "show");
			player.Play("tap OK_Btn", "tap btn_Close");
			Assert.Contains("MessageBox(Clone)/Label \"Fill in every field.\"", screen);
			Assert.Contains("MessageBox(Clone)/Label \"The passwords do not match.\"", screen);
			Assert.Contains("MessageBox(Clone)/Label \"Could not make the account.\"", screen);
			Assert.Null(host.Users.FindByNickName("Newbie"));

			screen = SocialTests.PlayUntil(player, "Invalid email or nick name.", "type input/ID taken@example", "type input/PW wrong", "tap btn_login", "wait 20", "show");
			Assert.Contains("DefaultToast(Clone)/Text \"Invalid email or nick name.\"", screen);
			Assert.Equal(HOMESTATE.STATE_LOGIN, CUIHomeManager.Ins.HomeState);
		});
	}

	// The shipped patch names the agreement's version, so a first start shows the terms
	// before the title; agreeing saves it, and the next start goes straight to the title.
	[Fact]
	public void FirstStartShowsTheAgreementOnce()
	{
		GameServerHost host = GameServerHost.Start();
		string folder = Path.Combine(Path.GetTempPath(), "patch-" + Guid.NewGuid().ToString("N"));
		string data = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		foreach (string file in Directory.GetFiles(Path.Combine(GameStart.FindResources(AppContext.BaseDirectory), "..", "..", "stubs", "GameServer", "Patch")))
			File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
		PatchServer patch = host.StartPatch(folder, 0);
		Func<string[], string> play = (lines) =>
		{
			KGlobalData.Ins.HomeState = HOMESTATE.STATE_TITLE;
			ABI.AssetBundleMgr.assetBundleList.Clear();
			GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), data, "127.0.0.1", (ushort)host.FrontPort, "http://127.0.0.1:" + patch.ListenPort + "/");
			StringWriter screen = new StringWriter();
			GameStart.Play(new StringReader(string.Join("\n", lines)), screen);
			return screen.ToString();
		};
		try
		{
			// From the title on: in the lobby the notice and the banner list come from the patch server.
			string screen = play(new[] { "wait 150", "tap OK_Btn", "wait 60", "show", "tap Btn_OK", "wait 30", "show", "tap Center/Message", "wait 30",
				"tap Btn_Guest", "wait 30", "tap OK_btn", "wait 30", "tap Server_Btn", "wait 30", "type Input_Box Reader", "tap OK_btn", "wait 30",
				"tap Equ_Warrior_Base_Select/Body", "tap btn_select", "wait 60", "show", "tap NoticePopup/View/btn_Close", "wait 30", "show" });
			Assert.Contains("Agreement/ScrollView/Grid/Value \"Terms of service", screen);
			Assert.Contains("Title/Camera/View/Center/Message \"Touch the screen\"", screen);
			Assert.Contains("NoticePopup/ScrollView/Grid/Value \"Welcome, adventurer!", screen);
			Assert.Contains("NoticeBannerPopup/ScrollView/Grid/0 [Banner] (tap)", screen);

			screen = play(new[] { "wait 150", "show" });
			Assert.DoesNotContain("Agreement", screen);
			Assert.Contains("Title/Camera/View/Center/Message \"Touch the screen\"", screen);
		}
		finally
		{
			if (Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance())
				Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
			UnityPlayer.Reset();
			host.Stop();
			KGlobalData.Ins.CurrentAgreementVersion = 0;
			Directory.Delete(folder, true);
			Directory.Delete(data, true);
		}
	}
}
