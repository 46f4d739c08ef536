/*
 * Builds and tracks the player's quest progress on the client and reports completed aims to the
 * game server. GenerateQuestData or RefreshQuestData builds one QuestData per eligible quest-table
 * row, with one QuestAimData per aim row, and seeds their state from the user's server-side
 * progress and current equipment or class. Report_QuestAim and the MultiAND methods then raise
 * resultCount as game events arrive, and the Send methods issue ProgressQuest RMIs when a count
 * reaches RefCount. The server's replies come back through event handlers registered in Init,
 * which set bCompletedAtServer or clear bRequestToServer. Most public methods do nothing while
 * IsWorking is false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Net;
using Nettention.Proud;

/// <summary>
/// Quest records are kept in the inherited table m_Table, keyed by quest TID, and reached through
/// Clear, AddRecord, GetRecord, GetList, GetTable, Remove and IsHave.
/// </summary>
public class QuestManager : SingletonSD<QuestManager,int, QuestData> {

    /// <summary>
    /// Backing field for IsWorking. While it is false, generation, refresh, reporting and batch
    /// sends return at once.
    /// </summary>
    private bool bWorking = false;
    /// <summary>
    /// Set outside this class. OnResetQuest regenerates quest data only while this is true, then
    /// clears it, so each reset notice runs at most one regeneration.
    /// </summary>
    public bool bSentResetQuest = false;

    /// <summary>
    /// Caps how many quest records generation and refresh add. Init overwrites it with
    /// maxQuestCount_Release, so after Init at most 5 records are built.
    /// </summary>
    int maxQuestCount = 1000;
    int maxQuestCount_Release = 5;

    //tag server error
    public string strSvrErrTitle = string.Empty;
    
    /// <summary>
    /// Must run before any quest data is generated, because it sets the quest cap and registers the
    /// three server-reply handlers.
    /// </summary>
    public override void Init()
    {
        maxQuestCount = maxQuestCount_Release;

        // The handlers are keyed by the SYSTEM character type and this type's name. The finalizer
        // removes them with the same key.
        KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ProgressQuestRet, new EventDele.OnProgressQuestRet(OnProgressQuestRet));
        KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ProgressQuest_MultiAndRet, new EventDele.OnProgressQuest_MultiAndRet(OnProgressQuest_MultiAndRet));
        KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ResetQuest, new EventDele.OnResetQuest(OnResetQuest));

        // Title text passed to KUtil.CheckErrorMsg when a server reply carries an error code.
        strSvrErrTitle = KLangManager.Ins.GetData("Client_QuestManager_ErrorFromServer");
    }

    /// <summary>
    /// Unregisters the handlers added in Init. A finalizer runs only when the garbage collector
    /// collects the object, not at a chosen point.
    /// </summary>
    ~QuestManager()
    {
        KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ProgressQuestRet);
        KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ProgressQuest_MultiAndRet);
        KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, GetType().ToString(), KEventType.ResetQuest);
    }

    // property
    public bool IsWorking
    {
        set { bWorking = value;}
        get {return bWorking;}
    }

    /// <summary>
    /// Rebuilds every quest record from scratch. For each quest row that CanISkip allows, it
    /// creates a QuestData, attaches every aim row of the quest's GroupID, and seeds each aim from
    /// server progress and auto-complete checks. Any aim that is already met but not yet confirmed
    /// is sent to the server at once. Finally it recomputes bCompletedAllAim.
    /// </summary>
    public void GenerateQuestData()
    {
        if ( IsWorking == false ) {
            return;
        }

        // Old records are dropped first, so the cap check below counts only records built in this
        // pass.
        Clear();

        bool bCanSkip = false;
        QuestData addData = null;

        // A SortedDictionary enumerates in ascending key order. Quests are therefore considered
        // from the lowest TID up, and the cap keeps the first eligible ones.
        SortedDictionary<int, RecQuestTable> rTable = QuestTable.Ins.GetTable();
        foreach (KeyValuePair<int, RecQuestTable> item in rTable)
        {
            // With the cap at 5, a sixth eligible quest and every later one are left out of this
            // pass.
            if ( GetCount() >= maxQuestCount ) {
                break;
            }

            // CanISkip is called without the refresh flag, because the table was just cleared and
            // cannot hold duplicates.
            bCanSkip = CanISkip( item.Value );
            if ( bCanSkip ) {
                continue;
            }

            // A quest's aims are looked up by its GroupID, not by its TID.
            List<RecQuestAimTable> itemAimList = QuestAimTable.Ins.GetList( item.Value.GroupID );

            addData = new QuestData();
            addData.recQuest = item.Value;

            for (int i = 0; i < itemAimList.Count; i++) {
                // create data and aim info
                QuestAimData addAim = new QuestAimData();
                addAim.recAim = itemAimList[i];

                // immediateSend add.
                CheckImmediateSend(addData, ref addAim);

                // ready check
                bool bIsCompleteAimAtServer = KGlobalData.Ins.MyUserData.Quest_IsCompletedAim(addData.recQuest.TID, addAim.recAim.TID);
                // Aims the server already records as done start fully counted (resultCount =
                // RefCount) and flagged as both requested and completed, so none of the send paths
                // sends them again.
                if ( bIsCompleteAimAtServer ) {
                    addAim.bRequestToServer = true;
                    addAim.bCompletedAtServer = true;
                    addAim.resultCount = addAim.recAim.RefCount;
                }

                // These calls may raise resultCount from current equipment or class. They return
                // early for aims that are already server-complete.
                CompleteAimAuto_ItemEnchant(ref addAim);
                CompleteAimAuto_CreateCharacter(ref addAim);

                addData.aimList.Add(addAim);

                //Send To Server : ProgressQuestReq
                //tag rmi
                if ( addAim.resultCount >= addAim.recAim.RefCount && 
                    addAim.bCompletedAtServer == false ) {
                        // bRequestToServer is set before sending. An error reply clears it again
                        // through SetCompleteAim.
                        addAim.bRequestToServer = true;

                        Send_ProgressQuestReq(addData.recQuest.TID, addAim);
                }
            }

            // The record is keyed by the quest TID, which is the same key that GetRecord and
            // Remove use elsewhere.
            AddRecord(item.Value.TID, addData);
        }

        // Set AllCompleted
        CheckCompletedAim();
    }

    // check immediate send
    public void CheckImmediateSend(QuestData qdata, ref QuestAimData aimData)
    {
        // Marks an aim for immediate sending, so that Report_QuestAim sends it as soon as its
        // count is reached instead of waiting for Send_BatchQuestAim. Only Pet, Item and Class
        // aims with the listed subcategories qualify. Quests whose GroupLogic is 3 never qualify.
        // Other aims keep whatever immediateSend value they already had.
        EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
        EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

        bool isImediateSend = false;
        // Any group logic value except 3 allows immediate sending.
        if ( qdata.recQuest.GroupLogic != 3 ) {
            isImediateSend = true;
        }

        if ( isImediateSend ) {
            switch ( eAimCategory ) {
                case EQAimCategory.Pet:
                    if ( eAimSubCategory == EQAimSubCategory.Stage_SingleEnter ) {
                        aimData.immediateSend = true;
                    }
                    break;
                case EQAimCategory.Item:
                    switch ( eAimSubCategory ) {
                        case EQAimSubCategory.Stage_SingleEnter:
                        case EQAimSubCategory.Stage_SingleClear:
                            aimData.immediateSend = true;
                            break;
                    }
                    break;
                case EQAimCategory.Class:
                    switch ( eAimSubCategory ) {
                        case EQAimSubCategory.Stage_SingleEnter:
                        case EQAimSubCategory.Stage_SingleClear:
                        case EQAimSubCategory.Stage_MultiPlayEnter:
                        case EQAimSubCategory.Class_CreateAssissin:
                            aimData.immediateSend = true;
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Checks the quest's open condition against the player's level, cleared stages or class. On
    /// failure it writes a reason into NoOpenMessage, and CanISkip discards that reason. Example:
    /// OpenQualify Level with OpenValue 10 and a character at level 8 returns false with " --&gt;
    /// Low level".
    /// </summary>
    public bool CanIOpen(RecQuestTable recQuest, ref string NoOpenMessage)
    {
        EOpenQualify eQuestOpenQualify = (EOpenQualify)recQuest.OpenQualify;

        // An OpenQualify value not listed here leaves NoOpenMessage unchanged and returns false,
        // so that quest never opens.
        switch ( eQuestOpenQualify ) {
            case EOpenQualify.Level:
                if ( KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level >= recQuest.OpenValue ) {
                    return true;
                }
                NoOpenMessage = " --> Low level";
                break;
            case EOpenQualify.StageClear:
                {
                    bool IsClear = KGlobalData.Ins.BookUnlockCondition.IsClear(recQuest.OpenValue);
                    if ( IsClear ) {
                        return true;
                    }

                    NoOpenMessage = string.Format(" --> did not clear [bookDetailTID:{0}]", recQuest.OpenValue);
                }
                break;
            case EOpenQualify.Class:
                if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class == recQuest.OpenValue) {
                    return true;
                }

                {
                    // OpenValue is shown as a CHARCLASS name only to build the message.
                    CHARCLASS strClass = (CHARCLASS)recQuest.OpenValue;
                    NoOpenMessage = string.Format(" --> required Class is [{0}]", strClass.ToString());
                }
                break;
        }

        // Reached only after a failed check or an unhandled qualify type.
        return false;
    }
    
    /// <summary>
    /// Sets bCompletedAllAim from server-confirmed aims only. Client counts that have not been
    /// confirmed do not count. The flag is only ever set to true here and never cleared.
    /// </summary>
    public void CheckCompletedAim()
    {
        QuestData item;
        int count = 0;
        foreach (KeyValuePair<int, QuestData> pValue in m_Table)
        {
            count = 0;
            item = pValue.Value;

            // For _2_AND quests, a single server-completed aim is enough to mark the whole quest
            // complete.
            if ( item.recQuest.GroupLogic == (int)EQuestGroupLogic._2_AND ) {
                for (int i = 0; i < item.aimList.Count; i++) {
                    if ( item.aimList[i].bCompletedAtServer ) {
                        item.bCompletedAllAim = true;
                        break;
                    }
                }
            }
            else {
                // Other quests need every aim confirmed. Example: 3 aims with 2 confirmed gives
                // count 2, which is not 3, so the flag stays unset.
                for (int i = 0; i < item.aimList.Count; i++) {
                    if ( item.aimList[i].bCompletedAtServer ) {
                        count++;
                    }
                }

                // A quest with no aims is never marked complete by this branch.
                if ( item.aimList.Count > 0 && item.aimList.Count == count ) {
                    item.bCompletedAllAim = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Recomputes the completion flags before returning the list, so that aims confirmed since
    /// generation are reflected.
    /// </summary>
    public List<QuestData> RequestQuestList()
    {
        // set CompleteAll based on immediate send
        CheckCompletedAim();

        return GetList();
    }

    /// <summary>
    /// Applies one game event to every matching aim. The event is matched by category, subcategory
    /// and the id in inIDInfo. A matching aim that has not yet reached RefCount gets its count
    /// raised, and an immediate-send aim that now reaches RefCount is sent to the server right
    /// away. Aims with immediateSend unset are only sent later by Send_BatchQuestAim.
    /// </summary>
    public void Report_QuestAim(EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, int inIDInfo, 
        int targetUID = 0, int enchantItemLevel = 0)
    {
        if ( IsWorking == false ) {
            return;
        }


        QuestData Qdata = null;
        QuestAimData aimData = null;

        int idInfo = inIDInfo;

        foreach (KeyValuePair<int, QuestData> pData in m_Table)
        {
            Qdata = pData.Value;

            if ( Qdata.aimList == null) {
                continue;
            }

            for (int i = 0; i < Qdata.aimList.Count; i++) {
                aimData = Qdata.aimList[i] as QuestAimData;
                if ( aimData == null ) {
                    continue;
                }

                // at single play. send immediate.
                if ( Qdata.recQuest.GroupLogic == (int)EQuestGroupLogic._3_MultiAND &&
                    eAimSubCategory != EQAimSubCategory.Stage_SingleEnter ) {
                    // MultiAND quests accept only Stage_SingleEnter reports here. Their other
                    // progress goes through Report_MultiAND.
                    continue;
                }

                // get table Data
                int idTable = -1;
                // GetTableTID resolves the id that the aim expects. It returns false when the
                // category or subcategory differs, or when the referenced record is missing.
                bool bTargetQuest = GetTableTID(ref idTable, eAimCategory, eAimSubCategory, aimData);

                // An Item/Stage_SingleClear aim with RefTID 0 matches any reported id, because
                // idTable is set to the reported id.
                if ( eAimCategory == EQAimCategory.Item &&
                    eAimSubCategory == EQAimSubCategory.Stage_SingleClear &&
                    (int)eAimCategory == aimData.recAim.Category &&
                    (int)eAimSubCategory == aimData.recAim.SubCategory &&
                    aimData.recAim.RefTID == 0 ) {
                    idTable = idInfo;
                    bTargetQuest = true;
                }

                if ( bTargetQuest == false ) {
                    continue;
                }
                
                // Counts already at RefCount are not changed further, so repeated events cannot
                // push an aim past its target through this path.
                if (idTable == idInfo &&
                    aimData.resultCount < aimData.recAim.RefCount ) {

                    aimData.targetUID = targetUID;

                    // Item/Stage_SingleClear aims take the reported enchant level as their count
                    // rather than a tally. Example: RefCount 5 and a report with enchantItemLevel
                    // 7 set resultCount to 7, which meets the target.
                    if ( eAimCategory == EQAimCategory.Item && eAimSubCategory == EQAimSubCategory.Stage_SingleClear )
                    {
                        aimData.resultCount = (int)enchantItemLevel;
                    }
                    else
                    {
                        aimData.resultCount++;
                    }

                    // A server-complete aim is not sent again. Because bRequestToServer is not
                    // checked, a later report before the reply could send the same aim again.
                    if ( aimData.immediateSend && 
                        aimData.resultCount >= aimData.recAim.RefCount &&
                        aimData.bCompletedAtServer == false) {

                        aimData.bRequestToServer = true;

                        // Send_ProgressQuestReq
                        Send_ProgressQuestReq(Qdata.recQuest.TID, aimData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the MultiAND cycle: tally this play session's facts, then send every MultiAND quest
    /// whose aims are all met. Reset_MultiAND is meant to run earlier, so that the tallies start
    /// from zero.
    /// </summary>
    public void Process_MultiAND()
    {
        Process_ReportMultiAND();
        Send_BatchMultiAND();
    }

    /// <summary>
    /// Reports only in single or multi net mode. It covers the stage entered or cleared, the main
    /// and sub pets, and each equipped item, and each counts once toward matching MultiAND aims.
    /// </summary>
    public void Process_ReportMultiAND()
    {
        // multi : effected by authority
        if ( KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_SINGLE ||
            KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI ) {

            // single quest
            if ( KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_SINGLE ) {
                // Stage aims are matched by the selected stage TID, through the BookDetailTable or
                // InfinityTowerTable lookups in GetTableTID.
                Report_MultiAND( EQAimCategory.Stage, EQAimSubCategory.Stage_SingleEnter, KGlobalData.Ins.SelectStageTID, 0);

                // A clear is reported only when the play state is Clear. Entering alone counts
                // only toward the enter aims.
                if ( Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState == EPlayState.Clear ) {
                    Report_MultiAND( EQAimCategory.Stage, EQAimSubCategory.Stage_SingleClear, KGlobalData.Ins.SelectStageTID, 0);
                }
            }
            else if ( KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI) {
                Report_MultiAND( EQAimCategory.Stage, EQAimSubCategory.Stage_MultiPlayEnter, KGlobalData.Ins.SelectStageTID, 0);
            }

            // Pet
            // main pet
            Shared.DbPetData pData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
            // The main pet is reported without a null check. The sub pet is optional and is
            // checked below.
            Report_MultiAND( EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, pData.PetTID, 0);

            // sub pet
            pData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);
            if ( pData != null ) {
                Report_MultiAND( EQAimCategory.Pet, EQAimSubCategory.Stage_SingleEnter, pData.PetTID, 0);
            }

            // equip item
            List<int> equipTidList = KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemList();

            // Equipped items are reported under the Item category with the Stage_SingleEnter
            // subcategory.
            for (int i = 0; i < equipTidList.Count; i++) {
                Report_MultiAND( EQAimCategory.Item, EQAimSubCategory.Stage_SingleEnter, equipTidList[i], 0);
            }
        }
    }

    /// <summary>
    /// The MultiAND counterpart of Report_QuestAim. It changes only _3_MultiAND quests, adds 1 to
    /// each matching aim below RefCount, and never sends anything itself. Sending happens in
    /// Send_BatchMultiAND.
    /// </summary>
    public void Report_MultiAND(EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, int inIDInfo, 
        int targetUID = 0)
    {
        if ( IsWorking == false ) {
            return;
        }

        QuestData Qdata = null;
        QuestAimData aimData = null;

        int idInfo = inIDInfo;

        foreach (KeyValuePair<int, QuestData> pData in m_Table)
        {
            Qdata = pData.Value;

            // Non-MultiAND quests are left to Report_QuestAim.
            if ( Qdata.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND ) {
                continue;
            }

            if ( Qdata.aimList == null) {
                continue;
            }

            for (int i = 0; i < Qdata.aimList.Count; i++) {
                aimData = Qdata.aimList[i] as QuestAimData;
                if ( aimData == null ) {
                    continue;
                }

                // get table Data
                int idTable = -1;
                bool bTargetQuest = GetTableTID(ref idTable, eAimCategory, eAimSubCategory, aimData);
                if ( bTargetQuest == false ) {
                    continue;
                }

                // Example: an aim with RefCount 1 and resultCount 0 goes to 1 on the first
                // matching report, and later reports in the same session leave it at 1.
                if ( idTable == idInfo &&
                    aimData.resultCount < aimData.recAim.RefCount ) {

                    aimData.targetUID = targetUID;
                    aimData.resultCount++;
                }
            }
        }
    }

    // first, reset multi and
    public void Reset_MultiAND()
    {
        // Clears progress on every MultiAND quest that the server has not fully completed. Each
        // play session therefore has to meet all aims again, while fully confirmed quests keep
        // their state.
        if ( IsWorking == false ) {
            return;
        }

        QuestData Qdata = null;
        
        foreach (KeyValuePair<int, QuestData> pData in m_Table)
        {
            Qdata = pData.Value;

            if ( Qdata.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND ) {
                continue;
            }

            // InitializeQuest resets both flags and every aim's count and request state.
            if ( IsCompletedAtServer_MultiAND(Qdata) == false ) {
                InitializeQuest( ref Qdata );
            }
            else {
                if ( Qdata.aimList == null ) {
                    InitializeQuest(ref Qdata);
                }
            }
        }
    }

    /// <summary>
    /// True when every aim has reached RefCount and is confirmed by the server. It returns false as
    /// soon as it meets a null aim. An empty aim list returns true, because 0 equals 0.
    /// </summary>
    public bool IsCompletedAtServer_MultiAND(QuestData qData)
    {
        QuestAimData aimData = null;
        int countCompleteAim = 0;
        // aimList is read without a null check, so callers check it before calling.
        for (int i = 0; i < qData.aimList.Count; i++) {
            aimData = qData.aimList[i] as QuestAimData;
            if ( aimData == null ) {
                return false;
            }

            // count === RefCount
            if ( aimData.resultCount >= aimData.recAim.RefCount && 
                aimData.bCompletedAtServer) {
                countCompleteAim++;
            }
        }

        if ( countCompleteAim == qData.aimList.Count ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when every aim has reached RefCount and none is confirmed yet, which means the quest
    /// can be submitted. A single confirmed aim makes this false. An empty aim list returns true.
    /// </summary>
    public bool IsCompletedAtClient_MultiAND(QuestData qData)
    {
        QuestAimData aimData = null;
        int countCompleteAim = 0;
        for (int i = 0; i < qData.aimList.Count; i++) {
            aimData = qData.aimList[i] as QuestAimData;
            if ( aimData == null ) {
                return false;
            }

            // count === RefCount
            if ( aimData.resultCount >= aimData.recAim.RefCount && 
                aimData.bCompletedAtServer == false) {
                // Only aims that are met but unconfirmed are counted. The total must equal the
                // full aim count.
                countCompleteAim++;
            }
        }

        if ( countCompleteAim == qData.aimList.Count ) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns a quest to its not-started state. The ref parameter is not reassigned, so the
    /// changes reach the stored record through the shared reference.
    /// </summary>
    public void InitializeQuest(ref QuestData qData)
    {
        qData.bCompletedAllAim = false;
        qData.bFinish = false;

        // The quest-level flags are still reset when there are no aims.
        if ( qData.aimList == null) {
            return;
        }

        QuestAimData aimData = null;
        for (int i = 0; i < qData.aimList.Count; i++)
        {
            aimData = qData.aimList[i] as QuestAimData;
            if ( aimData == null ) {
                continue;
            }

            aimData.bRequestToServer = false;
            aimData.bCompletedAtServer = false;
            aimData.resultCount = 0;
        }
    }

    /// <summary>
    /// Returns true and writes the id an event must carry to match this aim, but only when the
    /// aim's category and subcategory equal the ones given and the referenced table record exists.
    /// Otherwise it returns false and leaves idTable unchanged, which callers start at -1.
    /// </summary>
    public bool GetTableTID(ref int idTable, EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, QuestAimData aimData)
    {
        bool bTargetQuest = false;

        // The category and subcategory come from the event being reported. The aim's RefTable
        // chooses which table RefTID is looked up in.
        if ( (int)eAimCategory == aimData.recAim.Category &&
            (int)eAimSubCategory == aimData.recAim.SubCategory ) {

            EQAimRefTable eAimRefTable = (EQAimRefTable)aimData.recAim.RefTable;

            switch ( eAimRefTable ) {
                case EQAimRefTable.NpcTable:
                    RecNpcTable recData = NpcTable.Ins.GetRecord( aimData.recAim.RefTID );
                    if ( recData != null ) {
                        idTable = recData.TID;
                        bTargetQuest = true;
                    }
                    break;
                case EQAimRefTable.BookDetailTable:
                    RecBookDetailTable recData1 = BookDetailTable.Ins.GetRecord( aimData.recAim.RefTID );
                    if ( recData1 != null ) {
                        idTable = recData1.TID;
                        bTargetQuest = true;
                    }
                    break;
                case EQAimRefTable.PcBaseTable:
                    // RefTID is narrowed to byte for this table's lookup.
                    RecPcBaseTable recData2 = PcBaseTable.Ins.GetRecord( (byte)aimData.recAim.RefTID );
                    if ( recData2 != null ) {
                        // For the PcBaseTable, the matching id is the record's Class value, not
                        // its TID. Reports for class aims must therefore pass a class value.
                        idTable = (int)recData2.Class;
                        bTargetQuest = true;
                    }
                    break;
                case EQAimRefTable.PetTable:
                    // RefTID is narrowed to byte for the pet lookup as well, and the match id is
                    // the pet record's TID.
                    RecPetTable recData3 = PetTable.Ins.GetRecord( (byte)aimData.recAim.RefTID );
                    if ( recData3 != null ) {
                        idTable = recData3.TID;
                        bTargetQuest = true;
                    }
                    break;
                case EQAimRefTable.InfinityTowerTable:
                    RecInfinityTowerTable recData4 = InfinityTowerTable.Ins.GetRecord( aimData.recAim.RefTID );
                    if ( recData4 != null ) {
                        idTable = recData4.TID;
                        bTargetQuest = true;
                    }
                    break;
                case EQAimRefTable.ItemTable:
                    RecItemTable recData5 = ItemTable.Ins.GetRecord( aimData.recAim.RefTID );
                    if ( recData5 != null ) {
                        idTable = recData5.TID;
                        bTargetQuest = true;
                    }
                    break;
            }
        }

        return bTargetQuest;
    }

    /// <summary>
    /// Sends every met but unconfirmed aim of the non-MultiAND quests. This covers aims without
    /// immediateSend that Report_QuestAim only tallied.
    /// </summary>
    public void Send_BatchQuestAim()
    {
        if ( IsWorking == false ) {
            return;
        }

        QuestData Qdata = null;
        QuestAimData aimData = null;
        foreach (KeyValuePair<int, QuestData> item in m_Table)
        {
            Qdata = item.Value;

            // MultiAND quests are sent as a whole by Send_BatchMultiAND.
            if ( Qdata.recQuest.GroupLogic == (int)EQuestGroupLogic._3_MultiAND ) {
                continue;
            }

            if ( Qdata.aimList == null) {
                continue;
            }

            for (int i = 0; i < Qdata.aimList.Count; i++) {
                aimData = Qdata.aimList[i];
                if ( aimData == null ) {
                    continue;
                }

                // Aims the server has confirmed are never sent again. Aims already requested but
                // unconfirmed are sent again on each call.
                if ( aimData.bCompletedAtServer ) {
                    continue;
                }

                // Each met aim gets its own ProgressQuestReq.
                if ( aimData.resultCount >= aimData.recAim.RefCount ) {
                    aimData.bRequestToServer = true;

                    //Send To Server : ProgressQuestReq
                    Send_ProgressQuestReq(Qdata.recQuest.TID, aimData);
                }
            }
        }
    }

    /// <summary>
    /// Sends each MultiAND quest whose aims are all met on the client and none confirmed. All of a
    /// quest's aims go in one request, so the server sees them together.
    /// </summary>
    public void Send_BatchMultiAND()
    {
        if ( IsWorking == false ) {
            return;
        }

        QuestData Qdata = null;
        QuestAimData aimData = null;
        foreach (KeyValuePair<int, QuestData> item in m_Table)
        {
            Qdata = item.Value;

            if ( Qdata.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND ) {
                continue;
            }

            if ( Qdata.aimList == null) {
                continue;
            }

            // completed at server
            if ( IsCompletedAtServer_MultiAND(Qdata) ) {
                // Fully confirmed quests are skipped. Quests with some aims confirmed and some not
                // also fail the client check below and are not sent.
                continue;
            }

            if ( IsCompletedAtClient_MultiAND(Qdata) ) 
            {
                // All aims are marked as requested before the send. The reply handler clears or
                // confirms them as a group.
                for (int i = 0; i < Qdata.aimList.Count; i++) 
                {
                    aimData = Qdata.aimList[i];
                    if ( aimData != null ) 
                    {
                        aimData.bRequestToServer = true;
                        aimData.bCompletedAtServer = false;
                    }
                }

                // A single request carries every aim of the quest.
                Send_ProgressQuest_MultiAndReq(Qdata);
            }
        }
    }

    /// <summary>
    /// Packs each aim's TID and targetUID into a list and sends it with the quest TID to the server
    /// host as one reliable RMI. If any aim entry is null, it returns before sending.
    /// </summary>
    public void Send_ProgressQuest_MultiAndReq(QuestData qData)
    {
        List<Shared.QuestAim> AimList = new List<Shared.QuestAim>();
        QuestAimData aimData;
        for (int i = 0; i < qData.aimList.Count; i++)
        {
            aimData = qData.aimList[i];
            if ( aimData == null ) {
                return;
            }

            Shared.QuestAim item = new Shared.QuestAim();
            item.aimTID = aimData.recAim.TID;
            item.targetUID = aimData.targetUID;

            AimList.Add( item );
        }

        // The reply arrives as the ProgressQuest_MultiAndRet event, which
        // OnProgressQuest_MultiAndRet handles.
        GameServerEvent.Ins.Proxy.ProgressQuest_MultiAndReq(HostID.HostID_Server, RmiContext.ReliableSend, qData.recQuest.TID, AimList);
    }

    /// <summary>
    /// Sends one aim's completion with its targetUID as a reliable RMI. The reply is handled by
    /// OnProgressQuestRet.
    /// </summary>
    public void Send_ProgressQuestReq(int questTID, QuestAimData aimData)
    {
        GameServerEvent.Ins.Proxy.ProgressQuestReq(HostID.HostID_Server, RmiContext.ReliableSend, questTID, aimData.recAim.TID, aimData.targetUID);
    }

    //tag Sig Quest
    public void OnResetQuest()
    {
        // Reset notices that arrive while bSentResetQuest is false are ignored.
        if ( bSentResetQuest == false ) {
            return;
        }

        // regenerate for daily and weekly quest data
        GenerateQuestData();
        // The flag is cleared only after a regeneration has been attempted. If IsWorking is false,
        // GenerateQuestData does nothing, yet the flag is still cleared.
        bSentResetQuest = false;
    }

    //tag dele
    public void OnProgressQuestRet(int errorCode, int QuestTID, int aimTID ) 
    {
        // The error message is shown only when the system info allows it. It is shown before the
        // outcome is applied.
        if (KSystemInfo.IsShowSvrErr) {
            KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
        }

        // Any non-Success code counts as a failure. The aim's request flag is cleared and it stays
        // unconfirmed.
        if ( errorCode != (int)Shared.ErrorCode.Success ) 
        {
            SetCompleteAim(QuestTID, aimTID, false);
            return;
        }

        SetCompleteAim(QuestTID, aimTID, true);
    }

    //tag dele
    public void OnProgressQuest_MultiAndRet(int errorCode, int QuestTID ) 
    {
        // Handles the reply to a MultiAND submit. Success confirms every aim of the quest and
        // marks the quest complete. Failure clears every aim's request flag.
        if (KSystemInfo.IsShowSvrErr) {
            KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
        }

        if ( errorCode != (int)Shared.ErrorCode.Success ) 
        {
            SetCompleteAllAim(QuestTID, false);
            return;
        }

        // set complete
        SetCompleteAllAim(QuestTID, true);
        
        // On success, bCompletedAllAim is set directly, so there is no need to wait for
        // CheckCompletedAim.
        QuestData qData = GetRecord( QuestTID );
        if ( qData != null ) {
            qData.bCompletedAllAim = true;
        }
    }

    /// <summary>
    /// Finds the first record whose quest TID matches and applies the outcome to all of its aims.
    /// Success sets bCompletedAtServer, and failure only clears bRequestToServer.
    /// </summary>
    public void SetCompleteAllAim(int QuestTID, bool bComplete)
    {
        QuestData qData = null;
        SortedDictionary<int, QuestData> dicItem = GetTable();
        foreach (KeyValuePair<int, QuestData> item in dicItem)
        {
            qData = item.Value;

            // aimList is used without a null check here.
            if ( qData.recQuest.TID == QuestTID ) {
                List<QuestAimData> aimList = qData.aimList;

                for (int ii = 0; ii < aimList.Count; ii++)
                {
                    if ( bComplete ) {
                        aimList[ii].bCompletedAtServer = true;
                    }
                    else {
                        aimList[ii].bRequestToServer = false;
                    }
                }

                // Only the first matching record is updated.
                return;
            }
        }
    }

    /// <summary>
    /// Finds the quest, then the aim by TID. Success confirms the aim, and failure clears its
    /// request flag so it reads as not yet requested.
    /// </summary>
    public void SetCompleteAim(int QuestTID, int aimTID, bool bComplete)
    {
        QuestData qData = null;
        SortedDictionary<int, QuestData> dicItem = GetTable();
        foreach (KeyValuePair<int, QuestData> item in dicItem)
        {
            qData = item.Value;

            if ( qData.recQuest.TID != QuestTID ) {
                continue;
            }

            List<QuestAimData> aimList = qData.aimList;

            // Every aim with the matching TID in every matching record is updated, not just the
            // first.
            for (int i = 0; i < aimList.Count; i++)
            {
                if ( aimList[i].recAim.TID != aimTID ) {
                    continue;
                }

                // A failure leaves resultCount as it is. A met aim is therefore sent again by the
                // next Send_BatchQuestAim.
                if ( bComplete ) {
                    aimList[i].bCompletedAtServer = true;
                }
                else {
                    aimList[i].bRequestToServer = false;
                }
            }
        }

    }

    /// <summary>
    /// Credits Item/Stage_SingleClear aims from the currently equipped items. With RefTID 0 any
    /// item qualifies, otherwise only the item with that TID. The first item whose level is at
    /// least RefCount supplies resultCount and targetUID. Example: RefCount 5 and equipped levels 3
    /// then 6 give resultCount 6, which the caller then sends.
    /// </summary>
    public void CompleteAimAuto_ItemEnchant(ref QuestAimData aimData)
    {
        EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
        EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

        // Server-confirmed aims keep the full count set during generation.
        if (aimData.bCompletedAtServer)
        {
            return;
        }

        if ( eAimCategory == EQAimCategory.Item &&
            eAimSubCategory == EQAimSubCategory.Stage_SingleClear ) {

            List<Shared.ItemInfo> ItemList = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList;

            // RefTID 0 stands for any equipped item, matching the wildcard rule in
            // Report_QuestAim.
            if ( aimData.recAim.RefTID == 0 )
            {
                for (int i = 0; i < ItemList.Count; i++) {
                    if ( ItemList[i].ItemLv >= aimData.recAim.RefCount ) {
                        // at setting data. send info at server
                        aimData.resultCount = ItemList[i].ItemLv;
                        aimData.targetUID = ItemList[i].ItemUID;
                        return;
                    }
                }
            }
            else 
            {
                // A specific RefTID requires that exact item TID at a high enough level. If
                // nothing matches, the count is unchanged.
                for (int i = 0; i < ItemList.Count; i++) {
                    if ( ItemList[i].ItemTID == aimData.recAim.RefTID &&
                        ItemList[i].ItemLv >= aimData.recAim.RefCount ) {
                            // at setting data. send info at server
                            aimData.resultCount = ItemList[i].ItemLv;
                            aimData.targetUID = ItemList[i].ItemUID;
                            return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Credits Class aims by adding 1 to resultCount when the player's selected classes include the
    /// class tied to the subcategory. The subcategories are mapped to the warrior, wizard, archer
    /// and assassin classes. With RefCount 1, a single call meets the aim.
    /// </summary>
    public void CompleteAimAuto_CreateCharacter(ref QuestAimData aimData)
    {
        EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
        EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

        if (aimData.bCompletedAtServer)
        {
            return;
        }

        bool bCompleted = false;

        // Aims of other categories, and Class aims with an unlisted subcategory, are left
        // unchanged.
        if ( eAimCategory == EQAimCategory.Class ) {
            switch( eAimSubCategory ) {
                case EQAimSubCategory.Stage_SingleEnter:
                    bCompleted = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_WARRIOR);
                    break;
                case EQAimSubCategory.Stage_SingleClear:
                    bCompleted = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_WIZARD);
                    break;
                case EQAimSubCategory.Stage_MultiPlayEnter:
                    bCompleted = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_ARCHER);
                    break;
                case EQAimSubCategory.Class_CreateAssissin:
                    bCompleted = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_ASSISSIN);
                    break;
            }

            // The count goes up by 1 on each call. Generation builds new aim objects each time, so
            // the count starts from zero or from the seeded value.
            if ( bCompleted ) {
                aimData.resultCount++;
                return;
            }
        }
    }

    #region aaa
    /// <summary>
    /// Collects the TIDs of records flagged bFinish. The flag is not set anywhere in this class,
    /// except that InitializeQuest clears it.
    /// </summary>
    public List<int> GetFinishedQuest()
    {
        List<int> rList = new List<int>();

        List<QuestData> fList = GetList();
        for (int i = 0; i < fList.Count; i++) {
            if ( fList[i].bFinish ) {
                rList.Add(fList[i].recQuest.TID);
            }
        }

        return rList;
    }

    /// <summary>
    /// The TIDs are gathered before any Remove call, so the removals do not run while the list is
    /// being enumerated.
    /// </summary>
    public void DeleteFinishedQuestData()
    {
        List<int> rList = GetFinishedQuest();

        for (int i = 0; i < rList.Count; i++) {
           Remove(rList[i]);
        }
    }

    /// <summary>
    /// An incremental version of GenerateQuestData. It removes finished records, then adds only
    /// eligible quests that are not already present, and keeps existing records and their progress.
    /// It does not recompute bCompletedAllAim.
    /// </summary>
    public void RefreshQuestData()
    {
        if ( IsWorking == false ) {
            return;
        }

        // Removing finished quests first frees room under the cap for new ones.
        DeleteFinishedQuestData();

        bool bCanSkip = false;
        QuestData addData = null;
        RecQuestTable recQuest = null;

        SortedDictionary<int, RecQuestTable> rTable = QuestTable.Ins.GetTable();
        foreach (KeyValuePair<int, RecQuestTable> item in rTable)
        {
            if ( GetCount() >= maxQuestCount ) {
                break;
            }

            // The refresh flag makes CanISkip skip quests that already have a record, so existing
            // progress is not overwritten.
            bCanSkip = CanISkip( item.Value, true );
            if ( bCanSkip ) {
                continue;
            }

            recQuest = item.Value;
            List<RecQuestAimTable> itemAimList = QuestAimTable.Ins.GetList( recQuest.GroupID );

            addData = new QuestData();
            addData.recQuest = item.Value;

            for (int i = 0; i < itemAimList.Count; i++) {
                // create data and aim info
                QuestAimData addAim = new QuestAimData();
                addAim.recAim = itemAimList[i];

                // immediateSend add.
                CheckImmediateSend(addData, ref addAim);

                // ready check
                bool bIsCompleteAimAtServer = KGlobalData.Ins.MyUserData.Quest_IsCompletedAim(addData.recQuest.TID, addAim.recAim.TID);
                if ( bIsCompleteAimAtServer ) {
                    addAim.bRequestToServer = true;
                    addAim.bCompletedAtServer = true;
                    addAim.resultCount = addAim.recAim.RefCount;
                }

                // The aim is added before the auto-complete checks. The list holds the same
                // object, so the updates below still reach it.
                addData.aimList.Add(addAim);

                // These checks may raise resultCount so that the send check below fires on the
                // same pass.
                CompleteAimAuto_ItemEnchant(ref addAim);
                CompleteAimAuto_CreateCharacter(ref addAim);

                //Send To Server : ProgressQuestReq
                //tag rmi
                if ( addAim.resultCount >= addAim.recAim.RefCount && 
                    addAim.bCompletedAtServer == false) {
                    addAim.bRequestToServer = true;

                    Send_ProgressQuestReq(addData.recQuest.TID, addAim);
                }
            }

            AddRecord(item.Value.TID, addData);
        }
    }

    /// <summary>
    /// Builds a one-line debug summary of one quest: its flags, then each aim as
    /// TID:count/RefCount. It returns an empty string when the TID has no record. If several
    /// records matched, the last one would win.
    /// </summary>
    public string Quest_InfoToString(int questTID)
    {
        string str = string.Empty;

        List<QuestData> qList = GetList();
        for (int i = 0; i < qList.Count; i++) {
            // Example output for a two-aim quest: "**[Client]=> QuesetTID:7, bCompAllAim:False,
            // bFinish:False =>Aim[1:0/3, 2:1/1, ]".
            if ( qList[i].recQuest.TID == questTID ) {
                str = string.Format("**[Client]=> QuesetTID:{0}, bCompAllAim:{1}, bFinish:{2} =>Aim["
                                    , qList[i].recQuest.TID, qList[i].bCompletedAllAim, qList[i].bFinish);

                for (int j = 0; j < qList[i].aimList.Count; j++) {
                    str += string.Format("{0}:{1}/{2}, "
                    , qList[i].aimList[j].recAim.TID, qList[i].aimList[j].resultCount, qList[i].aimList[j].recAim.RefCount);
                }

                str += "]"; 
            }
        }

        return str;
    }



    /// <summary>
    /// Returns the aim TIDs of the quest with this TID, in aim-table order. It returns an empty
    /// list when there is no record or no aim list.
    /// </summary>
    public List<int> GetAimTidList(int questTID)
    {
        List<int> rList = new List<int>();

        QuestData qData = null;
        QuestAimData aimData = null;

        foreach (KeyValuePair<int, QuestData> pData in m_Table)
        {
            qData = pData.Value;

            // The scan continues after a match, so every record with this quest TID contributes
            // its aims.
            if ( qData.recQuest.TID != questTID ) {
                continue;
            }

            if ( qData.aimList == null) {
                break;
            }

            for (int i = 0; i < qData.aimList.Count; i++) 
            {
                aimData = qData.aimList[i] as QuestAimData;
                if ( aimData != null ) 
                {
                    rList.Add(aimData.recAim.TID);
                }
            }
        }

        return rList;
    }

    //tag uncheck quest id
    public int GetCompletedCount()
    {
        // Counts records with bCompletedAllAim set. The count reflects the last CheckCompletedAim
        // run or reply handler.
        int count = 0;

        QuestData qData = null;
        foreach (KeyValuePair<int, QuestData> item in m_Table)
        {
            qData = item.Value;
            if ( qData.bCompletedAllAim ) {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Decides whether a quest row stays out of the table. It returns true when the quest is not
    /// open, has no aims, or is already finished for the user. When bRefreshQuestData is set, it
    /// also returns true when a record already exists.
    /// </summary>
    public bool CanISkip(RecQuestTable recQuest, bool bRefreshQuestData = false)
    {
        string msg = string.Empty;
        // The reason text from CanIOpen is not used here.
        bool bOpen = CanIOpen( recQuest, ref msg );
        if ( bOpen == false ) {
            return true;
        }

        // A group with no aim rows would produce an empty quest, and such quests never complete
        // through CheckCompletedAim.
        int count = QuestAimTable.Ins.GetAimCount( recQuest.GroupID );
        if ( count <= 0 ) {
            return true;
        }

        // Finished quests come from the user's server-side data, so they are never rebuilt.
        bool bCompleted = KGlobalData.Ins.MyUserData.Quest_IsFinished(recQuest.TID);
        if ( bCompleted ) {
            return true;
        }

        // check duplicated data
        if ( bRefreshQuestData ) {
            // Only refresh checks for an existing record. Generation clears the table first.
            if ( IsHave( recQuest.TID ) ) {
                return true;
            }
        }

        return false;
    }
    #endregion

}
