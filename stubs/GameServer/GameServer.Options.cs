// Stand-in for the game's servers: the game options an account sends from its device, and its keep-alive.
using System;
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

		// The account was heard from now.
		bool NotifyKeepAlive(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account != null)
			{
				account.LastConnTime = DateTime.UtcNow;
			}
			return true;
		}
	}
}
