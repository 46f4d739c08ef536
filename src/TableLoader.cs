/*
 * Loads JSON data tables from asset bundles into per-table singleton stores, and rebuilds derived
 * data after certain tables change. A file-name table, read through SingletonSD<JsonFileTable,
 * ETableID, string>, maps each ETableID to an asset name. LoadAll, ReLoadAll, ReLoad and Load all
 * end in Load_JSonTable, which reads the text through Load_JSonAsset into the shared sbTableData
 * buffer and parses it once into a JsonData tree. A switch on the ID then turns that tree into a
 * typed record array, clears the matching store and refills it; a store is left untouched when its
 * file is missing or its text fails to parse. Some branches run follow-up steps that must see the
 * new records: the system-info setter, the tool-config language setter and MakeSkillMaxLevelTable.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// Holds the one-pass load flag and the single text buffer that every table load writes into before
/// parsing.
/// </summary>
public class TableLoader : Singleton<TableLoader>  
{
	public static string m_JSonFilePath;
	/// <summary>
	/// Becomes true once a full pass through LoadAll or ReLoadAll finishes. LoadAll checks it to
	/// skip later calls; ReLoadAll, ReLoad and Load neither check it nor reset it.
	/// </summary>
	bool m_bLoaded = false;

    /// <summary>
    /// One buffer is shared by every load. Load_JSonAsset empties it and fills it with the newest
    /// file text, so its contents only match a table right after a successful read and before the
    /// next one. Load_JSonTable turns it into a string straight away for that reason.
    /// </summary>
    protected System.Text.StringBuilder sbTableData = new System.Text.StringBuilder();

    /// <summary>
    /// Loads every table listed in the file-name table, once per instance. A second call returns at
    /// the guard without touching any store. To refresh data after the first pass, use ReLoadAll or
    /// ReLoad instead.
    /// </summary>
    public void LoadAll()
    {
		//This Function Call Only Once
		if (m_bLoaded)
			return;
		
        // The SortedDictionary is walked in ascending key order, which for an enum key is the
        // numeric order of the ETableID values. The follow-up steps in Load_JSonTable therefore
        // run in that order too. For example, the system-info setter runs when SystemInfoTable's
        // turn comes, not at the start or end of the pass.
        SortedDictionary<ETableID, string> sdTable = SingletonSD<JsonFileTable, ETableID, string>.Ins.GetTable();
		foreach (KeyValuePair<ETableID, string> kvPair in sdTable)
        {
			// A missing file or a JSON parse error only skips this table and the loop goes on. An
			// exception thrown while converting to a typed array is not caught in Load_JSonTable,
			// so it leaves LoadAll before the flag is set, and the next LoadAll call starts the
			// whole pass again.
			Load_JSonTable(kvPair.Key, kvPair.Value);
        }

		// Set after the loop even if some files were missing or failed to parse. The flag means a
		// pass completed, not that every store holds data.
		m_bLoaded = true;
    }

    /// <summary>
    /// Reloads every listed table except SystemInfoTable, whatever the state of m_bLoaded. Because
    /// it reuses Load_JSonTable, each reloaded store is cleared and refilled, and the follow-up
    /// steps for ToolConfigTable and SkillLevelTable run again.
    /// </summary>
    public void ReLoadAll()
    {
        SortedDictionary<ETableID, string> sdTable = SingletonSD<JsonFileTable, ETableID, string>.Ins.GetTable();
		foreach (KeyValuePair<ETableID, string> kvPair in sdTable)
        {
			// SystemInfoTable is skipped, so its store keeps the records from the earlier load and
			// KSystemInfo.SetSystemInfomation is not called again during a full reload.
			if(kvPair.Key == ETableID.SystemInfoTable)
				continue;

			this.Load_JSonTable(kvPair.Key, kvPair.Value);
        }

		// Marking the instance as loaded here means a LoadAll call after a ReLoadAll returns at
		// once instead of reading the files a second time.
		m_bLoaded = true;
    }

    /// <summary>
    /// Reloads a single table by looking up its file name and running the same read, parse and
    /// refill path as the bulk loaders. It does not skip SystemInfoTable, so that table can be
    /// reloaded through this call even though ReLoadAll passes over it.
    /// </summary>
    public void ReLoad(ETableID eJsonTableID)
    {
        // The file name comes from the same JsonFileTable store that LoadAll and ReLoadAll
        // iterate. An ID therefore loads the same asset whether it is loaded singly or in bulk.
        string strFileName = SingletonSD<JsonFileTable, ETableID, string>.Ins.GetRecord(eJsonTableID);
		this.Load_JSonTable( eJsonTableID, strFileName); 
    }

    /// <summary>
    /// Same as ReLoad: it forwards the ID unchanged and neither reads nor sets m_bLoaded. Calling
    /// it before LoadAll fills only that one table, and a later LoadAll will still load every
    /// table, this one included.
    /// </summary>
    public void Load(ETableID eJsonTableID)
    {
        ReLoad(eJsonTableID);
    }

    /// <summary>
    /// Fills sbTable with the text of the named asset and returns true, or returns false and leaves
    /// sbTable unchanged. The false case covers a load that gives no TextAsset and a load that
    /// throws an IOException. Other exceptions from the asset load are not caught here and pass to
    /// the caller.
    /// </summary>
    public bool Load_JSonAsset(ref System.Text.StringBuilder sbTable, string strFileName)
    {
        try
        {
			// The asset is requested with a ".txt" extension and cast with "as". A result that
			// exists but is not a TextAsset becomes null, so a wrong-type asset takes the same
			// path as a missing one.
			TextAsset txtJson = ABI.AssetBundleMgr.LoadBundle(strFileName, Ext: ".txt") as TextAsset; 
			
			// Returning before the buffer is cleared keeps the previous file's text in it.
			// Load_JSonTable only reads the buffer after a true result, so that old text is never
			// parsed under this table's ID.
			if (txtJson == null)
			{
				// The log line is written only when KSystemInfo.IsLog is true, so a missing table
				// can fail without any output.
				if ( KSystemInfo.IsLog )
					Debug.Log("TableLoader==> LoadJSon_Asset(): txtJson is null : strFileName:" + strFileName);

                return false;
			}

			// The buffer is emptied only after the asset is known to exist. Removing from 0 for
			// the full length leaves an empty builder that can be reused instead of making a new
			// one per file.
			sbTable.Remove(0, sbTable.Length);
			// After this line the buffer holds exactly this file's text, which Load_JSonTable
			// converts to a string right after the call returns.
			sbTable.Append(txtJson.text);
			return true;
        }
        catch (System.IO.IOException)
        {
        }
        // Reached only when an IOException was caught. Like a missing asset, it makes the caller
        // skip this table and leave its store as it was.
        return false;
    }

    /// <summary>
    /// Reads the named file for eJsonTableID, parses it, and replaces the contents of that ID's
    /// store. Each branch follows the same steps: Clear the store, deserialize the whole tree into
    /// an array of the record type, add the records one by one in array order, and for a few IDs
    /// run a follow-up step. Nothing is returned. A missing file or bad JSON leaves the store as it
    /// was, but an error in the typed conversion happens after Clear and leaves the method with the
    /// store emptied.
    /// </summary>
    public void Load_JSonTable(ETableID eJsonTableID, string strFileName)
    {
        // Reads into the instance buffer, not a local one, so this method must finish with the
        // buffer before any other table load runs.
        bool bLoadJson = Load_JSonAsset(ref sbTableData, strFileName);
        if (!bLoadJson)
			return;

		// Stays null when parsing throws, because the exception is caught and logged here. The null
		// check below then skips the whole update.
		JsonData kJson = null;
		try
		{
			// The text is parsed into a generic JsonData tree first. A syntax error is then caught
			// here, before any store is cleared, rather than inside a branch after its Clear call.
			kJson = JsonMapper.ToObject(sbTableData.ToString());
		}
		catch (System.Exception e)
		{
			// Only the message is logged, at error level. The exception is not rethrown, so the
			// bulk loaders go on to the next table.
			Debug.LogError("TableLoader==> Load_JSonTable(): JSON parse failed : strFileName:" + strFileName + " : " + e.Message);
        }

		if (kJson != null)
		{
			// Each branch serializes the tree back to JSON and maps it onto a typed array. For
			// example, the text [{"TID":101},{"TID":102}] gives an array of length 2, and for a
			// TID-keyed table AddRecord is called with keys 101 and then 102. An empty JSON array
			// gives a length of 0, which leaves the store cleared and empty. If two records share
			// a key, both are passed to AddRecord and that store decides the result.
			switch (eJsonTableID)
			{
                // Reached through LoadAll or ReLoad but never through ReLoadAll. Records are keyed
                // by their int TID.
                case ETableID.SystemInfoTable:
                    {
                        SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.Clear();
                        RecSystemInfoTable[] recArr = JsonMapper.ToObject<RecSystemInfoTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }

                        // Runs only after the store has been refilled, so anything this setter
                        // reads from SystemInfoTable sees the new records. It is not called when
                        // the file is missing or fails to parse.
                        KSystemInfo.SetSystemInfomation(3);       
                    }
                    break;

			    // Keyed by the int TID of each record. Like SystemInfoTable, this branch has a
			    // follow-up step after the refill.
			    case ETableID.ToolConfigTable:
			        {
			            SingletonSD<ToolConfigTable, int, RecToolConfigTable>.Ins.Clear();
			            RecToolConfigTable[] recArr = JsonMapper.ToObject<RecToolConfigTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<ToolConfigTable, int, RecToolConfigTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			            // Runs after the tool-config store is refilled, so the language setup sees
			            // the new records. Reloading this table through ReLoad or ReLoadAll runs
			            // it again.
			            KToolConfig.SetLanguageConfig();
			        }
			        break;
			    // Uses a string key: the TID of RecLanguageTable is a string here, not an int.
			    case ETableID.LanguageTable:
			        {
			            SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.Clear();
			            RecLanguageTable[] recArr = JsonMapper.ToObject<RecLanguageTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
			    // String-keyed by TID, in the same way as LanguageTable.
			    case ETableID.LanguageFontTable:
			        {
			            SingletonSD<LanguageFontTable, string, RecLanguageFontTable>.Ins.Clear();
			            RecLanguageFontTable[] recArr = JsonMapper.ToObject<RecLanguageFontTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<LanguageFontTable, string, RecLanguageFontTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
			    // String-keyed by TID. It is loaded independently of LanguageFontTable, so the two
			    // stores are refilled at separate points in the pass.
			    case ETableID.FontTable:
			        {
			            SingletonSD<FontTable, string, RecFontTable>.Ins.Clear();
			            RecFontTable[] recArr = JsonMapper.ToObject<RecFontTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<FontTable, string, RecFontTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;

                // Int-keyed by TID, with no follow-up step.
                case ETableID.TestLangTable:
			        {
			            SingletonSD<TestLangTable, int, RecTestLangTable>.Ins.Clear();
			            RecTestLangTable[] recArr = JsonMapper.ToObject<RecTestLangTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<TestLangTable, int, RecTestLangTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID. The refill replaces every earlier abnormal record with the
                // ones in this file.
                case ETableID.AbnormalTable:
                    {
                        SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.Clear();
                        RecAbnormalTable[] recArr = JsonMapper.ToObject<RecAbnormalTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.AttackTable:
                    {
                        SingletonSD<AttackTable, int, RecAttackTable>.Ins.Clear();
                        RecAttackTable[] recArr = JsonMapper.ToObject<RecAttackTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<AttackTable, int, RecAttackTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.BulletTable:
                    {
                        SingletonSD<BulletTable, int, RecBulletTable>.Ins.Clear();
                        RecBulletTable[] recArr = JsonMapper.ToObject<RecBulletTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<BulletTable, int, RecBulletTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Keyed by the Class field instead of TID. For example, two rows with Class 1 both
                // reach AddRecord with key 1.
                case ETableID.ChrAniTable:
                    {
                        SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.Clear();
                        RecChrAniTable[] recArr = JsonMapper.ToObject<RecChrAniTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.AddRecord(recArr[i].Class, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ItemExpTable:
                    {
                        SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.Clear();
                        RecItemExpTable[] recArr = JsonMapper.ToObject<RecItemExpTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemExpTable, int, RecItemExpTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID. Other item-related tables such as ItemSetTable and
                // ItemOptionTable are refilled separately under their own IDs.
                case ETableID.ItemTable:
                    {
                        SingletonSD<ItemTable, int, RecItemTable>.Ins.Clear();
                        RecItemTable[] recArr = JsonMapper.ToObject<RecItemTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemTable, int, RecItemTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.NpcAttackPatternTable:
                    {
                        SingletonSD<NpcAttackPatternTable, int, RecNpcAttackPatternTable>.Ins.Clear();
                        RecNpcAttackPatternTable[] recArr = JsonMapper.ToObject<RecNpcAttackPatternTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<NpcAttackPatternTable, int, RecNpcAttackPatternTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.NpcFxTable:
                    {
                        SingletonSD<NpcFxTable, int, RecNpcFxTable>.Ins.Clear();
                        RecNpcFxTable[] recArr = JsonMapper.ToObject<RecNpcFxTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<NpcFxTable, int, RecNpcFxTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID. It is loaded separately from NpcExtraTable, so after a single
                // ReLoad of one of them the other still holds its earlier records.
                case ETableID.NpcTable:
                    {
                        SingletonSD<NpcTable, int, RecNpcTable>.Ins.Clear();
                        RecNpcTable[] recArr = JsonMapper.ToObject<RecNpcTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<NpcTable, int, RecNpcTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Keyed by the Class field, so lookups use the class value rather than a row ID.
                case ETableID.PcBaseTable:
			        {
			            SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.Clear();
			            RecPcBaseTable[] recArr = JsonMapper.ToObject<RecPcBaseTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.AddRecord(recArr[i].Class, recArr[i]);
			            }
				    }
                    break;
                // Keyed by the Level field. Each row is found by its level number; for example,
                // the row with Level 10 is stored under key 10.
                case ETableID.PcExpTable:
			        {
			            SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.Clear();
			            RecPcExpTable[] recArr = JsonMapper.ToObject<RecPcExpTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.AddRecord(recArr[i].Level, recArr[i]);
			            }

			        }
			        break;
                // Int-keyed by TID, not by a level field, unlike PcExpTable.
                case ETableID.PcLevelTable:
                    {
                        SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.Clear();
                        RecPcLevelTable[] recArr = JsonMapper.ToObject<RecPcLevelTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PetAniTable:
                    {
                        SingletonSD<PetAniTable, int, RecPetAniTable>.Ins.Clear();
                        RecPetAniTable[] recArr = JsonMapper.ToObject<RecPetAniTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetAniTable, int, RecPetAniTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PetLevelTable:
                    {
                        SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.Clear();
                        RecPetLevelTable[] recArr = JsonMapper.ToObject<RecPetLevelTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PetTable:
                    {
                        SingletonSD<PetTable, int, RecPetTable>.Ins.Clear();
                        RecPetTable[] recArr = JsonMapper.ToObject<RecPetTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetTable, int, RecPetTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID.
                case ETableID.PetDetailTable:
                    {
                        SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.Clear();
                        RecPetDetailTable[] recArr = JsonMapper.ToObject<RecPetDetailTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID. The skill max-level data is built from SkillLevelTable, not
                // from this table, so reloading this one does not rebuild it.
                case ETableID.SkillTable:
                    {
                        SingletonSD<SkillTable, int, RecSkillTable>.Ins.Clear();
                        RecSkillTable[] recArr = JsonMapper.ToObject<RecSkillTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SkillTable, int, RecSkillTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // This is the only branch that rebuilds a second store after its own refill.
                case ETableID.SkillLevelTable:
                    {
                        SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.Clear();
                        RecSkillLevelTable[] recArr = JsonMapper.ToObject<RecSkillLevelTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                        // Runs after every SkillLevelTable record has been added, so the derived
                        // table is built from the complete new data. It is called nowhere else in
                        // this class, so it only runs again when SkillLevelTable is loaded again.
                        this.MakeSkillMaxLevelTable();
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.SkillUnlockTable:
                    {
                        SingletonSD<SkillUnlockTable, int, RecSkillUnlockTable>.Ins.Clear();
                        RecSkillUnlockTable[] recArr = JsonMapper.ToObject<RecSkillUnlockTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SkillUnlockTable, int, RecSkillUnlockTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.SkillBuffTable:
                    {
                        SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.Clear();
                        RecSkillBuffTable[] recArr = JsonMapper.ToObject<RecSkillBuffTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.SkillPassiveTable:
                    {
                        SingletonSD<SkillPassiveTable, int, RecSkillPassiveTable>.Ins.Clear();
                        RecSkillPassiveTable[] recArr = JsonMapper.ToObject<RecSkillPassiveTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SkillPassiveTable, int, RecSkillPassiveTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Uses SingletonLST instead of SingletonSD. Records are added without a key, in
                // the order they appear in the JSON array.
                case ETableID.AnimationEventTable:
                    {
                        SingletonLST<AnimationEventTable, RecAnimationEventTable>.Ins.Clear();
                        RecAnimationEventTable[] recArr = JsonMapper.ToObject<RecAnimationEventTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            // Since no key is passed, the array order is kept as the insertion
                            // order.
                            SingletonLST<AnimationEventTable, RecAnimationEventTable>.Ins.AddRecord(recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID.
                case ETableID.BookContentsTable:
                    {
                        SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.Clear();
                        RecBookContentsTable[] recArr = JsonMapper.ToObject<RecBookContentsTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.EventSceneTable:
                    {
                        SingletonSD<EventSceneTable, int, RecEventSceneTable>.Ins.Clear();
                        RecEventSceneTable[] recArr = JsonMapper.ToObject<RecEventSceneTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<EventSceneTable, int, RecEventSceneTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.BookDetailTable:
                    {
                        SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.Clear();
                        RecBookDetailTable[] recArr = JsonMapper.ToObject<RecBookDetailTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.NpcExtraTable:
                    {
                        SingletonSD<NpcExtraTable, int, RecNpcExtraTable>.Ins.Clear();
                        RecNpcExtraTable[] recArr = JsonMapper.ToObject<RecNpcExtraTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<NpcExtraTable, int, RecNpcExtraTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;

                // String-keyed by TID.
                case ETableID.SoundTable:
                    {
                        SingletonSD<SoundTable, string, RecSoundTable>.Ins.Clear();
                        RecSoundTable[] recArr = JsonMapper.ToObject<RecSoundTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SoundTable, string, RecSoundTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ScriptTable:
                    {
                        SingletonSD<ScriptTable, int, RecScriptTable>.Ins.Clear();
                        RecScriptTable[] recArr = JsonMapper.ToObject<RecScriptTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ScriptTable, int, RecScriptTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PVPTable:
                    {
                        SingletonSD<PVPTable, int, RecPVPTable>.Ins.Clear();
                        RecPVPTable[] recArr = JsonMapper.ToObject<RecPVPTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PVPTable, int, RecPVPTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // The only SingletonSD branch whose key is the position in the array rather than a
                // record field. File order therefore decides the keys: the first row gets 0 and
                // the fourth gets 3.
                case ETableID.PVPRankTable:
                    {
                        SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.Clear();
                        RecPVPRankTable[] recArr = JsonMapper.ToObject<RecPVPRankTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            // The index is cast to ushort before it is widened back to int for the
                            // key. Indexes up to 65535 keep their value; index 65536 would become
                            // key 0.
                            SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.AddRecord((ushort)i, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ShakeCameraTable:
                    {
                        SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.Clear();
                        RecShakeCameraTable[] recArr = JsonMapper.ToObject<RecShakeCameraTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // String-keyed by TID.
                case ETableID.AimTable:
                    {
                        SingletonSD<AimTable, string, RecAimTable>.Ins.Clear();
                        RecAimTable[] recArr = JsonMapper.ToObject<RecAimTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<AimTable, string, RecAimTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.EntityTable:
                    {
                        SingletonSD<EntityTable, int, RecEntityTable>.Ins.Clear();
                        RecEntityTable[] recArr = JsonMapper.ToObject<RecEntityTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<EntityTable, int, RecEntityTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID. It is separate from PcExpTable, which is keyed by Level.
                case ETableID.PetExpTable:
                    {
                        SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.Clear();
                        RecPetExpTable[] recArr = JsonMapper.ToObject<RecPetExpTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ItemSetOptionTable:
                    {
                        SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.Clear();
                        RecItemSetOptionTable[] recArr = JsonMapper.ToObject<RecItemSetOptionTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ItemOptionTable:
                    {
                        SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.Clear();
                        RecItemOptionTable[] recArr = JsonMapper.ToObject<RecItemOptionTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.ItemOptionGroupTable:
                    {
                        SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>.Ins.Clear();
                        RecItemOptionGroupTable[] recArr = JsonMapper.ToObject<RecItemOptionGroupTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID. GuildShopTable is a separate store under its own ID.
                case ETableID.ShopTable:
                    {
                        SingletonSD<ShopTable, int, RecShopTable>.Ins.Clear();
                        RecShopTable[] recArr = JsonMapper.ToObject<RecShopTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ShopTable, int, RecShopTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
				    break;
                // Int-keyed by TID.
                case ETableID.ItemSetTable:
                    {
                        SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.Clear();
                        RecItemSetTable[] recArr = JsonMapper.ToObject<RecItemSetTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PageRewardInfoTable:
                    {
                        SingletonSD<PageRewardInfoTable, int, RecPageRewardInfoTable>.Ins.Clear();
                        RecPageRewardInfoTable[] recArr = JsonMapper.ToObject<RecPageRewardInfoTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PageRewardInfoTable, int, RecPageRewardInfoTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID.
                case ETableID.PageRewardGroupTable:
                    {
                        SingletonSD<PageRewardGroupTable, int, RecPageRewardGroupTable>.Ins.Clear();
                        RecPageRewardGroupTable[] recArr = JsonMapper.ToObject<RecPageRewardGroupTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PageRewardGroupTable, int, RecPageRewardGroupTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.InfinityTowerTable:
                    {
                        SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.Clear();
                        RecInfinityTowerTable[] recArr = JsonMapper.ToObject<RecInfinityTowerTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.SummonTable:
                    {
                        SingletonSD<SummonTable, int, RecSummonTable>.Ins.Clear();
                        RecSummonTable[] recArr = JsonMapper.ToObject<RecSummonTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<SummonTable, int, RecSummonTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID.
                case ETableID.InfinityRewardInfoTable:
                    {
                        SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>.Ins.Clear();
                        RecInfinityRewardInfoTable[] recArr = JsonMapper.ToObject<RecInfinityRewardInfoTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<InfinityRewardInfoTable, int, RecInfinityRewardInfoTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Keyed by the Class field, like PcBaseTable and ChrAniTable.
                case ETableID.PcCreateTable:
                    {
                        SingletonSD<PcCreateTable, int, RecPcCreateTable>.Ins.Clear();
                        RecPcCreateTable[] recArr = JsonMapper.ToObject<RecPcCreateTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PcCreateTable, int, RecPcCreateTable>.Ins.AddRecord(recArr[i].Class, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PetItemStageTable:
                    {
                        SingletonSD<PetItemStageTable, int, RecPetItemStageTable>.Ins.Clear();
                        RecPetItemStageTable[] recArr = JsonMapper.ToObject<RecPetItemStageTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetItemStageTable, int, RecPetItemStageTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.PetItemCombineTable:
                    {
                        SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>.Ins.Clear();
                        RecPetItemCombineTable[] recArr = JsonMapper.ToObject<RecPetItemCombineTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.MissionTable:
                    {
                        SingletonSD<MissionTable, int, RecMissionTable>.Ins.Clear();
                        RecMissionTable[] recArr = JsonMapper.ToObject<RecMissionTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<MissionTable, int, RecMissionTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.MissionAimTable:
                    {
                        SingletonSD<MissionAimTable, int, RecMissionAimTable>.Ins.Clear();
                        RecMissionAimTable[] recArr = JsonMapper.ToObject<RecMissionAimTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<MissionAimTable, int, RecMissionAimTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.QuestAimTable:
			        {
			            SingletonSD<QuestAimTable, int, RecQuestAimTable>.Ins.Clear();
			            RecQuestAimTable[] recArr = JsonMapper.ToObject<RecQuestAimTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<QuestAimTable, int, RecQuestAimTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.QuestTable:
                    {
                        SingletonSD<QuestTable, int, RecQuestTable>.Ins.Clear();
                        RecQuestTable[] recArr = JsonMapper.ToObject<RecQuestTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<QuestTable, int, RecQuestTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.RaidContentsTable:
			        {
			            SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.Clear();
			            RecRaidContentsTable[] recArr = JsonMapper.ToObject<RecRaidContentsTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.RaidResultTable:
                    {
                        SingletonSD<RaidResultTable, int, RecRaidResultTable>.Ins.Clear();
                        RecRaidResultTable[] recArr = JsonMapper.ToObject<RecRaidResultTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<RaidResultTable, int, RecRaidResultTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // Int-keyed by TID.
                case ETableID.PetCreateTable:
			        {
			            SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.Clear();
			            RecPetCreateTable[] recArr = JsonMapper.ToObject<RecPetCreateTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Keyed by the PageNo field. For example, a row with PageNo 2 is stored under key
                // 2.
                case ETableID.BookWorldmapTable:
                    {
                        SingletonSD<BookWorldmapTable, int, RecBookWorldmapTable>.Ins.Clear();
                        RecBookWorldmapTable[] recArr = JsonMapper.ToObject<RecBookWorldmapTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<BookWorldmapTable, int, RecBookWorldmapTable>.Ins.AddRecord(recArr[i].PageNo, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.GuildShopTable:
                    {
                        SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.Clear();
                        RecGuildShopTable[] recArr = JsonMapper.ToObject<RecGuildShopTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    } 
			        break;
                // Int-keyed by TID.
                case ETableID.GuildEmblemTable:
			        {
			            SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.Clear();
			            RecGuildEmblemTable[] recArr = JsonMapper.ToObject<RecGuildEmblemTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.GuildGradeTable:
                    {
                        SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.Clear();
                        RecGuildGradeTable[] recArr = JsonMapper.ToObject<RecGuildGradeTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.CheatBaseItemTable:
                    {
                        SingletonSD<CheatBaseItemTable, int, RecCheatBaseItemTable>.Ins.Clear();
                        RecCheatBaseItemTable[] recArr = JsonMapper.ToObject<RecCheatBaseItemTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<CheatBaseItemTable, int, RecCheatBaseItemTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.TutorialTable:
                    {
                        SingletonSD<TutorialTable, int, RecTutorialTable>.Ins.Clear();
                        RecTutorialTable[] recArr = JsonMapper.ToObject<RecTutorialTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<TutorialTable, int, RecTutorialTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID. It is loaded separately from DisplayErrorTable.
                case ETableID.DisplayTable:
			        {
			            SingletonSD<DisplayTable, int, RecDisplayTable>.Ins.Clear();
			            RecDisplayTable[] recArr = JsonMapper.ToObject<RecDisplayTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<DisplayTable, int, RecDisplayTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
			    // Int-keyed by TID.
			    case ETableID.DisplayErrorTable:
			        {
			            SingletonSD<DisplayErrorTable, int, RecDisplayErrorTable>.Ins.Clear();
			            RecDisplayErrorTable[] recArr = JsonMapper.ToObject<RecDisplayErrorTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<DisplayErrorTable, int, RecDisplayErrorTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;

                // Int-keyed by TID.
                case ETableID.EmoticonTable:
                    {
                        SingletonSD<EmoticonTable, int, RecEmoticonTable>.Ins.Clear();
                        RecEmoticonTable[] recArr = JsonMapper.ToObject<RecEmoticonTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<EmoticonTable, int, RecEmoticonTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // The record type here is RecExItemEnchantVariableTable, not one named after the
                // ID. The JSON fields must match that type for the typed conversion to succeed.
                case ETableID.ItemEnchantVariableTable:
			        {
			            SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.Clear();
			            RecExItemEnchantVariableTable[] recArr = JsonMapper.ToObject<RecExItemEnchantVariableTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
		        // Int-keyed by TID.
		        case ETableID.CameraTable:
			        {
			            SingletonSD<CameraTable, int, RecCameraTable>.Ins.Clear();
			            RecCameraTable[] recArr = JsonMapper.ToObject<RecCameraTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<CameraTable, int, RecCameraTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.EventFxTable:
			        {
			            SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.Clear();
			            RecEventFxTable[] recArr = JsonMapper.ToObject<RecEventFxTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.EventMasterTable:
			        {
			            SingletonSD<EventMasterTable, int, RecEventMasterTable>.Ins.Clear();
			            RecEventMasterTable[] recArr = JsonMapper.ToObject<RecEventMasterTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<EventMasterTable, int, RecEventMasterTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.EventAttendTable:
			        {
			            SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.Clear();
			            RecEventAttendTable[] recArr = JsonMapper.ToObject<RecEventAttendTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.GambleBoxTable:
			        {
			            SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.Clear();
			            RecGambleBoxTable[] recArr = JsonMapper.ToObject<RecGambleBoxTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.ContentsUseLevelTable:
			        {
			            SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>.Ins.Clear();
			            RecContentsUseLevelTable[] recArr = JsonMapper.ToObject<RecContentsUseLevelTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.PCLevelRefTable:
			        {
			            SingletonSD<PCLevelRefTable, int, RecPCLevelRefTable>.Ins.Clear();
			            RecPCLevelRefTable[] recArr = JsonMapper.ToObject<RecPCLevelRefTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PCLevelRefTable, int, RecPCLevelRefTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
                    break;
                // Int-keyed by TID.
                case ETableID.PetEnchantTable:
			        {
			            SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.Clear();
			            RecPetEnchantTable[] recArr = JsonMapper.ToObject<RecPetEnchantTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // String-keyed by TID.
                case ETableID.BalanceTable:
                    {
                        SingletonSD<BalanceTable, string, RecBalanceTable>.Ins.Clear();
                        RecBalanceTable[] recArr = JsonMapper.ToObject<RecBalanceTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<BalanceTable, string, RecBalanceTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // The ID RouletteTable fills the store and record type named RulletTable. Code
                // that reads this data must use the RulletTable types.
                case ETableID.RouletteTable:
			        {
			            SingletonSD<RulletTable, int, RecRulletTable>.Ins.Clear();
			            RecRulletTable[] recArr = JsonMapper.ToObject<RecRulletTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<RulletTable, int, RecRulletTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.LoadingTable:
			        {
			            SingletonSD<LoadingTable, int, RecLoadingTable>.Ins.Clear();
			            RecLoadingTable[] recArr = JsonMapper.ToObject<RecLoadingTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<LoadingTable, int, RecLoadingTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.PetCombinationTable:
			        {
			            SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.Clear();
			            RecPetCombinationTable[] recArr = JsonMapper.ToObject<RecPetCombinationTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID. Each equipment-part table in this run has its own ID and store
                // and is loaded on its own.
                case ETableID.WeaponSynthesisTable:
                    {
                        SingletonSD<WeaponSynthesisTable, int, RecWeaponSynthesisTable>.Ins.Clear();
                        RecWeaponSynthesisTable[] recArr = JsonMapper.ToObject<RecWeaponSynthesisTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<WeaponSynthesisTable, int, RecWeaponSynthesisTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.ArmorSynthesisTable:
                    {
                        SingletonSD<ArmorSynthesisTable, int, RecArmorSynthesisTable>.Ins.Clear();
                        RecArmorSynthesisTable[] recArr = JsonMapper.ToObject<RecArmorSynthesisTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ArmorSynthesisTable, int, RecArmorSynthesisTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
			        break;
                // Int-keyed by TID.
                case ETableID.HeadSynthesisTable:
			        {
			            SingletonSD<HeadSynthesisTable, int, RecHeadSynthesisTable>.Ins.Clear();
			            RecHeadSynthesisTable[] recArr = JsonMapper.ToObject<RecHeadSynthesisTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<HeadSynthesisTable, int, RecHeadSynthesisTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.NecklaceSynthesisTable:
			        {
			            SingletonSD<NecklaceSynthesisTable, int, RecNecklaceSynthesisTable>.Ins.Clear();
			            RecNecklaceSynthesisTable[] recArr = JsonMapper.ToObject<RecNecklaceSynthesisTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<NecklaceSynthesisTable, int, RecNecklaceSynthesisTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.RingSynthesisTable:
			        {
			            SingletonSD<RingSynthesisTable, int, RecRingSynthesisTable>.Ins.Clear();
			            RecRingSynthesisTable[] recArr = JsonMapper.ToObject<RecRingSynthesisTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<RingSynthesisTable, int, RecRingSynthesisTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.GachaTable:
                    {
                        SingletonSD<GachaTable, int, RecGachaTable>.Ins.Clear();
                        RecGachaTable[] recArr = JsonMapper.ToObject<RecGachaTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<GachaTable, int, RecGachaTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.WeaponGachaTable:
			        {
			            SingletonSD<WeaponGachaTable, int, RecWeaponGachaTable>.Ins.Clear();
			            RecWeaponGachaTable[] recArr = JsonMapper.ToObject<RecWeaponGachaTable[]>(kJson.ToJson());
			            for (int i = 0; i < recArr.Length; ++i)
			            {
			                SingletonSD<WeaponGachaTable, int, RecWeaponGachaTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
			            }
			        }
			        break;
                // Int-keyed by TID.
                case ETableID.ArmorGachaTable:
                    {
                        SingletonSD<ArmorGachaTable, int, RecArmorGachaTable>.Ins.Clear();
                        RecArmorGachaTable[] recArr = JsonMapper.ToObject<RecArmorGachaTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<ArmorGachaTable, int, RecArmorGachaTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.AccessoryGachaTable:
                    {
                        SingletonSD<AccessoryGachaTable, int, RecAccessoryGachaTable>.Ins.Clear();
                        RecAccessoryGachaTable[] recArr = JsonMapper.ToObject<RecAccessoryGachaTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<AccessoryGachaTable, int, RecAccessoryGachaTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;
                // Int-keyed by TID.
                case ETableID.DailyDungeonContentsTable:
                    {
                        SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.Clear();
                        RecDailyDungeonContentsTable[] recArr = JsonMapper.ToObject<RecDailyDungeonContentsTable[]>(kJson.ToJson());
                        for (int i = 0; i < recArr.Length; ++i)
                        {
                            SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.AddRecord(recArr[i].TID, recArr[i]);
                        }
                    }
                    break;

                // An ID without a branch has its file read and parsed, but no store is cleared or
                // filled and no follow-up step runs.
                default:
                break;
            }
		}
    }

    /// <summary>
    /// Rebuilds the skill max-level store from the current contents of SkillLevelTable, so
    /// SkillLevelTable must already be loaded. It clears the store first and then adds one entry
    /// for every SkillLevelTable row, visited in ascending key order. The key is made by
    /// SkillMaxLevelTable.MakeKey from Class, SkillType, SlotNum and SkillGroup, and the value
    /// passed is the row's SkillLevel. If SkillLevelTable is empty, the derived store is left
    /// empty.
    /// </summary>
    public void MakeSkillMaxLevelTable()
    {
        SingletonSD<SkillMaxLevelTable, int, RecSkillMaxLevelTable>.Ins.Clear();

        int key = 0;
        RecSkillLevelTable recData;
        // The rows are read back from the store that Load_JSonTable has just filled, not from the
        // parsed array, so the loop follows SkillLevelTable's key order rather than file order.
        SortedDictionary<int, RecSkillLevelTable> sdLevelTable = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetTable();
        foreach (KeyValuePair<int, RecSkillLevelTable> kvPair in sdLevelTable)
        {
            recData = kvPair.Value;
            // Rows that differ only in SkillLevel produce the same key. For example, levels 1, 2
            // and 3 of one class, type, slot and group each reach AddRecord with the same key, in
            // the order of their SkillLevelTable keys.
            key = SkillMaxLevelTable.MakeKey(recData.Class, recData.SkillType, recData.SlotNum, recData.SkillGroup);
            SingletonSD<SkillMaxLevelTable, int, RecSkillMaxLevelTable>.Ins.AddRecord(key, recData.SkillLevel);
        }
    }
}
