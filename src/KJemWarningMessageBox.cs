/// <summary>
/// Warning popup for gem actions with three choices. OK, cancel and rest report 1, 0 and 2 through
/// onJemMessageBoxevent instead of the base true/false callback. Each button destroys the popup
/// even when no listener is set. Buttons are bound in OnInitialize rather than OnCreate.
/// </summary>
public class KJemWarningMessageBox : KMessageBox
{
	public KMessageBoxUI.OnOKCancleBoxEvent onJemMessageBoxevent;

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
	}

	protected override void OnInitialize()
	{
		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "OnClickCancel", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/rest_btn", "OnClickRest", string.Empty);
	}

	protected void OnClickOK()
	{
		if (onJemMessageBoxevent != null)
		{
			onJemMessageBoxevent(1);
		}
		DestroySelf();
	}

	protected void OnClickCancel()
	{
		if (onJemMessageBoxevent != null)
		{
			onJemMessageBoxevent(0);
		}
		DestroySelf();
	}

	protected void OnClickRest()
	{
		if (onJemMessageBoxevent != null)
		{
			onJemMessageBoxevent(2);
		}
		DestroySelf();
	}
}
