namespace Shared
{
    // 채팅 종류 (ChattingMsg.ChattingType, 디스플레이 테이블 Chat_Type)
    public enum E_CHATTING_TYPE
    {
        None = 0,

        Normal = 1,
        Whisper = 2,
        Guild = 3,
        System,
        Item,
        Pet,
        StoryChat,
        Party,
    }
}
