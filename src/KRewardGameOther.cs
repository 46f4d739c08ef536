/*
 * Runs the result screen after a story-book stage. CreateRewardGameOther stores the server result,
 * draws the roulette gauge and starts DoResultSeq, which locks the buttons, animates clear time,
 * gold and level-up, and reveals the reward slot matching the result's roulette type before
 * unlocking. Restart replays the current stage, and Next asks the server to switch the room to the
 * next unlocked stage and waits for the reply in a coroutine. Exit either sends a leave request or
 * returns to stage select, and closing sets the global quit flag and loads Home.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LANLETEC;
using Net;
using UnityEngine;


public class KRewardGameOther : KRewardCommon
{
	/// <summary>
	/// Must be assigned before DoResultSeq runs.
	/// </summary>
	public Shared.StoryBookResult StoryBookResult;
	public List<UIInvenItemSlot> InvenItemSlotList;
	public UIImageButton BtnExit;
	/// <summary>
	/// True while a ResetBookDataForRoom request waits for its reply; it is cleared only in the
	/// reply handler.
	/// </summary>
	private bool isResetBookRequesting;

	/// <summary>
	/// Recomputed by FindNextStage on every read; 0 means there is no next stage.
	/// </summary>
	public int NextBookDetailTableID
	{
		get
		{
			return KRewardGameOther.FindNextStage();
		}
	}

	/// <summary>
	/// The Add order of RewardItem1 to RewardItem4 sets the list indices that DoResultSeq maps to
	/// roulette types.
	/// </summary>
	protected override void OnRemainCreate()
	{
		base.OnRemainCreate();
		base.SetRewardMode(ERewardMode.GameOther);
		base.InitRewardTableDefault();
		this.SetChildEnable("View/GameOther/Anchor_Left/Roulette_Func/Btn_Try/PVPLeagueSlot_EFT1", false);
		this.SetChildButtonMessage(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Prev", "ClickPrevRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Next", "ClickNextRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Try", "OnClickSpinRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_Restart", "OnClickReGame");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_Next", "OnClickNextGame");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_Exit", "OnClickExitGame");
		this.BtnExit = base.GetComponent<UIImageButton>(this.BasePath + "Anchor_Right/Btn_Exit");
		this.DisplayPlayer();
		this.DisplayPet();
		this.InvenItemSlotList = new List<UIInvenItemSlot>();
		this.InvenItemSlotList.Add(base.AddComponent<UIInvenItemSlot>(this.BasePath + "Anchor_Right/RewardItem1"));
		this.InvenItemSlotList.Add(base.AddComponent<UIInvenItemSlot>(this.BasePath + "Anchor_Right/RewardItem2"));
		this.InvenItemSlotList.Add(base.AddComponent<UIInvenItemSlot>(this.BasePath + "Anchor_Right/RewardItem3"));
		this.InvenItemSlotList.Add(base.AddComponent<UIInvenItemSlot>(this.BasePath + "Anchor_Right/RewardItem4"));
		for (int i = 0; i < this.InvenItemSlotList.Count; i++)
		{
			this.InvenItemSlotList[i].transform.Find("UnSelected").gameObject.SetActive(false);
			this.InvenItemSlotList[i].transform.Find("Item_Select_EFT1").gameObject.SetActive(false);
		}
	}

	public override void DisplayUI()
	{
		base.DisplayUI();
		// Available spins are RewardPoint divided by a fixed cost of 10 using integer division,
		// and the gauge fill is the unrounded ratio clamped to 0..1. For example, 25 points show 2
		// spins and a full bar, 7 points show 0 spins and a 0.7 bar, and zero or fewer show 0 and
		// an empty bar.
		int num = 0;
		float num2 = 0f;
		int num3 = 10;
		if (num3 > 0)
		{
			if (KGlobalData.Ins.MyUserData.MyWallet.RewardPoint > 0)
			{
				num = KGlobalData.Ins.MyUserData.MyWallet.RewardPoint / num3;
				num2 = (float)KGlobalData.Ins.MyUserData.MyWallet.RewardPoint / (float)num3;
			}
			else
			{
				num = 0;
				num2 = 0f;
			}
		}
		else
		{
			num = -1;
			num2 = 1f;
		}
		string text = string.Format("{0:N0}/{1:N0}", KGlobalData.Ins.MyUserData.MyWallet.RewardPoint, num3);
		this.SetChildLabel(this.BasePath + "Anchor_Left/Roulette_Func/Gage/Available", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Roulette_Func_Available"), num));
		this.SetChildLabel(this.BasePath + "Anchor_Left/Roulette_Func/Gage/AvailablePoint", text);
		UISprite component = base.GetComponent<UISprite>(this.BasePath + "Anchor_Left/Roulette_Func/Gage/bar");
		component.fillAmount = Mathf.Clamp01(num2);
	}

	protected override void OnClickClose()
	{
		base.OnClickClose();
		KGlobalData.isGameQuit = true;
		KSingleton<KSceneSystem>.ins.LoadScene("Home");
	}

	/// <summary>
	/// The back key does nothing here, so the screen is left only through its buttons.
	/// </summary>
	public override void OnBackKey()
	{
	}

	/// <summary>
	/// BtnExit is toggled through the reference cached in OnRemainCreate, so that must have run
	/// first.
	/// </summary>
	protected override void OnButtonLockAll()
	{
		base.OnButtonLockAll();
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Prev", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Next", false);
		base.TryButtonEnable(ERewardPoint.Roulette, "Anchor_Left/Roulette_Func/Btn_Try", false);
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Restart", false, new UIBaseRoot.CalbackImageButtonEnable(this.RestartButtonEnableCondition));
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Next", false, new UIBaseRoot.CalbackImageButtonEnable(this.NextButtonEnableCondition));
		this.BtnExit.isEnabled = false;
	}

	protected override void OnButtonUnlockAll()
	{
		base.OnButtonUnlockAll();
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Prev", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Next", true);
		base.TryButtonEnable(ERewardPoint.Roulette, "Anchor_Left/Roulette_Func/Btn_Try", true);
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Restart", true, new UIBaseRoot.CalbackImageButtonEnable(this.RestartButtonEnableCondition));
		base.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_Next", true, new UIBaseRoot.CalbackImageButtonEnable(this.NextButtonEnableCondition));
		this.BtnExit.isEnabled = true;
	}

	/// <summary>
	/// Ignored when no stage is selected. Otherwise it restores the first room user's level and
	/// exp, clears buffs, and sets STATE_SINGLEREADY_GAME before closing into Home.
	/// </summary>
	protected void OnClickReGame()
	{
		if (KGlobalData.Ins.SelectStageTID == 0)
		{
			return;
		}
		this.ResetRoomUserInfo();
		KGlobalData.Ins.HomeState = HOMESTATE.STATE_SINGLEREADY_GAME;
		this.OnClickClose();
	}

	/// <summary>
	/// Starting at the current stage's Level, tries the next book's record at that level and then
	/// at each lower level down to 1, returning the first unlocked TID; from Level 3 it tries 3, 2,
	/// then 1. Returns 0 if there is no next contents record or none of those stages is unlocked.
	/// Assumes the current stage's detail record exists.
	/// </summary>
	public static int FindNextStage()
	{
		RecBookDetailTable record = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(KGlobalData.Ins.SelectStageTID);
		RecBookContentsTable record2 = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(record.BookID);
		RecBookContentsTable nextContentsRecord = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetNextContentsRecord(record2.TID);
		if (nextContentsRecord != null)
		{
			for (int i = (int)record.Level; i > 0; i--)
			{
				RecBookDetailTable recordFromBookContentsTableID = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecordFromBookContentsTableID(nextContentsRecord.TID, (byte)i);
				if (recordFromBookContentsTableID != null)
				{
					if (KGlobalData.Ins.BookUnlockCondition.IsAvailable(recordFromBookContentsTableID.TID))
					{
						return recordFromBookContentsTableID.TID;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Assumes RoomUserList has at least one entry; only index 0 is updated.
	/// </summary>
	protected void ResetRoomUserInfo()
	{
		KGlobalData.Ins.RoomUserList[0].CharDisplayInfo.Level = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
		KGlobalData.Ins.RoomUserList[0].CharDisplayInfo.Exp = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp;
		KGlobalData.Ins.ClearBuffList();
	}

	protected void OnClickNextGame()
	{
		if (this.NextBookDetailTableID == 0 || this.isResetBookRequesting)
		{
			return;
		}
		// Set before sending so that a second click made before the reply is ignored.
		this.isResetBookRequesting = true;
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ResetBookDataForRoomReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, this.NextBookDetailTableID);
		// StartCoroutine runs up to the first yield at once, so the reply handler is installed
		// during this call.
		base.StartCoroutine(this.ResetBookDataForRoomRet());
	}

	/// <summary>
	/// Replaces any earlier ResetBookDataForRoomRet handler, then polls once per frame. On success
	/// the new TID becomes the selected stage and the room's detail TID, missions are regenerated
	/// only in single or multi mode, and the screen closes into Home. On failure the error is
	/// toasted. Both paths clear the request flag, and with no reply the loop never ends.
	/// </summary>
	private IEnumerator ResetBookDataForRoomRet()
	{
		bool Ret = false;
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.ResetBookDataForRoomRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ErrorCode, int bookTID)
		{
			KErrorCodeMgr.SetErrorLogName("ResetBookDataForRoomRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
				KGlobalData.Ins.SelectStageTID = bookTID;
				KGlobalData.Ins.RoomInfo.bookDetailTID = bookTID;
				this.ResetRoomUserInfo();
				if (KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_SINGLE || KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI)
				{
					SingletonSD<MissionManager, int, MissionData>.Ins.GenerateMissionData(bookTID);
				}
				KGlobalData.Ins.HomeState = HOMESTATE.STATE_SINGLEREADY_GAME;
				this.OnClickClose();
			}
			else
			{
				UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
			this.isResetBookRequesting = false;
			Ret = true;
			return true;
		};
		while (!Ret)
		{
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Outside a party or raid, only the leave request is sent; inside one, the state moves to
	/// stage select and the screen closes with no server call.
	/// </summary>
	protected void OnClickExitGame()
	{
		if (!KGlobalData.Ins.isParty && !KGlobalData.Ins.isRaid)
		{
			TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.LeaveStoryBookReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}
		else
		{
			KGlobalData.Ins.HomeState = HOMESTATE.STATE_STAGE_SELECT;
			this.OnClickClose();
		}
	}

	/// <summary>
	/// Buttons stay locked and IsResultSeqPlaying stays true until every step has finished.
	/// </summary>
	private IEnumerator DoResultSeq()
	{
		this.OnButtonLockAll();
		base.IsResultSeqPlaying = true;
		UILabel ClearTimeLabel = base.GetComponent<UILabel>(this.BasePath + "Anchor_Right/ClearTime");
		TimeSpan FromTime = TimeSpan.Zero;
		TimeSpan ClearTime = TimeSpan.FromMilliseconds(this.StoryBookResult.totalMilliseconds);
		base.SmoothDisplayTimeFormat(ClearTimeLabel, FromTime);
		UILabel RewardGoldLabel = base.GetComponent<UILabel>(this.BasePath + "Anchor_Right/RewardGold");
		base.SmoothDisplayNumberFormat(RewardGoldLabel, 0, true);
		UILabel LevelLabel = base.GetComponent<UILabel>(this.BasePath + "Anchor_Right/CharLevel");
		UISprite ExpSprite = base.GetComponent<UISprite>(this.BasePath + "Anchor_Right/CharExp/bar");
		UILabel ExpLabel = base.GetComponent<UILabel>(this.BasePath + "Anchor_Right/CharExp/per");
		GameObject LevelUpObj = base.SetChildEnable(this.BasePath + "Anchor_Right/CharExp/Lvup", false);
		// Starting exp is the current total minus this run's gain, e.g. 1500 - 300 = 1200. The
		// starting level comes from playerSaveData, not from that exp.
		int FromExp = this.StoryBookResult.CurrentExp - this.StoryBookResult.TotalGainExp;
		int FromLevel = KGlobalData.Ins.playerSaveData.level;
		int ToExp = this.StoryBookResult.CurrentExp;
		int ToLevel = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.AccureExpToLevel(ToExp);
		base.InitDisplayLevelUp(LevelLabel, ExpSprite, ExpLabel, FromLevel, FromExp);
		// Stays -1 when there is no result item or no type matches, so every active slot is marked
		// unselected.
		int ChoicePosition = -1;
		int ItemBonusCount = 0;
		RecItemTable RecItem = null;
		if (this.StoryBookResult.resultItemList.Count > 0)
		{
			// Only the first result item is used. The map ties slot index to roulette type, for
			// example slot 2 to type 7, and its values are distinct, so at most one slot matches.
			Shared.GambleItemOutput GambleItemOutput = this.StoryBookResult.resultItemList[0];
			RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(GambleItemOutput.Value);
			Dictionary<int, int> ItemSlotTypeList = new Dictionary<int, int>();
			ItemSlotTypeList.Add(0, 1);
			ItemSlotTypeList.Add(1, 2);
			ItemSlotTypeList.Add(2, 7);
			ItemSlotTypeList.Add(3, 6);
			for (int i = 0; i < 4; i++)
			{
				this.InvenItemSlotList[i].NoneSlot();
				this.InvenItemSlotList[i].transform.Find("UnSelected").gameObject.SetActive(false);
				this.InvenItemSlotList[i].transform.Find("Item_Select_EFT1").gameObject.SetActive(false);
				if ((int)GambleItemOutput.RouletteType == ItemSlotTypeList[i])
				{
					ItemBonusCount = (int)GambleItemOutput.BonusCount;
					ChoicePosition = i;
				}
			}
		}
		// Each step waits for the previous one: 1 s each for clear time and gold, the level-up, a
		// 1.5 s pause, then 0.3 s per slot.
		yield return base.StartCoroutine(base.SmoothDisplayTime(ClearTimeLabel, TimeSpan.Zero, ClearTime, 1f));
		yield return base.StartCoroutine(base.SmoothDisplayNumber(RewardGoldLabel, 0, this.StoryBookResult.TotalGainGold, 1f, true, string.Empty));
		yield return base.StartCoroutine(base.SmoothDisplayLevelUp(LevelLabel, ExpSprite, ExpLabel, LevelUpObj, FromLevel, ToLevel, FromExp, ToExp, 1f, 1f));
		yield return new WaitForSeconds(1.5f);
		yield return base.StartCoroutine(this.SmoothDisplayAutoChoiceItem(this.InvenItemSlotList, RecItem, ItemBonusCount, ChoicePosition, 0.3f));
		this.OnButtonUnlockAll();
		base.IsResultSeqPlaying = false;
		yield break;
	}

	/// <summary>
	/// Walks the active slots in order, marking each one unselected and waiting CheckTime; inactive
	/// slots are skipped without waiting. At ChoicePosition it shows the item and the select
	/// effect, marks every later slot unselected at once, and stops. With position 2 the sequence
	/// is slot 0, 0.3 s, slot 1, 0.3 s, then slot 2 shows the item.
	/// </summary>
	private IEnumerator SmoothDisplayAutoChoiceItem(List<UIInvenItemSlot> InvenItemSlotList, RecItemTable RecItem, int ItemBonusCount, int ChoicePosition, float CheckTime)
	{
		int i = 0;
		while (i < InvenItemSlotList.Count)
		{
			if (InvenItemSlotList[i].gameObject.activeSelf)
			{
				InvenItemSlotList[i].transform.Find("Disable").gameObject.SetActive(false);
				InvenItemSlotList[i].transform.Find("ItemImg").gameObject.SetActive(false);
				if (i == ChoicePosition)
				{
					InvenItemSlotList[i].SetItemData(RecItem, ItemBonusCount);
					InvenItemSlotList[i].transform.Find("Item_Select_EFT1").gameObject.SetActive(true);
					for (int j = i + 1; j < InvenItemSlotList.Count; j++)
					{
						InvenItemSlotList[j].transform.Find("Disable").gameObject.SetActive(false);
						InvenItemSlotList[j].transform.Find("ItemImg").gameObject.SetActive(false);
						InvenItemSlotList[j].transform.Find("UnSelected").gameObject.SetActive(true);
					}
					yield break;
				}
				InvenItemSlotList[i].transform.Find("UnSelected").gameObject.SetActive(true);
				yield return new WaitForSeconds(CheckTime);
			}
			int num = i + 1;
			i = num;
		}
		yield return null;
	}

	private bool RestartButtonEnableCondition()
	{
		return KGlobalData.Ins.isSingle && this.IsSufficientActivityPoint(KGlobalData.Ins.SelectStageTID);
	}

	/// <summary>
	/// Reads NextBookDetailTableID twice, so FindNextStage runs twice.
	/// </summary>
	private bool NextButtonEnableCondition()
	{
		return KGlobalData.Ins.isSingle && this.NextBookDetailTableID != 0 && this.IsSufficientActivityPoint(this.NextBookDetailTableID);
	}

	/// <summary>
	/// Returns false for 0 without a lookup; otherwise ActivePoint 5 against NeedActivity 6 gives
	/// false, and 6 against 6 gives true.
	/// </summary>
	public bool IsSufficientActivityPoint(int BookDetailTableID)
	{
		if (BookDetailTableID != 0)
		{
			RecBookDetailTable record = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(BookDetailTableID);
			return KGlobalData.Ins.MyUserData.MyWallet.ActivePoint >= (int)record.NeedActivity;
		}
		return false;
	}

	public static KRewardGameOther CreateRewardGameOther(Shared.StoryBookResult StoryBookResult)
	{
		RecBookDetailTable record = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(KGlobalData.Ins.SelectStageTID);
		RecBookContentsTable record2 = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(record.BookID);
		KRewardGameOther krewardGameOther = KRewardCommon.CreateRewardCommon<KRewardGameOther>();
		krewardGameOther.StoryBookResult = StoryBookResult;
		krewardGameOther.ResetRecPageRewardInfoList();
		krewardGameOther.DisplayUI();
		// StartCoroutine(string) finds the method by name, so DoResultSeq must keep that name.
		krewardGameOther.StartCoroutine("DoResultSeq");
		return krewardGameOther;
	}
}
