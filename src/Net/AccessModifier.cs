namespace Net
{
    // 방 공개 설정
    public enum AccessModifier
    {
        NONE,
    }
}
