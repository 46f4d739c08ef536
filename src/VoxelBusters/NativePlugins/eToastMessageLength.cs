namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Toast message length.
	/// </summary>
	public enum eToastMessageLength
	{
		/// <summary>
		/// Display toast message with short duration.
		/// </summary>
		SHORT,

		/// <summary>
		/// Display toast message with long duration.
		/// </summary>
		LONG
	}	
}
