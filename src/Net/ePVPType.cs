namespace Net
{
    // PvP 테이블 종류
    public enum ePVPType
    {
        Money,
    }
}
