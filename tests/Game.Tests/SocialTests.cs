using System;
using System.Diagnostics;
using GameServer;
using LANLETEC;
using Xunit;

/// <summary>
/// Jobs 18, 19 and 22 with two players side by side: Alice plays in this process, Bobby is the
/// start in a process of its own; both type what a player would and read the screen.
/// </summary>
public class SocialTests
{
	// Alice types her way into the lobby.
	static void EnterLobby(Player player, string nickName)
	{
		player.Play(RemotePlayer.LobbyLines(nickName));
		Stopwatch clock = Stopwatch.StartNew();
		while (CUIHomeManager.Ins.HomeState != HOMESTATE.STATE_LOBBY && clock.Elapsed.TotalSeconds < 20)
			player.Play("wait 15");
		Assert.Equal(HOMESTATE.STATE_LOBBY, CUIHomeManager.Ins.HomeState);
	}

	// Plays the lines in this process, then looks at the screen again until it shows the text.
	static string PlayUntil(Player player, string until, params string[] lines)
	{
		string screen = player.Play(lines);
		for (int i = 0; i < 20 && !screen.Contains(until); i++)
			screen = player.Play("wait 15", "show");
		return screen;
	}

	/// <summary>
	/// Job 18: Alice finds Bobby by name and asks him to be her friend; he accepts and both lists
	/// show the other; her friendship point lands in his mail, once a day; she deletes him and he
	/// is gone from both lists.
	/// </summary>
	[Fact]
	public void FriendsAskAcceptSendAPointAndDelete()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player alice = new Player(host))
			using (RemotePlayer bobby = new RemotePlayer(host))
			{
				Assert.Contains("label_playerName \"Bobby\"", bobby.Play("label_playerName \"Bobby\"", RemotePlayer.LobbyLines("Bobby")));
				EnterLobby(alice, "Alice");

				string screen = PlayUntil(alice, "Lv.1 Bobby", "tap btn_friend", "wait 10", "tap Search_Btn", "wait 20",
					"type FriendSearchPopup/View/Anchor_Center/Input Bobby", "tap FriendSearchPopup/View/Anchor_Center/Search_Btn", "wait 20", "show");
				Assert.Contains("UIFriendSearchPopupItem/Profile/Profile_Text \"Lv.1 Bobby\"", screen);
				Assert.Contains("\"Friend request sent.\"", PlayUntil(alice, "Friend request sent.", "tap Request_Btn", "wait 20", "show"));

				screen = bobby.Play("Lv.1 Alice", "tap btn_friend", "wait 10", "tap InviteList_Btn", "wait 20", "show");
				Assert.Contains("UIFriendInviteListPopupItem/Profile/Profile_Text \"Lv.1 Alice\"", screen);
				Assert.Contains("\"Friend request accepted.\"", bobby.Play("Friend request accepted.", "tap Accept_Btn", "wait 20", "show"));
				screen = bobby.Play("UIFriendListPopupItem", "tap OK_Btn", "tap FriendInviteListPopup/View/Anchor_Center/Back_Btn", "wait 5", "tap FriendList_Btn", "wait 30", "show");
				Assert.Contains("UIFriendListPopupItem/Profile/Profile_Text \"Lv.1 Alice\"", screen);

				screen = PlayUntil(alice, "UIFriendListPopupItem", "tap OK_Btn", "tap FriendSearchPopup/View/Anchor_Center/Cancel_Btn", "tap btn_friend", "wait 10",
					"tap FriendList_Btn", "wait 30", "show");
				Assert.Contains("UIFriendListPopupItem/Profile/Profile_Text \"Lv.1 Bobby\"", screen);
				Assert.Contains("\"Friendship point sent.\"", PlayUntil(alice, "Friendship point sent.", "tap Send_Btn", "wait 20", "show"));
				Account bob = host.Users.FindByNickName("Bobby");
				Assert.Contains(bob.Mails, (Mail) => Mail.MailType == (byte)Shared.eMailType.Friendship && Mail.SenderName == "Alice");
				// the list opened again holds back a second point the same day
				screen = PlayUntil(alice, "UIFriendListPopupItem", "tap OK_Btn", "tap FriendListPopup/View/Anchor_Center/Cancel_Btn", "tap btn_friend", "wait 10",
					"tap FriendList_Btn", "wait 30", "tap Send_Btn", "wait 20", "show");
				Assert.DoesNotContain("Friendship point sent.", screen);
				Assert.Single(bob.Mails);

				screen = PlayUntil(alice, "Friend deleted.", "tap Delete_Btn", "wait 20", "show");
				Assert.Contains("\"Friend deleted.\"", screen);
				Assert.DoesNotContain("Lv.1 Bobby", screen);
				screen = bobby.Play("Tab_GuildMember/Label", "tap FriendListPopup/View/Anchor_Center/Cancel_Btn", "tap btn_friend", "wait 10", "tap FriendList_Btn", "wait 30", "show");
				Assert.DoesNotContain("Lv.1 Alice", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
