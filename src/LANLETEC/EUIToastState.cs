namespace LANLETEC
{
    /// <summary>
    /// Phase of a toast: fading in, staying, fading out.
    /// </summary>
    public enum EUIToastState
    {
        None,
        Fadein,
        Duration,
        Fadeout,
    }
}
