/// <summary>
/// Command of a chat message that the client makes itself.
/// </summary>
public enum eChatCmd
{
	DirectMsg = 0,
}
