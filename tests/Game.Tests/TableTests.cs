/*
 * Loads the game's data tables from the repo's resource files and checks what the game reads from
 * them: plain and multi-key lookups, exp-to-level, set items, skill keys and the max-level table
 * built from them, character stats, system and language settings, and the auto-play waypoints of
 * every batch file. The tables and settings live in shared singletons, so most tests call
 * LoadTables first and restore anything they change in a finally block. The device-settings test
 * instead works on saved prefs in a fresh temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TableTests
{
	// Points the engine at the repo's resources and loads the tables the way SystemStarter.Awake does.
	static void LoadTables()
	{
		// The path is set before the load, so LoadAll reads this checkout's tables rather than
		// those of an earlier run.
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		UnityPlayer.Reset();
		Singleton<TableLoader>.Ins.LoadAll();
	}

	[Fact]
	public void LoadAllFillsTablesFromTheirFiles()
	{
		LoadTables();

		Assert.Equal("1.0.0", SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetRecord(3).ClientVersion);
		Assert.Equal("F", SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.GetRecord("Client_UI_Floor").English);
		Assert.Equal(600u, SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(5).HP);
		// keyed by level, and the rank table by position in the file
		Assert.Equal(300u, SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(2).AccrueExp);
		Assert.Equal(2u, SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetRecord(1).TID);
		Assert.Equal(2, SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(112302).SkillTID);

		// a missing file leaves the loaded rows as they are
		Singleton<TableLoader>.Ins.Load_JSonTable(ETableID.PcExpTable, "Tables/Missing_json");
		// The exp table still has its three rows after the failed load, and 100000 exp below still
		// maps to level 3.
		Assert.Equal(3, SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetCount());
	}

	[Fact]
	public void LookupsByFieldFindTheRowOrNothing()
	{
		LoadTables();

		PcLevelTable levels = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins;
		// A two-key lookup: class 1 at level 2 is row 5, whose 600 HP is the maxHP the stat test
		// expects for such a character.
		Assert.Equal(5, levels.GetRecord(1, 2).TID);
		Assert.Equal(2, levels.GetRecord(2, 1).TID);
		// A key pair with no row gives null, not an exception.
		Assert.Null(levels.GetRecord(1, 99));
		Assert.Null(levels.GetRecord(99));

		PcExpTable exp = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins;
		Assert.Equal(1, exp.AccureExpToLevel(0));
		Assert.Equal(2, exp.AccureExpToLevel(100));
		Assert.Equal(3, exp.AccureExpToLevel(599));
		// Exp beyond the last row stays at the highest level in the table, here 3.
		Assert.Equal(3, exp.AccureExpToLevel(100000));

		int setNumber;
		ItemSetOptionTable sets = SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins;
		Assert.True(sets.IsHave(1, 104, out setNumber));
		Assert.Equal(3, setNumber);
		Assert.False(sets.IsHave(2, 104, out setNumber));
		// On a miss the out value is reset to 0 rather than keeping the 3 from the previous call.
		Assert.Equal(0, setNumber);
		Assert.False(sets.IsHave(1, 105, out setNumber));

		PVPTable modes = SingletonSD<PVPTable, int, RecPVPTable>.Ins;
		Assert.Equal(9002, modes.GetRecord(0, 3).TID);
		// No row for this pair, so the lookup returns null.
		Assert.Null(modes.GetRecord(2, 1));
		PVPRankTable rewards = SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins;
		Assert.Equal(1u, Assert.Single(rewards.GetTableListByOneTwo(1)).TID);
		Assert.Equal(2u, Assert.Single(rewards.GetTableListByThree(1)).TID);
		// An empty list, not null, when no reward row matches.
		Assert.Empty(rewards.GetTableListByThree(3));
	}

	[Fact]
	public void SkillLevelKeysStepThroughLevelsAndGiveTheMaxLevel()
	{
		LoadTables();

		SkillLevelTable skills = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins;
		// The key is the parts written one after another as decimal digits, with the level taking
		// the last two: 1,1,2,3 and level 01 give 112301, so level 2 of the same group is 112302.
		Assert.Equal(112301, skills.MakeKey(1, 1, 2, 3, 1));
		Assert.Equal(1, skills.GetRecord(1, 1, 2, 3, 1).SkillTID);
		Assert.Equal(2, skills.GetNextLevel(1, 1, 2, 3, 1).SkillTID);
		Assert.Equal(2, skills.GetNextLevelRecord(112301).SkillLevel);
		Assert.Equal(1, skills.GetDownLevelRecord(112302).SkillLevel);
		// 112302 is the top level of its group, so there is no next row.
		Assert.Null(skills.GetNextLevelRecord(112302));
		// No level 9 row exists, and a missing row gives skill TID 0.
		Assert.Equal(0, skills.GetSkillTID(1, 1, 2, 3, 9));

		byte group = 0, level = 0;
		// The reverse lookup: skill TID 2 sits in row 112302, which is group 3, level 2.
		Assert.True(skills.GetGroupIDLevel(1, 1, 2, 2, ref group, ref level));
		Assert.Equal(3, group);
		Assert.Equal(2, level);
		// Skill TIDs of the group, in level order.
		Assert.Equal(new[] { 1, 2 }, skills.GetSkillList_InGroup(1, 1, 2, 3));

		// built by the loader from the level rows: the highest level of each skill group
		SkillMaxLevelTable maxLevels = SingletonSD<SkillMaxLevelTable, int, RecSkillMaxLevelTable>.Ins;
		Assert.Equal(2, maxLevels.GetMaxLevel(1, 1, 2, 3));
		// A group with no rows has max level 0.
		Assert.Equal(0, maxLevels.GetMaxLevel(1, 1, 2, 4));
	}

	[Fact]
	public void CharacterStatsAddLevelRowWornItemsAndSetBonus()
	{
		LoadTables();
		Shared.DisplayCharInfo charInfo = new Shared.DisplayCharInfo();
		charInfo.CharDisplayInfo.Class = 1;
		charInfo.CharDisplayInfo.Level = 2;
		charInfo.EquipItemList.Add(new Shared.ItemInfo() { ItemTID = 101, EquipPos = (int)Shared.eEquipType.Weapon });

		KUserData user = KGlobalData.Ins.MyUserData;
		List<Shared.ItemInfo> worn = user.MyCharInfo.EquipItemList;
		// The user's worn list is swapped for the test's and put back in finally, since other
		// tests read the same user data.
		user.SetCharacterItemInfo(charInfo.EquipItemList);
		try
		{
			// one piece of set 3: no set bonus yet
			KBaseAbility ability = KGlobalData.Ins.GetBaseAbility(charInfo, null);
			// Level row 5 gives 600 HP; a single piece of set 3 adds nothing.
			Assert.Equal(600f, ability.maxHP);
			Assert.Equal(65f, ability.ap);
			Assert.Equal(0f, KGlobalData.Ins.GetSetItemAbillity(101)[(int)KClient.ITEMOPTIONTYPE.HP]);

			// two pieces: the set's two-piece option (+50 HP) is added
			charInfo.EquipItemList.Add(new Shared.ItemInfo() { ItemTID = 102, EquipPos = (int)Shared.eEquipType.Armor });
			ability = KGlobalData.Ins.GetBaseAbility(charInfo, null);
			// 600 from the level row plus the two-piece bonus of 50 gives 650, and current HP
			// starts at that max.
			Assert.Equal(650f, ability.maxHP);
			Assert.Equal(650f, ability.hp);
			Assert.Equal(27f, ability.dp);
			Assert.Equal(50f, KGlobalData.Ins.GetSetItemAbillity(101)[(int)KClient.ITEMOPTIONTYPE.HP]);
		}
		finally
		{
			user.SetCharacterItemInfo(worn);
		}
	}

	[Fact]
	public void SystemInfoRowSetsTheStartupSettings()
	{
		LoadTables();
		SystemInfoTable table = SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins;

		// Values the row must overwrite, so the asserts show that SetSystemInfomation applied row
		// 3.
		KSystemInfo.ServerPort = 0;
		KSystemInfo.IsDevBuild = true;
		KSystemInfo.SetSystemInfomation(3);
		Assert.NotEqual(0, KSystemInfo.ServerPort);
		Assert.Equal(table.GetRecord(3).ServerPort, KSystemInfo.ServerPort);
		Assert.False(KSystemInfo.IsDevBuild);
		Assert.Equal("1.0.0", KSystemInfo.ClientVersion);
		Assert.Equal(ELANGUAGE.ENGLISH, KSystemInfo.currentLanguage);

		// A copy of row 3 with an empty version under an unused key checks the "Unknown" fallback;
		// the finally block removes it and applies row 3 again for later tests.
		RecSystemInfoTable noVersion = table.GetRecord(3).Clone();
		noVersion.TID = 99;
		noVersion.ClientVersion = string.Empty;
		table.AddRecord(99, noVersion);
		try
		{
			KSystemInfo.SetSystemInfomation(99);
			Assert.Equal("Unknown", KSystemInfo.ClientVersion);
		}
		finally
		{
			table.Remove(99);
			KSystemInfo.SetSystemInfomation(3);
		}
	}

	[Fact]
	public void LanguageTextFollowsTheSystemLanguage()
	{
		LoadTables();
		LanguageTable texts = SingletonSD<LanguageTable, string, RecLanguageTable>.Ins;
		string language = KSystemInfo.Language;
		try
		{
			// "korean" and "CHINESE" both resolve, so the language name is matched regardless of
			// case.
			KSystemInfo.Language = "korean";
			Assert.Equal("층", texts.GetData("Client_UI_Floor"));
			KSystemInfo.Language = "CHINESE";
			Assert.Equal("-", texts.GetData("Client_UI_Nothing"));
			// an unknown language falls back to English, an unknown key to nothing
			KSystemInfo.Language = "KLINGON";
			Assert.Equal(ELANGUAGE.None, KSystemInfo.currentLanguage);
			Assert.Equal("None", texts.GetData("Client_UI_Nothing"));
			Assert.Equal(string.Empty, texts.GetData("Client_UI_Missing"));
		}
		finally
		{
			KSystemInfo.Language = language;
		}
	}

	[Fact]
	public void DeviceSettingsSurviveARestartAndBadTextStartsOver()
	{
		UnityPlayer.Reset();
		// A new folder per run means no prefs from an earlier run are found by the first Load.
		string folder = Path.Combine(Path.GetTempPath(), "TableTests-" + Guid.NewGuid().ToString("N"));
		UnityPlayer.PersistentDataPath = folder;
		LocalDataManager local = Singleton<LocalDataManager>.Ins;
		local.Load();
		Assert.True(local.SaveData.InviteBattleEnable);
		// Nothing is saved yet, so the lookup gives null while FindAndNew creates the entry.
		Assert.Null(local.Find("100"));

		DateTime closed = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
		LocalDataManager.LocalDataClass user = local.FindAndNew("100");
		// A second FindAndNew returns the existing entry rather than adding one, which is why the
		// character list below holds a single item.
		Assert.Same(user, local.FindAndNew("100"));
		user.FindAndNew("7").ContentsUseLevelData.UnlockPVP = true;
		local.SaveData.InviteBattleEnable = false;
		local.SaveData.NoticeCloseSaveTime.SetDateTime(closed);
		local.Save();
		KGlobalData.Ins.SaveGameModeOption(GAMENETMODE.MODE_RAID, KSmoothFollwCamera.ZOOMSTATE.ZOOM_OUT, true);

		// setting the folder again reads the saved prefs back from disk, as a new run does
		UnityPlayer.PersistentDataPath = UnityPlayer.PersistentDataPath;
		local.Load();
		Assert.False(local.SaveData.InviteBattleEnable);
		Assert.Equal(closed, local.SaveData.NoticeCloseSaveTime.ToDateTime());
		Assert.True(local.Find("100").FindAndNew("7").ContentsUseLevelData.UnlockPVP);
		// The nested character "7" and its unlock flag came back from disk as well.
		Assert.Single(local.Find("100").CharacterList);

		// zoom and auto play are kept per game mode; a mode never saved keeps the caller's defaults
		KSmoothFollwCamera.ZOOMSTATE zoom = KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN;
		bool auto = false;
		KGlobalData.Ins.LoadGameModeOption(GAMENETMODE.MODE_PVP, ref zoom, ref auto);
		Assert.Equal(KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN, zoom);
		Assert.False(auto);
		KGlobalData.Ins.LoadGameModeOption(GAMENETMODE.MODE_RAID, ref zoom, ref auto);
		Assert.Equal(KSmoothFollwCamera.ZOOMSTATE.ZOOM_OUT, zoom);
		Assert.True(auto);

		// Text that is not JSON makes Load start over with defaults: invites enabled and no users.
		PlayerPrefs.SetString(LocalDataManager.SaveKey, "{ not json");
		local.Load();
		Assert.True(local.SaveData.InviteBattleEnable);
		Assert.Empty(local.SaveData.UserList);
		Directory.Delete(folder, true);
	}

	// Auto play follows waypoint 0 of the stage's batch file, and its paths hand their enemy
	// groups to the character: each batch file that a mode with auto play loads (story stage
	// alone or in a room, tower floor, daily dungeon) holds the path to every group it places.
	[Fact]
	public void AutoPlayBatchFilesLeadTheWaypointPathToEveryEnemyGroup()
	{
		LoadTables();
		// Each stage has two batch files, one played alone and one in a room, and both are
		// checked.
		List<string> files = new List<string>();
		foreach (RecBookDetailTable stage in SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList())
		{
			files.Add(stage.SBatchData);
			files.Add(stage.MBatchData);
		}
		foreach (RecInfinityTowerTable floor in SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetList())
			files.Add(floor.BatchData);
		foreach (RecDailyDungeonContentsTable dungeon in SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetList())
			files.Add(dungeon.BatchData);

		foreach (string file in files)
		{
			// Batch files are looked up by name as text files under Etc/BatchData.
			KBatchFileData data = KBatchMapper.LoadFile(Path.Combine(UnityPlayer.ResourcesPath, "Etc/BatchData", file + ".txt"), false);
			KBatchMapper.Instantiate(data);
			// A frame runs before the waypoint lookup so the instantiated objects go through the
			// player loop.
			UnityPlayer.Frame();

			KBatchWaypoint waypoint = KBatchMapper.FindWaypoint(0);
			// The file name is the assert message, naming the batch file that failed.
			Assert.True(waypoint != null, file);
			// The waypoint's active path is not already clear at the start, so auto play has
			// somewhere to go.
			Assert.False(waypoint.activeBatchWaypointPath.isClear);
			List<int> targets = new List<int>();
			foreach (KBatchWaypointPath path in waypoint.batchWaypointPathes)
				targets.AddRange(path.targetNpcIDs);
			// Each enemy group placed by the file must be a target of some path of waypoint 0, or
			// auto play would never reach it.
			foreach (KBatchEnemyGroupData group in data.enemyGroups)
				Assert.True(targets.Contains(group.batchID), file);

			// Everything is destroyed and a frame run so the next file starts in an empty world.
			KBatchMapper.DestroyBatchAll();
			UnityPlayer.Frame();
		}
	}
}
