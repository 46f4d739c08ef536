/*
 * Asks how many of a stack to use. InitData sets the largest count, the minus and plus buttons
 * step the count between 1 and that, and OK reports the count through onCountBoxEvent before the
 * popup destroys itself; cancel only closes it.
 */
public class KItemCountPopup : KMessageBox
{
	public KMessageBoxUI.OnCountBoxEvent onCountBoxEvent;

	private int maxCount = 1;
	private int count = 1;

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		SetChildButtonMessage("Camera/View/Anchor_Center/Minus_Btn", "OnClickMinus", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/Plus_Btn", "OnClickPlus", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/Max_Btn", "OnClickMax", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickCountOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "OnClickCancel", string.Empty);
	}

	protected override void OnInitialize()
	{
		DisplayCount();
	}

	public void InitData(int maxValue)
	{
		maxCount = maxValue;
		count = 1;
	}

	private void DisplayCount()
	{
		SetChildLabel("Camera/View/Anchor_Center/Count", string.Format("{0}/{1}", count, maxCount));
	}

	protected void OnClickMinus()
	{
		if (count > 1)
		{
			--count;
		}
		DisplayCount();
	}

	protected void OnClickPlus()
	{
		if (count < maxCount)
		{
			++count;
		}
		DisplayCount();
	}

	protected void OnClickMax()
	{
		count = maxCount;
		DisplayCount();
	}

	protected void OnClickCountOK()
	{
		if (onCountBoxEvent != null)
		{
			onCountBoxEvent(count);
			onCountBoxEvent = null;
		}
		DestroySelf();
	}

	protected void OnClickCancel()
	{
		DestroySelf();
	}
}
