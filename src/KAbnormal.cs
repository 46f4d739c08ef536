/// <summary>
/// One live abnormal entry: its parameter and the optional head-up and foot effect objects.
/// </summary>
public class KAbnormal
{
	public KAParamAbnormal anParam;
	public KAnCompHeadUp anCompHeadUp;
	public KAnCompFootFx anCompFootFx;
}
