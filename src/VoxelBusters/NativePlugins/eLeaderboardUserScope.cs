namespace VoxelBusters.NativePlugins 
{
	/// <summary>
	/// Leaderboard user scope.
	/// </summary>
	[System.Serializable]
	public enum eLeaderboardUserScope
	{
		/// <summary>
		/// GLOBAL is 0, the default scope.
		/// </summary>
		GLOBAL,
		FRIENDS_ONLY
	}
}
