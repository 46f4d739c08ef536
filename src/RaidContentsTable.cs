using System.Collections.Generic;

/// <summary>
/// Raid stages keyed by TID, grouped into pages of the raid book.
/// </summary>
public class RaidContentsTable : SingletonSD<RaidContentsTable, int, RecRaidContentsTable>
{
	public List<RecRaidContentsTable> GetPage(byte pageNum)
	{
		return GetList().FindAll((RecRaidContentsTable record) =>
		{
			return record.PageNo == pageNum;
		});
	}

	/// <summary>
	/// Distinct page numbers, in order of first appearance.
	/// </summary>
	public List<byte> GetPages()
	{
		List<byte> pages = new List<byte>();
		GetList().ForEach((RecRaidContentsTable record) =>
		{
			if (!pages.Contains(record.PageNo))
			{
				pages.Add(record.PageNo);
			}
		});

		return pages;
	}

	/// <summary>
	/// Index of the stage's page within the given list; 0 when not found.
	/// </summary>
	public int ToPagePosition(int raidContentsTID, List<byte> pages)
	{
		RecRaidContentsTable record = GetRecord(raidContentsTID);
		if (record != null && pages != null)
		{
			for (int i = 0; i < pages.Count; ++i)
			{
				if (pages[i] == record.PageNo)
				{
					return i;
				}
			}
		}

		return 0;
	}
}
