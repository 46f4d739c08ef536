namespace LANLETEC
{
    /// <summary>
    /// What the friend list popup was opened for, which picks the buttons of its rows.
    /// </summary>
    public enum EFRIENDLISTPOPUPTYPE
    {
        INVITE,
        NONE,
        DEFAULT,
        SHOP,
        CHATRECEIVER,
    }
}
