/*
 * Turns each login-server notification into a network message and sends it to one host or to a set
 * of hosts. Every method builds a fresh message and matches its packet mode to the core's. It then
 * writes a fixed numeric message ID followed by the arguments in parameter order, and passes the
 * message to RmiSend with the matching name constant and the same ID. Each notification has two
 * overloads: the single-host one wraps its HostID in a one-element array, so both overloads
 * produce identical bytes. No state is kept between calls beyond the inherited core.
 */
namespace LoginS2C
{
	using System.Collections.Generic;
	using Nettention.Proud;

	/// <summary>
	/// Methods take a RmiContext from the caller and pass it to RmiSend unchanged. Each returns
	/// RmiSend's bool result directly, without retrying or adding any check of its own.
	/// </summary>
	public class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// These names are passed to RmiSend next to the numeric ID. Renaming one changes only the
		/// name argument, not the ID written into the message.
		/// </summary>
		const string RmiName_RegisterGameServerRet = "RegisterGameServerRet";
		const string RmiName_NotifyBattleServerInfo = "NotifyBattleServerInfo";
		const string RmiName_NotifyDisconnectedServer = "NotifyDisconnectedServer";
		const string RmiName_GetGameServerIPRes = "GetGameServerIPRes";
		const string RmiName_EchoMessage = "EchoMessage";
		const string RmiName_ChangeChannelRet = "ChangeChannelRet";
		const string RmiName_CheckOtherDeviceLoginRet = "CheckOtherDeviceLoginRet";
		const string RmiName_NotifyStartCalPvPRanking = "NotifyStartCalPvPRanking";

		/// <summary>
		/// Holds the same string as RmiName_RegisterGameServerRet, the notification whose ID, 1918,
		/// is the lowest of the IDs used here.
		/// </summary>
		const string RmiName_First = RmiName_RegisterGameServerRet;

		
		/// <summary>
		/// Does no setup of its own, so the inherited core field that every send method reads must
		/// be in place before any of them is called.
		/// </summary>
		public Proxy()
		{
		}
		/// <summary>
		/// Example: serverNo 3 and pvpRankingTicks 500 give a message of ID 1918, then 3, then 500,
		/// sent to the single host.
		/// </summary>
		public bool RegisterGameServerRet( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte serverNo,long pvpRankingTicks )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			// This runs before any field is written, so the whole message is built in the core's
			// current packet mode.
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1918;msg.Write(__tempRmi0);
			// Fields are written in parameter order, byte first and long second. Swapping them or
			// changing their types changes the message layout.
			Nettention.Proud.Marshaler.Write(msg, serverNo );Nettention.Proud.Marshaler.Write(msg, pvpRankingTicks );

