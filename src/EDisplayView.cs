/// <summary>
/// Views a chat line is shown in. Held in a KBitFlag (the display tables' View column), so each
/// value is one bit.
/// </summary>
public enum EDisplayView
{
	Mini = 1,
	MiniNotify = 2,
	Popup_Normal = 4,
	Popup_Whisper = 8,
	Popup_Guild = 16,
	Popup_Party = 32,
}
