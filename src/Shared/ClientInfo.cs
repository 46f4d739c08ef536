using System.Collections.Generic;
using Nettention.Proud;

namespace Shared
{
    /// <summary>
    /// Character summary used for rankings and friend lists, with PvP win and loss counts.
    /// </summary>
    public class CharacterData
    {
        public int		AccountUID		;   //계정 UID
        public int		CharUID			;   //캐릭터 UID
        public string   Nickname        ;   //계정의 닉네임
        public byte  	Level		    ;   //계정의 레벨
        public byte	    JobClass		;   //직업 클래스
        public int	    Ranking		    ;   //분류 기준의 랭킹 순위(예전 PvP 5회 후 순위로 구별하던 방법)
        public int	    TotalPoint		;   //총 점수
        public ushort	Win			    ;   //승수
        public ushort	Lose		    ;   //패수
        public ushort	ConsecutiveWin  ;   //최대 연승 기록.

        //추가 정보
        public double   PercentRanking	;   //승률(기획/클라에서 생성함)
        public short	ParticipateCnt  ;   //참여 수
        public int      PetTID          ;   // 펫 내역
        public byte     PetLevel        ;   // 펫 레벨 내역
        public int      LastClearedBookDetailTID;//가장 마지막으로 정복한 책의 detail TID
        public int		LastClearedRaidTID      ;//가장   마지막으로 정복한 던전의 Raid TID

        /// <summary>
        /// Nickname starts empty, not null, so display code can read it straight away.
        /// </summary>
        public CharacterData()
        {
            Nickname         = string.Empty ;
            LastClearedBookDetailTID = 0;
            LastClearedRaidTID = 0;
        }
    }

    /// <summary>
    /// Times are stored as long ticks; 0 means never connected, or no friend points received yet.
    /// </summary>
    public class FriendData
    {
        public CharacterData CharInfo      ;	//친구 정보
        public bool          IsOnline      ;	//온라인 여부
        public long          LatelyConnTime;	//마지막으로 접속한 시간

        public long         RecvFriendPointTime; //마지막으로 친구 포인트를 받은 시간

        public FriendData()
        {
            IsOnline = false;
            LatelyConnTime = 0;
            RecvFriendPointTime = 0;
        }
    }

    /// <summary>
    /// Both arrays hold four entries, one per tower type, and share an index; Clear relies on their
    /// lengths being equal.
    /// </summary>
    public class TowerInfo
    {
        public int[] ClearStageTowers = new int[4];   //완료한 각 타입별 탑 스테이지
        public int[] Score            = new int[4];

        public void Clear()
        {
            for (int i = 0; i < ClearStageTowers.Length; ++i)
            {
                this.ClearStageTowers[i] = 0;
                this.Score[i] = 0;
            }
        }
    }

    /// <summary>
    /// 책 미션 클리어 - Client에게 보내기 위한 용도
    /// </summary>
    public class MissionClearedData
    {
        public int MissionTID;
        public bool IsGetPresent;
        public byte Count;
    }

    /// <summary>
    /// 책과 미션 클리어 - Client에게 보내기 위한 용도. 이건 장식용이지 req/res, uiInfo에서 별도로 처리해줘야 한다.
    /// </summary>
    public class BookMissionCleared
    {
        public int BookDetailTID;
        public bool IsGetAllCleared;//전부 클리어했는지
        public List<MissionClearedData> MissionClearedList = new List< MissionClearedData >();
    }

    public class QuestProgressData
    {
        public int QuestTID         ;  //완료한 퀘스트 TID
        public bool IsGetPresent    ;  //보상 받았는지
        public List<int> ClearAimList = new List<int>(); //완료한 조작 내역(task id)
    }

    /// <summary>
    /// 퀘스트 조작 테이블
    ///  AimAction:조작 대상자(보상 받아야 하는 성질)
    /// -aimTID(조작 대상범위 ID)0.제한 없음 1.파티원 한명 2.기록을 낸 파티원 모두(수렵) 4.플레이어, 5.자신이 속한 길드원
    /// 만약 aimTID가 0이면 targetUID : 단일대상을 ID
    /// </summary>
    public class QuestAim
    {
        public int aimTID;
        public int targetUID;
    }

    /// <summary>
    /// 교환내역 (ShopCommodityRecord의 UID가 getClassID()로 들어감)
    /// </summary>
    public class CommodityItem
    {
        public int itemUID  ;//아이템 UID 
        public int itemCount;//아이템 개수
        public CommodityItem() : this(0, 0){ }
        public CommodityItem(int _ItemUID, int _itemCount)
        {
            itemUID = _ItemUID;
            itemCount = _itemCount;
        }
    }


}
