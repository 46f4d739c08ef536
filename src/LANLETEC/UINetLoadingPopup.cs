namespace LANLETEC
{
	//--------------------------------------------------------------------
	public class UINetLoadingPopup : UIBaseRoot
	{
	}
}
