using Nettention.Proud;
using ENGINE;

namespace Shared
{
    /// <summary>
    /// One game server entry in the server list, with its current and maximum connection counts.
    /// </summary>
    public class ServerInfo
	{
		public byte				ServerNo	    ;  //게임서비스에서 구분값으로 사용하는 번호
		public string			ServerIP	= string.Empty    ; //서버의 IP (다음에 ushort로 2바이트)
        public ushort           ServerPort      ;  //내부에서 Auth용으로 사용하는 번호
        public int              Connections     ;  //현재 접속되어 있는 인원수
        public int              MaxLimiteConnections;  //현재 접속 가능한 인원수
    }
}
