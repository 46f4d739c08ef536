namespace LANLETEC
{
    /// <summary>
    /// Play mode picked on the stage book, kept in KGlobalData.lastSelectMagicbookMode; the stage
    /// book stores 1 for multi play and 0 for single play.
    /// </summary>
    public enum UIStoryBookMode
    {
        MODE_MULTI = 1,
    }
}
