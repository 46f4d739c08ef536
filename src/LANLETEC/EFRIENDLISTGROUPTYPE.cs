namespace LANLETEC
{
    /// <summary>
    /// Group shown by the friend list: friends outside the guild or guild members; NONE is the
    /// value a new popup holds, so its first group choice builds the list.
    /// </summary>
    public enum EFRIENDLISTGROUPTYPE
    {
        NONE,
        NOTGUILD,
        GUILD,
    }
}
