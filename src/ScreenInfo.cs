/// <summary>
/// Screen values worked out once at start.
/// </summary>
public static class ScreenInfo
{
	/// <summary>
	/// The virtual screen height set on the scene system becomes the height the screen helpers
	/// scale to.
	/// </summary>
	public static void CalculateScreenInfo()
	{
		KScreen.height = KSingleton<KSceneSystem>.ins.virtualScreenHeight;
	}
}
