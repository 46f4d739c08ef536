/// <summary>
/// Where the reward screen is shown.
/// </summary>
public enum ERewardMode
{
	Home = 0,
	GameInfinityTower,
	GameOther,
}
