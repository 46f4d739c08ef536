using System;
using ENGINE;
using KClient;

namespace Shared
{
    /// <summary>
    /// A pet as stored, plus client-side references to its description, detail and level-stat data.
    /// </summary>
    public class DbPetData
    {
        public int		CharUID	    ;   // 펫이 속한 캐릭터 UID = uq_pet_DetailTID + Type (별명)
        public int		PetUID	    ;   // 펫의 UID 
        public int		PetTID	    ;   // 펫의 레벨 TID
        public byte		Type	    ;   // 펫의 타입
        public UInt16   DetailTID   ;   // 펫의 Book 정보
        public byte     Level	    ;   // 펫의 레벨
        public int      LevelTID    ;   // 펫의 레벨 TID
        public int      CurExp	    ;   // 펫의 경험치
        public byte 	EquipPos	;   // 펫의 장착 위치
        public byte 	SocketCnt	;   // 펫의 소켓 개수
        public int	    Socket1		;   // 펫의 소켓 아이템 ID 
        public int	    Socket2		;   // 펫의 소켓 아이템 ID

        // Client PC 개인에게 있는 펫 정보
        public RecPetTable		    refPetDataDesc;
        public RecPetDetailTable	refPetDataDetail;
        public RecPetLevelTable	    refPetDataStat;

        public byte		Strengthen;    // (아이템) 강화수치와 plus를 해야하기 때문에 별도로 클라에서 관리함.

        /// <summary>
        /// Shallow copy: the three ref data objects stay shared.
        /// </summary>
        public DbPetData CopyData()
        {
            return (DbPetData)MemberwiseClone();
        }

        /// <summary>
        /// Returns the first free socket slot number, 1 or 2, or 0 when none is free. SocketCnt 1
        /// offers only slot 1; counts above 2 always return 0.
        /// </summary>
        public int GetNotUsedSlot()
        {
            if (SocketCnt <= 0) return 0; // 슬롯이 없습니다.
            if (SocketCnt == 1) return (Socket1 <= 0) ? 1 : 0; // 남은 슬롯을 리턴한다.
            if (SocketCnt > 2) return 0; // 남은 슬롯이 없다.
            if (Socket1 <= 0) return 1;
            else if (Socket2 <= 0) return 2;
            return 0; // 남은 슬롯이 없다.
        }

        /// <summary>
        /// Sums the socket stones only; unlike items, SocketCnt is not checked first.
        /// </summary>
        public ItemAttributeValue GetttributeValue()
        {
            ItemAttributeValue value = new ItemAttributeValue();
            value.Init();

            if (Socket1 > 0) value.SetSocketVaule(Socket1);
            if (Socket2 > 0) value.SetSocketVaule(Socket2);
            return value;
        }
    }
}
