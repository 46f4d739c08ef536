namespace LANLETEC
{
    /// <summary>
    /// Buff and potion slots of a room screen, used as indices of its purchase flags.
    /// </summary>
    public enum PowerUpType
    {
        AP_UP,
        DP_UP,
        HP_UP,
        MP_UP,
        HP_POTION,
        MP_POTION,
    }
}
