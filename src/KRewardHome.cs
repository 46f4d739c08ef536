/*
 * Runs a reward screen opened over the home UI. Creation hides the chat layer and top bar and
 * binds the page buttons plus three down/up/try sets for roulette points, gold and ruby. DisplayUI
 * prints the wallet balances. Closing by the Exit button or the back key shows the chat layer and
 * top bar again and destroys the screen's GameObject. Lock and unlock toggle every bound button,
 * and the try buttons go through TryButtonEnable with their point kind.
 */
using System;
using LANLETEC;
using UnityEngine;


public class KRewardHome : KRewardCommon
{
	/// <summary>
	/// The chat layer and top bar hidden here come back only in OnClickClose, so the two must stay
	/// paired.
	/// </summary>
	protected override void OnRemainCreate()
	{
		base.SetRewardMode(ERewardMode.Home);
		base.InitRewardTableDefault();
		UIChatHomeLayer.Hide();
		CUIHomeManager.Ins.TopUI.gameObject.SetActive(false);
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_PagePrev", "ClickPrevPage");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_PageNext", "ClickNextPage");
		// Exit goes to the same OnClickClose that the back key calls.
		this.SetChildButtonMessage(this.BasePath + "Anchor_Left/Btn_Exit", "OnClickClose");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_PointDown", "ClickPrevRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_PointUp", "ClickNextRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_PointTry", "OnClickSpinRoulettePoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_GoldDown", "ClickPrevGoldPoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_GoldUp", "ClickNextGoldPoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_GoldTry", "OnClickSpinGoldPoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_RubyDown", "ClickPrevRubyPoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_RubyUp", "ClickNextRubyPoint");
		this.SetChildButtonMessage(this.BasePath + "Anchor_Right/Btn_RubyTry", "OnClickSpinRubyPoint");
	}

	protected override void OnClickClose()
	{
		base.OnClickClose();
		UIChatHomeLayer.Show();
		CUIHomeManager.Ins.TopUI.gameObject.SetActive(true);
		// The whole GameObject is destroyed, so showing the screen again needs a new
		// CreateRewardHome call.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public override void OnBackKey()
	{
		this.OnClickClose();
	}

	public override void DisplayUI()
	{
		base.DisplayUI();
		// Reward points are shown against a fixed 99, e.g. 12/99; gold and ruby are shown alone.
		this.SetChildLabel(this.BasePath + "Anchor_Right/MyPoint", string.Format("{0:N0}/{1:N0}", KGlobalData.Ins.MyUserData.MyWallet.RewardPoint, 99));
		this.SetChildLabel(this.BasePath + "Anchor_Right/MyGold", string.Format("{0:N0}", KGlobalData.Ins.MyUserData.MyWallet.Gold));
		this.SetChildLabel(this.BasePath + "Anchor_Right/MyRuby", string.Format("{0:N0}", KGlobalData.Ins.MyUserData.MyWallet.Ruby));
	}

	/// <summary>
	/// The lock does not cover the back key, which still calls OnClickClose.
	/// </summary>
	protected override void OnButtonLockAll()
	{
		base.OnButtonLockAll();
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Btn_Exit", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PagePrev", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PageNext", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PointDown", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PointUp", false);
		base.TryButtonEnable(ERewardPoint.Roulette, "Anchor_Right/Btn_PointTry", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_GoldDown", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_GoldUp", false);
		base.TryButtonEnable(ERewardPoint.Gold, "Anchor_Right/Btn_GoldTry", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_RubyDown", false);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_RubyUp", false);
		base.TryButtonEnable(ERewardPoint.Ruby, "Anchor_Right/Btn_RubyTry", false);
	}

	protected override void OnButtonUnlockAll()
	{
		base.OnButtonUnlockAll();
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Left/Btn_Exit", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PagePrev", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PageNext", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PointDown", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_PointUp", true);
		base.TryButtonEnable(ERewardPoint.Roulette, "Anchor_Right/Btn_PointTry", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_GoldDown", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_GoldUp", true);
		base.TryButtonEnable(ERewardPoint.Gold, "Anchor_Right/Btn_GoldTry", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_RubyDown", true);
		this.SetChildImageButtonEnable(this.BasePath + "Anchor_Right/Btn_RubyUp", true);
		base.TryButtonEnable(ERewardPoint.Ruby, "Anchor_Right/Btn_RubyTry", true);
	}

	/// <summary>
	/// Builds the screen, resets its page reward list and draws the balances; unlike the stage
	/// result screen, no animated sequence is started.
	/// </summary>
	public static KRewardHome CreateRewardHome()
	{
		int agentBookContentsTableID = KGlobalData.Ins.BookUnlockCondition.FarthestBookContentsTableID();
		RecBookContentsTable record = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(agentBookContentsTableID);
		KRewardHome krewardHome = KRewardCommon.CreateRewardCommon<KRewardHome>();
		krewardHome.ResetRecPageRewardInfoList();
		krewardHome.DisplayUI();
		return krewardHome;
	}
}
