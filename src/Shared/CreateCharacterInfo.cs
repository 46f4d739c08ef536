using System;

namespace Shared
{
    public class CreateCharacterInfo
    {
        public int		AccountUID  ;  //캐릭터의 계정 UID
        public string	NickName	   ;  //캐릭터의 닉네임
        public byte	    Class		   ;  //캐릭터의 클래스
    }


    /// <summary>
    /// Adds the progression and display fields to the creation data, so one object carries both the
    /// account-level and the per-character values.
    /// </summary>
    public class CharacterInfo : CreateCharacterInfo
    {
        public int      CharUID	   ;  //캐릭터의 UID
        public byte     Level         ;  //캐릭터의 레벨
        public int      Exp           ;  //캐릭터의 경험치
        public bool     IsSelected    ;  //캐릭터의 선택 상태
        public short    SkillPoint    ;  //캐릭터의 스킬 포인트
        /// <summary>
        /// Kept apart from SkillPoint; any total of usable skill points has to read both fields.
        /// </summary>
        public short    BuySkillPoint;   //캐릭터의 구매 스킬 포인트(잘못된 설계로 추가됨)
        public DateTime LastClearTimeDailyDungeon;//마지막 던전 정복 시간. - 클라에서 던전 데이터 저장하는 용도로 사용한다.
        public RecPcLevelTable CharBaseData;//캐릭터 기본 능력치.
    }
}
