/// <summary>
/// Host id of the server, cast to HostID.
/// </summary>
public enum HOSTINFO
{
	SERVER = 1,
}
