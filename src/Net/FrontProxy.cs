/*
 * A front-server proxy whose RmiSend only passes calls to the base, so every front request goes
 * through this method.
 */
using UnityEngine;
using Nettention.Proud;
using LANLETEC;
using Shared;
using Network;


namespace Net
{
	public class FrontProxy : FrontC2S.Proxy
	{
		public FrontProxy() : base()
		{
			
		}

		public override bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			return base.RmiSend(remotes, rmiContext, msg, rmiName, rmiID);
		}
	}
}
