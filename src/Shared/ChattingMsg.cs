/*
 * One chat message: type, sender, receiver, guild, text, a TID, a grade and a send time, with
 * every string starting empty, not null.
 */
namespace Shared
{
    public class ChattingMsg
    {
        public byte     ChattingType;
        public string   SenderName = string.Empty;
        public string   ReceiverName= string.Empty;
        public string            GuildName       = string.Empty;
        public string                     Msg       = string.Empty;
        public int		TID;
        public byte		Grade;
        public long		SendTime;   // DateTime은 프라우드넷에서 직렬화 지원 안해줘.
    }
}
