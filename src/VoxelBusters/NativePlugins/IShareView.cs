/*
 * One read-only IsReadyToShowView flag is this interface's only member.
 */
namespace VoxelBusters.NativePlugins
{
	public interface IShareView
	{
		bool IsReadyToShowView {
			get;
		}
	}
}
