/// <summary>
/// Holds two boolean client settings, both false until assigned.
/// </summary>
public class KClientConfig
{
	public bool openCouponSystem;

	public bool VisiblePushEnableOption;
}
