/*
 * Seven repeat intervals, ordered NONE (0) through YEAR (6).
 */
namespace VoxelBusters.NativePlugins
{
	public enum eNotificationRepeatInterval
	{
		NONE,
		MINUTE,
		HOUR,
		DAY,
		WEEK,
		MONTH,
		YEAR
	}
}
