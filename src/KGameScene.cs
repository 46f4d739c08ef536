/*
 * Loads and tears down the in-game battle scene for each play mode. OnLoadAsync is a coroutine
 * that reads mode flags from KGlobalData and picks a batch (map) file from the matching data
 * table. It preloads the monster and effect bundles gathered by the resource-path helpers, then
 * builds characters, pets, cameras and the in-game UI and places them on batch spawn points. It
 * then waits for the server and reports quests and missions, moving the loading bar in steps up to
 * 1.0 between yields. OnSceneEnter turns on the prepared UI, and OnSceneExit resets the shared
 * loading flags and batch registries for the next entry.
 */
using System.Collections;
using System.Collections.Generic;
using ABI;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;

/// <summary>
/// Scene handler that runs through the KScene base's override hooks: preload, environment progress,
/// the main load coroutine, enter and exit.
/// </summary>
public class KGameScene : KScene
{
    /// <summary>
    /// Batch file chosen by OnLoadAsync for the current mode. MakeResourcePathList reads this
    /// field, so it must be assigned before that helper is called.
    /// </summary>
    public KBatchFileData batchFileData;

    /// <summary>
    /// Runs before the environment loads. It starts the scene BGM under keyName, clears the quit
    /// and waypoint-wait flags left from an earlier game, and shows the loading bar at zero.
    /// </summary>
    protected override void OnPreLoadAsync(string currentSceneName)
    {
        base.OnPreLoadAsync(currentSceneName);
        KSingleton<KSoundManager>.ins.Play(SoundTable.SoundType.BGM, SoundTable.SoundKind.None, keyName);
        KGlobalData.isGameQuit = false;
        KGlobalData.Ins.isWaitWaypoint = false;
        KSystemUI.ins.SetEnableLoadingBar(true, 0.0f);
    }

    protected override void OnEnvironmentLoadAsync(string currentSceneName, float progress)
    {
        base.OnEnvironmentLoadAsync(currentSceneName, progress);

        // Environment loading fills only the first fifth of the bar. A progress of 0.5 becomes 0.1
        // and 0 is raised to the 0.05 floor, so the value stays at or below the 0.2 that
        // OnLoadAsync sets first.
        progress = Mathf.Clamp(progress * 0.2f, 0.05f, 0.2f);
        KSystemUI.ins.SetEnableLoadingBar(true, progress);
    }

