/*
 * Keeps a character's level and exp copied from DisplayCharInfo by SaveData.
 */
using Shared;

public class KPlayerSaveData
{
	public int level;

	public int exp;

	public void SaveData(DisplayCharInfo charInfo)
	{
		this.level = (int)charInfo.CharDisplayInfo.Level;
		this.exp = charInfo.CharDisplayInfo.Exp;
	}
}
