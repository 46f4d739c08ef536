namespace LANLETEC
{
    /// <summary>
    /// Tabs of the mail box; None is no tab yet and MaxCount counts them.
    /// </summary>
    public enum EPostTabType
    {
        None,
        Item,
        Gift,
        Point,
        MaxCount,
    }
}
