/*
 * Tests for the home scene's screen changes, its message boxes, its network wait overlay and its
 * friend list popup, run in a simulated Unity player. Each test first calls StartPlayer to reset
 * the player and load its tables and local data. EnterHome then loads the "Home" level, adding a
 * CUIHomeManager once that level has loaded. Click and Press send UI messages to objects, and
 * UnityPlayer.Frame advances the player one frame so handlers and timers run. ShipBoxPrefab adds
 * named children to a box's prefab so the box finds the buttons and labels it looks up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANLETEC;
using Nettention.Proud;
using Net;
using Shared;
using UnityEngine;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Every call needs its own save folder, named from a new Guid, so the settings written by an
	/// earlier test or run are never read back.
	/// </summary>
	static void StartPlayer()
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		// A fresh device: no saved settings.
		UnityPlayer.PersistentDataPath = Path.Combine(Path.GetTempPath(), "hometests-" + Guid.NewGuid().ToString("N"));
		Singleton<TableLoader>.Ins.LoadAll();
		Singleton<LocalDataManager>.Ins.Load();
	}

	/// <summary>
	/// Gives the blank stand-in prefab of a box the buttons and labels the popup art holds and the
	/// box binds by name.
	/// </summary>
	static void ShipBoxPrefab(string path, params string[] children)
	{
		GameObject prefab = Resources.Load<GameObject>(path);
		foreach (string child in children)
		{
			// Each child path starts again at the prefab's root and walks down one '/' segment at
			// a time. A segment is created only when it is missing, so "AutoCancel/Count_Text"
			// makes AutoCancel and then Count_Text under it. Shared prefixes and repeated calls
			// add nothing new.
			Transform parent = prefab.transform;
			foreach (string name in child.Split('/'))
			{
				Transform next = parent.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.parent = parent;
				}
				parent = next;
			}
		}
	}

	static void Press(GameObject box, string button)
	{
		// Find takes a relative path, so nested names such as "Camera/View/Anchor_Center/ok_btn"
		// reach the button under the box.
		box.transform.Find(button).gameObject.SendMessage("OnClick");
	}

	/// <summary>
	/// Loads the home scene as the player does, with the home manager it holds.
	/// </summary>
	static CUIHomeManager EnterHome(HOMESTATE state)
	{
		// The state is stored globally before the load, where the manager created on load can read
		// it.
		KGlobalData.Ins.HomeState = state;
		// This hook replaces any earlier one and adds a manager only for the "Home" level.
		UnityPlayer.LevelLoaded = level =>
		{
			if (level == "Home")
				new GameObject("UIHomeManager").AddComponent<CUIHomeManager>();
		};
		Application.LoadLevel("Home");
		// One frame lets the new manager start, so CUIHomeManager.Ins then returns it.
		UnityPlayer.Frame();
		return CUIHomeManager.Ins;
	}

	static void Click(UIBaseRoot screen, string handler)
	{
		// The screen's own object is passed as the argument, as a clicked handler gets its sender.
		// The following frame lets the change of state take effect.
		screen.gameObject.SendMessage(handler, screen.gameObject);
		UnityPlayer.Frame();
	}

	[Fact]
	public void StateChangeShowsItsScreenAndBackReturns()
	{
		StartPlayer();
		CUIHomeManager home = EnterHome(HOMESTATE.STATE_LOBBY);
		UIBaseRoot lobby = home.GetPage(HOMESTATE.STATE_LOBBY);
		Assert.IsType<UILobby>(lobby);

		// The first lobby of the day moves on to the event screen by itself.
		UIBaseRoot events = home.CurrentUIRoot;
		Assert.Equal(HOMESTATE.STATE_EVENT, home.HomeState);
		Assert.IsType<UIEventMain>(events);
		Assert.True(events.gameObject.activeSelf);
		Assert.False(lobby.gameObject.activeSelf);

		Click(events, "OnClickBack");
		Assert.Equal(HOMESTATE.STATE_LOBBY, home.HomeState);
		Assert.Same(lobby, home.CurrentUIRoot);
		Assert.True(lobby.gameObject.activeSelf);
		Assert.False(events.gameObject.activeSelf);

		Click(lobby, "ClickQuest");
		UIBaseRoot quest = home.CurrentUIRoot;
		Assert.IsType<UIQuestMain>(quest);
		Assert.True(quest.gameObject.activeSelf);
		Assert.False(lobby.gameObject.activeSelf);

		// Back goes the way the screens were opened.
		Click(home.TopUI, "ClickFriend");
		UIBaseRoot post = home.CurrentUIRoot;
		Assert.IsType<UIPostMain>(post);
		Click(post, "OnClickBack");
		Assert.Equal(HOMESTATE.STATE_QUEST, home.HomeState);
		Assert.True(quest.gameObject.activeSelf);
		Assert.False(post.gameObject.activeSelf);
		Click(quest, "OnClickBack");
		Assert.Equal(HOMESTATE.STATE_LOBBY, home.HomeState);
		Assert.True(lobby.gameObject.activeSelf);
		Assert.False(quest.gameObject.activeSelf);
	}

	[Fact]
	public void LobbyOpensTheEventsOnlyOnTheFirstEntryOfTheDay()
	{
		StartPlayer();
		Assert.Equal(HOMESTATE.STATE_EVENT, EnterHome(HOMESTATE.STATE_LOBBY).HomeState);

		// The day seen is kept on the device: the next start reads it back.
		Singleton<LocalDataManager>.Ins.Load();
		CUIHomeManager home = EnterHome(HOMESTATE.STATE_LOBBY);
		UnityPlayer.Frame();
		Assert.Equal(HOMESTATE.STATE_LOBBY, home.HomeState);
		Assert.IsType<UILobby>(home.CurrentUIRoot);
	}

	[Fact]
	public void YesNoBoxAnswersItsButtonOnceAndCloses()
	{
		StartPlayer();
		KMessageBoxUI boxes = KMessageBoxUI.ins;
		ShipBoxPrefab("UI/IxroLia/Popups/YesNoMessageBox", "OK_Btn", "Cancel_Btn", "Label", "AutoCancel/Count_Text");
		List<bool> answers = new List<bool>();

		// A box answers once, so the second Cancel press adds nothing. After a frame the box is
		// destroyed, and Unity's equality then makes it compare equal to null.
		GameObject no = boxes.ShowYesNo("Leave the guild?", ok => answers.Add(ok));
		UnityPlayer.Frame();
		Press(no, "Cancel_Btn");
		Press(no, "Cancel_Btn");
		UnityPlayer.Frame();
		Assert.Equal(new[] { false }, answers);
		Assert.True(no == null);

		GameObject yes = boxes.ShowYesNo("Leave the guild?", ok => answers.Add(ok));
		UnityPlayer.Frame();
		Press(yes, "OK_Btn");
		UnityPlayer.Frame();
		Assert.Equal(new[] { false, true }, answers);
		Assert.True(yes == null);
	}

	[Fact]
	public void YesNoBoxCancelsItselfWhenItsTimeRunsOut()
	{
		StartPlayer();
		KMessageBoxUI boxes = KMessageBoxUI.ins;
		ShipBoxPrefab("UI/IxroLia/Popups/YesNoMessageBox", "OK_Btn", "Cancel_Btn", "Label", "AutoCancel/Count_Text");
		List<bool> answers = new List<bool>();

		// The timed box auto-cancels after 1 second. It is still open and unanswered after 20
		// frames, and has answered false and closed by 40.
		boxes.ShowYesNo("Join the party?", true, 1f, ok => answers.Add(ok));
		for (int i = 0; i < 20; ++i)
			UnityPlayer.Frame();
		Assert.Empty(answers);
		Assert.True(boxes.IsActiveItems("MESSAGEBOX"));

		for (int i = 0; i < 20; ++i)
			UnityPlayer.Frame();
		Assert.Equal(new[] { false }, answers);
		Assert.False(boxes.IsActiveItems("MESSAGEBOX"));
	}

	[Fact]
	public void OkCancelBoxAnswersOnceAndClosingUnansweredIsCancel()
	{
		StartPlayer();
		KMessageBoxUI boxes = KMessageBoxUI.ins;
		ShipBoxPrefab("UI/IxroLia/Popups/Warning_Grade", "Camera/View/Anchor_Center/ok_btn", "Camera/View/Anchor_Center/cancel_btn", "Camera/View/Anchor_Center/Label");
		List<bool> answers = new List<bool>();

		boxes.ShowOkCancelTextBox("Turn the pet to stone?", ok => answers.Add(ok));
		UnityPlayer.Frame();
		KOkCancelTextMessageBox box = UnityEngine.Object.FindObjectOfType<KOkCancelTextMessageBox>();
		Press(box.gameObject, "Camera/View/Anchor_Center/ok_btn");
		UnityPlayer.Frame();
		Assert.True(box == null);
		Assert.Equal(new[] { true }, answers);

		boxes.ShowOkCancelTextBox("Turn the pet to stone?", ok => answers.Add(ok));
		UnityPlayer.Frame();
		// RemoveAll closes the unanswered box, and its callback then receives false.
		boxes.RemoveAll();
		UnityPlayer.Frame();
		Assert.Equal(new[] { true, false }, answers);
	}

	[Fact]
	public void WaitPopupIsOneOverlayAndIsMadeAgainInANewScene()
	{
		StartPlayer();
		CUIHomeManager home = EnterHome(HOMESTATE.STATE_LOBBY);
		// Closing first starts from a known state. Opening twice keeps the same overlay, and after
		// the scene reloads the old overlay is gone, so the next open makes a new one.
		home.CloseNetWaitPopup();
		Assert.False(UINetWaitPopup.IsActive());

		home.OpenNetWaitPopup();
		UINetLoadingPopup overlay = UINetWaitPopup.UINetLoadingPopup;
		home.OpenNetWaitPopup();
		Assert.Same(overlay, UINetWaitPopup.UINetLoadingPopup);
		Assert.True(UINetWaitPopup.IsActive());
		home.CloseNetWaitPopup();
		Assert.False(UINetWaitPopup.IsActive());

		// The overlay went with the old scene.
		home.OpenNetWaitPopup();
		home = EnterHome(HOMESTATE.STATE_LOBBY);
		Assert.False(UINetWaitPopup.IsActive());
		home.OpenNetWaitPopup();
		Assert.True(UINetWaitPopup.IsActive());
		Assert.NotSame(overlay, UINetWaitPopup.UINetLoadingPopup);
	}

	[Fact]
	public void FriendListPopupOpensWithItsTypeOnceFriendsAndGuildAreIn()
	{
		StartPlayer();
		EnterHome(HOMESTATE.STATE_LOBBY);
		// The lobby is reached through the game server session, which carries the requests.
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.ResetInstance();
		ServerSessionTemplate<GameServerSession>.ResetInstance();
		GameS2C.Stub replies = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub;
		KFAGSeqManager.Ins.Clear();

		CUIHomeManager.OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.INVITE, null, null);
		Assert.True(UINetWaitPopup.IsActive());

		// The friend list reply alone keeps the request flag set and the wait overlay up. Only the
		// guild info reply that follows opens the popup, with the INVITE type passed in at 232.
		replies.FrinedListRet(HostID.HostID_Server, RmiContext.ReliableSend, (int)ErrorCode.Success,
			new List<FriendData>(), new List<FriendData>(), new List<FriendData>(), new List<CharacterData>(), new List<int>());
		Assert.True(CUIHomeManager.isRequestFriendData);
		Assert.True(UINetWaitPopup.IsActive());
		Assert.True(UnityEngine.Object.FindObjectOfType<UIFriendListPopup>() == null);

		replies.GetGuildInfoRet(HostID.HostID_Server, RmiContext.ReliableSend, (int)ErrorCode.Success, new GuildInfo());
		Assert.False(CUIHomeManager.isRequestFriendData);
		Assert.False(UINetWaitPopup.IsActive());
		UIFriendListPopup popup = UnityEngine.Object.FindObjectOfType<UIFriendListPopup>();
		Assert.Equal(EFRIENDLISTPOPUPTYPE.INVITE, popup.FRIENDLISTPOPUPTYPE);
	}
}
