using GameServer;
using LANLETEC;
using Xunit;

public class LoginTests
{
	// Jobs 2 to 5 at once for now: a guest from the title into the lobby.
	[Fact]
	public void GuestReachesTheLobby()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Hero1", "Archer");
				string screen = player.Play("show");
				Assert.Contains("Lobby/Camera/view/Anchor_TopLeft/Container/label_playerName \"Hero1\"", screen);
				Assert.Equal(HOMESTATE.STATE_LOBBY, CUIHomeManager.Ins.HomeState);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
