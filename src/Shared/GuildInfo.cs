using System.Collections.Generic;

using Nettention.Proud;
using ENGINE;

namespace Shared
{
    /// <summary>
    /// Guild member or join applicant; the same type is used for both lists.
    /// </summary>
    public class GuildMemberInfo
    {
        public int    AccountUID	;  // 유저 계정 UID
        public int	  CharUID		;  // 캐릭터 UID
        public byte		 Level         ;  // 캐릭터의 레벨
        public byte									Class		   ;  // 캐릭터의 클래스
        public int					GuildContributePoint	   ;  // 길드 기여도
        public int					PetTID					   ;  // 펫 타입 + LV
        public byte					PetLevel				   ;  // 펫 레벨	
        public bool					IsOnline				   ;  // 온라인 여부
        public long					LatelyConnTime			   ;  // 마지막으로 접속한 시간
        public long					RequireJoindGuildTick	   ;  // 길드 가입 요청 시각.
        public int    LastClearedBookDetailTID; //마지막으로 정복한 목표 BookDetailTID
        public int		LastClearedRaidTID      ;//마지막으로 정복한 목표 던전의 Raid TID
        public string				Nickname    = string.Empty;  // 캐릭터 닉네임

        /// <summary>
        /// Shallow copy; every field is a value type or a string, so the copy shares no state it
        /// could change.
        /// </summary>
        public GuildMemberInfo Clone()
        {
            return ( GuildMemberInfo )MemberwiseClone();
        }
    }

    /// <summary>
    /// Ranking starts at -1, meaning not ranked, rather than 0.
    /// </summary>
    public class GuildInfo
    {
        public int                       LeaderAccountUID ;	//길드 리더 계정 UID
        public int                       EmblemIndex      ;	//길드 엠블렘 인덱스
        public int                       GuildPoint       ;  //길드 포인트
        public int				Ranking		= -1	;  //길드 랭킹
        public string					GuildName    = string.Empty; //길드명
        public List<GuildMemberInfo>    MemberList       = new List<GuildMemberInfo>();		//길드 멤버 목록
        public List<GuildMemberInfo>    WaitMemberList   = new List<GuildMemberInfo>();	//길드 가입 대기 목록
        public List<string>             GuildNotifyList  = new List<string>();	            //길드 공지 목록

        /// <summary>
        /// Looks only at pending applicants, by account, not by character.
        /// </summary>
        public GuildMemberInfo GetWaitMember(int accountUID)
        {
            for (int i = 0; i < WaitMemberList.Count; i++)
            {
                if (WaitMemberList[i].AccountUID == accountUID)
                    return WaitMemberList[i];
            }
            return null;
        }

        /// <summary>
        /// Looks only at full members; an account still on the wait list returns null here.
        /// </summary>
        public GuildMemberInfo GetMyMember(int accountUID)
        {
            for (int i = 0; i < MemberList.Count; ++i)
            {
                if (MemberList[i].AccountUID == accountUID)
                    return MemberList[i];
            }
            return null;
        }
    }

    /// <summary>
    /// Small guild summary for lists; MemberCount is short, and the limit is 50.
    /// </summary>
    public class SimpleGuildInfo
    {
        public int             EmblemIndex;
        public int          GuildPoint ;//길드 포인트
        public short      MemberCount;
        public int          Ranking           ;//길드 랭킹
        public string            GuildName = string.Empty;
    }


}
