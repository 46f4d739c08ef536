/*
 * Three service values: TWITTER is 0, FB is 1, ALL is 2.
 */
namespace VoxelBusters.NativePlugins.Internal
{
	public enum eSocialServiceType
	{
		TWITTER,
		FB,
		ALL
	}
}
