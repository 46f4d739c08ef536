using System.Collections.Generic;

using Nettention.Proud;
using P31RestKit.MiniJSON;

using KClient;
using ENGINE;

namespace Shared
{
	/// <summary>
	/// One owned item. EquipPos 0 means unworn; 1 to 5 are equipment slots and 6 to 9 costume
	/// slots.
	/// </summary>
	public class ItemInfo
	{
		public int				AccountUID		;   //계정 UID
		public int				CharUID			;   //캐릭터 UID
		public int				ItemUID			;   //아이템 UID
		public int				ItemTID			;   //아이템 테이블 ID
		public int			    EquipPos		;   //장착부위 (0:장착 안함, 1:방패, 2:갑옷, 3:팔, 4:넥, 5:반지, 6:무기, 7:얼굴, 8:망토, 9:의상)
        public int				Stack			;   //구매 수량
        public byte             ItemLv	        ;   //아이템 강화등급
        public int              CurExp	        ;   //아이템 강화경험치
		public byte				HoleCnt			;   //장착가능한 홀 갯수
		public int              Socket1			;   //장착한 소켓 (0:미장착, 아이템ID)
		public int				Socket2			;   //장착한 소켓 (0:미장착, 아이템ID)
        public long             Option1         ;
        public long             Option2         ;
        public long             Option3         ;

        public RecItemTable RefItemData;  // 셀렉한 아이템에 대한 상품 정보

        /// <summary>
        /// Shallow copy: RefItemData stays shared with the original item.
        /// </summary>
        public ItemInfo CopyData()
        {
            return ( ItemInfo )MemberwiseClone();
        }

        /// <summary>
        /// 아이템의 능력치 정보를 구조체에 넣어서 반환한다.
        /// </summary>
        public ItemAttributeValue GetItemAttributeValue()
        {
            ItemAttributeValue value = new ItemAttributeValue();
            value.Init();
            value.SetVaule(this);

            // 소켓 장착중인거 계산
            if (HoleCnt > 0)
            {
                if (Socket1 > 0) value.SetSocketVaule(Socket1);
                if (Socket2 > 0) value.SetSocketVaule(Socket2);
            }

            return value;
        }

        /// <summary>
        /// 아이템의 소켓 능력치 정보를 구조체에 넣어서 반환한다.
        /// </summary>
        public ItemAttributeValue GetSocketAttributeValue()
        {
            ItemAttributeValue value = new ItemAttributeValue();
            value.Init();

            // 소켓 장착중인거 계산
            if (HoleCnt > 0)
            {
                if (Socket1 > 0) value.SetSocketVaule(Socket1);
                if (Socket2 > 0) value.SetSocketVaule(Socket2);
            }

            return value;
        }

        /// <summary>
        /// 아이템의 강화 능력치 정보를 구조체에 넣어서 반환한다.
        /// </summary>
        public ItemAttributeValue GetSubStatsAttributeValue()
        {
            ItemAttributeValue value = new ItemAttributeValue();
            value.Init();
            value.SetSubStats(this);
            return value;
        }
    }
}
