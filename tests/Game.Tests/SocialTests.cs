using GameServer;
using LANLETEC;
using Xunit;

/// <summary>
/// With two players side by side: Alice plays in this process, Bobby is the
/// start in a process of its own; both type what a player would and read the screen.
/// </summary>
public class SocialTests
{
	// The main pet at each player's side, which the friend and guild lists show with the player.
	static void GiveMainPets(GameServerHost host)
	{
		foreach (Account account in host.Users.FindAll((Account) => Account.Selected != null && !Account.Pets.Exists((Pet) => Pet.EquipPos == (byte)PETPOSITION.MAIN)))
		{
			account.Pets.Add(new Shared.DbPetData { CharUID = account.Selected.Info.CharUID, PetUID = host.Users.NewUID(), PetTID = 6001, Level = 1, EquipPos = (byte)PETPOSITION.MAIN });
		}
	}

	// Plays the lines in this process, then looks at the screen again until it shows the text.
	internal static string PlayUntil(Player player, string until, params string[] lines)
	{
		string screen = player.Play(lines);
		for (int i = 0; i < 20 && !screen.Contains(until); i++)
			screen = player.Play("wait 15", "show");
		return screen;
	}

	/// <summary>
	/// A name too short is not looked for; Alice finds Bobby by name and asks him to be
	/// her friend; he accepts and both lists show the other; her friendship point, once a day,
	/// comes to his mail and his top bar; she deletes him and he is gone from both lists.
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
				alice.EnterLobby("Alice");
				GiveMainPets(host);

				// a name too short to look for is turned away by the client
				string screen = PlayUntil(alice, "too short or too long", "tap btn_friend", "wait 10", "tap Search_Btn", "wait 20",
					"type FriendSearchPopup/View/Anchor_Center/Input Bo", "tap FriendSearchPopup/View/Anchor_Center/Search_Btn", "wait 5", "show");
				Assert.Contains("\"What you typed is too short or too long.\"", screen);
				screen = PlayUntil(alice, "Input/Label \"Bobby\"", "type FriendSearchPopup/View/Anchor_Center/Input Bobby", "tap FriendSearchPopup/View/Anchor_Center/Search_Btn",
					"wait 20", "show");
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
				Assert.Contains("Anchor_Center/Tab_Friend/Label \"Friends\"", screen);
				Assert.Contains("\"Friendship point sent.\"", PlayUntil(alice, "Friendship point sent.", "tap Send_Btn", "wait 20", "show"));
				screen = bobby.Play("ScrollView/0/From", "tap FriendListPopup/View/Anchor_Center/Cancel_Btn", "tap btn_letter", "wait 30", "tap Tab_Friend", "wait 20", "show");
				Assert.Contains("Post/Camera/ScrollView/0/From \"Alice\"", screen);
				Assert.Contains("friend/Label \"10/1,000\"", bobby.Play("10/1,000", "tap ScrollView/0/Receive_Btn", "wait 20", "show"));
				// the list opened again holds back a second point the same day
				screen = PlayUntil(alice, "UIFriendListPopupItem", "tap OK_Btn", "tap FriendListPopup/View/Anchor_Center/Cancel_Btn", "tap btn_friend", "wait 10",
					"tap FriendList_Btn", "wait 30", "tap Send_Btn", "wait 20", "show");
				Assert.DoesNotContain("Friendship point sent.", screen);
				Assert.Empty(host.Users.FindByNickName("Bobby").Mails.FindAll((Mail) => Mail.MailType == (byte)Shared.eMailType.Friendship));

