namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Image pickup finish reason.
	/// </summary>
	public enum ePickImageFinishReason
	{
		/// <summary>
		/// SELECTED is 0, so a default result reads as a selection.
		/// </summary>
		SELECTED,
		CANCELLED,
		FAILED
	}
}
