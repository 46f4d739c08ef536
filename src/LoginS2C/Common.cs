/*
 * Lists the message numbers for the eight login-to-server messages: registration reply,
 * battle-server info, disconnect notice, game-server address reply, echo, channel-change reply,
 * other-device login reply and the ranking-start notice. Both ends must agree on these numbers for
 * messages to decode.
 */
using Nettention.Proud;

namespace LoginS2C
{
    // Common
    public class Common
    {
        public const Nettention.Proud.RmiID RegisterGameServerRet = (Nettention.Proud.RmiID)(1918);
        public const Nettention.Proud.RmiID NotifyBattleServerInfo = (Nettention.Proud.RmiID)(1919);
        public const Nettention.Proud.RmiID NotifyDisconnectedServer = (Nettention.Proud.RmiID)(1920);
        public const Nettention.Proud.RmiID GetGameServerIPRes = (Nettention.Proud.RmiID)(1921);
        public const Nettention.Proud.RmiID EchoMessage = (Nettention.Proud.RmiID)(1922);
        public const Nettention.Proud.RmiID ChangeChannelRet = (Nettention.Proud.RmiID)(1923);
        public const Nettention.Proud.RmiID CheckOtherDeviceLoginRet = (Nettention.Proud.RmiID)(1924);
        public const Nettention.Proud.RmiID NotifyStartCalPvPRanking = (Nettention.Proud.RmiID)(1925);

        /// <summary>
        /// Keeps the same order as the constants, 1918 through 1925. The array is public, static
        /// and not readonly.
        /// </summary>
        public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[] {
			RegisterGameServerRet,
			NotifyBattleServerInfo,
			NotifyDisconnectedServer,
			GetGameServerIPRes,
			EchoMessage,
			ChangeChannelRet,
			CheckOtherDeviceLoginRet,
			NotifyStartCalPvPRanking,
		};
    }
}
