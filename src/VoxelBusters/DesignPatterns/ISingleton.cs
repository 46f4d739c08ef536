namespace VoxelBusters.DesignPatterns
{
	//====================================================================================================
	/// <summary>
	/// Singleton interface class
	/// </summary>
	public interface ISingleton
	{
		/// <summary>
		/// Destroys the instance.
		/// </summary>
		void ForceDestroy ();
	}
}
