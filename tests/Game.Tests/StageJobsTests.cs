using System;
using GameServer;
using LANLETEC;
using UnityEngine;
using Xunit;

// What happens in a story stage: the stage's missions, and the game
// option popup.
public class StageJobsTests
{
	// A new warrior in the lobby, given the stamina and the main pet a stage needs (on the server
	// and in the client's copy), with its tutorial played, back at the stage select.
	static void AtStageSelect(Action<Player, Account> play)
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby();
				Account account = host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID);
				account.Wallet.ActivePoint = 30;
				KGlobalData.Ins.MyUserData.MyWallet.ActivePoint = 30;
				Shared.DbPetData pet = new Shared.DbPetData { CharUID = account.Selected.Info.CharUID, PetUID = host.Users.NewUID(), PetTID = 6001, Level = 1, EquipPos = 1 };
				account.Pets.Add(pet);
				KGlobalData.Ins.MyUserData.AddPet(pet.CopyData());
				player.Play("tap Btn_Main", "wait 5", "tap Battle/btn_stage", "wait 60", "tap StageSelect/View/Anchor_Left/Back_Btn", "wait 30", "tap btn_stage", "wait 60");
				play(player, account);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	// Missions: the first stage's popup lists its mission undone; the goblins killed in
	// the stage meet it, the result's mission popup counts it, and its reward comes by mail.
	[Fact]
	public void StageMissionMetByItsKillsPaysByMail()
	{
		AtStageSelect((player, account) =>
		{
			string screen = player.Play("tap Book/Container/1", "wait 5", "show");
			Assert.Contains("Mission/Table/UIMissionItem/Title/Mission_Goal \"Defeat a goblin (0/1)\"", screen);

			screen = player.Play("tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn", "wait 300", "hold btn_Attack 240", "wait 240", "show");
			Assert.Contains("StageMission_Popup/Camera/View/Anchor_Center/Mission1/Mission_Desc \"Defeat a goblin (1/1)\"", screen);

			screen = player.Play("tap StageMission_Popup/Camera/View/Anchor_Center/Btn_OK", "wait 5", "tap Anchor_Right/Btn_Exit", "wait 90", "tap Anchor_Left/Back_Btn", "wait 30",
				"tap btn_letter", "wait 10", "show");
			Assert.Contains("Desc \"Defeat a goblin\"", screen);
			Assert.Equal(1, account.Missions[1].MissionClearedList.Find((Mission) => Mission.MissionTID == 5001).Count);
		});
	}

	// The stage's levels: Hard is refused with its message until the first stage's Normal
	// is cleared; after the clear the popup opens on Hard with its reward, and its room is made
	// for the Hard row.
	[Fact]
	public void HardLevelOpensOnceNormalIsCleared()
	{
		AtStageSelect((player, account) =>
		{
			string screen = player.Play("tap Book/Container/1", "wait 5", "tap Stage_Level/Combo_Btn", "wait 2", "tap Stage_Level_Combo/Label_Hard", "wait 5", "show");
			Assert.Contains("MessageBox(Clone)/Label \"The stage before this one is not cleared yet.\"", screen);
			Assert.Contains("Stage_Level/Selected_Label \"Normal\"", screen);

			// the clear as the server marks it and tells the client
			account.MagicBooks.Add(1);
			KGlobalData.Ins.BookUnlockCondition.Update(1);
			screen = player.Play("tap MessageBox(Clone)/OK_Btn", "wait 5", "tap Stage_Box/Close_Btn", "wait 5", "tap Book/Container/1", "wait 5", "show");
			Assert.Contains("Stage_Level/Selected_Label \"Hard\"", screen);
			Assert.Contains("RecomLevel/RecomLevel \"Lv.3\"", screen);
			Assert.Contains("Reward_Box/Gold_Text \"200\"", screen);

			player.Play("tap Stage_Box/Together_Btn", "wait 30");
			Assert.Equal(3, account.Room.BookTID);
		});
	}

	// Death: a player who calls the pet back and walks up to the goblins dies; the revive
	// popup shows the shop's revive price, the server takes it from the rubies and the player
	// clears to the reward. Dead again with too few rubies, the revive is off and btn_GoTown ends
	// the stage.
	[Fact]
	public void DeadPlayerRevivesForRubiesOrGoesToTown()
	{
		AtStageSelect((player, account) =>
		{
			account.Wallet.Ruby = 30;
			KGlobalData.Ins.MyUserData.MyWallet.Ruby = 30;
			Func<string, string> until = (text) => PlayTests.Until(player, text, "wait 100");
			string[] start = { "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn" };
			string[] die = { "tap btn_callPet", "wait 5", "drag DynamicPad 0 100 45", "drag DynamicPad 0 100 45", "drag DynamicPad 0 100 45" };

			player.Play(start);
			until("btn_callPet");
			player.Play(die);
			string screen = until("FailSub");
			Assert.Contains("Anchor_Center/btn_Regen/RubyPrice \"20\"", screen);
			Assert.Contains("Anchor_Center/btn_Regen (tap)", screen);

			player.Play("tap btn_Regen");
			for (int i = 0; i < 60 && account.Wallet.Ruby != 10; i++)
				player.Play("wait 5");
			Assert.Equal(10, account.Wallet.Ruby);
			Assert.DoesNotContain("hp/gauge/Label \"0/500\"", player.Play("wait 5", "show"));
			for (int i = 0; i < 120 && !player.Play("hold btn_Attack 30").Contains("no active object"); i++) { }
			until("Anchor_Right/Btn_Exit");
			player.Play("tap StageMission_Popup/Camera/View/Anchor_Center/Btn_OK", "wait 5", "tap Anchor_Right/Btn_Exit");
			until("ruby/Label \"10\"");

			player.Play(start);
			until("btn_callPet");
			player.Play(die);
			until("FailSub");
			screen = player.Play("wait 5", "show");
			Assert.Contains("Anchor_Center/btn_Regen/RubyPrice \"20\"", screen);
			Assert.DoesNotContain("Anchor_Center/btn_Regen (tap)", screen);
			player.Play("tap btn_GoTown");
			until("Anchor_Right/Btn_Exit");
			player.Play("tap Anchor_Right/Btn_Exit");
			until("StageSelect/View/Anchor_Center/Book/Container/1");
		});
	}

	// In a stage: an emoticon picked shows in a bubble over the character for its time,
	// and the picker closes.
	[Fact]
	public void EmoticonPickedShowsOverTheCharacter()
	{
		AtStageSelect((player, account) =>
		{
			player.Play("tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn", "wait 300");

			string screen = player.Play("tap Emoticon_btn", "wait 5", "show", "tap EmoticonSelectView/Grid/2", "wait 5", "show", "wait 60", "show");
			string[] shows = screen.Split("--\n");
			Assert.Contains("EmoticonSelectView/Grid/2 [Emoticon_2] (tap)", shows[0]);
			Assert.Contains("EmoticonHUD(Clone)/Emoticon [Emoticon_2]", shows[1]);
			Assert.DoesNotContain("EmoticonSelectView", shows[1]);
			Assert.DoesNotContain("EmoticonHUD", shows[2]);
		});
	}

	// In a stage: the music slider of the game option popup, dragged to half, is saved
	// on the device, Resume closes the popup, and the popup opened again shows it.
	[Fact]
	public void GameOptionPopupKeepsAChangedVolume()
	{
		AtStageSelect((player, account) =>
		{
			PlayerPrefs.DeleteKey("K_SOUND_VOLUME_" + (int)KSound.SoundType.BGM);
			player.Play("tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Start_Btn", "wait 300");

			string screen = player.Play("tap btn_option", "wait 5", "drag Slider_BGM/Volume -50 0 5", "tap Resume_Btn", "wait 5", "show");
			Assert.DoesNotContain("GameOptionPopup", screen);
			Assert.Equal(0.5f, KSingleton<KSoundManager>.ins.GetVolume(KSound.SoundType.BGM), 3);

			screen = player.Play("tap btn_option", "wait 5", "show");
			Assert.Contains("GameOptionPopup/View/Anchor_Center/Resume_Btn (tap)", screen);
			Assert.Equal(0.5f, GameObject.Find("GameOptionPopup").transform.Find("View/Anchor_Center/Slider_BGM/Volume").GetComponent<UISlider>().value, 3);
		});
	}
}
