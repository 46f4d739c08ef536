using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	// A patch folder like the shipped one, on a patch server of its own whose IP.txt names it.
	static PatchServer StartPatch(GameServerHost host, string version, bool maintenance)
	{
		string folder = Path.Combine(Path.GetTempPath(), "patch-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		string shipped = Path.Combine(GameStart.FindResources(AppContext.BaseDirectory), "..", "..", "stubs", "GameServer", "Patch");
		foreach (string file in Directory.GetFiles(shipped))
			File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
		File.WriteAllText(Path.Combine(folder, "Version.txt"), version);
		PatchServer patch = host.StartPatch(folder, 0);
		File.WriteAllText(Path.Combine(folder, "IP.txt"), string.Format("Release 127.0.0.1\nCDN http://127.0.0.1:{0}/\nMaintenance {1}\n", patch.ListenPort, maintenance));
		return patch;
	}

	// The start with a patch address: the client uses the packing system and begins at the download screen.
	static string Play(GameServerHost host, PatchServer patch, string data, params string[] lines)
	{
		KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_TITLE;
		ABI.AssetBundleMgr.assetBundleList.Clear();
		GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), data, "127.0.0.1", (ushort)host.FrontPort, "http://127.0.0.1:" + patch.ListenPort + "/");
		StringWriter screen = new StringWriter();
		GameStart.Play(new StringReader(string.Join("\n", lines)), screen);
		return screen.ToString();
	}

	static void Stop(GameServerHost host, PatchServer patch, string data)
	{
		if (Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance())
			Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
		UnityPlayer.Reset();
		host.Stop();
		Directory.Delete(patch.Folder, true);
		Directory.Delete(data, true);
	}

	// The first run asks before it downloads, shows the bundle it fetches and reaches the
	// title; the second finds the bundle in the cache, with the patch server no longer holding it.
	[Fact]
	public void PackingSystemDownloadsTheBundlesOnceThenReachesTheTitle()
	{
		GameServerHost host = GameServerHost.Start();
		PatchServer patch = StartPatch(host, "1 0 1.0.0\nUI/IxroLia/Login 1\n", false);
		string data = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
		try
		{
			string screen = Play(host, patch, data, "wait 150", "show", "tap OK_Btn", "wait 2", "show", "wait 60", "show");
			Assert.Contains("DownloadInfoMsgBox(Clone)/Label \"Very large capacity.", screen);
			Assert.Contains("Center/LoadFileName \"UI\"", screen);
			Assert.Contains("Center/LoadCount \"1/1\"", screen);
			Assert.True(GameStart.AtTitle());

			File.Delete(Path.Combine(patch.Folder, "UI_IxroLia_Login.unity3d"));
			screen = Play(host, patch, data, "wait 200", "show");
			Assert.DoesNotContain("DownloadInfoMsgBox", screen);
			Assert.Contains("Title/Camera/View/Center/Message \"Touch the screen\"", screen);
		}
		finally
		{
			Stop(host, patch, data);
		}
	}

	// The client's checks on the patch server's word: a client older than Version.txt names is
	// told to update from the store, and a server under maintenance says so; neither downloads.
	// (Their OK quits the program, which a test in this process cannot undo.)
	[Fact]
	public void OldClientIsToldToUpdateAndMaintenanceStopsThePatch()
	{
		GameServerHost host = GameServerHost.Start();
		PatchServer patch = StartPatch(host, "2 0 1.0.1\nUI/IxroLia/Login 2\n", false);
		string data = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
		try
		{
			string screen = Play(host, patch, data, "wait 210", "show");
			Assert.Contains("Label \"Updated ver.1.0.1\\n Please download the latest update from the store.\"", screen);
			Assert.DoesNotContain("LoadCount", screen);
			Assert.Equal(0, PlayerPrefs.GetInt("PathchVer", 0));

			File.WriteAllText(Path.Combine(patch.Folder, "IP.txt"), string.Format("Release 127.0.0.1\nCDN http://127.0.0.1:{0}/\nMaintenance true\n", patch.ListenPort));
			screen = Play(host, patch, data, "wait 150", "show");
			Assert.Contains("Label \"Server is under maintenance.\"", screen);
			Assert.DoesNotContain("Updated ver.", screen);

			// Versions compare part by part: 0.9.10 is older than the client's 1.0.0.
			File.WriteAllText(Path.Combine(patch.Folder, "Version.txt"), "2 0 0.9.10\nUI/IxroLia/Login 2\n");
			File.WriteAllText(Path.Combine(patch.Folder, "IP.txt"), string.Format("Release 127.0.0.1\nCDN http://127.0.0.1:{0}/\nMaintenance false\n", patch.ListenPort));
			screen = Play(host, patch, data, "wait 210", "show");
			Assert.DoesNotContain("Updated ver.", screen);
			Assert.Contains("DownloadInfoMsgBox(Clone)/Label \"Very large capacity.", screen);
		}
		finally
		{
			Stop(host, patch, data);
		}
	}

	// The title: a language toggle changes the title's message, and the next start of the
	// program on the same data folder shows the language chosen; the lobby keeps it after the
	// option popup's server change, which logs in again with no exception, and the title after
	// logging out.
	[Fact]
	public void LanguagePickedOnTheTitleChangesItsMessageAndIsKept()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				string screen = player.Play("wait 2", "show", "tap Language/KOREAN", "wait 2", "show");
				Assert.Contains("Center/Message \"Touch the screen\"", screen);
				Assert.Contains("Center/Message \"화면을 터치하세요\"", screen);

				// A new program: its sessions are new too.
				Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.Disconnect();
				Net.ServerSessionTemplate<Net.FrontServerSession>.ResetInstance();
				GameStart.Boot(GameStart.FindResources(AppContext.BaseDirectory), player.DataFolder, "127.0.0.1", (ushort)host.FrontPort);
				screen = player.Play("wait 200", "show");
				Assert.True(GameStart.AtTitle());
				Assert.Contains("Center/Message \"화면을 터치하세요\"", screen);

				player.EnterLobby("Kept");
				TextWriter errors = Console.Error;
				StringWriter log = new StringWriter();
				Console.SetError(log);
				try
				{
					SocialTests.PlayUntil(player, "UISelectServerItem/Server_Btn", "tap btn_option", "wait 2", "tap HomeOptionPopup/View/Anchor_Center/Server_Btn", "wait 15", "show");
					screen = SocialTests.PlayUntil(player, "Item_icon [Icon_TrainingSword]", "tap UISelectServerItem/Server_Btn", "wait 15", "tap btn_inven", "wait 15", "show");
					string sword = Regex.Match(screen, @"(Item_Area/\d+)/Unlock/Item_icon \[Icon_TrainingSword\]").Groups[1].Value;
					screen = SocialTests.PlayUntil(player, "Item_Stats/itemname", "tap " + sword, "wait 5", "show");
				}
				finally
				{
					Console.SetError(errors);
				}
				Assert.Contains("Item_Stats/itemname \"연습용 검\"", screen);
				Assert.DoesNotContain("same key", log.ToString());

				screen = SocialTests.PlayUntil(player, "Title/Camera/View/Center/Message \"화", "tap close_btn", "wait 2", "tap Anchor_Left/Back_Btn", "wait 2", "tap btn_option", "wait 2", "tap SNS_Btn", "wait 2", "tap YesNoMessageBox(Clone)/OK_Btn", "wait 15", "show");
				Assert.Contains("Title/Camera/View/Center/Message \"화면을 터치하세요\"", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// The lobby: the option popup shows the account's sign-in, and a push option turned off
	// is saved on the device and kept by the server for the account when the popup closes. A
	// guest's popup offers a move to a sign-in account, and a sign-in that fails says so.
	[Fact]
	public void HomeOptionPopupKeepsAChangedOptionForTheAccount()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Opty");
				string opened = player.Play("tap btn_option", "wait 2", "show");
				string closed = player.Play("tap CheckBox_Push/Off", "tap Close_Btn", "wait 10", "show");
				Assert.Contains("HomeOptionPopup/View/Anchor_Center/Icon_SNS_Guest [Icon_SNS_Guest]", opened);
				Assert.DoesNotContain("Icon_SNS_Google", opened);
				Assert.DoesNotContain("HomeOptionPopup", closed);
				Assert.False(Singleton<LocalDataManager>.Ins.SaveData.PushNotifyEnable);
				Assert.Equal(0, host.Users.FindByNickName("Opty").PushReceive);

				string failed = player.Play("tap btn_option", "wait 2", "tap Premium_Btn", "wait 2", "tap Btn_Facebook", "wait 2", "show");
				Assert.Contains("MessageBox(Clone)/Label \"Facebook sign-in failed.\"", failed);
				Assert.DoesNotContain("GuestToSNSPopup", failed);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// In the lobby the game session keeps alive every 25 seconds of play time; when the
	// game server stops, the indicator shows while the client retries, and once the server is back
	// TryReconnectReq binds the account again and the lobby returns, keeping alive every 25
	// seconds still after the failed tries.
	[Fact]
	public void LobbyKeepsAliveAndComesBackWhenTheGameServerDoes()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Back");
				GameServer.Account account = host.Users.FindByNickName("Back");
				DateTime heard = account.LastConnTime;
				for (int i = 0; i < 26 * 30; i++)
					UnityPlayer.Frame();
				player.Play("wait 5");
				Assert.True(account.LastConnTime > heard);

				int port = host.GamePort;
				host.Game.Server.Stop();
				string down = player.Play("wait 15", "show");
				Assert.Contains("_KSystemUI/IndicatorView/Background", down);
				// Down for ten seconds of play, so the client's tries to join again fail.
				for (int i = 0; i < 10 * 30; i++)
					UnityPlayer.Frame();

				Nettention.Proud.StartServerParameter param = new Nettention.Proud.StartServerParameter();
				param.protocolVersion = GameServerHost.ProtocolVersion;
				param.localNicAddr = "127.0.0.1";
				param.tcpPort = port;
				host.Game.Server.Start(param);
				string back = player.Play("wait 200", "show");
				Assert.DoesNotContain("IndicatorView", back);
				Assert.Contains("Container/label_playerName \"Back\"", back);
				Assert.Equal(LANLETEC.HOMESTATE.STATE_LOBBY, LANLETEC.CUIHomeManager.Ins.HomeState);
				Assert.True(account.IsOnline);

				// The frames between two keep-alives the server hears; a millisecond a frame lets it
				// hear each in the frame it is sent.
				int frames = 0;
				for (int alive = 0; alive < 2; alive++)
				{
					heard = account.LastConnTime;
					for (frames = 0; account.LastConnTime == heard && frames < 30 * 30; frames++)
					{
						UnityPlayer.Frame();
						Thread.Sleep(1);
					}
				}
				Assert.InRange(frames, 24 * 30, 26 * 30);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// Links lost as a lost network loses them come back. Alice's game link cut in the
	// lobby: the lobby returns on a new link and joins the chat again, so her line reaches Bobby.
	// Her battle link cut in stage 1: the room waits for her, and the stage goes on to its reward.
	[Fact]
	public void CutLinksComeBackToTheChatAndToTheStage()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player alice = new Player(host))
			using (RemotePlayer bobby = new RemotePlayer(host))
			{
				bobby.Play("label_playerName \"Bobby\"", RemotePlayer.LobbyLines("Bobby"));
				alice.EnterLobby("Alice");
				GameServer.Account account = host.Users.FindByNickName("Alice");
				Nettention.Proud.HostID lost = account.GameHostID;

				// the lobby is back once the screen shows it with no indicator or loading bar; a
				// notice or event screen a login's end opens is closed first
				string screen = alice.Play("cut game");
				for (int i = 0; i < 20 && (account.GameHostID == lost || !screen.Contains("label_playerName \"Alice\"") || screen.Contains("IndicatorView") || screen.Contains("LoadingBarView")); i++)
				{
					foreach (string close in new[] { "NoticePopup/View/btn_Close", "NoticeBannerPopup/View/btn_Close", "Event/Camera/View/Anchor_Left/Back_Btn", "InGameScript(Clone)/View/Anchor_Center/Btn_Main" })
						if (screen.Contains(close))
							alice.Play("tap " + close);
					screen = alice.Play("wait 15", "show");
				}
				Assert.NotEqual(lost, account.GameHostID);
				PlayTests.Until(alice, "ChatPopup(Clone)/View/TextList/Label \"Alice: back again\"", "wait 15", "tap btn_chatting", "wait 10", "type View/Normal/Input back again", "tap View/Btn_Send", "wait 20", "show");
				screen = bobby.Play("Alice: back again", "tap btn_chatting", "wait 20", "show");
				Assert.Contains("ChatPopup(Clone)/View/TextList/Label \"Alice: back again\"", screen);

				SocialTests.PlayUntil(alice, "Book/Container/1", "tap Btn_Cancel", "wait 5", "tap btn_stage", "wait 15", "show");
				SocialTests.PlayUntil(alice, "Stage_Box/Together_Btn", "tap Book/Container/1", "wait 5", "show");
				SocialTests.PlayUntil(alice, "Start_Btn", "tap Stage_Box/Together_Btn", "wait 15", "show");
				screen = alice.Play("tap Start_Btn");
				for (int i = 0; i < 60 && !screen.Contains("Container/stageNo \"1-1\""); i++)
					screen = alice.Play("wait 15", "show");
				Assert.Contains("Container/stageNo \"1-1\"", screen);
				lost = account.BattleHostID;
				screen = alice.Play("cut battle");
				for (int i = 0; i < 20 && (account.BattleHostID == lost || account.BattleHostID == Nettention.Proud.HostID.HostID_None); i++)
					screen = alice.Play("wait 15", "show");
				alice.Play("drag DynamicPad 0 -100 10");
				PlayTests.Until(alice, "no active object at btn_Attack", "hold btn_Attack 30");
				screen = PlayTests.Until(alice, "Anchor_Right/Btn_Exit (tap)", "wait 15");
				Assert.Contains("Anchor_Right/RewardGold \"140\"", screen);
				Assert.Contains(1, account.MagicBooks);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// The way back fails when the servers come back without the account (a new server process):
	// TryReconnectRet's error takes the player to the title, which connects again.
	[Fact]
	public void ServersRestartedWithoutTheAccountEndOnTheTitle()
	{
		GameServerHost host = GameServerHost.Start();
		GameServerHost again = null;
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Gone");
				host.Stop();
				player.Play("wait 15");
				again = GameServerHost.Start("127.0.0.1", host.FrontPort, host.BalancePort, host.GamePort, host.BattlePort, host.ChatPort);
				string screen = player.Play("wait 250", "show");
				Assert.Contains("Title/Camera/View/Center/Message \"Touch the screen\"", screen);
				Assert.DoesNotContain("label_playerName", screen);
				Assert.True(GameStart.AtTitle());
			}
		}
		finally
		{
			host.Stop();
			if (again != null)
				again.Stop();
		}
	}
}
