/*
 * Four authorization states numbered 0 to 3; NOT_DETERMINED is the default.
 */
namespace VoxelBusters.NativePlugins
{
	public enum eABAuthorizationStatus
	{
		NOT_DETERMINED,
		RESTRICTED,
		DENIED,
		AUTHORIZED
	}
}
