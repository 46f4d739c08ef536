using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GameServer;
using LANLETEC;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;
using Xunit;

// Typed at the start as a player would: the lobby's roulette,
// skills, quests and missions, mail, attendance and coupons, the tutorial; and the rules of the
// server stand-in's answers.
public class HomeJobsTests
{
	// A new warrior in the lobby, with the server stand-in's account behind it.
	static void InLobby(Action<Account, Player> play)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby();
				play(host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID), player);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	static string Coupon(Player player, string code)
	{
		return player.Play("tap Tab/CouponEvent", "wait 2", "type CouponEvent/Input " + code, "tap CouponEvent/Btn_OK", "wait 15", "show", "tap OK_Btn", "wait 2");
	}

	// The first skill learned spends the level's one point and shows level 1, and is worn
	// in its slot; in the first stage its button, tapped when the goblins have come, takes from
	// their HP bars and counts its cooldown down to take a tap again; level 2, gained there, adds
	// its point, and a reset paid with a coupon's ruby gives the level's two points back.
	[Fact]
	public void SkillLearnedEquippedAndReset()
	{
		PlayTests.Play((player, account) =>
		{
			string screen = player.Play("tap btn_Skill", "wait 5", "tap btn_skill_learn", "tap slot_A1/slot_G1/slot_btn", "tap slot_A1/slot_G1/Learn/Up",
				"tap btn_skill_confirm", "wait 15", "show");
			Assert.Contains("slot_A1/slot_G1/skillpoint_use \"Lv.1\"", screen);
			Assert.Contains("Anchor_Center/skillpoint_remain \"0\"", screen);
			player.Play("tap btn_skill_equip", "tap slot_A1/slot_G1/slot_btn", "tap btn_skill_confirm", "wait 15");

			PlayTests.Until(player, "Book/Container/1", "wait 15", "tap SkillTree/Camera/view/Anchor_Left/Back_Btn", "wait 5", "tap btn_stage", "show");
			PlayTests.Until(player, "Stage_Box/Together_Btn", "wait 15", "tap Book/Container/1", "show");
			PlayTests.Until(player, "Anchor_Right/Start_Btn", "wait 15", "tap Stage_Box/Together_Btn", "show");
			PlayTests.Until(player, "UI_TextHUD(Clone)/Label", "wait 15", "tap Start_Btn", "show");
			float before = PlayTests.GoblinsHP();
			screen = player.Play("tap btn_skill1", "show");
			Assert.Matches("btn_skill1/Label \"[1-5]\"", screen);
			LoginTests.PlayUntil(player, () => PlayTests.GoblinsHP() < before);
			PlayTests.Until(player, "btn_skill1 [Icon_Chr_Warrior_Skill1_default] (tap)", "wait 15");
			PlayTests.Until(player, "no active object at btn_Attack", "hold btn_Attack 30");
			PlayTests.Until(player, "Anchor_Right/Btn_Exit (tap)", "wait 15");
			PlayTests.Until(player, "StageSelect/View/Anchor_Left/Back_Btn", "wait 15", "tap Anchor_Right/Btn_Exit", "show");
			PlayTests.Until(player, "btn_Skill", "wait 15", "tap StageSelect/View/Anchor_Left/Back_Btn", "show");
			screen = PlayTests.Until(player, "skillpoint_current", "wait 15", "tap btn_Skill", "show");
			Assert.Contains("Anchor_Center/skillpoint_remain \"1\"", screen);
			Assert.Contains("Anchor_Center/skillpoint_current \"1/2\"", screen);
			Assert.Contains("slot_A1/slot_use/slot_btn [Icon_Chr_Warrior_Skill1_default]", screen);
			Assert.Equal(1, account.Selected.Skills.Find((Skill) => Skill.SkillTID == 5011).EquipPos);

			player.Play("tap SkillTree/Camera/view/Anchor_Left/Back_Btn", "wait 5", "tap btn_event", "wait 5");
			Coupon(player, "WELCOME");
			screen = player.Play("tap Event/Camera/View/Anchor_Left/Back_Btn", "wait 5", "tap btn_Skill", "wait 5", "tap btn_skill_reset", "wait 2", "tap ConfirmPopup/Camera/View/Anchor_Center/OK_Btn", "wait 15", "show");
			Assert.Contains("slot_A1/slot_G1/skillpoint_use \"Lv.0\"", screen);
			Assert.Contains("Anchor_Center/skillpoint_remain \"2\"", screen);
			Assert.Contains("ruby/Label \"20\"", screen);
		});
	}

	// The skill tree's own check: with no point left the next level's + does nothing and nothing
	// is sent, and the detail names the points it needs.
	[Fact]
	public void LearningWithoutPointsSendsNothing()
	{
		InLobby((account, player) =>
		{
			player.Play("tap btn_Skill", "wait 5", "tap btn_skill_learn", "tap slot_A1/slot_G1/slot_btn", "tap slot_A1/slot_G1/Learn/Up", "tap btn_skill_confirm", "wait 15");
			string screen = player.Play("tap btn_skill_learn", "tap slot_A1/slot_G1/slot_btn", "tap slot_A1/slot_G1/Learn/Up", "tap btn_skill_confirm", "wait 15", "show");
			Assert.Contains("slot_A1/slot_G1/skillpoint_use \"Lv.1\"", screen);
			Assert.Contains("level_next/needskillpoint \"Skill points needed: 1\"", screen);
			Assert.Equal(5011, Assert.Single(account.Selected.Skills).SkillTID);
			Assert.Equal(0, account.Selected.Info.SkillPoint);
		});
	}

	// Quests: the class quest, met by the character's creation, pays its gold into the top
	// bar and its ring by mail; the ring taken and worn in the inventory meets the next quest,
	// which pays too, and the list is left empty.
	[Fact]
	public void QuestsProgressAndPayTheirRewards()
	{
		InLobby((account, player) =>
		{
			string screen = player.Play("tap btn_quest", "wait 5", "show");
			Assert.Contains("QuestDetail/Script \"Well chosen! Take this ring.\"", screen);
			Assert.Contains("QuestDetail/Reward/Inventory_ItemSlot1/Unlock/Item_icon [Icon_Ring]", screen);
			Assert.Single(Regex.Matches(screen, @"UIQuestItem/Quest_Complete \[Quest_Complete\]"));
			screen = player.Play("tap Finish_Btn", "wait 10", "show", "tap OK_Btn", "wait 5", "show");
			Assert.Contains("MessageBoxQuestReward(Clone)/Gold/GoldCount \"100\"", screen);
			Assert.Contains("gold/Label \"20,100\"", screen);

			screen = player.Play("tap Quest/View/Anchor_Left/Back_Btn", "wait 5", "tap btn_letter", "wait 5", "tap ScrollView/1/Receive_Btn", "wait 10",
				"tap Post/Camera/view/Anchor_Left/Back_Btn", "wait 5", "tap btn_inven", "wait 20", "show");
			Match ring = Regex.Match(screen, @"(Item_Area/\d+)/Unlock/Item_icon \[Icon_Ring\]");
			Assert.True(ring.Success, screen);
			screen = player.Play("tap " + ring.Groups[1].Value, "wait 5", "tap Inventory_ItemDesc/Camera/view/Anchor_Right/equip_btn", "wait 15",
				"tap Inventory_ItemDesc/Camera/view/Anchor_Right/close_btn", "wait 5", "show");
			Assert.Contains("slot_ring/Unlock/Item_icon [Icon_Ring]", screen);

			screen = player.Play("tap Inventory/Camera/view/Anchor_Left/Back_Btn", "wait 5", "tap btn_quest", "wait 5", "tap QuestList/Grid/UIQuestItem", "wait 2", "show");
			Assert.Contains("QuestDetail/Script \"It suits you. Take these potions.\"", screen);
			screen = player.Play("tap Finish_Btn", "wait 10", "tap OK_Btn", "wait 5", "show");
			Assert.Contains("gold/Label \"20,300\"", screen);
			Assert.Contains("MessageBox(Clone)/Label \"There is no quest now. Go back?\"", screen);
			Assert.Contains(account.Mails, (Mail) => Mail.MailType == (byte)eMailType.Quest && Mail.ItemTableId == 5001);
		});
	}

	// The mails' arrival shows the top bar's mark until the mail is opened; the mail
	// lists the day's attendance potion, the quest's ring and the coupon's potion; one is taken
	// into the bag, one deleted, and the rest taken all at once: the two
	// potions of three make one stack of six, as the item's Stack allows.
	[Fact]
	public void MailTakenDeletedAndTakenAll()
	{
		InLobby((account, player) =>
		{
			player.Play("tap btn_quest", "wait 5", "tap Finish_Btn", "wait 10", "tap OK_Btn", "wait 2", "tap Quest/View/Anchor_Left/Back_Btn", "wait 5", "tap btn_event", "wait 5");
			Coupon(player, "WELCOME");
			string screen = player.Play("tap Event/Camera/View/Anchor_Left/Back_Btn", "wait 5", "show");
			Assert.Contains("btn_letter/New [New]", screen);
			screen = player.Play("tap btn_letter", "wait 5", "show");
			Assert.DoesNotContain("btn_letter/New", screen);
			Assert.Contains("ScrollView/0/Desc \"Attendance day 1\"", screen);
			Assert.Contains("ScrollView/1/ItemSlot/Item_icon [Icon_Ring]", screen);
			Assert.Contains("ScrollView/2/Desc \"Coupon WELCOME\"", screen);

			screen = player.Play("tap ScrollView/0/Receive_Btn", "wait 10", "show");
			Assert.Contains("ScrollView/0/Desc \"Quest reward: a ring\"", screen);
			Assert.Equal(3, account.Selected.Items.Find((Item) => Item.ItemTID == 5001).Stack);
			Assert.Equal(3, KGlobalData.Ins.MyUserData.MyCharInfo.GetItemCount(5001));

			screen = player.Play("tap ScrollView/0/Delete_Btn", "wait 2", "tap Delete_btn", "wait 10", "show");
			Assert.Contains("ScrollView/0/Desc \"Coupon WELCOME\"", screen);
			Assert.DoesNotContain("ScrollView/1/", screen);

			screen = player.Play("tap Btn_AllReceive", "wait 2", "tap ConfirmPopup/Camera/View/Anchor_Center/OK_Btn", "wait 10", "show");
			Assert.DoesNotContain("ScrollView/0/", screen);
			Assert.Empty(account.Mails);

			screen = player.Play("tap Post/Camera/view/Anchor_Left/Back_Btn", "wait 5", "tap btn_inven", "wait 20", "show");
			ItemInfo potions = Assert.Single(account.Selected.Items, (Item) => Item.ItemTID == 5001);
			Assert.Equal(6, potions.Stack);
			Assert.Contains("Item_Area/" + potions.ItemUID + "/Unlock/Item_Count \"6\"", screen);
		});
	}

	// Ten reward points spin the lobby's roulette, as the stage result's, to the prize the
	// server drew; the top bar is hidden while it is open and Btn_Exit brings the lobby back with it.
	[Fact]
	public void LobbyRouletteSpinsAndExitsToTheLobby()
	{
		InLobby((account, player) =>
		{
			account.Wallet.RewardPoint = 10;
			KGlobalData.Ins.MyUserData.MyWallet.RewardPoint = 10;
			string screen = player.Play("tap btn_roulette", "wait 5", "show", "tap Btn_PointTry", "wait 200", "show");
			Assert.Contains("StageReward/View/Home/Anchor_Right/MyPoint \"10/99\"", screen);
			Assert.DoesNotContain("HomeTop/", screen);
			// the first page's roulette holds the potion box alone
			Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/ItemName \"Health potion\"", screen);
			Assert.Equal(0, account.Wallet.RewardPoint);

			screen = player.Play("tap ItemResultPopup/Camera/View/Anchor_Center/ok_btn", "wait 5", "tap Btn_Exit", "wait 5", "show");
			Assert.DoesNotContain("StageReward", screen);
			Assert.Contains("HomeTop/Camera/View/Anchor_TopLeft/gold/Label \"20,000\"", screen);
			Assert.Contains("Lobby/Camera/view/Anchor_TopLeft/btn_roulette (tap)", screen);
		});
	}

	// The lobby roulette's wheel, spun to the third slot the server drew, stops with that slot lit alone.
	[Fact]
	public void RouletteStopsWithThePrizeSlotLit()
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		GameObject reward = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/IxroLia/SelectStage/StageReward"));
		UIRoulette roulette = reward.transform.Find("View/Home/Anchor_Left/Roulette").GetComponent<UIRoulette>();
		UnityPlayer.Frame();

		roulette.PrizePosition = 3;
		roulette.Spin();
		while (roulette.IsPlaying)
			UnityPlayer.Frame();
		UnityPlayer.Frame();

		for (int i = 0; i < roulette.TotalPosition; i++)
			Assert.Equal(i == 2 ? 1f : 0f, roulette.transform.Find("Circle/Center/" + i + "/Focus").GetComponent<UISprite>().alpha);
	}

	// The attendance shows today counted with its reward, and the coupon gives its ruby
	// and potion once; the same coupon again is refused with the client's error.
	[Fact]
	public void AttendanceCountedAndCouponUsedOnce()
	{
		InLobby((account, player) =>
		{
			string screen = player.Play("tap btn_event", "wait 5", "show");
			Assert.Contains("Attend/UpSide/CheckDay_Val \"1\"", screen);
			Assert.Contains("Attend/Grid/UIEventAttendItem/RewardItem [Icon_Potion_HP]", screen);
			Assert.Single(Regex.Matches(screen, @"UIEventAttendItem/Check \[Attend_Check\]"));
			Assert.Contains(account.Mails, (Mail) => Mail.Comment == "Attendance day 1" && Mail.ItemTableId == 5001);

			screen = Coupon(player, "WELCOME");
			Assert.Contains("MessageBox(Clone)/Label \"The coupon is registered and its rewards are given.\"", screen);
			Assert.True(screen.Contains("ruby/Label \"30\""), screen);
			screen = Coupon(player, "WELCOME");
			Assert.Contains("MessageBox(Clone)/Label \"Event coupon\\nThis coupon has already been used.\"", screen);
			Assert.Equal(30, account.Wallet.Ruby);
			Assert.Single(account.Mails, (Mail) => Mail.Comment == "Coupon WELCOME");
		});
	}

	// The coupon screen's own check: an empty field asks for a code and sends nothing.
	[Fact]
	public void EmptyCouponFieldAsksForACode()
	{
		InLobby((account, player) =>
		{
			string screen = player.Play("tap btn_event", "wait 5", "tap Tab/CouponEvent", "wait 2", "tap CouponEvent/Btn_OK", "wait 5", "show");
			Assert.Contains("MessageBox(Clone)/Label \"Enter a coupon code.\"", screen);
			Assert.Empty(account.UsedCoupons);
		});
	}

	// A new character's tutorial starts in the lobby with its script line, steps on when
	// the arrow's stage button is tapped, and ends with its reward by mail.
	[Fact]
	public void TutorialStepsToItsEnd()
	{
		InLobby((account, player) =>
		{
			Assert.True(KGlobalData.Ins.isTutorial);
			string screen = player.Play("show", "tap Btn_Main", "wait 5", "show");
			Assert.Contains("InGameScript(Clone)/View/Anchor_Center/NPC_Sc \"Welcome, Hero! Your first stage is waiting.\"", screen);
			Assert.DoesNotContain("NPC_Sc", screen.Substring(screen.IndexOf("--")));
			Assert.Equal(1, account.ClearTutorialTID);
			Assert.True(screen.Contains("btn_stage/TutorialArrow"), screen);

			screen = player.Play("tap Battle/btn_stage", "wait 10", "tap btn_letter", "wait 5", "show");
			Assert.Contains("Desc \"Tutorial reward\"", screen);
			Assert.False(KGlobalData.Ins.isTutorial);
			Assert.Equal(2, account.ClearTutorialTID);
		});
	}

	// The costs and limits the tables set: a skill level beyond the points, another class's
	// skill, a quest not done or paid twice, a tutorial step cleared twice and an unknown coupon
	// are refused, and nothing is given for them.
	[Fact]
	public void ServerRefusesWhatTheTablesDoNotAllow()
	{
		InLobby((account, player) =>
		{
			// The replies are counted on their way to the client's own handlers, which stay in
			// place for the tests after this one.
			GameS2C.Stub stub = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub;
			List<int> errors = new List<int>();
			int gold = account.Wallet.Gold;
			var learn = stub.LearnSkillRet;
			var finish = stub.FinishQuestRet;
			var tutorial = stub.ClearTutorialRet;
			var coupon = stub.RegisterCommonCouponRet;
			stub.LearnSkillRet = (remote, rmiContext, errorCode, skillInfoList) => { errors.Add(errorCode); return learn(remote, rmiContext, errorCode, skillInfoList); };
			stub.FinishQuestRet = (remote, rmiContext, errorCode, questTID) => { errors.Add(errorCode); return finish(remote, rmiContext, errorCode, questTID); };
			stub.ClearTutorialRet = (remote, rmiContext, errorCode, tutorialTID) => { errors.Add(errorCode); return tutorial(remote, rmiContext, errorCode, tutorialTID); };
			stub.RegisterCommonCouponRet = (remote, rmiContext, errorCode) => { errors.Add(errorCode); return coupon(remote, rmiContext, errorCode); };
			try
			{
				GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;

				// Level 2 of the warrior's first skill costs the points of levels 1 and 2; a level 1
				// character has one.
				proxy.LearnSkillReq(HostID.HostID_Server, RmiContext.ReliableSend, new List<int>() { 5012 });
				proxy.LearnSkillReq(HostID.HostID_Server, RmiContext.ReliableSend, new List<int>() { 5021 });
				// The ring quest has no aim met; the class quest is paid once.
				proxy.FinishQuestReq(HostID.HostID_Server, RmiContext.ReliableSend, 5002);
				proxy.FinishQuestReq(HostID.HostID_Server, RmiContext.ReliableSend, 5001);
				proxy.FinishQuestReq(HostID.HostID_Server, RmiContext.ReliableSend, 5001);
				proxy.ClearTutorialReq(HostID.HostID_Server, RmiContext.ReliableSend, 2);
				proxy.ClearTutorialReq(HostID.HostID_Server, RmiContext.ReliableSend, 1);
				proxy.RegisterCommonCouponReq(HostID.HostID_Server, RmiContext.ReliableSend, "NOSUCHCODE");
				LoginTests.PlayUntil(player, () => errors.Count == 8, "wait 5");

				Assert.Equal(new List<int>() {
					(int)ErrorCode.NotEnoughPoint, (int)ErrorCode.InvalidTableID,
					(int)ErrorCode.NotExistQuest, (int)ErrorCode.Success, (int)ErrorCode.AlreadyFinish,
					(int)ErrorCode.Success, (int)ErrorCode.CompletedTutorial, (int)ErrorCode.InvalidCoupon }, errors);
				Assert.Empty(account.Selected.Skills);
				Assert.Equal(1, account.Selected.Info.SkillPoint);
				Assert.Equal(gold + 100, account.Wallet.Gold);
				Assert.Equal(0, account.Wallet.Ruby);
			}
			finally
			{
				stub.LearnSkillRet = learn;
				stub.FinishQuestRet = finish;
				stub.ClearTutorialRet = tutorial;
				stub.RegisterCommonCouponRet = coupon;
			}
		});
	}
}
