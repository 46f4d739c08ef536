/*
 * Defines the front server's replies to the client (login result, server list, an end-of-data
 * marker and an account block notice) as message IDs plus a sending Proxy. Each Proxy method
 * writes the call's RmiID first and then its arguments in a fixed order. It then passes the
 * message to RmiSend for one host or many. A receiver must read the same IDs and the same argument
 * order to decode these messages.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace FrontS2C
{
	/// <summary>
	/// These four IDs tag the replies, and a receiver switches on the same values, so they must
	/// match on both ends.
	/// </summary>
	public class Common
	{
		public const Nettention.Proud.RmiID UserLoginRet = (RmiID)2294;
		public const Nettention.Proud.RmiID ServerListRet = (RmiID)2295;
		public const Nettention.Proud.RmiID EndDataRet = (RmiID)2296;
		public const Nettention.Proud.RmiID UserBlockNotify = (RmiID)2297;

		public static Nettention.Proud.RmiID[] RmiIDList = {
		 UserLoginRet,
	 ServerListRet,
	 EndDataRet,
	 UserBlockNotify,
		};
	};

	/// <summary>
	/// Follows the same single-host and multi-host overload pattern as the request proxy; every
	/// method returns RmiSend's result.
	/// </summary>
	public class Proxy : Nettention.Proud.RmiProxy 
	{
		 // string name for UserLoginRet.
		private const string RmiName_UserLoginRet = "UserLoginRet";
		 // string name for ServerListRet.
		private const string RmiName_ServerListRet = "ServerListRet";
		 // string name for EndDataRet.
		private const string RmiName_EndDataRet = "EndDataRet";
		 // string name for UserBlockNotify.
		private const string RmiName_UserBlockNotify = "UserBlockNotify";
		private const string RmiName_First = "UserLoginRet";
		/// <summary>
		/// Writes errorCode, accountUID, myServerNo and userSerial, in that order. Note that
		/// myServerNo is a Byte here, while serverNo in the registration request is an Int32.
		/// </summary>
		public bool UserLoginRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 errorCode, System.Int32 accountUID, System.Byte myServerNo, System.String userSerial)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserLoginRet;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);
			Nettention.Proud.Marshaler.Write(__msg, myServerNo);
			Nettention.Proud.Marshaler.Write(__msg, userSerial);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_UserLoginRet, Common.UserLoginRet);
		}
		public bool UserLoginRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 errorCode, System.Int32 accountUID, System.Byte myServerNo, System.String userSerial)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserLoginRet;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, errorCode);
			Nettention.Proud.Marshaler.Write(__msg, accountUID);
			Nettention.Proud.Marshaler.Write(__msg, myServerNo);
			Nettention.Proud.Marshaler.Write(__msg, userSerial);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UserLoginRet, Common.UserLoginRet);
		}
		/// <summary>
		/// The list is written by Shared.DataMarshaler rather than Marshaler, so its layout on the
		/// wire depends on how that marshaler writes a list of ServerInfo.
		/// </summary>
		public bool ServerListRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ServerInfo> serverList)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.ServerListRet;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write( __msg, serverList);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_ServerListRet, Common.ServerListRet);
		}
		public bool ServerListRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ServerInfo> serverList)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.ServerListRet;
			__msg.Write(__rmiID);
			Shared.DataMarshaler.Write( __msg, serverList);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ServerListRet, Common.ServerListRet);
		}
		/// <summary>
		/// Carries only its ID, with no payload.
		/// </summary>
		public bool EndDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.EndDataRet;
			__msg.Write(__rmiID);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_EndDataRet, Common.EndDataRet);
		}
		public bool EndDataRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.EndDataRet;
			__msg.Write(__rmiID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_EndDataRet, Common.EndDataRet);
		}
		/// <summary>
		/// Writes blockType, then the two Int64 values TicksStart and TicksEnd, in that order.
		/// </summary>
		public bool UserBlockNotify(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 blockType, System.Int64 TicksStart, System.Int64 TicksEnd)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserBlockNotify;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, blockType);
			Nettention.Proud.Marshaler.Write(__msg, TicksStart);
			Nettention.Proud.Marshaler.Write(__msg, TicksEnd);
			return RmiSend(new Nettention.Proud.HostID[1] { remote }, rmiContext, __msg, RmiName_UserBlockNotify, Common.UserBlockNotify);
		}
		public bool UserBlockNotify(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Int32 blockType, System.Int64 TicksStart, System.Int64 TicksEnd)
		{
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.UserBlockNotify;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, blockType);
			Nettention.Proud.Marshaler.Write(__msg, TicksStart);
			Nettention.Proud.Marshaler.Write(__msg, TicksEnd);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UserBlockNotify, Common.UserBlockNotify);
		}
		 // Get RMI ID list
		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			// Returns the shared ID array for this set of replies.
			return Common.RmiIDList;
		}
	}; // class Proxy
} // namespace
