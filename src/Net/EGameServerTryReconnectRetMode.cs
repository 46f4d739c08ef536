namespace Net
{
    // 게임서버 재접속(TryReconnectReq) 후 돌아갈 곳
    public enum EGameServerTryReconnectRetMode
    {
        Home,
        ContinueGame,
    }
}
