/// <summary>
/// What a reward roulette spin is paid with.
/// </summary>
public enum ERewardPoint
{
	Roulette = 0,
	Gold,
	Ruby,
}
