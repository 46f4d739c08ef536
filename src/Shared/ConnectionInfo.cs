/*
 * Describes one registered server: its ProudNet host ID, IP, current user count, own Redis
 * channel, a state byte defaulting to zero, and type.
 */
using Nettention.Proud;

namespace Shared
{
    /// <summary>
    /// 하나의 서버를 표현하는 클래스
    /// </summary>
    public class ConnectionInfo
    {
        public HostID           RemoteId;		        
        public string           ServerIP;		        
        public int              CurUserCount;
        public string           OwnRedisChannel = string.Empty;
        public byte             GameServerState = 0;
        public eRegisterServerType ServerType;
    }
}
