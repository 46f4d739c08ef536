/// <summary>
/// Who a log file belongs to.
/// </summary>
public enum ELogUser
{
}
