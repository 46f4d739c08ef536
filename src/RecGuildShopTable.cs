/// <summary>
/// Holds one guild-shop entry: category, buy type, required guild grade, uint price and item TID.
/// Desc is fetched as localized text by TID, and Clone makes a shallow copy.
/// </summary>
public class RecGuildShopTable
{
    public int                      TID;
    public byte                     Category;
    public byte                     BuyType;
    public int                      GuildGrade;
    public uint                     PurchasePrice;
    public int                      ItemTID;
    public string                   desc;
	public string					Desc			{ get { return Singleton<KLangManager>.Ins.GetData_Table("GuildShop", TID.ToString(), "Desc"); } }

	public RecGuildShopTable(){}

	public RecGuildShopTable Clone()
	{
		return (RecGuildShopTable)MemberwiseClone();
	}
}
