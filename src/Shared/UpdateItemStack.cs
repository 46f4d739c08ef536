using System.Collections.Generic;

using Nettention.Proud;
using ENGINE;

namespace Shared
{
	/// <summary>
	/// Change record for one item. The client copies Stack, holes, sockets and options into the
	/// matching ItemInfo, looked up by ItemUID.
	/// </summary>
	public class UpdateItemStack
	{
		public int ItemUID		   ;   //수정할 ItemInfo의 ItemUID
		public int ItemTableId	   ;   //아이템 도감의 ItemTableId
		public int Stack		   ;   //ItemTableId에 해당하는 아이템 개수
        public byte ItemWorkingType;   //0.추가 1.삭제 2.갱신 3.이스케이프로 변경해도 아무런 변화가 일어나지 않았을 때(이스케이프 할 경우 BattleReward에도 들어가는 값이고, 값의 변경이 없기 때문에 이 값으로 들어가도 Reward에 넣지 않는다)
        public byte HoleCnt		 ;   //강화 연마석 장착으로 인해 생성된 홀을 더함
        public int Socket1		 ;   //Ruby 소켓 장착 (0:미장착, 100001,...:소켓)
        public int Socket2		 ;   //Ruby 소켓 장착 (0:미장착, 100001,...:소켓)
        public long Option1      ;   //추가 옵션 1
        public long Option2      ;   //추가 옵션 2
        public long Option3      ;   //추가 옵션 3
    }

    /// <summary>
    /// 상점에서 아이템 구매목록
    /// </summary>
    public class SellItemInfo
    {
        public int    ItemUID;
        public int    Count;
        public bool   isCostume;

        public SellItemInfo()
        { }

        public SellItemInfo(int itemUID, int itemCnt, bool bCostume)
        {
            ItemUID   = itemUID;
            Count     = itemCnt;
            isCostume = bCostume;
        }
    }
}
