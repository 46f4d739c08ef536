/// <summary>
/// Base popup the others derive from. OnCreate puts it on the PopupUI layer, blocks touches behind
/// it and binds OK_Btn. OnInitialize fills Label and Title, then adds depth times ten to every
/// widget, so depth 2 adds 20. OK reports true once, clears the callback and destroys the popup.
/// </summary>
public class KMessageBox : LANLETEC.UIBaseItemEx
{
	public int depth;

	public string message;

	public string title;

	public KMessageBoxUI.OnMessageBoxEvent onMessageBoxEvent;

	protected override void OnCreate()
	{
		base.OnCreate();
		KUtil.SetLayer(base.gameObject, "PopupUI");
		UIUtils.AttachBackBoxCollider(base.gameObject, true);
		SetChildButtonMessage("OK_Btn", "OnClickOK", string.Empty);
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();
		SetChildLabel("Label", message);
		SetChildLabel("Title", title);
		depth *= 10;
		UIWidget[] componentsInChildren = GetComponentsInChildren<UIWidget>();
		if (componentsInChildren != null && componentsInChildren.Length != 0)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].depth += depth;
			}
		}
	}

	protected override void OnFinalize()
	{
		base.OnFinalize();
	}

	protected void OnClickOK()
	{
		if (onMessageBoxEvent != null)
		{
			onMessageBoxEvent(true);
			onMessageBoxEvent = null;
		}
		DestroySelf();
	}
}
