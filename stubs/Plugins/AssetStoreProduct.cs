// Stand-in for the VoxelBusters asset store product details, which nothing reads.
namespace VoxelBusters.AssetStoreProductUtility
{
	public class AssetStoreProduct
	{
	}
}
