using System;
using Nettention.Proud;

namespace Shared
{
    /// <summary>
    /// 무한 던전 - 플레이어 초기 정보, 버프, 보스.
    /// </summary>
    public class InfiniteRankInfo
    {
        public byte				TowerType				       ;//  어느 TOWER인지.
        public int				AccountUID				       ;//  계정 UID
        public byte				JobClass				       ;//  캐릭터의 클래스
        public Int16			Level					       ;//  캐릭터의 레벨
        public int				MainPetTID				       ;//  펫 타입 + LV
        public Int16			MainPetLv				       ;//  펫 레벨
        public int              SubPetTID                      ;//  펫 타입 + LV
        public Int16            SubPetLv                       ;//  펫 레벨
        public Int16			Stage					       ;  //  게임중 Clear 한 Stage 정보 
        /// <summary>
        /// Clear time in milliseconds, kept as long for the same reason as chat send time.
        /// </summary>
        public long				TotalMilliSeconds		       ;  //  게임중 걸린 시간 정보 
        public int				Score					       ;  //  게임 점수
        public int				Ranking					       ;  //  랭킹
        public string			Nickname;

        public InfiniteRankInfo()
        {
            Nickname = string.Empty;
        }
    }
}
