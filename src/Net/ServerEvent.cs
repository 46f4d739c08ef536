/*
 * Base for an RMI stub and proxy pair, which ServerSession.AddServerEvent attaches to its
 * NetClient. ServerHostID and ReliableSend are the target and send mode that proxy calls pass, as
 * in GetGameServerIPReq.
 */
using UnityEngine;
using Nettention.Proud;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Net
{
	public class ServerEvent
	{
		public ServerEvent()
			: base()
		{
		}

		/// <summary>
		/// NetClient RmiStub
		/// </summary>
		public RmiStub RmiStub { get; protected set; }

		/// <summary>
		/// NetClient RmiProxy
		/// </summary>
		public RmiProxy RmiProxy { get; protected set; }

		public static HostID ServerHostID { get { return HostID.HostID_Server; } }

		public static RmiContext ReliableSend { get { return RmiContext.ReliableSend; } }
	}
}
