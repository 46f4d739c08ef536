/// <summary>
/// Keys of the values that KErrorCodeMgr puts into an error message.
/// </summary>
public enum EErrorCodeParam
{
}
