namespace LANLETEC
{
    /// <summary>
    /// The emblem popup makes a new guild or changes the emblem of the player's guild.
    /// </summary>
    public enum EGuildCreatePopupType
    {
        Create,
        Modify,
    }
}
