/// <summary>
/// Error code a server reply carries; 0 is success.
/// </summary>
public enum EServerErrorCode
{
	Success = 0,
}
