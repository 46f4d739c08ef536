// 접속 중인 서버 (접속을 시작하면 세우고, 할 일이 끝나거나 클라이언트가 끊으면 내린다)
public enum EConnectServerFlags
{
	FrontServer = 1,
	BalanceServer = 2,
	GameServer = 4,
}
