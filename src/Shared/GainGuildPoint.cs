namespace Shared
{
    //길드 포인트
    public class GainGuildPoint
    {
        public const int ConsentGuild       = 1;  // 길드 가입
        public const int SingleMagicbook    = 1;  // 한명도 던전 정복
        public const int TwoMagicbook       = 3;  // 두명이서 던전 정복
        public const int ThreeMagicbook	    = 5;  // 세명이서 던전 정복
        public const int InfinitePlay       = 3;  // 무한 TOWER 참가
        public const int PvPPlay            = 10; // PvP 참가
        public const int RaidPlay           = 10; // 던전 정복 (던전참여)
    }
}
