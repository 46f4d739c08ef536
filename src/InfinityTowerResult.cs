/// <summary>
/// Plain data for one tower run; the result screen reads ClearTime as seconds.
/// </summary>
public class InfinityTowerResult
{
	public int Stage;

	public int Gold;

	public int Exp;

	public int Score;

	public double ClearTime;
}
