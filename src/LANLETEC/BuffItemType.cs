namespace LANLETEC
{
    /// <summary>
    /// Buff goods a room screen records as bought, compared against a slot's TID: the stage
    /// buff rows of the skill buff table.
    /// </summary>
    public enum BuffItemType
    {
        AP_UP_TID = 6001,
        DP_UP_TID = 6002,
        HP_UP_TID = 6003,
        MP_UP_TID = 6004,
    }
}
