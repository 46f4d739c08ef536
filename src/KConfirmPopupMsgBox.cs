/*
 * Confirmation popup with a title, a description and an icon part showing a cost. The setters
 * fill the widgets right after creation and SetDisplayFlag hides the parts the caller does not
 * want; OK or cancel reports true or false before the popup destroys itself.
 */
public class KConfirmPopupMsgBox : KMessageBox
{
	private UILabel titleLabel;
	private UILabel descLabel;
	private UILabel countLabel;
	private UISprite iconSprite;

	protected override void OnCreate()
	{
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		titleLabel = GetComponent<UILabel>("Camera/View/Anchor_Center/Title");
		descLabel = GetComponent<UILabel>("Camera/View/Anchor_Center/Desc");
		countLabel = GetComponent<UILabel>("Camera/View/Anchor_Center/IconPart/Count");
		iconSprite = GetComponent<UISprite>("Camera/View/Anchor_Center/IconPart/Icon");
		SetChildButtonMessage("Camera/View/Anchor_Center/OK_Btn", "OnClickOK", string.Empty);
		SetChildButtonMessage("Camera/View/Anchor_Center/Cancel_Btn", "OnClickCancel", string.Empty);
	}

	protected override void OnInitialize()
	{
		// Title and message come again through DoShowEx; an empty one keeps what was set.
		if (!string.IsNullOrEmpty(title))
		{
			SetTitle(title);
		}
		if (!string.IsNullOrEmpty(message))
		{
			SetDescLabel(message);
		}
	}

	public void SetTitle(string text)
	{
		if (titleLabel != null)
		{
			titleLabel.text = text;
		}
	}

	public void SetDescLabel(string text)
	{
		if (descLabel != null)
		{
			descLabel.text = text;
		}
	}

	public void SetCountLabel(string text)
	{
		if (countLabel != null)
		{
			countLabel.text = text;
		}
	}

	public void SetSpriteName(string spriteName)
	{
		if (iconSprite != null)
		{
			iconSprite.spriteName = spriteName;
		}
	}

	/// <summary>
	/// A null flag leaves every part shown.
	/// </summary>
	public void SetDisplayFlag(MsgBoxDisplayFlag displayFlag)
	{
		if (displayFlag == null)
		{
			return;
		}

		SetChildEnable("Camera/View/Anchor_Center/Title", displayFlag.isTitle);
		SetChildEnable("Camera/View/Anchor_Center/Desc", displayFlag.isDesc);
		SetChildEnable("Camera/View/Anchor_Center/IconPart", displayFlag.isIconPart);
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
