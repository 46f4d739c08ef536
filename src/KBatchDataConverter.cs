/*
 * Reads a saved batch JSON file, walks every enemy entry in every enemy group, and writes a
 * pretty-printed JSON list that counts how often each NPC appears. Each npcID is first resolved
 * through GetFinalNpcID, so an NPC that turns into another NPC is counted under the NPC it ends up
 * as. The NPC tables are reloaded first so those lookups use the current table data.
 */
using UnityEngine;
using LitJson;
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;

public sealed class KBatchDataConverter
{
	public KBatchDataConverter()
	{}

	public class NpcCounter
	{
		public int npcID;
		public int npcCount;
		public bool isBoss;

		public NpcCounter()
		{
			npcID = 0;
			npcCount = 0;
			isBoss = false;
		}
	}
	
	/// <summary>
	/// Follows NpcTable.ExtraTID to NpcExtraTable.AfterNpcTID recursively until a record has no
	/// extra group or no follow-up NPC. Example: 100 has ExtraTID 5, group 5 names AfterNpcTID 200,
	/// and 200 has ExtraTID 0, so 100 resolves to 200. An ID with no record comes back unchanged.
	/// </summary>
	public static int GetFinalNpcID(int NpcID)
	{
		RecNpcTable npcRecord = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(NpcID);
		
		if (npcRecord != null && npcRecord.ExtraTID != 0)
		{
			RecNpcExtraTable extraRecord = SingletonSD<NpcExtraTable, int, RecNpcExtraTable>.Ins.GetRecordByGroupTID(npcRecord.ExtraTID);
			
			if (extraRecord != null && extraRecord.AfterNpcTID != 0)
				return GetFinalNpcID(extraRecord.AfterNpcTID);
		}
		
		return NpcID;
	}

	public static void ConvertNpcCounterFile(string batchFilePath, string saveFilePath)
	{
		Singleton<TableLoader>.Ins.ReLoad(ETableID.NpcTable);
		Singleton<TableLoader>.Ins.ReLoad(ETableID.NpcExtraTable);
		
		string jsonString = File.ReadAllText(batchFilePath);

		Dictionary<int, NpcCounter> npcCounts = new Dictionary<int, NpcCounter>();

		JsonData jdroot = JsonMapper.ToObject(jsonString);
		JsonData jdEnemyGroups = jdroot["enemyGroups"];

		// With no enemy groups the method returns before writing anything, so the file at
		// saveFilePath is not touched.
		if (jdEnemyGroups == null || jdEnemyGroups.Count <= 0)
			return;

		for (int i = 0; i < jdEnemyGroups.Count; i++)
		{
			JsonData jdEnemyGroup = jdEnemyGroups[i];
			JsonData jdEnemys = jdEnemyGroup["enemies"];
			if (jdEnemys == null || jdEnemys.Count <= 0)
				continue;

			for (int j = 0; j < jdEnemys.Count; j++)
			{
				JsonData jdNpcID = jdEnemys[j]["npcID"];
				if (jdNpcID == null)
					continue;

				int npcID = Convert.ToInt32(jdNpcID.ToString());

				npcID = GetFinalNpcID(npcID);

				// isBoss is read only from the first enemy entry with this final ID; later entries
				// only add to npcCount.
				if (!npcCounts.ContainsKey(npcID))
				{
					npcCounts.Add(npcID, new NpcCounter());
					npcCounts[npcID].npcID = npcID;
					npcCounts[npcID].isBoss = bool.Parse(jdEnemys[j]["isBoss"].ToString());
				}

				npcCounts[npcID].npcCount ++;
			}
		}

		List<NpcCounter> values = new List<NpcCounter>(npcCounts.Values);
		StringBuilder sb = new StringBuilder();
		JsonWriter jw = new JsonWriter(sb);
		jw.PrettyPrint = true;
		JsonMapper.ToJson(values, jw);

		File.WriteAllText(saveFilePath, sb.ToString());
	}
}
