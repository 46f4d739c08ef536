/// <summary>
/// Holds one daily dungeon row keyed by TID. Name and SubName are read through the KLangManager
/// singleton on each access, and Clone gives a shallow field copy.
/// </summary>
public class RecDailyDungeonContentsTable
{
    public int                      TID;
    public byte                     Day;
    public byte                     LevelNo;
    public string                   name;
	/// <summary>
	/// Reads localized text from the "DailyDungeonContents" table, using row TID.ToString() and
	/// column "Name"; the getter does not read the lowercase name field.
	/// </summary>
	public string					Name			{ get { return Singleton<KLangManager>.Ins.GetData_Table("DailyDungeonContents", TID.ToString(), "Name"); } }
    public string                   subName;
	public string					SubName			{ get { return Singleton<KLangManager>.Ins.GetData_Table("DailyDungeonContents", TID.ToString(), "SubName"); } }
    public string                   Img;
    public string                   StageScene;
    public string                   BatchData;
    public byte                     RecomLevel;
    public ushort                   RePlayNeedRuby;
    public int                      GambleBoxGID;
    public string                   GambleBoxImg;

	public RecDailyDungeonContentsTable(){}

	public RecDailyDungeonContentsTable Clone()
	{
		return (RecDailyDungeonContentsTable)MemberwiseClone();
	}
}