			// A single host is sent through the same array-based RmiSend as the multi-host
			// overload, so the two overloads cannot drift apart in format.
			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_RegisterGameServerRet, (RmiID)1918 );
		}
		/// <summary>
		/// Same payload as the single-host overload. The caller's array is passed straight to
		/// RmiSend.
		/// </summary>
		public bool RegisterGameServerRet( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, byte serverNo,long pvpRankingTicks )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1918;msg.Write(__tempRmi0);
			// Must keep the same field order as the single-host overload so both produce the same
			// layout for ID 1918.
			Nettention.Proud.Marshaler.Write(msg, serverNo );Nettention.Proud.Marshaler.Write(msg, pvpRankingTicks );

			return RmiSend(remotes,rmiContext,msg,RmiName_RegisterGameServerRet, (RmiID)1918 );
		}
		/// <summary>
		/// Sends the battle server list under ID 1919.
		/// </summary>
		public bool NotifyBattleServerInfo( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ConnectionInfo> battleList )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1919;msg.Write(__tempRmi0);
			// The list is written by Shared.DataMarshaler, not by Proud's Marshaler, so that
			// type's writer defines how the list and its entries are laid out.
			Shared.DataMarshaler.Write(msg, battleList );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyBattleServerInfo, (RmiID)1919 );
		}
		/// <summary>
		/// Multi-host form of the 1919 list message, with the same single list argument.
		/// </summary>
		public bool NotifyBattleServerInfo( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.ConnectionInfo> battleList )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1919;msg.Write(__tempRmi0);
			Shared.DataMarshaler.Write(msg, battleList );

			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyBattleServerInfo, (RmiID)1919 );
		}
		/// <summary>
		/// Carries one int, remoteBattle, under ID 1920.
		/// </summary>
		public bool NotifyDisconnectedServer( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int remoteBattle )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1920;msg.Write(__tempRmi0);
			// The int is the only field after the ID.
			Nettention.Proud.Marshaler.Write(msg, remoteBattle );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyDisconnectedServer, (RmiID)1920 );
		}
		public bool NotifyDisconnectedServer( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int remoteBattle )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1920;msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(msg, remoteBattle );

			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyDisconnectedServer, (RmiID)1920 );
		}
		/// <summary>
		/// Sends an address as a string followed by an unsigned 16-bit port under ID 1921.
		/// </summary>
		public bool GetGameServerIPRes( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string ip,ushort port )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1921;msg.Write(__tempRmi0);
			// The string comes before the port, so the order is ip then port.
			Nettention.Proud.Marshaler.Write(msg, ip );Nettention.Proud.Marshaler.Write(msg, port );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_GetGameServerIPRes, (RmiID)1921 );
		}
		public bool GetGameServerIPRes( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string ip,ushort port )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1921;msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(msg, ip );Nettention.Proud.Marshaler.Write(msg, port );

			return RmiSend(remotes,rmiContext,msg,RmiName_GetGameServerIPRes, (RmiID)1921 );
		}
		/// <summary>
		/// The text parameter is named msg, so the message object in this method is called __msg to
		/// avoid a clash.
		/// </summary>
		public bool EchoMessage( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string msg )
		{
			// From here on, msg means the caller's string and __msg means the outgoing message, so
			// writes must target __msg.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1922;__msg.Write(__tempRmi0);
			// Writes the caller's text, the msg parameter, as the only field under ID 1922.
			Nettention.Proud.Marshaler.Write(__msg, msg );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,__msg,RmiName_EchoMessage, (RmiID)1922 );
		}
		public bool EchoMessage( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string msg )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1922;__msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(__msg, msg );

			return RmiSend(remotes,rmiContext,__msg,RmiName_EchoMessage, (RmiID)1922 );
		}
		/// <summary>
		/// Example: userUID 42, ip "a", port 7000 give ID 1923, then 42, then "a", then 7000.
		/// </summary>
		public bool ChangeChannelRet( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int userUID,string ip,ushort port )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1923;msg.Write(__tempRmi0);
			// The order is userUID, then ip, then port. It extends the ip-then-port order of
			// GetGameServerIPRes with a leading int.
			Nettention.Proud.Marshaler.Write(msg, userUID );Nettention.Proud.Marshaler.Write(msg, ip );Nettention.Proud.Marshaler.Write(msg, port );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_ChangeChannelRet, (RmiID)1923 );
		}
		public bool ChangeChannelRet( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int userUID,string ip,ushort port )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1923;msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(msg, userUID );Nettention.Proud.Marshaler.Write(msg, ip );Nettention.Proud.Marshaler.Write(msg, port );

			return RmiSend(remotes,rmiContext,msg,RmiName_ChangeChannelRet, (RmiID)1923 );
		}
		/// <summary>
		/// Carries one int, accountUID, under ID 1924.
		/// </summary>
		public bool CheckOtherDeviceLoginRet( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int accountUID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1924;msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(msg, accountUID );

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			return RmiSend(remotes,rmiContext,msg,RmiName_CheckOtherDeviceLoginRet, (RmiID)1924 );
		}
		public bool CheckOtherDeviceLoginRet( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int accountUID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1924;msg.Write(__tempRmi0);
			Nettention.Proud.Marshaler.Write(msg, accountUID );

			return RmiSend(remotes,rmiContext,msg,RmiName_CheckOtherDeviceLoginRet, (RmiID)1924 );
		}
		/// <summary>
		/// Sends no arguments. The message holds only ID 1925, so the ID alone carries the
		/// notification.
		/// </summary>
		public bool NotifyStartCalPvPRanking( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1925;msg.Write(__tempRmi0);
			// parameters is empty

			HostID[] remotes = new HostID[1]; remotes[0] = remote;
			// An empty payload still goes through RmiSend with the name and ID, exactly like the
			// other calls.
			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyStartCalPvPRanking, (RmiID)1925 );
		}
		/// <summary>
		/// Multi-host form of the argument-less 1925 notification.
		/// </summary>
		public bool NotifyStartCalPvPRanking( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = base.core.IsSimplePacketMode();

			// writes the RmiID messages
			RmiID __tempRmi0 = (RmiID)1925;msg.Write(__tempRmi0);
			// parameters is empty

			return RmiSend(remotes,rmiContext,msg,RmiName_NotifyStartCalPvPRanking, (RmiID)1925 );
		}

        

		/// <summary>
		/// Returns the list kept in Common instead of building one here, so the IDs 1918 to 1925
		/// used above appear nowhere else in this class.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			// Any ID added to or removed from the methods above also has to be reflected in
			// Common.RmiIDList, because this class does not build its own list.
			return Common.RmiIDList;
		}
	}
}
