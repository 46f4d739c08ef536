namespace LANLETEC
{
    /// <summary>
    /// State of a player row in a search list: already a friend, request sent, or one to ask.
    /// </summary>
    public enum ESearchPopupItemType
    {
        Friend,
        Pending,
        Request,
    }
}
