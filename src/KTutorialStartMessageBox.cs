/*
 * Question box shown before a tutorial. SetBoxType shows the page of the prefab named after the
 * kind of question; OK and cancel report true or false through onMessageBoxEvent and destroy the
 * box.
 */
public class KTutorialStartMessageBox : KMessageBox
{
	public enum MessageBoxType
	{
	}

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "OnClickOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "OnClickCancel", string.Empty);
	}

	public void SetBoxType(MessageBoxType boxType)
	{
		SetChildEnable(string.Format("Camera/View/Anchor_Center/{0}", boxType), true);
	}

	protected void OnClickCancel()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(false);
			onMessageBoxEvent = null;
		}
		DestroySelf();
	}
}