    /// <summary>
    /// Each yield return null gives the loading bar one frame to draw, and yielding a started
    /// coroutine waits until that asset load finishes. Order matters: the batch file is loaded
    /// before resource lists are built and before KBatchMapper.Instantiate. Characters must exist
    /// before the camera targets them and before spawn placement, and the server ready request
    /// comes only after placement.
    /// </summary>
    protected override IEnumerator OnLoadAsync(string currentSceneName)
    {
        KSystemUI.ins.SetEnableLoadingBar(true, 0.2f);
        yield return null;

        KGlobalData.Ins.IngamePlaying = true;
        KGlobalData.Ins.ChatData.HasNoReadPartyMsg = false;
        KSystemUI.ins.UnlockTouch();

        // The client network singleton is created before any character or batch object exists.
        KSingleton<KClientNetwork>.Create();

        KAttackStruckSender attackStruckSender = Singleton<KAttackStruckSender>.Ins;

        KSystemUI.ins.SetEnableLoadingBar(true, 0.3f);
        yield return null;
        // Every batch file sits under this folder, and each mode branch appends the file name
        // taken from its table record.
        string filePath = "Etc/BatchData/";

        // Defaults to 1 and is replaced only in the book-detail branch. It feeds
        // KEnemyBalance.StartBalance for single and party games.
        byte PlayLevel = 1;
        KGlobalData.Ins.IsGamePlayWait = false;
        KGlobalData.Ins.IsBotMode = false;
        // Mode flags are checked in a fixed priority: PVP, pet PVP, infinity tower, daily dungeon,
        // raid, then the book-detail default. Only the first true flag chooses the batch file and
        // the analytics mode name.
        if (KGlobalData.Ins.isPVP == true)
        {
            // The PVP record is looked up by both the selected PVP type and the selected member
            // count.
            RecPVPTable pvpTable = SingletonSD<PVPTable, int, RecPVPTable>.Ins.
                GetRecord(KGlobalData.Ins.SelectPVPType, KGlobalData.Ins.SelectPVPMemberCount);

            string fileName = pvpTable.BatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);

            // IsGamePlayWait ends up true only in the two PVP branches; every other mode keeps the
            // false set just above.
            KGlobalData.Ins.IsGamePlayWait = true;
            //Analystics Log
            KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_PVP.ToString(), pvpTable.TID);
        }
        else if(KGlobalData.Ins.isPetPVP == true)
        {
            RecPVPTable petPVPTable = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetTypeRecord((int)PVPTYPE.PETPVP);
            string fileName = petPVPTable.BatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);

            KGlobalData.Ins.IsGamePlayWait = true;
            // Pet PVP is timed. The stopwatch is stopped and given the table's PVPTime as its
            // total, and that value is later shown as the pet PVP UI timer.
            KGlobalData.Ins.gameStopwatch.Stop();
            KGlobalData.Ins.gameStopwatch.TotalTime = petPVPTable.PVPTime;

            KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_PETPVP.ToString(), petPVPTable.TID);
        }
        else if (KGlobalData.Ins.isInfinityTower == true)
        {
            RecInfinityTowerTable infinityTowerTable = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.
                GetStageRecord(KGlobalData.Ins.selectInfiniteTowerStage);

            string fileName = infinityTowerTable.BatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);

            KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_INFINITYTOWER.ToString(), infinityTowerTable.TID);
        }
        else if (KGlobalData.Ins.isDailyDungeon == true)
        {
            // Daily dungeon records are keyed by the selected day and level, each cast to byte
            // before the lookup.
            RecDailyDungeonContentsTable RecDailyDungeonContentsTableData = SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.
                GetRecord((byte)(KGlobalData.Ins.SelectDailyDungeonDay), (byte)(KGlobalData.Ins.SelectDailyDungeonLevel));
            string fileName = RecDailyDungeonContentsTableData.BatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);
            KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_DAILYDUNGEON.ToString(), RecDailyDungeonContentsTableData.TID);

        }
        else if (KGlobalData.Ins.isRaid == true)
        {
            RecRaidContentsTable raidContentsTable = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.
                GetRecord(KGlobalData.Ins.RoomInfo.bookDetailTID);

            // Raids read the multi-player batch field, the same MBatchData field the party branch
            // uses for book stages.
            string fileName = raidContentsTable.MBatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);

            KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_RAID.ToString(), raidContentsTable.TID);
        }
        else
        {
            RecBookDetailTable bookdetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.
                GetRecord(KGlobalData.Ins.RoomInfo.bookDetailTID);

            // Book-detail stages keep separate batch files for party play (MBatchData) and solo
            // play (SBatchData).
            string fileName = KGlobalData.Ins.isParty == true ? bookdetailTable.MBatchData : bookdetailTable.SBatchData;
            batchFileData = KBatchMapper.LoadFile(filePath + fileName, true);

            PlayLevel = bookdetailTable.Level;
            // Analytics reports single when isSingle is set and multi in every other case that
            // reaches this branch.
            if (KGlobalData.Ins.isSingle == true)
            {
                KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_SINGLE.ToString(), bookdetailTable.TID);
            }
            else
            {
                KSingleton<KTuneManager>.ins.Track_GameStart(GAMENETMODE.MODE_MULTI.ToString(), bookdetailTable.TID);
            }
        }

        // The shared game effect bundle loads first, whatever the mode.
        yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadFx("FX/Common/Game"));

        // Infinity tower preloads monsters for the selected floor and every floor it links to.
        // Non-PVP modes preload only from the current batch file. The path list is rebuilt for
        // each of the two load calls.
        if(KGlobalData.Ins.isInfinityTower == true)
        {
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadMonsters(MakeResourcePathListByInfinityTower()));
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadAllFx(MakeResourcePathListByInfinityTower()));
        }
        else if (KGlobalData.Ins.isPVP == false)
        {
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadMonsters(MakeResourcePathList()));
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadAllFx(MakeResourcePathList()));
        }
        else if (KGlobalData.Ins.isDailyDungeon == true)
        {
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadMonsters(MakeResourcePathList()));
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadAllFx(MakeResourcePathList()));
        }

        // Delegates registered by an earlier batch are cleared before the chosen batch is
        // instantiated into the scene.
        KBatchMapper.ClearDelegate();
        KBatchMapper.Instantiate(batchFileData, false);
        KSystemUI.ins.SetEnableLoadingBar(true, 0.4f);
        yield return null;

        // The player, pet and script systems are created once the map objects exist.
        KSingleton<KPlayerManager>.Create();
        KSingleton<KPetManager>.Create();

        KSingleton<KScriptSystem>.Create();

        DisplayCharInfo myCharInfo = null;
        KPlayerCharacter myChar = null;
        // In pet PVP no player character is created, so myChar and myCharInfo stay null and the
        // camera starts with no follow target.
        if(KGlobalData.Ins.isPetPVP == false)
        {
            myCharInfo = KGlobalData.Ins.MyUserData.MyCharInfo;
            myChar = KSingleton<KPlayerManager>.ins.CreateCharacter(myCharInfo, true);
            // PvPTeam is stored as a number and cast to TEAMTYPE. The party list is emptied first,
            // so the local character is its first member.
            myChar.teamID = (TEAMTYPE)myCharInfo.PvPTeam;
            myChar.tag = "Player";
            KSingleton<KPlayerManager>.ins.RemoveAllPartyCharacter();
            KSingleton<KPlayerManager>.ins.AddPartyCharacter(myChar);
        }

        // The main camera is built in code. It draws first at depth -1 with culling mask 0 until
        // OnSceneEnter sets the real mask, and its smooth-follow component targets the local
        // character.
        GameObject tmpCameraObj = new GameObject("MainCamera");
        Camera cam = tmpCameraObj.AddComponent<Camera>();
        cam.depth = -1;
        cam.fieldOfView = 50;
        cam.backgroundColor = Color.black;
        cam.cullingMask = 0;

        cam.gameObject.AddComponent<Scissor>();

        KSmoothFollwCamera mainCamera = cam.gameObject.AddComponent<KSmoothFollwCamera>();
        mainCamera.tag = "MainCamera";
        mainCamera.target = myChar != null ? myChar.transform : null;
        KCamera kcam = tmpCameraObj.AddComponent<KCamera>();

        // The fx camera renders only the TransparentFX layer on top of the main view: depth 0,
        // with only depth cleared. It is parented at zero offset, so it moves and turns with the
        // main camera.
        GameObject fxCameraObj = new GameObject("fxCamera");
        Camera fxCam = fxCameraObj.AddComponent<Camera>();
        fxCam.depth = 0;
        fxCam.clearFlags = CameraClearFlags.Depth;
        fxCam.fieldOfView = 50;
        fxCam.backgroundColor = Color.black;
        fxCam.cullingMask = LayerMask.GetMask("TransparentFX");

        fxCam.transform.parent = cam.transform;
        fxCam.transform.localPosition = Vector3.zero;
        fxCam.transform.rotation = cam.transform.rotation;

        fxCam.gameObject.AddComponent<Scissor>();
        // Pet PVP uses a fixed view from the batch camera center instead of following a character.
        // The main camera takes the center's position and rotation, and both cameras start at the
        // center's MaxFOV.
        if (KGlobalData.Ins.isPetPVP == true)
        {
            KBatchCameraCenter cameraCenter = KBatchMapper.FindCameraCenter();
            mainCamera.transform.position = cameraCenter.transform.position;
            mainCamera.transform.rotation = cameraCenter.transform.rotation;
            mainCamera.FxCam = fxCam;
            mainCamera.MinFOV = cameraCenter.MaxFOV;
            mainCamera.MaxFOV = cameraCenter.MinFOV;
            cam.fieldOfView = cameraCenter.MaxFOV;
            fxCam.fieldOfView = cameraCenter.MaxFOV;

            // Own pets join BLUE and opponent pets join RED as bot pets. Null entries, pets
            // missing from the table and entries with PetUID 0 or less are skipped. Each pet waits
            // until its bundle has loaded.
            for (int i = 0; i < KGlobalData.Ins.myPetEntryList.Count; i++)
            {
                DbPetData petData = KGlobalData.Ins.myPetEntryList[i];
                if (petData != null)
                {
                    RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
                    if (petTable != null)
                    {
                        if (petData.PetUID > 0)
                        {
                            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadPet(petTable.PrefabFolder));
                            KPetBase petObject = KSingleton<KPetManager>.ins.AddPet(petData, TEAMTYPE.BLUE, true);
                        }
                    }
                }
            }

            for (int i = 0; i < KGlobalData.Ins.tarPetEntryList.Count; i++)
            {
                DbPetData petData = KGlobalData.Ins.tarPetEntryList[i];
                if (petData != null)
                {
                    RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
                    if (petTable != null)
                    {
                        if (petData.PetUID > 0)
                        {
                            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadPet(petTable.PrefabFolder));
                            KPetBase petObject = KSingleton<KPetManager>.ins.AddBotPet(petData, TEAMTYPE.RED);
                        }
                    }
                }
            }
        }
        else
        {
            // Outside pet PVP the local character always gets its main pet. The selected main pet
            // record is used without a null check, so a main pet must be selected.
            DbPetData myPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
            RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(myPetData.PetTID);
            yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadPet(petTable.PrefabFolder));
            myChar.Pet = KSingleton<KPetManager>.ins.AddPet(myChar, myPetData, true);

            // A sub pet is added only in single, infinity tower and daily dungeon games, and only
            // when one is selected. Its bundle is unloaded once the pet object exists.
            if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isInfinityTower || KGlobalData.Ins.isDailyDungeon == true)
            {
                DbPetData subPet = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
                if (subPet != null)
                {
                    petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.
                        GetRecord(subPet.PetTID);

                    yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadPet(petTable.PrefabFolder));
                    myChar.SubPet = KSingleton<KPetManager>.ins.AddPet(myChar, subPet, true);
                    AssetBundleMgr.UnloadPetAssetBundle(petTable.PrefabFolder);
                }
            }
        }

        // The infinity tower room data is rebuilt from the player's own data: the local user, the
        // main and sub pets, and the passives listed for the infinity tower stage mode.
        if (KGlobalData.Ins.isInfinityTower == true)
        {
            KGlobalData.Ins.RemoveAllRoomUserList();
            KGlobalData.Ins.RemoveAllRoomPetList();
            KGlobalData.Ins.AddRoomUser(myCharInfo);
            KGlobalData.Ins.AddRoomPet(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN));
            KGlobalData.Ins.AddRoomPet(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB));

            List<int> passiveList = KGlobalData.Ins.MyUserData.mySkillList.PassiveSkillList((int)STAGEMODE.INFINITYTOWER);
            for (int i = 0; i < passiveList.Count; ++i)
            {
                KGlobalData.Ins.AddRoomPassiveSkill(myCharInfo.CharDisplayInfo.CharUID, passiveList[i]);
            }
            passiveList.Clear();
            passiveList = null;
        }

        // Every room user except the local one (matched by CharUID) gets a remote character, with
        // the local flag false, and joins the party. A user with a room pet record also gets that
        // pet, and its bundle is unloaded after creation.
        for (int i = 0; i < KGlobalData.Ins.GetRoomUserCount(); ++i)
        {
            DisplayCharInfo Info = KGlobalData.Ins.GetRoomUserInfo(i);
            if (Info != null)
            {
                if (Info.CharDisplayInfo.CharUID != myCharInfo.CharDisplayInfo.CharUID)
                {
                    KPlayerCharacter userChar = KSingleton<KPlayerManager>.ins.CreateCharacter(Info, false);
                    userChar.tag = "Player";
                    userChar.teamID = (TEAMTYPE)Info.PvPTeam;
                    KSingleton<KPlayerManager>.ins.AddPartyCharacter(userChar);

                    DbPetData petData = KGlobalData.Ins.GetRoomPetData(Info.CharDisplayInfo.CharUID);
                    if (petData != null)
                    {
                        RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
                        yield return KSingleton<KSceneSystem>.ins.StartCoroutine(AssetBundleMgr.LoadPet(petTable.PrefabFolder));
                        userChar.Pet = KSingleton<KPetManager>.ins.AddPet(userChar, petData, false);
                        AssetBundleMgr.UnloadPetAssetBundle(petTable.PrefabFolder);
                    }
                }
            }   
        }

        if(KGlobalData.Ins.isPetPVP == true)
        {
            // The pet PVP UI prefab is loaded from a bundle and placed at (1000, 1000, -1). It
            // stays inactive until OnSceneEnter starts the countdown.
            var tmpUIOBJ = AssetBundleMgr.LoadBundle("UI/KInGame/InGameUI PetPVP", false, ".txt") as GameObject;
            var uiOBJ = UnityEngine.Object.Instantiate(tmpUIOBJ, new Vector3(1000, 1000, -1), Quaternion.identity);
            uiOBJ.name = "InGameUI";
            KPetPVPIngameUI.Ins.SmoothFollwCamera = mainCamera;
            KPetPVPIngameUI.Ins.Timer = KGlobalData.Ins.gameStopwatch.TimeToString();
            KPetPVPIngameUI.Ins.MsTimer = string.Empty;
            KPetPVPIngameUI.Ins.SetUserInfo(KGlobalData.Ins.myPetRanking, KGlobalData.Ins.tarPetRanking);
            KPetPVPIngameUI.Ins.SetActive(false);
        }
        else
        {
            // The normal in-game UI is created the same way and left inactive until OnSceneEnter.
            // It needs myChar for the virtual pad, the buttons and the skill slots.
            var tmpUIOBJ = AssetBundleMgr.LoadBundle("UI/KInGame/InGameUI Root", false, ".txt") as GameObject;
            var uiOBJ = UnityEngine.Object.Instantiate(tmpUIOBJ, new Vector3(1000, 1000, -1), Quaternion.identity);
            uiOBJ.name = "InGameUI";
            KIngameUI.Ins.SmoothFollwCamera = mainCamera;
            KIngameUI.Ins.InitVirtualPad(myChar);
            KIngameUI.Ins.InitButtonMessage(myChar);

            KIngameUI.Ins.SetPartyPlayers(KGlobalData.Ins.RoomUserList);
            KIngameUI.Ins.SetSkillSlot(myChar as KLocalCharacter);
            KIngameUI.Ins.SetActive(false);

            (myChar as KLocalCharacter).SetIngameUI();

            // The stage buffs bought in the room go on their buyers as skill buffs.
            foreach (BuyDungeonBuff buff in KGlobalData.Ins.BuyDungeonBuffList)
            {
                // A buff whose buyer has no character in this scene is skipped. Each applied buff
                // takes a fresh sequence number from the buff host before it is created.
                KPlayerCharacter buyer = KSingleton<KPlayerManager>.ins.GetCharacter(buff.CharUID);
                if (buyer != null)
                {
                    KAParamSkillBuff param = KUtil.CreateParamSkillBuff(EAttackSystemType.Skill, buff.SkillTID, buyer, false, buyer);
                    param.actionSeqNo = KSingleton<KSkillBuffHost>.ins.RequestSeqNo();
                    KSingleton<KSkillBuffHost>.ins.Create(param);
                }
            }

            // Enemy balance is scaled to party size only for single and party games, using the
            // book-detail PlayLevel.
            if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isParty)
            {
                KSingleton<KEnemyBalance>.ins.StartBalance(KSingleton<KPlayerManager>.ins.partyCharacterCount, PlayLevel);
                KSingleton<KEnemyBalance>.ins.UpdateBalance(KSingleton<KPlayerManager>.ins.partyCharacterCount);
            }
            KSingleton<KPlayerManager>.ins.SetRoomMaster();
        }

        // In PVP every room user gets HP bars on the character and on its main pet. Elsewhere only
        // the local character and its pets get them, and pet PVP creates none here.
        if (KGlobalData.Ins.isPVP == true)
        {
            for (int i = 0; i < KGlobalData.Ins.GetRoomUserCount(); i++)
            {
                DisplayCharInfo info = KGlobalData.Ins.GetRoomUserInfo(i);
                KPlayerCharacter player = KSingleton<KPlayerManager>.ins.GetCharacter(info.CharDisplayInfo.CharUID);
                player.CreateHudHP();
                player.Pet.CreateHudHP();
            }
        }
        else
        {
            if (KGlobalData.Ins.isPetPVP == false)
            {
                myChar.CreateHudHP();
                myChar.Pet.CreateHudHP();
                if (myChar.SubPet)
                {
                    myChar.SubPet.CreateHudHP();
                }
            }
        }

        KSystemUI.ins.SetEnableLoadingBar(true, 0.7f);
        yield return null;

        // Room users are sorted by ascending CharUID, and the i + 1 spawn index below follows this
        // order. For example, UIDs 30, 10 and 20 become 10, 20, 30 and take spawn points 1, 2 and
        // 3.
        KGlobalData.Ins.RoomUserList.Sort((left, right) => { return left.CharDisplayInfo.CharUID.CompareTo(right.CharDisplayInfo.CharUID); });

        if (KGlobalData.Ins.isDailyDungeon == true)
        {
            KPlayerCharacter player = KSingleton<KPlayerManager>.ins.GetCharacter(KGlobalData.Ins.MyCharUID);

            // In the daily dungeon the local player takes spawn point group 0, index 1. The loop
            // below then places the other room users from index 2.
            KBatchPlayer batchPlayer = KBatchMapper.FindPlayer(0, 1);
            if (batchPlayer != null)
            {
                // The spawn point is set back on the ground with a 0.05 upward offset, and the
                // character takes its position and rotation. The main pet stands one unit to the
                // spawn's right and the sub pet one unit to its left.
                batchPlayer.RepositionOnGround(new Vector3(0, 0.05f, 0));
                player.SetTransform(batchPlayer.transform.position, batchPlayer.transform.rotation);
                player.Pet.SetTransform(batchPlayer.transform.position + batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
                if (player.SubPet != null)
                {
                    player.SubPet.SetTransform(batchPlayer.transform.position + -batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
                }

                // A KBatchLinker ties the character and the spawn point to each other, with
                // position, scale and rotation sync all on.
                KBatchLinker batchLinker = player.AddComponent<KBatchLinker>();
                batchLinker.target = batchPlayer;
                batchPlayer.link = batchLinker;
                batchLinker.isSyncPosition = true;
                batchLinker.isSyncScale = true;
                batchLinker.isSyncRotation = true;
            }
        }

        // Per-team counters start at 0 and are pre-incremented, so the first spawn index used is
        // 1. dailyCount starts at 1, so the first non-local daily dungeon user gets index 2.
        int blueCount = 0;
        int redCount = 0;
        int dailyCount = 1;
        if (KGlobalData.Ins.isPetPVP == true)
        {
            for (int i = 0; i < KGlobalData.Ins.myPetEntryList.Count; i++)
            {
                DbPetData petData = KGlobalData.Ins.myPetEntryList[i];

                // Every pet PVP entry uses up a spawn index even when empty, so entry i maps to
                // spawn i + 1. Empty entries, with PetUID 0 or less, only clear their UI slot.
                KBatchPet batchPet = KBatchMapper.FindPet((int)TEAMTYPE.BLUE, ++blueCount);
                if (petData.PetUID > 0)
                {
                    KPetBase bulePet = KSingleton<KPetManager>.ins.GetPetData(petData.PetUID);
                    batchPet.RepositionOnGround(new Vector3(0, 0.05f, 0));
                    bulePet.SetTransform(batchPet.transform.position, batchPet.transform.rotation);
                    KPetPVPIngameUI.Ins.SetBlueTeamSlot(i, petData);
                }
                else
                {
                    KPetPVPIngameUI.Ins.SetBlueTeamSlot(i, null);
                }
            }

            for (int i = 0; i < KGlobalData.Ins.tarPetEntryList.Count; i++)
            {
                DbPetData petData = KGlobalData.Ins.tarPetEntryList[i];

                // Red pets follow the same rule, counted on their own team numbering from 1.
                KBatchPet batchPet = KBatchMapper.FindPet((int)TEAMTYPE.RED, ++redCount);
                if (petData.PetUID > 0)
                {
                    KPetBase redPet = KSingleton<KPetManager>.ins.GetPetData(petData.PetUID);
                    batchPet.RepositionOnGround(new Vector3(0, 0.05f, 0));
                    redPet.SetTransform(batchPet.transform.position, batchPet.transform.rotation);
                    KPetPVPIngameUI.Ins.SetRedTeamSlot(i, petData);
                }
                else
                {
                    KPetPVPIngameUI.Ins.SetRedTeamSlot(i, null);
                }
            }
        }
        else
        {
            for (int i = 0; i < KGlobalData.Ins.GetRoomUserCount(); i++)
            {
                DisplayCharInfo info = KGlobalData.Ins.GetRoomUserInfo(i);
                int uniqueID = info.CharDisplayInfo.CharUID;

                KPlayerCharacter player = KSingleton<KPlayerManager>.ins.GetCharacter(uniqueID);
                // The daily dungeon local player was already placed above, so it is skipped here
                // without using a spawn index.
                if (KGlobalData.Ins.isDailyDungeon == true && uniqueID == KGlobalData.Ins.MyCharUID)
                {
                    continue;
                }

                KBatchPlayer batchPlayer = null;
                if (KGlobalData.Ins.isPVP == true)
                {
                    // In PVP each team has its own spawn numbering starting at 1. Otherwise all
                    // users share group 0 and are numbered by their sorted position, or from 2 in
                    // the daily dungeon. A user with
                    // no matching spawn point is skipped and is not placed.
                    if(info.PvPTeam == (int)TEAMTYPE.BLUE)
                    {
                        batchPlayer = KBatchMapper.FindPlayer((int)TEAMTYPE.BLUE, ++blueCount);
                    }
                    else if (info.PvPTeam == (int)TEAMTYPE.RED)
                    {
                        batchPlayer = KBatchMapper.FindPlayer((int)TEAMTYPE.RED, ++redCount);
                    }
                }
                else
                {
                    batchPlayer = KBatchMapper.FindPlayer(0, KGlobalData.Ins.isDailyDungeon == true ? ++dailyCount : i + 1);
                }
                
                if (batchPlayer == null)
                {
                    continue;
                }

                // Same ground reset, pet offsets and two-way linking as for the daily dungeon
                // local player above.
                batchPlayer.RepositionOnGround(new Vector3(0, 0.05f, 0));
                player.SetTransform(batchPlayer.transform.position, batchPlayer.transform.rotation);
                player.Pet.SetTransform(batchPlayer.transform.position + batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
                
                if(player.SubPet != null)
                {
                    player.SubPet.SetTransform(batchPlayer.transform.position + -batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
                }

                KBatchLinker batchLinker = player.AddComponent<KBatchLinker>();
                batchLinker.target = batchPlayer;
                batchPlayer.link = batchLinker;
                batchLinker.isSyncPosition = true;
                batchLinker.isSyncScale = true;
                batchLinker.isSyncRotation = true;
            }
        }
        KSystemUI.ins.SetEnableLoadingBar(true, 0.8f);
        yield return null;
        
        // Marks the client-side scene as built; OnSceneExit clears this flag again.
        KClientData.IsIngameClientLoaded = true;

        yield return null;

        // Single and infinity tower games wait one frame at a time until the server network
        // reports their continue step done. OnSceneExit leaves both flags true.
        if (KGlobalData.Ins.isSingle)
        {
            while (KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone == false)
            {
                yield return null;
            }
        }
        else if (KGlobalData.Ins.isInfinityTower)
        {
            while (KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone == false)
            {
                yield return null;
            }
        }

        // Infinity tower and daily dungeon mark themselves ready and loaded locally with no server
        // round trip. Pet PVP sets neither flag here.
        if (KGlobalData.Ins.isInfinityTower)
        {
            KClientData.isRequestIngameReady = true;
            KClientData.isIngameLoaded = true;
        }
        else if (KGlobalData.Ins.isDailyDungeon == true)
        {
            KClientData.isRequestIngameReady = true;
            KClientData.isIngameLoaded = true;
        }
        else if (KGlobalData.Ins.isPetPVP == true)
        {

        }
        else
        {
            // The remaining modes send the battle server ReadyDoneReq in PVP and LoadingDoneReq
            // otherwise, both as reliable sends. They then wait for isIngameLoaded, which this
            // branch does not set itself.
            if (KGlobalData.Ins.isPVP == true)
            {
                TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.ReadyDoneReq(HostID.HostID_Server, RmiContext.ReliableSend);
            }
            else
            {
                TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.LoadingDoneReq(HostID.HostID_Server, RmiContext.ReliableSend);
            }

            KClientData.isRequestIngameReady = true;
            while (KClientData.isIngameLoaded == false)
            {
                yield return null;
            }
        }
        // The bar reaches 0.9 only after the mode's ready or loaded step above has passed.
        KSystemUI.ins.SetEnableLoadingBar(true, 0.9f);
        yield return null;

        // Character data is saved only when a local character exists, which pet PVP does not
        // create.
        if (KGlobalData.Ins.isPetPVP == false)
        {
            KGlobalData.Ins.playerSaveData.SaveData(myCharInfo);
        }
        // Multi-AND quest progress is reset. Stage entry is then reported only for single or party
        // play, and the other modes report none.
        SingletonSD<QuestManager, int, QuestData>.Ins.Reset_MultiAND();

        if (KGlobalData.Ins.isSingle)
        {
            SingletonSD<QuestManager, int, QuestData>.Ins.
                Report_QuestAim(EQAimCategory.Stage, EQAimSubCategory.Stage_SingleEnter, KGlobalData.Ins.SelectStageTID);
        }
        else if (KGlobalData.Ins.isParty)
        {
            SingletonSD<QuestManager, int, QuestData>.Ins.
                Report_QuestAim(EQAimCategory.Stage, EQAimSubCategory.Stage_MultiPlayEnter, KGlobalData.Ins.SelectStageTID);
        }
        else if (KGlobalData.Ins.isInfinityTower)
        {
        }
        else if (KGlobalData.Ins.isRaid)
        {
        }
        else if (KGlobalData.Ins.isDailyDungeon == true)
        {
        }

        // Pet quest and mission aims are reported for the main pet every time and for the sub pet
        // only when one is selected. The main pet record is read without a null check.
        DbPetData kPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
        SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, kPetData.PetTID);

        DbPetData kSubPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
        if(kSubPetData != null)
        {
            SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, kSubPetData.PetTID);
        }

        // Stages are unlocked before pet mission aims are reported, and the same main and sub pet
        // rule applies as for quests.
        SingletonSD<MissionManager, int, MissionData>.Ins.UnlockStage();
        SingletonSD<MissionManager, int, MissionData>.Ins.Report_MissionAim(eMissionAimCategory.Pet, kPetData.PetTID);
        if (kSubPetData != null)
        {
            SingletonSD<MissionManager, int, MissionData>.Ins.Report_MissionAim(eMissionAimCategory.Pet, kSubPetData.PetTID);
        }

        // The update host starts only after everything is placed and the ready or continue step
        // has passed.
        KSingleton<KUpdateHost>.ins.Init();
        KSystemUI.ins.SetEnableLoadingBar(true, 1.0f);
        yield return null;

        // Builds a comma-separated list of nicknames with no separator after the last, e.g. three
        // users A, B, C give "A, B, C". It fills the localized room-user chat line.
        string RoomUserList = string.Empty;
        for (int i = 0; i < KGlobalData.Ins.GetRoomUserCount(); ++i)
        {
            DisplayCharInfo DisplayCharInfo = KGlobalData.Ins.GetRoomUserInfo(i);
            RoomUserList += DisplayCharInfo.CharDisplayInfo.NickName;
            if(i < KGlobalData.Ins.GetRoomUserCount() - 1)
            {
                RoomUserList += ", ";
            }

        }
        KGlobalData.Ins.ChatData.Push_DirectMessage((int)eChatCmd.DirectMsg, string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Chat_RoomUserList"), RoomUserList));
    }

    protected override void OnSceneEnter(string prevSceneName)
    {
        base.OnSceneEnter(prevSceneName);
        // -1 has every bit set, so subtracting the OR of the UI, SystemUI and TransparentFX bits
        // clears exactly those three layers. TransparentFX is drawn by the fx camera instead.
        Camera.main.cullingMask = -1 - ((1 << LayerMask.NameToLayer("UI")) |
                                        (1 << LayerMask.NameToLayer("SystemUI")) |
                                        (1 << LayerMask.NameToLayer("TransparentFX")));

        // Players and pets never collide with each other through physics.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Pet"), true);

        // Users who left while this client was still loading are each passed to ChangeHostUser
        // once. The list is then emptied so they are not handled again.
        if (KGlobalData.Ins.LoadingLeaveUserList.Count > 0)
        {
            for (int i = 0; i < KGlobalData.Ins.LoadingLeaveUserList.Count; ++i)
            {
                KSingleton<KPlayerManager>.ins.ChangeHostUser(KGlobalData.Ins.LoadingLeaveUserList[i]);
            }
            KGlobalData.Ins.LoadingLeaveUserList.Clear();
        }

        // Pet PVP shows its UI and starts the countdown coroutine by name. Other modes show the
        // in-game UI unless a result is already showing, then finish its setup.
        if (KGlobalData.Ins.isPetPVP == true)
        {
            KPetPVPIngameUI.Ins.SetActive(true);
            KPetPVPIngameUI.Ins.StartCoroutine("StartCountDown");
        }
        else
        {
            if (KIngameUI.Ins.IsResult == false)
            {
                KIngameUI.Ins.SetActive(true);
            }
            KIngameUI.Ins.SetIngameUI();
        }
    }

    /// <summary>
    /// Marks the game as no longer playing and resets the shared state that OnLoadAsync and the
    /// batch mapper rely on.
    /// </summary>
    protected override void OnSceneExit(string nextSceneName)
    {
        base.OnSceneExit(nextSceneName);
        KGlobalData.Ins.IngamePlaying = false;

        // Asset bundles are unloaded only when a next scene is named; a null or empty name leaves
        // them loaded.
        if (string.IsNullOrEmpty(nextSceneName) == false)
        {
            AssetBundleMgr.UnloadAssetBundle();
        }
        else
        {

        }

        // The two continue flags are left true and the three loading flags false, which are the
        // values OnLoadAsync starts from or waits on.
        KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
        KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;
        KClientData.IsIngameClientLoaded = false;
        KClientData.isIngameLoaded = false;
        KClientData.isRequestIngameReady = false;

        // The batch ID generator and batch registry are emptied so the next batch file starts with
        // no leftover entries.
        KBatchMapper.batchIDGenerator.ids.Clear();
        KBatchMapper.batches.Clear();

    }

    /// <summary>
    /// Follows an NPC's chain. It adds the record, then if ExtraTID is nonzero looks up that extra
    /// group and recurses into its AfterNpcTID. It stops on a missing NPC record, an ExtraTID of 0
    /// or a missing extra record. For example, NPC 5 whose extra group leads to NPC 6, which has
    /// ExtraTID 0, adds records 5 then 6.
    /// </summary>
    private void GetRecNpcListRecurcive(List<RecNpcTable> RecNpcList, int NpcTableID)
    {
        RecNpcTable recNpcTable = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(NpcTableID);
        if (recNpcTable == null)
        {
            return;
        }

        RecNpcList.Add(recNpcTable);

        if(recNpcTable.ExtraTID == 0)
        {
            return;
        }

        RecNpcExtraTable recNpcExtraRecord = SingletonSD<NpcExtraTable, int, RecNpcExtraTable>.Ins.GetRecordByGroupTID(recNpcTable.ExtraTID);
        if(recNpcExtraRecord == null)
        {
            return;
        }
        GetRecNpcListRecurcive(RecNpcList, recNpcExtraRecord.AfterNpcTID);
    }


	/// <summary>
	/// Collects the distinct first path segment of every non-empty BossPrefab in the book contents
	/// table. For example, A/B/C gives A, and a prefab with no slash adds the whole string.
	/// </summary>
	public static List<string> GetBossResourcePathList()
	{
		List<string> BossResourcePathList = new List<string>();

		List<RecBookContentsTable> recBookContentsTableList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetList();
		for (int i = 0; i < recBookContentsTableList.Count; ++i)
		{
            if(string.IsNullOrEmpty(recBookContentsTableList[i].BossPrefab))
            {
                continue;
            }
            string[] stringData = recBookContentsTableList[i].BossPrefab.Split('/');
            if(BossResourcePathList.Contains(stringData[0]) == false)
            {
                BossResourcePathList.Add(stringData[0]);
            }
		}

		return BossResourcePathList;
	}

    /// <summary>
    /// Same floor walk as MakeResourcePathListByInfinityTower, but keeps the prefab folders grouped
    /// by tower table ID.
    /// </summary>
    Dictionary<int, List<string>> MakeResourcePathListByInfinityTowerStageAll()
    {
        RecInfinityTowerTable infinityTowerTable = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.
                GetStageRecord(KGlobalData.Ins.selectInfiniteTowerStage);

        Dictionary<int, List<string>> StageNpcList = new Dictionary<int, List<string>>();
        GetInfinityTowerNpcRecurcive(StageNpcList, infinityTowerTable.TID);

        return StageNpcList;
    }

    /// <summary>
    /// Flattens the per-floor folder lists for the selected stage and its linked floors into one
    /// list. First-seen order is kept and duplicates are dropped.
    /// </summary>
    List<string> MakeResourcePathListByInfinityTower()
    {
        RecInfinityTowerTable infinityTowerTable = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.
                GetStageRecord(KGlobalData.Ins.selectInfiniteTowerStage);

        Dictionary<int, List<string>> StageNpcList = new Dictionary<int, List<string>>();
        GetInfinityTowerNpcRecurcive(StageNpcList, infinityTowerTable.TID);

        List<string> ResourcePathList = new List<string>();
        foreach (KeyValuePair<int, List<string>> kPair in StageNpcList)
        {
            foreach (string path in kPair.Value)
            {
                if(ResourcePathList.Contains(path) == false)
                {
                    ResourcePathList.Add(path);
                }
            }
        }
        return ResourcePathList;
    }

    /// <summary>
    /// Loads the floor's batch file and records each enemy's NPC-chain prefab folders under the
    /// floor ID without duplicates. It then recurses into every reload floor the batch file lists.
    /// A missing table record or batch file ends that branch, and a floor already in the dictionary
    /// is walked again.
    /// </summary>
    public void GetInfinityTowerNpcRecurcive(Dictionary<int, List<string>> StageNpcList, int InfinityTowerTableID)
    {
        RecInfinityTowerTable recInfinityTowerTable = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(InfinityTowerTableID);
        if (recInfinityTowerTable == null)
        {
            return;
        }

        // This local shadows the batchFileData field, so walking tower floors leaves the scene's
        // chosen batch unchanged.
        KBatchFileData batchFileData = KBatchMapper.LoadFile("Etc/BatchData/" + recInfinityTowerTable.BatchData, true);
        if(batchFileData == null)
        {
            return;
        }
        if (!StageNpcList.ContainsKey(InfinityTowerTableID))
        {
            StageNpcList.Add(InfinityTowerTableID, new List<string>());
        }

        //스테이지의 적을 리스트에 추가.
        if (batchFileData.enemyGroups != null)
        {
            List<RecNpcTable> NpcList = new List<RecNpcTable>();

            for (int i = 0; i < batchFileData.enemyGroups.Length; ++i)
            {
                //Skip 적군이 없는 스테이지
                if (batchFileData.enemyGroups[i].enemies == null)
                {
                    continue;
                }

                for (int j = 0; j < batchFileData.enemyGroups[i].enemies.Length; ++j)
                {
                    // One NpcList is reused for each enemy and cleared before every chain walk.
                    NpcList.Clear();
                    GetRecNpcListRecurcive(NpcList, batchFileData.enemyGroups[i].enemies[j].npcID);
                    for (int k = 0; k < NpcList.Count; ++k)
                    {
                        if (StageNpcList[InfinityTowerTableID].Contains(NpcList[k].PrefabFolder) == false)
                        {
                            StageNpcList[InfinityTowerTableID].Add(NpcList[k].PrefabFolder);
                        }
                    }
                }
            }
        }

        //연결되는 다음층 몬스터 리소스 처리
        if (batchFileData.infinityTowerReloads != null && batchFileData.infinityTowerReloads.Length > 0)
        {
            for(int i = 0; i < batchFileData.infinityTowerReloads.Length; ++i)
            {
                GetInfinityTowerNpcRecurcive(StageNpcList, batchFileData.infinityTowerReloads[i].reloadInfinityTowerTID);
            }
        }
    }


	/// <summary>
	/// Builds monster prefab folders from the batchFileData field through the shared
	/// UsableResourceCollector, which is cleared first. The returned list is the collector's
	/// output, so duplicate handling is left to it.
	/// </summary>
	private List<string> MakeResourcePathList()
	{
		Singleton<UsableResourceCollector>.Ins.Clear();

        // With no batch file or no enemy groups, the result is whatever the collector returns
        // right after Clear.
        if (batchFileData != null && batchFileData.enemyGroups != null)
        {
			List<RecNpcTable> NpcList = new List<RecNpcTable>();
			
            for (int i = 0; i < batchFileData.enemyGroups.Length; ++i)
            {
                if (batchFileData.enemyGroups[i].enemies == null)
                {
                    continue;
                }

				for (int j = 0; j < batchFileData.enemyGroups[i].enemies.Length; ++j)
				{
					NpcList.Clear();
					GetRecNpcListRecurcive(NpcList, batchFileData.enemyGroups[i].enemies[j].npcID);
                    for (int k = 0; k < NpcList.Count; ++k)
                    {
                        Singleton<UsableResourceCollector>.Ins.Add(NpcList[k].PrefabFolder);
                    }
                }
            }
        }
		
		return Singleton<UsableResourceCollector>.Ins.GetResourcePathList();

	}
}
