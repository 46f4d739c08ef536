namespace LANLETEC
{
    /// <summary>
    /// Tabs of the chat popup.
    /// </summary>
    public enum EChatTab
    {
        Normal,
        Party,
        Whisper,
        Guild,
    }
}
