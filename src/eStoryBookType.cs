/// <summary>
/// Room type sent with ChangeStateStoryBookReq: 1 story, 2 raid.
/// </summary>
public enum eStoryBookType
{
	STORYBOOK = 1,
	RAID = 2,
}
