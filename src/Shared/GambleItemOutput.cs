namespace Shared
{
    /// <summary>
    /// One thing a purchase, gamble, mail or reward handed out: what kind it is, its table ID, the
    /// roulette slot it came from and the bonus count.
    /// </summary>
    public class GambleItemOutput
    {
        public byte     OutputType;     // EOutputType
        public int      Value;          // 아이템 TID (세트면 세트 TID)
        public byte     RouletteType;   // ERewardRouletteSlot
        public int      BonusCount;     // 보너스 개수
    }
}
