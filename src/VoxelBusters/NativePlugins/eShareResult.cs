/*
 * Share result enum with one member, CLOSED, whose value is 0.
 */
namespace VoxelBusters.NativePlugins 
{
	public enum eShareResult
	{
		CLOSED
	}
}
