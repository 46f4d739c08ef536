// Stand-in for the game's servers: the game options an account sends from its device.
using Nettention.Proud;

namespace GameServer
{
	public partial class GameServer
	{
		// The option is kept for the account; the request has no reply.
		bool AlterGameOptionReq(HostID remote, RmiContext rmiContext, byte osType, string deviceID, byte pushReceive)
		{
			Account account = Session(remote);
			if (account != null)
			{
				account.OsType = osType;
				account.DeviceID = deviceID ?? string.Empty;
				account.PushReceive = pushReceive;
			}
			return true;
		}
	}
}
