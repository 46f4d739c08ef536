namespace LANLETEC
{
    /// <summary>
    /// Which guild list the guild lobby shows.
    /// </summary>
    public enum EGuildViewMode
    {
        NormalResult,
        SearchResult,
        RecommendResult,
    }
}
