/*
 * Base dialog for the reward screens. SetRewardMode shows one of three view roots under "View/"
 * and records RootObj, BasePath and Roulette, which every later child path and spin depends on, so
 * it must run before any of them are used. DoSpin locks the buttons, sends a request to the server
 * and waits for the SelectPageRewardRet callback. It then spins the roulette to the returned slot,
 * plays a prize effect and unlocks the buttons. The remaining helpers animate numbers, times and
 * exp bars frame by frame, and CreateRewardCommon instantiates the shared prefab with a subclass
 * component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameS2C;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;

public class KRewardCommon : LANLETEC.UIDialog
{
	public ERewardMode RewardMode
	{
		get;
		private set;
	}

	public GameObject RootObj
	{
		get;
		private set;
	}

	public string BasePath
	{
		get;
		private set;
	}

	public UIRoulette Roulette
	{
		get;
		private set;
	}

	/// <summary>
	/// Subclasses set this while their result sequence runs.
	/// </summary>
	public bool IsResultSeqPlaying
	{
		get;
		protected set;
	}

	/// <summary>
	/// OnRemainCreate runs last, so subclass setup happens after the base dialog setup.
	/// </summary>
	protected override void OnCreate()
	{
		base.OnCreate();
		UIUtils.AttachBackBoxCollider(base.gameObject);
		this.OnRemainCreate();
	}

	protected virtual void OnRemainCreate()
	{
	}

	/// <summary>
	/// Enables only the child matching Mode and disables the other two; RootObj is set only in the
	/// three listed cases, so Mode must be one of them before RootObj.name is read.
	/// </summary>
	protected void SetRewardMode(ERewardMode Mode)
	{
		this.RewardMode = Mode;
		switch (this.RewardMode)
		{
		case ERewardMode.Home:
			this.RootObj = base.SetChildEnable("View/Home", true);
			base.SetChildEnable("View/GameInfinityTower", false);
			base.SetChildEnable("View/GameOther", false);
			break;
		case ERewardMode.GameInfinityTower:
			base.SetChildEnable("View/Home", false);
			this.RootObj = base.SetChildEnable("View/GameInfinityTower", true);
			base.SetChildEnable("View/GameOther", false);
			break;
		case ERewardMode.GameOther:
			base.SetChildEnable("View/Home", false);
			base.SetChildEnable("View/GameInfinityTower", false);
			this.RootObj = base.SetChildEnable("View/GameOther", true);
			break;
		}
		// Later child paths are relative to this prefix; a root named GameOther gives
		// "View/GameOther/".
		this.BasePath = string.Format("View/{0}/", this.RootObj.name);
		// The first UIRoulette under the active root; DoSpin spins it, so the root must contain
		// one.
		this.Roulette = this.RootObj.GetComponentInChildren<UIRoulette>();
	}

	protected void InitRewardTableDefault()
	{
	}

	/// <summary>
	/// Resetting here only re-enables the buttons through the subclass override.
	/// </summary>
	public virtual void ResetRecPageRewardInfoList()
	{
		this.OnButtonUnlockAll();
	}

	protected virtual void OnClickClose()
	{
	}

	protected virtual void OnButtonLockAll()
	{
	}

	protected virtual void OnButtonUnlockAll()
	{
	}

	public virtual void DisplayUI()
	{
	}

	/// <summary>
	/// The button follows Lock only for the Roulette point when the wallet holds at least 10
	/// points; otherwise it is disabled. With 9 points it is disabled whatever Lock is, and Gold or
	/// Ruby points are always disabled.
	/// </summary>
	protected void TryButtonEnable(ERewardPoint RewardPoint, string Path, bool Lock)
	{
		bool flag = false;
		if (RewardPoint == ERewardPoint.Roulette && KGlobalData.Ins.MyUserData.MyWallet.RewardPoint >= 10)
		{
			flag = true;
		}
		if (flag)
		{
			base.SetChildImageButtonEnable(this.BasePath + Path, Lock);
		}
		else
		{
			base.SetChildImageButtonEnable(this.BasePath + Path, false);
		}
	}

	public void ClickPrevPage()
	{
	}

	public void ClickNextPage()
	{
	}

	public void ClickPrevRoulettePoint()
	{
	}

	public void ClickNextRoulettePoint()
	{
	}

	public void ClickPrevGoldPoint()
	{
	}

	public void ClickNextGoldPoint()
	{
	}

	public void ClickPrevRubyPoint()
	{
	}

	public void ClickNextRubyPoint()
	{
	}

	protected void OnClickSpinRoulettePoint()
	{
		// Started by method name with one argument, so DoSpin is looked up by the string "DoSpin".
		base.StartCoroutine("DoSpin", ERewardPoint.Roulette);
	}

	protected void OnClickSpinGoldPoint()
	{
	}

	protected void OnClickSpinRubyPoint()
	{
	}

	/// <summary>
	/// Runs one spin: request, wait for the reply, then either report no prize or animate the
	/// roulette and the prize popup. The buttons stay locked for the whole wait.
	/// </summary>
	private IEnumerator DoSpin(ERewardPoint RewardPoint)
	{
		this.OnButtonLockAll();
		// These locals are captured by the reply callback and polled by the coroutine below.
		RecItemTable RecItem = null;
		int ItemCount = 0;
		int Order = 0;
		bool Ret = false;
		// Home and GameOther ask for a page reward and turn on the button effect; tower mode asks
		// for the tower reward instead.
		if (this.RewardMode == ERewardMode.GameOther || this.RewardMode == ERewardMode.Home)
		{
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.SelectPageRewardReq((HostID)1, RmiContext.ReliableSend);
			base.SetChildEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Try/PVPLeagueSlot_EFT1", true);
		}
		else if (this.RewardMode == ERewardMode.GameInfinityTower)
		{
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetTowerRewardReq((HostID)1, RmiContext.ReliableSend);
		}
		// The handler is reassigned on every spin. It sets Ret on success and on failure alike, so
		// the wait loop always ends once a reply arrives. Only the first list entry is used; an
		// empty list leaves RecItem null and Order 0.
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.SelectPageRewardRet = delegate(HostID Remote, RmiContext RmiContext, int ErrorCode, List<GambleItemOutput> GambleItemOutputList)
		{
			KErrorCodeMgr.SetErrorLogName("SelectPageRewardRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
				if (GambleItemOutputList.Count > 0)
				{
					GambleItemOutput gambleItemOutput = GambleItemOutputList[0];
					RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(gambleItemOutput.Value);
					Order = gambleItemOutput.RouletteType;
					ItemCount = gambleItemOutput.BonusCount;
				}
			}
			else
			{
				string text = KErrorCodeMgr.ParseMsg();
				LANLETEC.UIToast.Show(text);
			}
			Ret = true;
			return true;
		};
		// Polls once per frame with no time limit, so the buttons stay locked until a reply sets
		// Ret.
		while (!Ret)
		{
			yield return null;
		}
		// A missing item record or slot 0 counts as no prize: the effect is hidden, a toast is
		// shown and the buttons are unlocked.
		if (RecItem == null || Order == 0)
		{
			if (this.RewardMode == ERewardMode.GameOther || this.RewardMode == ERewardMode.Home)
			{
				base.SetChildEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Try/PVPLeagueSlot_EFT1", false);
			}
			LANLETEC.UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_KRewardCommon_NotPrizeRewardItem"));
			this.OnButtonUnlockAll();
		}
		else
		{
			this.DisplayUI();
			// The slot must be set before Spin, and the coroutine waits until the roulette stops
			// playing.
			this.Roulette.PrizePosition = Order;
			this.Roulette.Spin();
			while (this.Roulette.IsPlaying)
			{
				yield return null;
			}
			if (this.RewardMode == ERewardMode.GameOther || this.RewardMode == ERewardMode.Home)
			{
				base.SetChildEnable(this.BasePath + "Anchor_Left/Roulette_Func/Btn_Try/PVPLeagueSlot_EFT1", false);
			}
			this.DisplayUI();
			// Loads the purchase effect from the bundle and places it at y -15. Its box type
			// follows the point kind, and the instance is destroyed only when the prize popup's
			// callback fires.
			GameObject EffectObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyItem_Effect", false, ".txt") as GameObject;
			ShopBuyEffectAnim Anim = (UnityEngine.Object.Instantiate(EffectObj, new Vector3(0f, -15f, 0f), Quaternion.identity) as GameObject).AddComponent<ShopBuyEffectAnim>();
			if (RewardPoint == ERewardPoint.Roulette)
			{
				Anim.SetItemBoxType(LANLETEC.SHOP_BUYTYPE.FRIEND);
			}
			else if (RewardPoint == ERewardPoint.Gold)
			{
				Anim.SetItemBoxType(LANLETEC.SHOP_BUYTYPE.GOLD);
			}
			else if (RewardPoint == ERewardPoint.Ruby)
			{
				Anim.SetItemBoxType(LANLETEC.SHOP_BUYTYPE.RUBY);
			}
			Anim.StartEffectAnim(delegate
			{
				KMessageBoxUI.ins.ShowItemBuyResult(Singleton<KLangManager>.Ins.GetData("Client_UI_RewardCommon_Popup_PrizeMsg"), RecItem, ItemCount, delegate(bool ok)
				{
					UnityEngine.Object.DestroyObject(Anim.gameObject);
				});
			});
			// Unlocking happens right after the effect starts, not after the popup closes.
			this.OnButtonUnlockAll();
			this.DisplayUI();
			yield return null;
		}
	}

	protected void DisplayPlayer()
	{
		// The face icon comes from the PcBaseTable record for the character's class.
		RecPcBaseTable record = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);
		base.SetChildSpriteName(this.BasePath + "Anchor_Right/Char", record.FaceIcon);
	}

	protected void DisplayPet()
	{
		// A pet slot with no selected pet is hidden. Otherwise its sprite is "<PetIcon>_default"
		// and its level is written below it.
		DbPetData selectPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
		if (selectPetData != null)
		{
			RecPetTable record = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(selectPetData.PetTID);
			base.SetChildSpriteName(this.BasePath + "Anchor_Right/PetMain", string.Format("{0}_default", record.PetIcon));
			base.SetChildLabel(this.BasePath + "Anchor_Right/PetMain/Level", selectPetData.Level.ToString());
		}
		else
		{
			base.SetChildEnable(this.BasePath + "Anchor_Right/PetMain", false);
		}
		DbPetData selectPetData2 = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
		if (selectPetData2 != null)
		{
			RecPetTable record2 = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(selectPetData2.PetTID);
			base.SetChildSpriteName(this.BasePath + "Anchor_Right/PetSub", string.Format("{0}_default", record2.PetIcon));
			base.SetChildLabel(this.BasePath + "Anchor_Right/PetSub/Level", selectPetData2.Level.ToString());
		}
		else
		{
			base.SetChildEnable(this.BasePath + "Anchor_Right/PetSub", false);
		}
	}

	/// <summary>
	/// Interpolates in milliseconds and writes the start value, then one value per frame, then the
	/// exact end value. A DurationTime of 0 skips the loop and jumps straight to ToTime.
	/// </summary>
	protected IEnumerator SmoothDisplayTime(global::UILabel Label, TimeSpan FromTime, TimeSpan ToTime, float DurationTime)
	{
		double From = FromTime.TotalMilliseconds;
		double To = ToTime.TotalMilliseconds;
		float DeltaTime = 0f;
		this.SmoothDisplayTimeFormat(Label, FromTime);
		while (DeltaTime < DurationTime)
		{
			DeltaTime += Time.deltaTime;
			double Current = UIUtils.DoubleLerp(From, To, DeltaTime / DurationTime);
			TimeSpan CurrentTime = TimeSpan.FromMilliseconds(Current);
			this.SmoothDisplayTimeFormat(Label, CurrentTime);
			yield return null;
		}
		this.SmoothDisplayTimeFormat(Label, ToTime);
		yield break;
	}

	protected IEnumerator SmoothDisplayNumber(global::UILabel Label, int FromNumber, int ToNumber, float DurationTime, bool Comma, string AddText)
	{
		float DeltaTime = 0f;
		this.SmoothDisplayNumberFormat(Label, FromNumber, Comma, AddText);
		while (DeltaTime < DurationTime)
		{
			DeltaTime += Time.deltaTime;
			// Mathf.Lerp clamps t to 1, and the int cast truncates; going from 0 to 5 at half time
			// gives 2.5, shown as 2. The write after the loop guarantees ToNumber is shown
			// exactly.
			int CurrentNumber = (int)Mathf.Lerp((float)FromNumber, (float)ToNumber, DeltaTime / DurationTime);
			this.SmoothDisplayNumberFormat(Label, CurrentNumber, Comma, AddText);
			yield return null;
		}
		this.SmoothDisplayNumberFormat(Label, ToNumber, Comma, AddText);
		yield break;
	}

	/// <summary>
	/// Turns a total exp into exp within the current level by subtracting the previous level's
	/// AccrueExp. For example, at level 3 with 350 total and an AccrueExp of 300 for level 2, it
	/// shows 50 against level 3's Exp.
	/// </summary>
	protected void InitDisplayLevelUp(global::UILabel LevelLabel, global::UISprite ExpSprite, global::UILabel ExpLabel, int FromLevel, int FromExp)
	{
		int @class = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
		RecPcExpTable record = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(FromLevel);
		int exp = (int)record.Exp;
		if (FromLevel > 1)
		{
			RecPcExpTable record2 = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(FromLevel - 1);
			FromExp -= (int)record2.AccrueExp;
		}
		this.SmoothDisplayLevelUpFormat(LevelLabel, ExpSprite, ExpLabel, FromLevel, FromExp, exp);
	}

	/// <summary>
	/// Fills the bar one level at a time from FromLevel to ToLevel, using each level's own Exp as
	/// the maximum. The first level starts at FromExp and the rest start at 0. The last level ends
	/// at ToExp and the others end full. Between levels LevelUpObj is shown for LevelUpTime. Going
	/// from 3 to 4, level 3 fills from FromExp to full, the level-up object appears, then level 4
	/// fills from 0 to ToExp.
	/// </summary>
	protected IEnumerator SmoothDisplayLevelUp(global::UILabel LevelLabel, global::UISprite ExpSprite, global::UILabel ExpLabel, GameObject LevelUpObj, int FromLevel, int ToLevel, int FromExp, int ToExp, float ChargeTime, float LevelUpTime)
	{
		int Class = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class;
		int MaxExp;
		RecPcExpTable RecPcExp = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(FromLevel);
		MaxExp = (int)RecPcExp.Exp;
		if (FromLevel > 1)
		{
			RecPcExpTable TempRecPcExp = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(FromLevel - 1);
			FromExp -= (int)TempRecPcExp.AccrueExp;
		}
		// Both ends are converted from totals into within-level exp, in the same way as
		// InitDisplayLevelUp.
		if (ToLevel > 1)
		{
			RecPcExpTable TempRecPcExp2 = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(ToLevel - 1);
			ToExp -= (int)TempRecPcExp2.AccrueExp;
		}
		this.SmoothDisplayLevelUpFormat(LevelLabel, ExpSprite, ExpLabel, FromLevel, FromExp, MaxExp);
		int StartExp = 0;
		int EndExp = 0;
		int Level = FromLevel;
		// If ToLevel is below FromLevel the loop is skipped, and the final write uses FromLevel's
		// MaxExp.
		while (Level <= ToLevel)
		{
			RecPcExp = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(Level);
			MaxExp = (int)RecPcExp.Exp;
			if (Level == FromLevel)
			{
				StartExp = FromExp;
			}
			else
			{
				StartExp = 0;
			}
			if (Level == ToLevel)
			{
				EndExp = ToExp;
			}
			else
			{
				EndExp = MaxExp;
			}
			float DeltaTime = 0f;
			while (DeltaTime < ChargeTime)
			{
				DeltaTime += Time.deltaTime;
				int CurrentExp = (int)Mathf.Lerp((float)StartExp, (float)EndExp, DeltaTime / ChargeTime);
				this.SmoothDisplayLevelUpFormat(LevelLabel, ExpSprite, ExpLabel, Level, CurrentExp, MaxExp);
				yield return null;
			}
			if (Level < ToLevel)
			{
				LevelUpObj.SetActive(true);
				DeltaTime = 0f;
				while (DeltaTime < LevelUpTime)
				{
					DeltaTime += Time.deltaTime;
					yield return null;
				}
				LevelUpObj.SetActive(false);
			}
			Level++;
		}
		// MaxExp still holds the value from the last level processed in the loop.
		this.SmoothDisplayLevelUpFormat(LevelLabel, ExpSprite, ExpLabel, ToLevel, ToExp, MaxExp);
		yield break;
	}

	protected void SmoothDisplayTimeFormat(global::UILabel Label, TimeSpan CurrentTime)
	{
		// Only the Minutes and Seconds components are shown, so hours are dropped: 3725 seconds
		// gives "02:05".
		Label.text = string.Format("{0:D2}:{1:D2}", CurrentTime.Minutes, CurrentTime.Seconds);
	}

	protected void SmoothDisplayNumberFormat(global::UILabel Label, int CurrentNumber, bool Comma)
	{
		this.SmoothDisplayNumberFormat(Label, CurrentNumber, Comma, string.Empty);
	}

	protected void SmoothDisplayNumberFormat(global::UILabel Label, int CurrentNumber, bool Comma, string AddText)
	{
		if (Comma)
		{
			// "n0" adds group separators with no decimals, following the current culture.
			Label.text = string.Format("{0:n0}{1}", CurrentNumber, AddText);
		}
		else
		{
			Label.text = string.Format("{0}{1}", CurrentNumber, AddText);
		}
	}

	protected void SmoothDisplayLevelUpFormat(global::UILabel LevelLabel, global::UISprite ExpSprite, global::UILabel ExpLabel, int Level, int CurrentExp, int MaxExp)
	{
		// The localized text is used as a format string that receives Level.
		LevelLabel.text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Level"), Level);
		// The fill is clamped to 0–1 but the percent text is not; 50 of 200 gives a fill of 0.25
		// and "25.00%".
		float num = (float)CurrentExp / (float)MaxExp;
		ExpSprite.fillAmount = Mathf.Clamp(num, 0f, 1f);
		ExpLabel.text = string.Format("{0:F2}%", num * 100f);
	}

	/// <summary>
	/// Every reward screen shares the StageReward prefab; only the component added to it differs.
	/// </summary>
	protected static T CreateRewardCommon<T>() where T : KRewardCommon
	{
		GameObject original = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/SelectStage/StageReward", false, ".txt") as GameObject;
		T t = UnityEngine.Object.Instantiate(original).AddComponent<T>();
		// Setting the name drops the "(Clone)" suffix that Instantiate adds.
		t.name = original.name;
		return t;
	}
}
