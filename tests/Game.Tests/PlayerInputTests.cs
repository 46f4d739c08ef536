using GameServer;
using LANLETEC;
using Xunit;

public class PlayerInputTests
{
	// The player's input at the start: the title shows its message, a tap on it opens the login
	// screen, and a tap where nothing is says so.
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
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
