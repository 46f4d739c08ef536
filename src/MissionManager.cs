/*
 * Keeps the missions of one book detail in a table keyed by mission TID and carries each through
 * its progress cycle with the server. GenerateMissionData fills the table from the book, mission
 * and aim tables plus the user's saved clear data. Gameplay then calls Report_MissionAim to count
 * hits on matching targets, and Send_BatchMissionAim sends a request for each aim that reached its
 * RefValue. A ProgressMissionRet reply marks the aim approved and triggers a finish request, and
 * the FinishMissionRet reply stores the server's repeat count and locks the mission. Init must run
 * first so both replies reach this object.
 */
using Net;

using System.Collections.Generic;
using Shared;

using System;
using Nettention.Proud;


public class MissionManager : SingletonSD<MissionManager, int, MissionData>
{
    /// <summary>
    /// Book detail whose missions are loaded; it is passed to every user-data query and set back to
    /// 0 by ResetData.
    /// </summary>
    public int currBookDetailTID = 0;

    // string
    public string               strSvrErrTitle = string.Empty;


    // mission all clear
    bool IsAllCleared = false;

    // flag
    bool bWorking = false;

    /// <summary>
    /// Registers both reply handlers under the key "MissionManager" and loads the localized title
    /// used for server error messages.
    /// </summary>
    public override void Init()
    {
        //--------------------------
        // add event
        KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.ProgressMissionRet, new EventDele.OnProgressMissionRet(OnProgressMissionRet));
        KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.FinishMissionRet, new EventDele.OnFinishMissionRet(OnFinishMissionRet));

        //--------------------------
        // svr err string
        strSvrErrTitle = Singleton<KLangManager>.Ins.GetData("Client_MissionManager_ErrorFromServer");
    }

    /// <summary>
    /// Removes the two reply handlers when the instance is finalized.
    /// </summary>
    ~MissionManager()
    {
        //--------------------------
        // remove event
        KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.ProgressMissionRet);
        KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "MissionManager", KEventType.FinishMissionRet);

    }


    //--------------------------< interface >
    //
    // 1. call scene in UIMissionPopupMenu.OnClickMissionPopupClose()
    // 2. call scene in UIMissionMain.OnEnable()
    // 3. call scene in UIStageMissionPopupMain.OnEnable()
    //
    public List<MissionData> RequestMissionList(int bookDetailTID)
    {
        // Each call rebuilds the table, so uncleared missions start again at resultValue 0 and any
        // unsent progress is dropped.
        GenerateMissionData(bookDetailTID);

        return GetList();
    }

    public List<MissionData> GetMissionList()
    {
        // Returns the current table without rebuilding it.
        return GetList();
    }

    public void ResetData()
    {
        Clear();

        currBookDetailTID = 0;

        IsAllCleared = false;
    }

    //--------------------------< private >

    public void GenerateMissionData()
    {
        GenerateMissionData(currBookDetailTID);
    }

    public void GenerateMissionData(int bookDetailTID)
    {
        // ResetData zeroes currBookDetailTID, so the TID is stored after the reset. Calling the
        // parameterless overload still works because its value was passed in before the reset.
        ResetData();
        currBookDetailTID = bookDetailTID;

        int idMissionTable = -1;

        RecBookDetailTable recBook = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(bookDetailTID);
        // An unknown book detail, or a mission group with no missions, leaves the table empty.
        if (recBook == null)
            return;

        //2. 미션 그룹ID 찾아 와서, 해당 그룹 노드에 해당하는 모든 Mission들을 읽어 온다.
        idMissionTable = recBook.MissionGID;

        MissionData kMissionData = null;

        List<RecMissionTable> missionList = SingletonSD<MissionTable, int, RecMissionTable>.Ins.GetList_Mission(idMissionTable);
        if (missionList.Count <= 0)
            return;


        //3. Mission을 세팅한다.
        for (int i = 0; i < missionList.Count; i++)
        {
            kMissionData = new MissionData();

            kMissionData.recMission = missionList[i];
            kMissionData.aimData.recAim = SingletonSD<MissionAimTable, int, RecMissionAimTable>.Ins.GetRecord(missionList[i].MissionAimTID);

            bool bResult = KGlobalData.Ins.MyUserData.Mission_IsClearedMission(currBookDetailTID, missionList[i].TID);

            MissionClearedData clearedData = KGlobalData.Ins.MyUserData.Mission_GetMissionClearedData(currBookDetailTID, missionList[i].TID);



            // A mission the user already cleared starts fully satisfied: its aim is at RefValue,
            // sent and approved, and the mission is finished, locked and cleared, so
            // Report_MissionAim skips it. Uncleared missions start at zero with every flag off.
            if (bResult)
            {
                kMissionData.aimData.bRequestToServer = true;
                kMissionData.aimData.bCompletedAtServer = true;
                kMissionData.aimData.resultValue = kMissionData.aimData.recAim.RefValue;

                kMissionData.bFinish = true;
                kMissionData.bLockStage = true;     //해당 Stage 미션 클리어 했으면 무조건 lock.
                kMissionData.bCleared = true;
            }
            else
            {
                kMissionData.aimData.bRequestToServer = false;
                kMissionData.aimData.bCompletedAtServer = false;
                kMissionData.aimData.resultValue = 0;

                kMissionData.bFinish = false;
                kMissionData.bLockStage = false;    //글로벌적으로 lock 하게 해놓지 않는다.
                kMissionData.bCleared = false;
            }

            // The repeat count comes from the saved clear data when present and otherwise stays 0.
            if (clearedData != null)
            {
                kMissionData.resultRepeatCount = clearedData.Count;     //is_Cleared. 미션 클리어 현황치 
            }

            this.AddRecord(missionList[i].TID, kMissionData);

        }

    }
    /// <summary>
    /// Returns missions to a playable state. A mission is skipped only when it has reached its
    /// repeat target and is finished; every other mission gets its aim progress and request flags
    /// reset and its finish and lock cleared. For example, 2 of 3 repeats with bFinish set is
    /// unlocked, while 3 of 3 finished stays locked. bCleared and resultRepeatCount are kept.
    /// </summary>
    public void UnlockStage()
    {
        MissionData kData = null;
        MissionAimData kAim = null;
        foreach ( KeyValuePair<int , MissionData> d in m_Table)
        {
            kData = d.Value;

            if(null == kData.aimData)
            {
                continue;
            }

            if(kData.resultRepeatCount >= kData.recMission.RepeatCount && kData.bFinish)
            {
                continue;
            }

            kData.aimData.bRequestToServer = false;
            kData.aimData.bCompletedAtServer = false;
            kData.aimData.resultValue = 0;

            kData.bFinish = false;
            kData.bLockStage = false;

        }

    }


    // collection missin info manager
    public void Report_MissionAim(eMissionAimCategory eAimCategory, int tidInfo, int targetUID = 0, byte enchantItemLevel = 0)
    {
        MissionData kData = null;
        MissionAimData kAim = null;
        // Scans missions in m_Table order. The first unlocked mission whose aim category and
        // resolved target match tidInfo, and whose progress is below RefValue, gets +1 and ends
        // the scan. For example, if two missions both need NPC 10 with RefValue 2, the first takes
        // two reports and the third report goes to the second mission.
        foreach (KeyValuePair<int, MissionData> d in m_Table)
        {
            kData = d.Value;
            if (null == kData.aimData)
            {
                continue;
            }

            if (kData.bLockStage)
                continue;

            kAim = kData.aimData;
            int outIDTable = -1;
            bool bResult = GetTableTID(ref outIDTable, eAimCategory, kAim);
            if(!bResult)
            {
                continue;
            }

            if(null != kAim && kAim.resultValue < kAim.recAim.RefValue)
            {
                if (outIDTable == tidInfo)
                {
                    kAim.targetUID = targetUID;
                    kAim.resultValue = kAim.resultValue + 1;

                    return;//해당되는 한 개의 미션만 처리해야 하므로.
                }
            }
        }

    }


    // 서버에 QuestList 보내기.
    public void Send_BatchMissionAim()
    {
        MissionData kData = null;
        MissionAimData kAim = null;
        foreach (KeyValuePair<int, MissionData> d in m_Table)
        {
            kData = d.Value;
            if (null == kData.aimData)
            {
                continue;
            }
            kAim = kData.aimData;
            // Only aims at or above RefValue that are not yet approved are sent. The check is on
            // bCompletedAtServer alone, so another call before the reply sends the request again.
            if (kAim.resultValue >= kAim.recAim.RefValue)
            {
                if (!kAim.bCompletedAtServer)
                {
                    kAim.bRequestToServer = true;

                    // When user data no longer allows a progress request, the mission goes
                    // straight to a finish request.
                    bool bResult = KGlobalData.Ins.MyUserData.Mission_CanISend_ProgressMissionReq(currBookDetailTID, kData.recMission.TID);
                    if (bResult)
                    {
                        Send_ProgressMissionReq(kData.recMission.TID, kAim);
                    }
                    else
                    {
                        Send_FinishMissionReq(kData.recMission.TID);    //위에 조건이 안맞으면.. finish까지 간 상태이므로 finish를 보낸다.
                    }

                }
            }
        }
    }
    /// <summary>
    /// Returns true only when the report category equals the aim's category and the aim refers to
    /// the NPC table with an existing NPC record; idTable then gets that NPC's TID. Any other ref
    /// table returns false and leaves idTable unchanged.
    /// </summary>
    public bool GetTableTID(ref int idTable, eMissionAimCategory eAimCategory, MissionAimData aimData)
    {
        bool IsOK = false;

        if ((int)eAimCategory == (int)aimData.recAim.Category)
        {
            switch ((EMAimRefTable)aimData.recAim.RefTable)
            {
                case EMAimRefTable.NpcTable:
                    {
                        RecNpcTable recNpc = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(aimData.recAim.RefTID);
                        if (recNpc != null)
                        {
                            idTable = recNpc.TID;
                            IsOK = true;
                        }
                        break;
                    }
            }
        }
        return IsOK;
    }


    // send
    public void Send_ProgressMissionReq(int missionTID, MissionAimData aimData)
    {
        // Sent reliably to the server host, carrying the target UID that Report_MissionAim last
        // stored.
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ProgressMissionReq(HostID.HostID_Server, RmiContext.ReliableSend, missionTID, aimData.targetUID);
    }
    public void Send_FinishMissionReq(int missionTID)
    {
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.FinishMissionReq(HostID.HostID_Server, RmiContext.ReliableSend, missionTID);

    }

    // recv
    public void OnProgressMissionRet(int errorCode, int missionTID)
    {   
        //2. check Err code
        if (KSystemInfo.IsShowSvrErr)
            KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);

        // On error the request flag is cleared and no finish request follows. On success the aim
        // is marked approved and a finish request is sent at once.
        if (errorCode != 0)
        {
            SetCompleteAim(missionTID, false);
            return;
        }

        SetCompleteAim(missionTID, true);         

        Send_FinishMissionReq(missionTID);          // 목표 달성 유저는 반드시 FinishMission보낸다.

    }
    /// <summary>
    /// On error nothing changes. On success the mission with this TID takes the server's clearCount
    /// as its repeat count, is marked finished and locked, and has its cleared state reread from
    /// user data. An unknown TID changes nothing.
    /// </summary>
    public void OnFinishMissionRet(int errorCode, int missionTID, byte clearCount)
    {
        if (KSystemInfo.IsShowSvrErr)
            KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);

        if (errorCode != 0)
        {
            return;
        }

        MissionData kData = null;
        SortedDictionary<int, MissionData> table = GetTable();
        foreach (KeyValuePair<int, MissionData> d in table)
        {
            kData = d.Value;
            if (kData.recMission.TID != missionTID)
            {
                 continue;
            }

            kData.resultRepeatCount = clearCount;               // 미션 수행 정보 update.  덮어씌우자.

            //-------------------------------------------
            
            kData.bFinish = true;                       // 서버가 finish 미션을 알았다.

            kData.bLockStage = true;                    // 이 stage에서 lock 하자.

            kData.bCleared = KGlobalData.Ins.MyUserData.Mission_IsClearedMission(currBookDetailTID, missionTID);    // 클리어 체크를.       //Stage 번호로 본다.!!!!!!!!!!!!!! 
                                                            
            break;
        }

    }

    /// <summary>
    /// Success sets only bCompletedAtServer, and failure clears only bRequestToServer; the other
    /// flag keeps its value.
    /// </summary>
    public void SetCompleteAim(int missionTID, bool bComplete)
    {
        MissionData kData = null;
        SortedDictionary<int, MissionData> table = GetTable();
        foreach (KeyValuePair<int, MissionData> d in table)
        {
            kData = d.Value;
            if (kData.recMission.TID != missionTID)
            {
                continue;
            }

            if (bComplete)
            {
                kData.aimData.bCompletedAtServer = true;
            }
            else
            {
                kData.aimData.bRequestToServer = false;
            }
            break;
        }
    }



    // result
    public bool IsAllClear()
    {
        // Counts cleared missions; the result is true when all of them are cleared, so 3 of 4
        // gives false. An empty table gives 0 >= 0 and so returns true. The result is also kept in
        // IsAllCleared.
        MissionData kData = null;
        int i = 0;
        foreach (KeyValuePair<int, MissionData> d in m_Table)
        {
            kData = d.Value;
            if (kData.bCleared )
            {
                i++;
            }
        }
        if (i >= m_Table.Count)
            IsAllCleared = true;
        else
            IsAllCleared = false;
            
        return IsAllCleared;
    }

    /// <summary>
    /// Returns null when the current book detail has no record; otherwise looks up the item named
    /// by its AllclearItem.
    /// </summary>
    public RecItemTable GetAllClearItem()
    {
        RecBookDetailTable recBook = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(currBookDetailTID);
        if(recBook == null)
            return null;

        return SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(recBook.AllclearItem);
    }
}
