namespace LANLETEC
{
    /// <summary>
    /// Group shown by the friend list: friends outside the guild or guild members.
    /// </summary>
    public enum EFRIENDLISTGROUPTYPE
    {
        NOTGUILD,
        GUILD,
    }
}
