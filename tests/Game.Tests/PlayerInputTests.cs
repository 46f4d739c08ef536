using GameServer;
using LANLETEC;
using Xunit;

public class PlayerInputTests
{
	// The player's input at the start: the title shows its message, a tap on it opens the login
	// screen, and a tap where nothing is says so. In the lobby the option popup shows its music
	// volume and push toggle as a drag and a tap change them, the second of two quest rows is
	// named apart and tapped, its unmet quest's finish button takes no tap, and the first finishes.
	[Fact]
	public void TapOnTheTitleOpensTheLoginScreen()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				string screen = player.Play("wait 2", "show", "tap Nowhere/At/All", "tap Center/Message", "wait 10", "show");
				Assert.Contains("Center/Message \"Touch the screen\" (tap)", screen);
				Assert.Contains("no active object at Nowhere/At/All", screen);
				Assert.Equal(HOMESTATE.STATE_LOGIN, CUIHomeManager.Ins.HomeState);

				player.EnterLobby();
				screen = player.Play("tap btn_option", "wait 5", "show");
				Assert.Contains("Slider_BGM/Volume <1>", screen);
				Assert.Contains("CheckBox_Push/On <on> (tap)", screen);
				screen = player.Play("drag Slider_BGM/Volume -50 0 5", "tap CheckBox_Push/Off", "show", "tap Close_Btn", "wait 10");
				Assert.Contains("Slider_BGM/Volume <0.5>", screen);
				Assert.Contains("CheckBox_Push/On <off> (tap)", screen);

				screen = player.Play("tap btn_quest", "wait 5", "tap UIQuestItem#2", "wait 2", "show", "tap Finish_Btn");
				Assert.Contains("Grid/UIQuestItem#2/Quest_Title \"Wear a ring\"", screen);
				Assert.Contains("QuestDetail/Script \"A ring makes you stronger. Wear one.\"", screen);
				Assert.DoesNotContain("Finish_Btn (tap)", screen);
				Assert.Contains("no touch taken at Finish_Btn", screen);
				screen = player.Play("tap UIQuestItem", "wait 2", "tap Finish_Btn", "wait 10", "show");
				Assert.Contains("MessageBoxQuestReward(Clone)/Gold/GoldCount \"100\"", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
