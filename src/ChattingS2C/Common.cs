using Nettention.Proud;

namespace ChattingS2C
{
	/// <summary>
	/// The IDs the Proxy writes and the Stub reads: 5301 RegisterToChattingServerRet, 5302
	/// EnrollUserDataRet, 5303 EnterChannelRet, 5304 ChangeChannelRet, 5305 SendChattingMsgRet,
	/// 5306 NotifyChattingMsgRet.
	/// </summary>
	public class Common
	{
		public static RmiID[] RmiIDList = new RmiID[] { (RmiID)5301, (RmiID)5302, (RmiID)5303, (RmiID)5304, (RmiID)5305, (RmiID)5306 };
	}
}
