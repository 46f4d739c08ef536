/**----------------------------------------------------
* \file		Common/Constants.cs
* \brief		게임에서 쓰는 상수모음
* \date		2015-05-19
*-------------------------------------------------------*/
using UnityEngine;
using Shared;
 
namespace LANLETEC
{
    /// <summary>
    /// Ready is the first member and so takes the value 0, which makes it the state of a
    /// default-initialised field before any result has arrived.
    /// </summary>
    public enum ServerState
    {
        Ready,
        Success,
        Fail
    }

    /// <summary>
    /// These values are used as tab indices; 7 and 8 have no member, so code that loops from 0 to
    /// MAX must be ready to meet an unused index.
    /// </summary>
    public enum SHOP_TAB
    {
        /// <summary>
        /// 장비 상점 탭 인덱스
        /// </summary>
        EQUIP = 0,

        /// <summary>
        /// 장비_커스텀
        /// </summary>
        CUSTOM = 1,

        /// <summary>
        /// 포션 상점 탭 인덱스
        /// </summary>
        POTION = 2,

        /// <summary>
        /// 루비 상점 탭 인덱스
        /// </summary>
        RUBY = 3,

        /// <summary>
        /// 선물 보내기 상점 탭 인덱스
        /// </summary>
        GIFT = 4,

        /// <summary>
        /// 펫 상점 탭 인덱스
        /// </summary>
        PET = 5,

        /// <summary>
        /// 장비 조합 상점 탭 인덱스
        /// </summary>
        EQUIPGROUP = 6,

        /// <summary>
        /// 재료구입
        /// </summary>
        ETC = 9,
        /// <summary>
        /// 최대갯수
        /// </summary>
        MAX = 10
    }

    /// <summary>
    /// Each currency takes its number from the shared eShopBuyType, so Gold is 1, Ruby 2,
    /// Friendship 3 and Cash 4, and a cast between the two enums keeps the same meaning.
    /// </summary>
    public enum SHOP_BUYTYPE
    {
        GOLD = eShopBuyType.Gold,
        RUBY = eShopBuyType.Ruby,
        FRIEND = eShopBuyType.Friendship,
        CASH = eShopBuyType.Cash,
        /// <summary>
        /// GUILDPOINT has no counterpart in eShopBuyType, and a cast of 5 into that enum gives a
        /// value past its MaxCount of 5 minus nothing, equal to MaxCount itself.
        /// </summary>
        GUILDPOINT = 5,
        /// <summary>
        /// MAX follows GUILDPOINT and so is 6.
        /// </summary>
        MAX
    }

	public enum EVENTTAG
    {
        /// <summary>
        /// NONE is -1, so EVENT starts at 0 and the tags can be used directly as zero-based
        /// indices.
        /// </summary>
        NONE = -1,
        EVENT,
        HIT,
        HOT,
        SALE,
    }

}
