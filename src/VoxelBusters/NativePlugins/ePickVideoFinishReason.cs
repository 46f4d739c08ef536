namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Video selection finish reason.
	/// </summary>
	public enum ePickVideoFinishReason
	{
		/// <summary>
		/// SELECTED is 0, so a default result reads as a selection.
		/// </summary>
		SELECTED,
		CANCELLED,
		FAILED
	}
}
