using ENGINE;

namespace Shared
{
    public class SharedDefined
    {
        public const string EncryKey = "ENCRYPTION_KEY_PLACEHOLDER"  ;
        public const string EncryVec = "ENCRYPTION_IV_PLACEHOLDER"  ;

        public const int  DefaultMaxActivePoint   = 30    ;  // 명예로운 승리 Max는 30개
        /// <summary>
        /// Adds 1 point every 5 minutes, so a full refill from 0 to 30 takes 150 minutes.
        /// </summary>
        public const int  RefreshActivePointMinutes = 5   ;  // 명예로운 승리 Max를 위해 5분마다 먹는다!!
        public const int  RefreshActivePoint      = 1    ;  // 1개씩 늘린다.
        public const int  LimitPvPLv			  = 1    ;  // PvP 입장 제한 레벨
        public const int  LimitInfiniteTowerLv	  = 1    ;  // 무한 TOWER 입장 제한 레벨
        public const int  LimitRaidLv       	  = 1    ;  // 던전 제한 레벨
        public const int  GuildJoinAndCreateLv	  = 10   ;  // 길드 가입, 생성 제한 레벨
        public const int  MaxGuildMember		  = 50   ;  // 길드 인원수 MAX 입니다.
        public const int  MaxFriendCount		  =50;  // 친구 최대 정원
        public const int MaxPageRewardPoint       = 99   ;//보상 가능 최대 페이지 수
        public const int NeedRulletRewardPoint    = 10   ;//돌려야 하는 페이지 보상 개수
        public const int DefaultMedalMax          = 5    ;//배틀 메달 Max는 5개
        /// <summary>
        /// Adds 1 medal every 30 minutes, so a full refill from 0 to 5 takes 150 minutes.
        /// </summary>
        public const int RefreshMedalMinutes      = 30   ;  // 배틀 메달을 위해 30분마다 먹는다!!
        public const int RefreshMedalPoint        = 1    ;  // 30분마다 1개씩 늘린다.
        public const int MaxPartyMemberCount      = 3    ; //동시 파티원 3명을 최대로 한다.
        public const int MaxItemBuildUpCount_Material= 10 ; //장비 강화석 최대값
        /// <summary>
        /// Counted in days, not hours.
        /// </summary>
        public const int GuildConsentDay          = 3    ; //유저가 길드에 가입하고 탈퇴 할 수 있는 최소한의 시간을 날짜 기준으로 셈
        public const int MaxStoryBookPage         = 8    ; //책 던전 클리어 최대 페이지
    }
}
