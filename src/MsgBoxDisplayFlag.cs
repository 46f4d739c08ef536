/// <summary>
/// Holds three show-or-hide switches for a popup's title, description and icon part.
/// </summary>
public class MsgBoxDisplayFlag
{
	public bool isTitle = true;

	public bool isDesc = true;

	public bool isIconPart = true;

	public MsgBoxDisplayFlag(bool bTitle, bool bDesc, bool bIconPart)
	{
		isTitle = bTitle;
		isDesc = bDesc;
		isIconPart = bIconPart;
	}
}
