namespace VoxelBusters.NativePlugins 
{
	/// <summary>
	/// Leaderboard time scope.
	/// </summary>
	[System.Serializable]
	public enum eLeaderboardTimeScope
	{
		/// <summary>
		/// TODAY is 0, the default scope.
		/// </summary>
		TODAY,
		WEEK,
		ALL_TIME
	}
}
