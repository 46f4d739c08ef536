namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Video player finish reason.
	/// </summary>
	public enum ePlayVideoFinishReason
	{
		/// <summary>
		/// PLAYBACK_ENDED is 0, so a default result reads as a normal end.
		/// </summary>
		PLAYBACK_ENDED,
		PLAYBACK_ERROR,
		USER_EXITED
	}
}
