using System.Collections.Generic;
using Nettention.Proud;

namespace Shared
{
    /// <summary>
    /// Result of one story book run. Init leaves GainPrivateGP unchanged, so a reused result keeps
    /// the last guild point gain.
    /// </summary>
    public class StoryBookResult
    {
        public bool resultClear       ; //클리어 여부
        public ushort RewardGold      ; //보상 골드
        public ushort PageRewardPoint ; //완료한 페이지 퀘스트 포인트        
        public byte   CurrentLevel    ; //완료 후 레벨
        public int  CurrentExp        ; //완료 후 경험치
        public int    TotalGainExp    ; //완료 후 득한 경험치
        public int    TotalGainGold   ; //완료 후 득한 골드
        public int    P2PGroupHostID  ; //성공시 파티원 정보 리턴
        public double totalMilliseconds;//게임의 전체 진행 시간
        
        public List<GambleItemOutput>   resultItemList          =new List<GambleItemOutput>();
        //함께한 펫 리스트
        public List<int>                togetherPetList         =new List<int>();

        //길드 포인트
        public int                      GainPrivateGP           =0;

        public void Init()
        {
            resultClear     = false;
            RewardGold      = 0;
            PageRewardPoint = 0;
            CurrentLevel    = 0;
            CurrentExp      = 0;
            TotalGainExp    = 0;
            TotalGainGold = 0;
            P2PGroupHostID = 0;
            resultItemList.Clear();
            togetherPetList.Clear();
            totalMilliseconds = 0;
        }
    }
}