				screen = PlayUntil(alice, "Friend deleted.", "tap Delete_Btn", "wait 20", "show");
				Assert.Contains("\"Friend deleted.\"", screen);
				Assert.DoesNotContain("Lv.1 Bobby", screen);
				screen = bobby.Play("Tab_GuildMember/Label", "tap Post/Camera/view/Anchor_Left/Back_Btn", "wait 20", "tap btn_friend", "wait 10", "tap FriendList_Btn", "wait 30", "show");
				Assert.DoesNotContain("Lv.1 Alice", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// Alice makes a guild, which Bobby's recommended list shows with its rank; his empty
	/// search and the taken name are turned away, then he finds her guild and asks to join; she
	/// consents, which earns him and the guild a point, and both see the two members and her
	/// notice; Bobby buys from the guild shop with his guild points and leaves the guild.
	/// </summary>
	[Fact]
	public void GuildMadeJoinedNoticedBoughtFromAndLeft()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player alice = new Player(host))
			using (RemotePlayer bobby = new RemotePlayer(host))
			{
				bobby.Play("label_playerName \"Bobby\"", RemotePlayer.LobbyLines("Bobby"));
				alice.EnterLobby("Alice");
				GiveMainPets(host);

				string screen = PlayUntil(alice, "MyGuild/GuildName", "tap btn_guild", "wait 30", "tap Btn_CreateGuild", "wait 10", "tap GuildCreatePopup/ScrollView/Grid/2",
					"type Create/Input Dragons", "tap Btn_OK", "wait 30", "show");
				Assert.Contains("MyGuild/GuildName \"Dragons\"", screen);
				Assert.Contains("MyGuild/GuildEmblem [Guild_Emblem_02]", screen);

				// Bobby, in since before the guild was made, is sent it as a guild to join, ranked first
				screen = bobby.Play("ScrollView/0/RankNo", "tap btn_guild", "wait 30", "tap Btn_RecommendGuild", "wait 10", "show");
				Assert.Contains("ScrollView/0/GuildName \"Dragons\"", screen);
				Assert.Contains("ScrollView/0/RankNo \"1\"", screen);
				Assert.Contains("\"What you typed is too short or too long.\"", bobby.Play("too short or too long", "tap Btn_SearchGuild", "wait 5", "show"));
				Assert.Contains("\"Already exists.\"", bobby.Play("Already exists.", "tap Btn_CreateGuild", "wait 10", "tap GuildCreatePopup/ScrollView/Grid/1",
					"type Create/Input Dragons", "tap Btn_OK", "wait 20", "show"));
				screen = bobby.Play("ScrollView/0/GuildName", "type Input_GuildName Drag", "tap Btn_SearchGuild", "wait 20", "show");
				Assert.Contains("ScrollView/0/GuildMaster \"Alice\"", screen);
				Assert.Contains("\"Request to join sent.\"", bobby.Play("Request to join sent.", "tap ScrollView/0/Btn_GuildJoin", "wait 20", "show"));

				screen = PlayUntil(alice, "GuildJoinItem(Clone)/name", "tap Anchor_Center/MyGuild", "wait 20", "tap Tab_Master/Tab_Applicant", "wait 20", "show");
				Assert.Contains("GuildJoinItem(Clone)/name \"Bobby\"", screen);
				screen = PlayUntil(alice, "OnlineMember \"2/2\"", "tap Accept_Btn", "wait 20", "tap GuildDetailPopup/View/Anchor_Center/Back_Btn", "wait 5",
					"tap Anchor_Center/MyGuild", "wait 20", "tap Tab_Master/Tab_Member", "wait 20", "show");
				Assert.Contains("UIGuildDetailMemberItem#2/name \"Bobby\"", screen);
				screen = PlayUntil(alice, "GuildNotify/Label", "tap Tab_Master/Tab_Info", "wait 10", "type NoticeGuild/Leader/Input Welcome to the dragons", "tap Btn_Submit",
					"wait 20", "show");
				Assert.Contains("GuildNotify/Label \"Welcome to the dragons\"", screen);

				screen = bobby.Play("Info/Guild_Name", "tap OK_Btn", "tap GuildLobby/View/Anchor_Left/Back_Btn", "wait 20", "tap btn_guild", "wait 30", "tap Anchor_Center/MyGuild",
					"wait 20", "show");
				Assert.Contains("GuildNotify/Label \"Welcome to the dragons\"", screen);
				// joining earned him and the guild their first point
				Assert.Contains("Info/Guild_GP \"1\"", screen);
				Assert.Contains("Info/Guild_MyRemainGP \"1\"", screen);
				screen = bobby.Play("OnlineMember", "tap Tab_Master/Tab_Member", "wait 20", "show");
				Assert.Contains("UIGuildDetailMemberItem/name \"Alice\"", screen);
				Assert.Contains("UIGuildDetailMemberItem#2/name \"Bobby\"", screen);

				// and a stage cleared alone elsewhere the point the good still lacks
				host.Users.FindByNickName("Bobby").Wallet.PrivateGP += Shared.GainGuildPoint.SingleMagicbook;
				screen = bobby.Play("GuildStore_Custom(Clone)/Item_name", "tap Tab_Master/Tab_Shop", "wait 20", "show");
				Assert.Contains("GuildStore_Custom(Clone)/Item_name \"Guild Potion\"", screen);
				Assert.Contains("GuildStore_Custom(Clone)/price \"2\"", screen);
				screen = bobby.Play("Bought", "tap Buy_btn", "wait 10", "tap Camera/View/Anchor_Center/OK_Btn", "wait 20", "show");
				Assert.Contains("\"Bought\"", screen);
				Assert.Equal(0, host.Users.FindByNickName("Bobby").Wallet.PrivateGP);

				screen = bobby.Play("You left the guild.", "tap OK_Btn", "tap Tab_Master/Tab_Info", "wait 10", "tap Btn_GuildLeave", "wait 10",
					"tap YesNoMessageBox(Clone)/OK_Btn", "wait 20", "show");
				Assert.Contains("\"You left the guild.\"", screen);
				screen = PlayUntil(alice, "OnlineMember", "tap GuildDetailPopup/View/Anchor_Center/Back_Btn", "tap GuildLobby/View/Anchor_Left/Back_Btn", "wait 20",
					"tap btn_guild", "wait 30", "tap Anchor_Center/MyGuild", "wait 20", "tap Tab_Master/Tab_Member", "wait 20", "show");
				Assert.Contains("OnlineMember \"1/1\"", screen);
				Assert.DoesNotContain("Bobby", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// An empty chat line is not sent; Alice's line shows on Bobby's chat through the chat
	/// server; the cheat command she types goes to the game server, which makes the pet it names.
	/// </summary>
	[Fact]
	public void ChatLineReachesTheOtherAndACheatMakesAPet()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player alice = new Player(host))
			using (RemotePlayer bobby = new RemotePlayer(host))
			{
				bobby.Play("label_playerName \"Bobby\"", RemotePlayer.LobbyLines("Bobby"));
				alice.EnterLobby("Alice");

				string screen = PlayUntil(alice, "View/Btn_Send", "tap btn_chatting", "wait 10", "tap View/Btn_Send", "wait 20", "show");
				Assert.DoesNotContain("TextList/Label", screen);
				screen = PlayUntil(alice, "TextList/Label", "type View/Normal/Input hello everyone", "tap View/Btn_Send", "wait 20", "show");
				Assert.Contains("ChatPopup(Clone)/View/TextList/Label \"Alice: hello everyone\"", screen);
				screen = bobby.Play("TextList/Label", "tap btn_chatting", "wait 20", "show");
				Assert.Contains("ChatPopup(Clone)/View/TextList/Label \"Alice: hello everyone\"", screen);

				int pets = KGlobalData.Ins.MyUserData.PetList.Count;
				screen = alice.Play("type View/Normal/Input /CreatePet/4001", "tap View/Btn_Send", "wait 30", "show");
				Assert.Contains("TextList/Label \"Alice: hello everyone\"", screen);
				Assert.Equal(pets + 1, KGlobalData.Ins.MyUserData.PetList.Count);
				Assert.Equal(pets + 1, host.Users.FindByNickName("Alice").Pets.Count);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
