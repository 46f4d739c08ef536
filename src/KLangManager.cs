/*
 * Looks up localized strings in LanguageTable. GetData and GetLanguageData pass the key straight
 * through, while GetData_Table builds the key from its parts first.
 */
using UnityEngine;

public class KLangManager : Singleton<KLangManager>
{
	public KLangManager()
	{
	}

	public string GetLanguageData(string keyTID)
	{
		return SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.GetData(keyTID);
	}
	public string GetData_Table(string tableName, string TID, string columnName)
	{
		// For example, "Quest", "10", "Name" gives "Table_Quest_10_Name".
		string keyTID = string.Format("Table_{0}_{1}_{2}", tableName, TID, columnName);

		string strRet = GetLanguageData(keyTID);

		return strRet;
	}

	public string GetData(string keyTID)
	{
		return GetLanguageData(keyTID);
	}
}
