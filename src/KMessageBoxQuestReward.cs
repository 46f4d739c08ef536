/// <summary>
/// Quest reward popup with a gold line. SetInfo replaces the title, message, gold text and gold
/// count only with non-empty arguments, keeping earlier values otherwise, then writes all four to
/// their labels. As a KMessageBox it also gets the base layer, OK binding and depth handling.
/// </summary>
public class KMessageBoxQuestReward : KMessageBox
{
	private UILabel label_Title;

	public string goldText = string.Empty;

	public string goldCount = string.Empty;

	private string path_Title = "Title";

	private string path_Message = "Label";

	private string path_GoldText = "Gold/GoldText";

	private string path_GoldCount = "Gold/GoldCount";

	protected override void OnCreate()
	{
		base.OnCreate();
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		if (base.transform.Find(path_Title) != null)
		{
			label_Title = base.transform.Find(path_Title).GetComponent<UILabel>();
		}
	}

	public void SetInfo(string sTitle, string sText, string sGoldText, string sGoldCount)
	{
		if (sTitle != string.Empty)
		{
			title = sTitle;
		}
		if (sText != string.Empty)
		{
			message = sText;
		}
		if (sGoldText != string.Empty)
		{
			goldText = sGoldText;
		}
		if (sGoldCount != string.Empty)
		{
			goldCount = sGoldCount;
		}
		SetChildLabel(path_Title, title);
		SetChildLabel(path_Message, message);
		SetChildLabel(path_GoldText, goldText);
		SetChildLabel(path_GoldCount, goldCount);
	}
}
