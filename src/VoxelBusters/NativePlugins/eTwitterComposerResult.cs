/*
 * Explicit values pin CANCELLED to 0 and DONE to 1, whatever the order.
 */
namespace VoxelBusters.NativePlugins
{
	public enum eTwitterComposerResult
	{
		CANCELLED	= 0,
		DONE		= 1
	}
}
