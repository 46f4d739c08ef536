namespace Net
{
    // 타이틀로 돌아가는 이유
    public enum EToTitleToastDisplay
    {
        None,

        GetGameServerIPResFailed,
    }
}
