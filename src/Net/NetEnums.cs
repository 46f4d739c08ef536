namespace Net
{
    // 접속할 배틀서버의 종류
    public enum EBattleServerType
    {
        /// <summary>
        /// None is 0 and stands for no battle server chosen.
        /// </summary>
        None,

        PVP,
        Other,
    }

    // 초대 거절 사유
    public enum EInviteRefuseReason
    {
        /// <summary>
        /// None is 0 and means no refusal has been given.
        /// </summary>
        None,

        Manually,
        NotLobby,
    }
}
