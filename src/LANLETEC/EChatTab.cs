namespace LANLETEC
{
    /// <summary>
    /// Tabs of the chat popup; None is the tab a new popup holds, so its first tab shows the
    /// lines kept so far.
    /// </summary>
    public enum EChatTab
    {
        None,
        Normal,
        Party,
        Whisper,
        Guild,
    }
}
