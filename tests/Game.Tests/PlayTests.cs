using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using GameServer;
using LANLETEC;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;
using Xunit;

/// <summary>
/// A story stage, an infinity tower floor and a daily dungeon level, played
/// through the start's typed input from their screens to their results.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// A new guest typed into the lobby as a warrior, with the full stamina bar and the main pet
	/// a new account starts with, and taken through its tutorial, which holds the controls until
	/// it ends, back to the lobby. A stamina given is set on the server and in the client's copy.
	/// </summary>
	internal static void Play(Action<Player, Account> play, short stamina = -1)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby();
				Account account = host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID);
				if (stamina >= 0)
				{
					account.Wallet.ActivePoint = stamina;
					KGlobalData.Ins.MyUserData.MyWallet.ActivePoint = stamina;
				}
				player.Play("tap Btn_Main", "wait 5", "tap Battle/btn_stage", "wait 60", "tap StageSelect/View/Anchor_Left/Back_Btn", "wait 30");
				play(player, account);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// The second stage, still locked, says why; the first stage is picked and started;
	/// the pup's skill button counts its cooldown down, then takes a tap and the bite strikes a
	/// goblin; the goblins come and strike the waiting warrior, the pad moves the warrior, the
	/// attack button kills the goblins, and the stage clears to its reward: the goblins' experience
	/// makes level 2 and their gold with the stage's makes 140, added to the starting 20,000 in the
	/// lobby's top bar; the clear alone earns the player's guild its guild points.
	/// </summary>
	[Fact]
	public void FirstStoryStagePlaysToItsReward()
	{
		Play((player, account) =>
		{
			GuildInfo guild = new GuildInfo { GuildName = "Rangers", LeaderAccountUID = account.AccountUID };
			guild.MemberList.Add(new GuildMemberInfo { AccountUID = account.AccountUID });
			player.Host.Users.AddGuild(guild);
			account.GuildName = guild.GuildName;
			string screen = player.Play("tap btn_stage", "wait 60", "tap Book/Container/2", "wait 5", "show");
			Assert.Contains("MessageBox(Clone)/Label \"Clear the stage before this one to open it.\"", screen);
			screen = player.Play("tap MessageBox(Clone)/OK_Btn", "wait 5", "tap Book/Container/1", "wait 5", "show", "tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn");
			Assert.Contains("Stage_Box/Stage_Name \"Forest Road\"", screen);
			Assert.Contains("ActivityPoint/ActivityPoint \"x5\"", screen);
			Assert.Contains("Staminn/Label \"30/30\"", screen);

			// The pup's bite: its button counts the cooldown down and takes a tap once it is over;
			// tapped when the pup has met a goblin, the bite takes from a goblin's HP bar before its
			// clip ends, and the button counts down again.
			Until(player, "btn_petskill/Label \"", "wait 5");
			Until(player, "btn_petskill [Skill_PetBite_default] (tap)", "wait 5");
			int goblins = UnityEngine.Object.FindObjectsOfType<KEnemy>().Length;
			LoginTests.PlayUntil(player, () => GoblinsHP() < goblins);
			float before = GoblinsHP();
			KPetBase pup = KSingleton<KPlayerManager>.ins.GetMyCharacter().Pet;
			screen = player.Play("tap btn_petskill", "show");
			Assert.Matches("btn_petskill/Label \"[1-3]\"", screen);
			Assert.DoesNotContain("btn_petskill [Skill_PetBite_default] (tap)", screen);
			LoginTests.PlayUntil(player, () => !pup.AnimationState.IsUsedSkill);
			Assert.True(GoblinsHP() < before, "no goblin's HP bar dropped from the bite");
			Assert.Equal(25, account.Wallet.ActivePoint);

			screen = player.Play("wait 360", "show");
			Assert.Matches("myInfo/hp/gauge/Label \"[1-4][0-9][0-9]/500\"", screen);

			Transform warrior = KSingleton<KPlayerManager>.ins.GetMyCharacter().transform;
			Vector3 from = warrior.position;
			player.Play("drag DynamicPad 0 -100 10");
			Assert.True(Vector3.Distance(from, warrior.position) > 1f);

			screen = player.Play("hold btn_Attack 240", "wait 240", "show");
			Assert.Contains("Anchor_Right/RewardGold \"140\"", screen);
			Assert.Contains("Anchor_Right/CharLevel \"Lv.2\"", screen);
			Assert.Equal(20140, account.Wallet.Gold);
			Assert.Equal(GainGuildPoint.SingleMagicbook, KGlobalData.Ins.MyUserData.MyWallet.PrivateGP);
			Assert.Equal(GainGuildPoint.SingleMagicbook, guild.GuildPoint);

			screen = player.Play("tap Anchor_Right/Btn_Exit", "wait 90", "tap Anchor_Left/Back_Btn", "wait 30", "show");
			Assert.Contains("gold/Label \"20,140\"", screen);
			Assert.Equal(HOMESTATE.STATE_LOBBY, CUIHomeManager.Ins.HomeState);
		});
	}

	/// <summary>
	/// The result's next stage: Btn_Next on the first stage's reward takes the player to
	/// the second stage's room; its clear pays the second stage's gold, 40 of the goblins and
	/// its own 150, and the stage select shows it cleared.
	/// </summary>
	[Fact]
	public void NextStageFromTheResultPaysAndMarksThatStage()
	{
		Play((player, account) =>
		{
			Until(player, "Book/Container/1", "wait 15", "tap btn_stage", "show");
			Until(player, "Stage_Box/Together_Btn", "wait 15", "tap Book/Container/1", "show");
			Until(player, "Anchor_Right/Start_Btn", "wait 15", "tap Stage_Box/Together_Btn", "show");
			Until(player, "UI_TextHUD(Clone)/Label", "wait 15", "tap Start_Btn", "show");
			Until(player, "no active object at btn_Attack", "hold btn_Attack 30");
			Until(player, "Anchor_Right/Btn_Next (tap)", "wait 15");
			string screen = Until(player, "Anchor_Right/Start_Btn", "wait 15", "tap Anchor_Right/Btn_Next", "show");
			Assert.Contains("Quest_Info/Top/QuestTitle \"Cross the old bridge\"", screen);

			Until(player, "UI_TextHUD(Clone)/Label", "wait 15", "tap Start_Btn", "show");
			Until(player, "no active object at btn_Attack", "hold btn_Attack 30");
			screen = Until(player, "Anchor_Right/Btn_Exit (tap)", "wait 15");
			Assert.Contains("Anchor_Right/RewardGold \"190\"", screen);
			Assert.Contains(2, account.MagicBooks);
			screen = Until(player, "Book/Container/2/Img", "wait 15", "tap Anchor_Right/Btn_Exit", "show");
			Assert.Contains("Book/Container/2/Img [Stage_2_color]", screen);
		});
	}

	/// <summary>
	/// A stage given up from the option popup goes back to the stage select with nothing paid
	/// but the stamina spent; with too little stamina left the next start is refused and opens
	/// no room.
	/// </summary>
	[Fact]
	public void GivenUpStagePaysNothingAndTooLittleStaminaIsRefused()
	{
		Play((player, account) =>
		{
			player.Play("tap btn_stage", "wait 60", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn", "wait 300",
				"tap btn_option", "wait 5", "tap Giveup_Btn", "wait 90");
			Assert.Equal(HOMESTATE.STATE_STAGE_SELECT, CUIHomeManager.Ins.HomeState);
			Assert.Equal(20000, account.Wallet.Gold);
			Assert.Equal(0, account.Selected.Info.Exp);
			Assert.Equal(2, account.Wallet.ActivePoint);

			string screen = player.Play("wait 60", "show", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "show");
			Assert.Contains("Staminn/Label \"2/30\"", screen);
			Assert.Contains("\"Not enough stamina for this stage.\"", screen);
			Assert.Equal(HOMESTATE.STATE_STAGE_SELECT, CUIHomeManager.Ins.HomeState);
			Assert.Null(account.Room);
		}, 7);
	}

	/// <summary>
	/// The tower's first floor is started from its screen for the floor's stamina, its
	/// goblin is killed and the run goes on to the second floor; given up there, the tower screen
	/// shows the run's score and time as the record. With the fiftieth floor set as reached, on the
	/// server and in the client's copy, its tab opens, and that floor, the top, ends the run: the
	/// result shows the floor and the class's reward row, whose draw the roulette spins to its
	/// prize, and the record is the better run's, not the sum of both.
	/// </summary>
	[Fact]
	public void InfinityTowerFloorPlaysToItsReward()
	{
		Play((player, account) =>
		{
			string screen = player.Play("tap btn_infinity", "wait 30", "show", "tap Anchor_Left/Normal1", "tap Start_Btn");
			Assert.Contains("Anchor_Left/Normal1/Cost \"x3\"", screen);
			Assert.Contains("Anchor_Left/Normal4_lock", screen);
			Until(player, "Infinity_Stage \"1\"", "wait 15");
			screen = Until(player, "Infinity_Stage \"2\"", "hold btn_Attack 15");
			string first = Regex.Match(screen, "Infinity_Score \"([0-9,]+)\"").Groups[1].Value;
			Assert.NotEqual("0", first);
			screen = Until(player, "Info/Step \"1F\"", "wait 15", "tap btn_option", "wait 5", "tap Giveup_Btn");
			TimeSpan time = TimeSpan.FromMilliseconds(account.TowerMilliSeconds[(int)eTowerType.Normal_Tower]);
			Assert.Contains("Info/Point \"" + first + "\"", screen);
			Assert.Contains(string.Format("Info/BestTime \"{0:D2}:{1:D2}:{2:D2}\"", (int)time.TotalMinutes, time.Seconds, time.Milliseconds / 10), screen);
			Assert.InRange(time.TotalSeconds, 1, 60);

			account.Tower.ClearStageTowers[(int)eTowerType.Normal_Tower] = 50;
			KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage = 50;
			screen = Until(player, "Info/Step \"50F\"", "wait 15", "tap Anchor_Left/Back_Btn", "wait 30", "tap btn_infinity");
			Assert.DoesNotContain("Normal4_lock", screen);
			Until(player, "Infinity_Stage \"50\"", "wait 15", "tap Anchor_Left/Normal4", "tap Start_Btn");
			Until(player, "no active object at btn_Attack", "hold btn_Attack 15");
			screen = Until(player, "\"You won a prize!\"", "wait 15");
			Assert.Contains("GameInfinityTower/Anchor_Right/ClearStage \"50F\"", screen);
			Assert.Contains("GameInfinityTower/Anchor_Right/RewardGold \"200\"", screen);
			Assert.Contains("GameInfinityTower/Anchor_Right/RewardExp \"50\"", screen);
			string second = Regex.Match(screen, "ClearScore \"([0-9,]+)\"").Groups[1].Value;
			int best = Math.Max(int.Parse(first, NumberStyles.AllowThousands), int.Parse(second, NumberStyles.AllowThousands));
			screen = Until(player, "Info/Step \"50F\"", "wait 15", "tap Anchor_Right/Btn_Exit");
			Assert.Contains("Info/Point \"" + best.ToString("n0") + "\"", screen);
			Assert.Equal(24, account.Wallet.ActivePoint);
		});
	}

	/// <summary>
	/// Today's dungeon is started from its screen, its goblins are killed, and the result
	/// shows the level's gamble box, whose item is in the bag.
	/// </summary>
	[Fact]
	public void DailyDungeonLevelPlaysToItsReward()
	{
		Play((player, account) =>
		{
			string screen = player.Play("tap btn_dailydungeon", "wait 30", "show", "tap LevelList/Level_1", "tap Anchor_Center/Start_Btn", "wait 300", "hold btn_Attack 200", "wait 250", "show");
			Assert.Contains("LevelList/Level_1/Jewel [Box_Potion]", screen);
			Assert.Contains("DungeonResult(Clone)/View/Anchor_Center/Item_Text_Value \"Potion box\"", screen);
			Assert.Contains(account.Selected.Items, (Item) => Item.ItemTID == 6001);
			Assert.Equal(DateTime.UtcNow.Date, account.Selected.Info.LastClearTimeDailyDungeon.Date);
		});
	}

	// The goblins' HP bars summed: a hit on any goblin lowers it.
	internal static float GoblinsHP()
	{
		float sum = 0f;
		foreach (KEnemy goblin in UnityEngine.Object.FindObjectsOfType<KEnemy>())
			sum += goblin.hudHP.value;
		return sum;
	}

	/// <summary>
	/// Plays the lines, then the step and "show" again and again until the screen shows the text
	/// (60 times at most); returns that screen.
	/// </summary>
	internal static string Until(Player player, string shown, string step, params string[] lines)
	{
		string screen = player.Play(lines);
		for (int i = 0; i < 60 && !screen.Contains(shown); i++)
			screen = player.Play(step, "show");
		Assert.True(screen.Contains(shown), "no " + shown + " after " + string.Join(", ", lines) + ":\n" + screen);
		return screen;
	}
}
