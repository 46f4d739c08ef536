/*
 * Holds process-wide configuration in static fields, which SetSystemInfomation fills from one
 * system-info table record. It also maps the Language string onto the ELANGUAGE enum. The language
 * helpers scan enum values 1 through 5 and match them by name or number. A match becomes a
 * lowercase postfix by casting it to ELangAbbr, which pairs the two enums by underlying value.
 */
using System;
using System.Collections.Generic;

public sealed class KSystemInfo
{
	public static ushort TID = 0;
	public static string ServerIP = string.Empty;
	public static ushort ServerPort = 0;
	public static bool IsPackingSystem = false;
	public static bool IsLog = false;
	public static int LogID = 0;
	public static bool IsSound = true;
	public static bool IsSystemUILog = false;
	public static bool IsDevBuild = true;

	public static bool IsShowSvrErr = false;

    public static bool IsSelectLanguage = false;
    public static string Language = "KOREAN";

    public static string CommunityURL = "http://www.google.com";
    public static string CommunityHelpURL = "http://www.google.com";   

	public static string ClientVersion = string.Empty;

	public static bool IsPhoneDebugMode = false;	

	public static bool IsBusiness = false;
	public static bool IsRelease = true;
	public static bool IsResTestFolder = false;
	public static bool IsFXLoadFromResourcesPatchFolder = false;
	
	public static bool IsWorking_Bs = false;

	public static string PatchServerURL = string.Empty;

	public static int BundleVersionCode = 0;

	public static ELANGUAGE currentLanguage
	{
		get
		{
			// Matches each enum name against the upper-cased Language string, so a Language of
			// "abc" matches a member named ABC. If nothing among values 1 to 5 matches, the result
			// is None.
			for (int i = 1; i < 6; ++i)
			{
				ELANGUAGE value = (ELANGUAGE)i;

				if (value.ToString() == Language.ToUpper())
					return value;
			}
			return ELANGUAGE.None;
		}
		set
		{
			// Stores the enum name, which the getter upper-cases again when reading.
			Language = value.ToString();
		}
	}

	public static string currentLangPostfix
	{
		get
		{
			string langPostfix = string.Empty;
			for (int i = 1; i < 6; ++i)
			{
				ELANGUAGE value = (ELANGUAGE)i;
				// currentLanguage is re-evaluated on every pass. When it is None or outside 1 to
				// 5, the postfix stays empty.
				if (value == currentLanguage)
				{
					langPostfix = ((ELangAbbr)value).ToString().ToLower();
					break;
				}
			}
			return langPostfix;
		}
	}

	public static string GetLangPostfix(int languageIndex)
	{
		string langPostfix = string.Empty;
		// Any index outside 1 to 5 returns an empty string.
		for (int i = 1; i < 6; ++i)
		{
			ELANGUAGE value = (ELANGUAGE)i;
			if (((int)value) == languageIndex)
			{
				langPostfix = ((ELangAbbr)value).ToString().ToLower();
				break;
			}
		}
		return langPostfix;
	}

	public static List<string> languageNames
	{
		get
		{
			List<string>	languageNameListValue = new List<string>();

			// Unlike the other helpers this loop starts at 0, so the list always has six entries.
			// A value with no enum member appears as its digits.
			for (int i = 0; i < 6; ++i)
			{
				ELANGUAGE	language = (ELANGUAGE)i;

				languageNameListValue.Add(language.ToString());
			}
			return languageNameListValue;
		}
	}

	public static string GetLanguageName(int languageIndex)
	{
		for (int i = 1; i < 6; ++i)
		{
			ELANGUAGE language = (ELANGUAGE)i;

			if (((int)language) == languageIndex)
			{
				return language.ToString();
			}
		}
		// Indexes outside 1 to 5 return null, not an empty string.
		return null;
	}

	public static void SetSystemInfomation(int SystemInfoTID)
	{
		// Every field below except ServerIP is overwritten from the record with this key.
		RecSystemInfoTable recSystemInfoTable = SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetRecord(SystemInfoTID);
		TID = recSystemInfoTable.TID;
		ServerPort = recSystemInfoTable.ServerPort;
		BundleVersionCode = recSystemInfoTable.BundleVersionCode;
		IsPackingSystem = recSystemInfoTable.IsPackingSystem;
		IsLog = recSystemInfoTable.IsLog;
		LogID = recSystemInfoTable.LogID;
		IsSound = recSystemInfoTable.IsSound;
		IsDevBuild = recSystemInfoTable.IsDevBuild;
		IsShowSvrErr = recSystemInfoTable.IsShowSvrErr;
		IsSystemUILog = recSystemInfoTable.IsSystemUILog;
		IsSelectLanguage = recSystemInfoTable.IsSelectLanguage;
		Language = recSystemInfoTable.Language;
		CommunityURL = recSystemInfoTable.CommunityURL;
		CommunityHelpURL = recSystemInfoTable.CommunityHelpURL;
		IsBusiness = recSystemInfoTable.IsBusiness;
		IsRelease = recSystemInfoTable.IsRelease;
		IsResTestFolder = recSystemInfoTable.IsResTestFolder;
		IsFXLoadFromResourcesPatchFolder = recSystemInfoTable.IsFXLoadFromResourcesPatchFolder;
		// An empty or null ClientVersion in the record is replaced by "Unknown", so the field is
		// never left empty.
		if (!string.IsNullOrEmpty(recSystemInfoTable.ClientVersion))   ClientVersion = recSystemInfoTable.ClientVersion;
		else                                                           ClientVersion = "Unknown";
		IsPhoneDebugMode = recSystemInfoTable.IsPhoneDebugMode;

		IsWorking_Bs = recSystemInfoTable.IsWorking_Bs;

		// PatchServerURL is taken from the record's Android-specific field.
		PatchServerURL = recSystemInfoTable.AndroidPatchServerURL;
	}
}
