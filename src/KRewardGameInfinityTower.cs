/*
 * Infinity-tower result dialog. Creation puts the base dialog in tower mode, wires the exit button
 * and shows the player and pets. CreateRewardGameInfinityTower stores the run result and starts
 * DoResultSeq, which zeroes every label and then counts up stage, score, time, gold and exp one
 * after another. It then animates the exp bar from the saved values to the current ones and spins
 * the roulette if the stage is high enough. The buttons are locked while this runs, and closing
 * tells the server the player is leaving and loads the Home scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Net;
using Nettention.Proud;
using UnityEngine;

public class KRewardGameInfinityTower : KRewardCommon
{
	public InfinityTowerResult Result;

	protected override void OnRemainCreate()
	{
		base.OnRemainCreate();
		base.SetRewardMode(ERewardMode.GameInfinityTower);
		// The Exit button sends its message to OnClickClose, which is overridden below.
		base.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_Exit", "OnClickClose");
		this.DisplayPlayer();
		this.DisplayPet();
	}

	/// <summary>
	/// Resets the stopwatch, sends the leave request, sets HomeState to STATE_INFINITYTOWER and
	/// raises the quit flag before loading the Home scene.
	/// </summary>
	protected override void OnClickClose()
	{
		base.OnClickClose();
		KGlobalData.Ins.gameStopwatch.ResetAccumulateTime();
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LeaveInfiniteTowerReq((HostID)1, RmiContext.ReliableSend);
		KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_INFINITYTOWER;
		KGlobalData.isGameQuit = true;
		KSingleton<KSceneSystem>.ins.LoadScene("Home");
	}

	/// <summary>
	/// The empty override makes the back key do nothing on this screen.
	/// </summary>
	public override void OnBackKey()
	{
	}

	/// <summary>
	/// Both the result sequence and DoSpin lock the Restart and Exit buttons, and the unlock
	/// override re-enables them.
	/// </summary>
	protected override void OnButtonLockAll()
	{
		base.OnButtonLockAll();
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Restart", false);
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Exit", false);
	}

	protected override void OnButtonUnlockAll()
	{
		base.OnButtonUnlockAll();
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Restart", true);
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Exit", true);
	}

	protected void OnClickReGame()
	{
	}

	/// <summary>
	/// Result must be assigned before this starts; the factory assigns it first.
	/// </summary>
	protected IEnumerator DoResultSeq()
	{
		this.OnButtonLockAll();
		this.IsResultSeqPlaying = true;
		yield return null;
		global::UILabel ClearStageLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/ClearStage");
		int ClearStage = this.Result.Stage;
		// Every label is first set to zero so nothing shows stale text before its counter runs.
		this.SmoothDisplayNumberFormat(ClearStageLabel, 0, false, Singleton<KLangManager>.Ins.GetData("Client_UI_Floor"));
		global::UILabel ClearScoreLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/ClearScore");
		int ClearScore = this.Result.Score;
		this.SmoothDisplayNumberFormat(ClearScoreLabel, 0, true);
		global::UILabel ClearTimeLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/ClearTime");
		TimeSpan FromTime = TimeSpan.Zero;
		TimeSpan ClearTime = TimeSpan.FromSeconds(this.Result.ClearTime);
		this.SmoothDisplayTimeFormat(ClearTimeLabel, FromTime);
		global::UILabel RewardGoldLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/RewardGold");
		int RewardGold = this.Result.Gold;
		this.SmoothDisplayNumberFormat(RewardGoldLabel, 0, true);
		global::UILabel RewardExpLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/RewardExp");
		// The exp shown comes from the reward table record for the character's class, 1 and the
		// cleared stage, not from Result.Exp.
		RecInfinityRewardInfoTable RecInfinityRewardInfo = SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>.Ins.GetRecord((int)KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class, 1, this.Result.Stage);
		int RewardExp = (int)RecInfinityRewardInfo.RewardExp;
		this.SmoothDisplayNumberFormat(RewardExpLabel, 0, true);
		global::UILabel LevelLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/CharLevel");
		UISprite ExpSprite = base.GetComponent<global::UISprite>(this.BasePath + "Anchor_Right/CharExp/bar");
		global::UILabel ExpLabel = base.GetComponent<global::UILabel>(this.BasePath + "Anchor_Right/CharExp/per");
		GameObject LevelUpObj = base.SetChildEnable(this.BasePath + "Anchor_Right/CharExp/Lvup", false);
		// The starting level and exp come from playerSaveData, and the target values come from the
		// current character info.
		int FromLevel = KGlobalData.Ins.playerSaveData.level;
		int ToLevel = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
		int FromExp = KGlobalData.Ins.playerSaveData.exp;
		int ToExp = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp;
		this.InitDisplayLevelUp(LevelLabel, ExpSprite, ExpLabel, FromLevel, FromExp);
		// Each yield waits for the previous counter to finish, so the six animations play in
		// order, one second each.
		yield return base.StartCoroutine(this.SmoothDisplayNumber(ClearStageLabel, 0, ClearStage, 1f, false, Singleton<KLangManager>.Ins.GetData("Client_UI_Floor")));
		yield return base.StartCoroutine(this.SmoothDisplayNumber(ClearScoreLabel, 0, ClearScore, 1f, true, string.Empty));
		yield return base.StartCoroutine(this.SmoothDisplayTime(ClearTimeLabel, TimeSpan.Zero, ClearTime, 1f));
		yield return base.StartCoroutine(this.SmoothDisplayNumber(RewardGoldLabel, 0, RewardGold, 1f, true, string.Empty));
		yield return base.StartCoroutine(this.SmoothDisplayNumber(RewardExpLabel, 0, RewardExp, 1f, true, string.Empty));
		yield return base.StartCoroutine(this.SmoothDisplayLevelUp(LevelLabel, ExpSprite, ExpLabel, LevelUpObj, FromLevel, ToLevel, FromExp, ToExp, 1f, 1f));
		// The roulette spin runs only if the cleared stage reaches the NeedStage of the record
		// returned for this class.
		RecInfinityRewardInfoTable RecInfinityReward = SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>.Ins.GetRecordByLowRewardGainStage(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class, 1);
		if (this.Result.Stage >= RecInfinityReward.NeedStage)
		{
			// DoSpin is awaited here, and it locks and unlocks the buttons itself before the
			// unlock that follows.
			yield return base.StartCoroutine("DoSpin", ERewardPoint.Roulette);
		}
		this.OnButtonUnlockAll();
		this.IsResultSeqPlaying = false;
		yield break;
	}

	/// <summary>
	/// Creates the dialog, attaches Result, refreshes the UI and starts the result sequence by
	/// name.
	/// </summary>
	public static KRewardGameInfinityTower CreateRewardGameInfinityTower(InfinityTowerResult Result)
	{
		KRewardGameInfinityTower krewardGameInfinityTower = KRewardCommon.CreateRewardCommon<KRewardGameInfinityTower>();
		krewardGameInfinityTower.Result = Result;
		krewardGameInfinityTower.DisplayUI();
		krewardGameInfinityTower.StartCoroutine("DoResultSeq");
		return krewardGameInfinityTower;
	}
}
