/*
 * Request option values; None is ordinal 0, the default for unset fields.
 */
namespace SNS
{
    public enum ESNSReqOption
    {
        None,

        MenuallyClose,
    }
}
