namespace VoxelBusters.NativePlugins 
{
	/// <summary>
	/// Leaderboard page direction.
	/// </summary>
	[System.Serializable]
	public enum eLeaderboardPageDirection
	{
		/// <summary>
		/// NEXT is 0, the default direction.
		/// </summary>
		NEXT,
		PREVIOUS
	}
}
