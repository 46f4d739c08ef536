using GameServer;
using LANLETEC;
using Xunit;

// The mail screen's own check, which keeps a request with nothing to take from being sent.
public class HomeChecksTests
{
	// A mail tab with no mail asks nothing when all of it is to be taken, and nothing is taken
	// from the other tabs' mail.
	[Fact]
	public void EmptyMailTabTakesNothing()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby();
				Account account = host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID);
				int mails = account.Mails.Count;
				string screen = player.Play("tap btn_letter", "wait 5", "tap Tab_Gift", "wait 2", "tap Btn_AllReceive", "wait 10", "show");
				Assert.DoesNotContain("ConfirmPopup", screen);
				Assert.DoesNotContain("ScrollView/0/", screen);
				Assert.True(mails > 0);
				Assert.Equal(mails, account.Mails.Count);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
