namespace LANLETEC
{
    /// <summary>
    /// What the friend list popup was opened for, which picks the buttons of its rows; NONE is
    /// the value a row holds until the popup sets it.
    /// </summary>
    public enum EFRIENDLISTPOPUPTYPE
    {
        NONE,
        DEFAULT,
        INVITE,
        SHOP,
        CHATRECEIVER,
    }
}
