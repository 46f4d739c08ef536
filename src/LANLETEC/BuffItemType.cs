namespace LANLETEC
{
    /// <summary>
    /// Buff goods a room screen records as bought, compared against a slot's TID.
    /// </summary>
    public enum BuffItemType
    {
        AP_UP_TID,
        DP_UP_TID,
        HP_UP_TID,
        MP_UP_TID,
    }
}
