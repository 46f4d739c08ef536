namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Image source.
	/// </summary>
	public enum eImageSource
	{
		/// <summary>
		/// BOTH is 2 and stands for album and camera together.
		/// </summary>
		ALBUM,
		CAMERA,
		BOTH
	}
}
