namespace LANLETEC
{
    /// <summary>
    /// What the viewer of a guild's detail may do there.
    /// </summary>
    public enum EGuildDetailInfoPermission
    {
        Master,
        Member,
        Guest,
        None,
    }
}
