using UnityEngine;


namespace VoxelBusters.AssetStoreProductUtility
{
	//------------------------------------------------------
	// Holds information associated with Unity Asset Store Product page
	//------------------------------------------------------
	public interface IAssetStoreProduct
	{
		/// <summary>
		/// Implementers return the product details used for the Asset Store product page.
		/// </summary>
		AssetStoreProduct	AssetStoreProduct { get; }
	}
}
