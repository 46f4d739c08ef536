/*
 * Drives the tower lobby screen. It shows the player's current team, the player's own ranking
 * record per difficulty, the activity cost and lock state of six entry tabs, and it sends the
 * enter and ranking requests. Each request follows one pattern: send through the proxy, then start
 * a coroutine that installs the matching reply handler on the stub, opens a waiting popup, polls
 * every frame until the handler sets a ServerState, closes the popup and acts on the result.
 * ClickLevelTab stores the selected stage and tower type in KGlobalData, and ClickGameStart reads
 * them from there.
 */
using AbyssEngine;
using AssetBundles;
using Net;
using Nettention.Proud;
using Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class InfinityTower : UIBaseRoot
    {
        // 무한대전탑 정보 //
        UILabel rankValue;
        UILabel scoreValue;
        UILabel stageValue;
        UILabel bastTimeValue;

        // 내 정보 //
        UISprite playerIcon;
        UILabel playerLv;
        UISprite petMainIcon;
        UILabel petMainLv;
        UISprite petSubIcon;
        UILabel petSubLv;

        // 현재 대표 팀원 정보 //
        UISprite curPlayerIcon;
        UILabel curPlayerName;
        UILabel curPlayerLv;
        UISprite curPetMainIcon;
        UILabel curPetMainName;
        UILabel curPetMainLv;
        UISprite curPetSubIcon;
        UILabel curPetSubName;
        UILabel curPetSubLv;

        // 탑 기본 정보
        InfiniteRankInfo myNorRanking;
        InfiniteRankInfo myDiffRanking;
        InfiniteRankInfo myLegRanking;

        // level tab //
        UIToggle tabNormal1;
        UIToggle tabNormal2;
        UIToggle tabNormal3;
        UIToggle tabNormal4;
        UIToggle tabHard;
        UIToggle tabLegend;

        /// <summary>
        /// These are lock overlays. nLock2 to nLock4 follow the normal-stage progress in
        /// RecvMyRanking, while HardLock and LegendLock follow the character level in OnEnable.
        /// </summary>
        GameObject nLock2;
        GameObject nLock3;
        GameObject nLock4;
        GameObject HardLock;
        GameObject LegendLock;

        /// <summary>
        /// Caches every widget by path and wires the buttons. The per-visit refresh is left to
        /// OnEnable.
        /// </summary>
        protected override void OnCreate()
        {
            rankValue = transform.Find("Camera/View/Anchor_Right/Info/Rank").GetComponent<UILabel>();
            scoreValue = transform.Find("Camera/View/Anchor_Right/Info/Point").GetComponent<UILabel>();
            stageValue = transform.Find("Camera/View/Anchor_Right/Info/Step").GetComponent<UILabel>();
            bastTimeValue = transform.Find("Camera/View/Anchor_Right/Info/BestTime").GetComponent<UILabel>();

            tabNormal1 = transform.Find("Camera/View/Anchor_Left/Normal1").GetComponent<UIToggle>();
            tabNormal2 = transform.Find("Camera/View/Anchor_Left/Normal2").GetComponent<UIToggle>();
            tabNormal3 = transform.Find("Camera/View/Anchor_Left/Normal3").GetComponent<UIToggle>();
            tabNormal4 = transform.Find("Camera/View/Anchor_Left/Normal4").GetComponent<UIToggle>();
            tabHard = transform.Find("Camera/View/Anchor_Left/Hard").GetComponent<UIToggle>();
            tabLegend = transform.Find("Camera/View/Anchor_Left/Legend").GetComponent<UIToggle>();

            SetChildButtonMessage("Camera/View/Anchor_Left/Normal1", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Normal2", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Normal3", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Normal4", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Hard", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Legend", "ClickLevelTab", "", UIPlaySound.Trigger.OnClick);

            nLock2 = transform.Find("Camera/View/Anchor_Left/Normal2_lock").gameObject;
            nLock3 = transform.Find("Camera/View/Anchor_Left/Normal3_lock").gameObject;
            nLock4 = transform.Find("Camera/View/Anchor_Left/Normal4_lock").gameObject;
            HardLock = transform.Find("Camera/View/Anchor_Left/Hard_lock").gameObject;
            LegendLock = transform.Find("Camera/View/Anchor_Left/Legend_lock").gameObject;

            playerIcon = transform.Find("Camera/View/Anchor_Right/Info/PlayerIcon").GetComponent<UISprite>();
            playerLv = transform.Find("Camera/View/Anchor_Right/Info/PlayerIcon/PlayerLv").GetComponent<UILabel>();
            petMainIcon = transform.Find("Camera/View/Anchor_Right/Info/PetIcon1").GetComponent<UISprite>();
            petMainLv = transform.Find("Camera/View/Anchor_Right/Info/PetIcon1/PetLv").GetComponent<UILabel>();
            petSubIcon = transform.Find("Camera/View/Anchor_Right/Info/PetIcon2").GetComponent<UISprite>();
            petSubLv = transform.Find("Camera/View/Anchor_Right/Info/PetIcon2/PetLv").GetComponent<UILabel>();

            curPlayerIcon = transform.Find("Camera/View/Anchor_Right/Info/Team_PlayerIcon").GetComponent<UISprite>();
            curPlayerName = transform.Find("Camera/View/Anchor_Right/Info/Team_PlayerIcon/PlayerName").GetComponent<UILabel>();
            curPlayerLv = transform.Find("Camera/View/Anchor_Right/Info/Team_PlayerIcon/PlayerLv").GetComponent<UILabel>();
            curPetMainIcon = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon1").GetComponent<UISprite>();
            curPetMainName = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon1/PetName").GetComponent<UILabel>();
            curPetMainLv = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon1/PetLv").GetComponent<UILabel>();
            curPetSubIcon = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon2").GetComponent<UISprite>();
            curPetSubName = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon2/PetName").GetComponent<UILabel>();
            curPetSubLv = transform.Find("Camera/View/Anchor_Right/Info/Team_PetIcon2/PetLv").GetComponent<UILabel>();

            SetChildButtonMessage("Camera/View/Anchor_Left/Back_Btn", "ClickBack", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Right/Start_Btn", "ClickGameStart", "", UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/View/Anchor_Left/Rank_Btn", "ClickRanking", "", UIPlaySound.Trigger.OnClick);

            // Cost labels come from static table data, so they are filled once here. Team info,
            // locks and rankings change between visits, so OnEnable refreshes them instead.
            DisplayActivityPointUI();
        }

        /// <summary>
        /// Runs each time the screen is enabled. It refreshes the team panel and the level gates,
        /// then asks the server for the player's own rankings.
        /// </summary>
        protected override void OnEnable()
        {
            SetCurrentTeamInfo();

            // Record 1 of the content level table holds the character level each tower type needs.
            RecContentsUseLevelTable contentsLvRow = SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>.Ins.GetRecord(1);

            // The localized format string receives the required level, so the lock overlay shows
            // the level the player needs to reach.
            LegendLock.transform.Find("ableLv").GetComponent<UILabel>().text = string.Format(
                Singleton<KLangManager>.Ins.GetData("UI_Home_Tower_Label_LimitLevel"), contentsLvRow.UseTowerLegend);

            // The comparison uses >=, so reaching the exact level unlocks the tab. With a gate of
            // 30, level 30 unlocks it and level 29 keeps it locked.
            if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level >= contentsLvRow.UseTowerLegend)
                LegendLock.SetActive(false);
            else
                LegendLock.SetActive(true);

            HardLock.transform.Find("ableLv").GetComponent<UILabel>().text = string.Format(
                Singleton<KLangManager>.Ins.GetData("UI_Home_Tower_Label_LimitLevel"), contentsLvRow.UseTowerHard);

            if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level >= contentsLvRow.UseTowerHard)
                HardLock.SetActive(false);
            else
                HardLock.SetActive(true);

            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetMyInfiniteRankingReq(HostID.HostID_Server, RmiContext.ReliableSend);
            // StartCoroutine runs the body up to its first yield immediately, so the reply handler
            // is installed within this same call.
            StartCoroutine("RecvMyRanking");
        }

        /// <summary>
        /// Writes each tab's cost as "x" plus the NeedActivity of one tower record. A value of 5
        /// shows "x5".
        /// </summary>
        void DisplayActivityPointUI()
        {
            RecInfinityTowerTable record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(1001);
            SetChildLabel("Camera/View/Anchor_Left/Normal1/Cost", string.Format("x{0}", record.NeedActivity));

            record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(2010);
            SetChildLabel("Camera/View/Anchor_Left/Normal2/Cost", string.Format("x{0}", record.NeedActivity));

            record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(4030);
            SetChildLabel("Camera/View/Anchor_Left/Normal3/Cost", string.Format("x{0}", record.NeedActivity));

            record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(6050);
            SetChildLabel("Camera/View/Anchor_Left/Normal4/Cost", string.Format("x{0}", record.NeedActivity));

            record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(1001);
            SetChildLabel("Camera/View/Anchor_Left/Hard/Cost", string.Format("x{0}", record.NeedActivity));

            record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord(1001);
            SetChildLabel("Camera/View/Anchor_Left/Legend/Cost", string.Format("x{0}", record.NeedActivity));
        }


        /// <summary>
        /// Fills the right info panel from one ranking record. The team icons depend on whether the
        /// record has a class. The stage, rank, time and score are written in every case.
        /// </summary>
        public void SetPlayerInfo(InfiniteRankInfo infiniteRankInfo)
        {
            // 플레이어 레벨
            if (infiniteRankInfo.JobClass == 0)
            {
                playerIcon.gameObject.SetActive(false);
                playerLv.text = string.Empty;

                petMainIcon.gameObject.SetActive(false);
                petMainLv.text = string.Empty;

                petSubIcon.gameObject.SetActive(false);
                petSubLv.text = string.Empty;
            }
            else
            {
                RecPcBaseTable recPcRow = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(infiniteRankInfo.JobClass);
                RecPetTable mainRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(infiniteRankInfo.MainPetTID);
                RecPetTable subRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(infiniteRankInfo.SubPetTID);

                playerIcon.spriteName = recPcRow.FaceIcon;
                playerLv.text = infiniteRankInfo.Level.ToString();
                playerIcon.gameObject.SetActive(true);

                petMainIcon.spriteName = string.Format("{0}_default", mainRecPetRow.PetIcon);
                petMainLv.text = infiniteRankInfo.MainPetLv.ToString();
                petMainIcon.gameObject.SetActive(true);

                // The sub pet is optional. A null record hides its icon and clears its level text.
                if (subRecPetRow != null)
                {
                    petSubIcon.spriteName = string.Format("{0}_default", subRecPetRow.PetIcon);
                    petSubLv.text = infiniteRankInfo.SubPetLv.ToString();
                    petSubIcon.gameObject.SetActive(true);
                }
                else
                {
                    petSubIcon.gameObject.SetActive(false);
                    petSubLv.text = string.Empty;
                }
            }

            // 탑 단계
            stringBuilder.Remove(0, stringBuilder.Length);
            // The stage number is followed by the localized floor word. Stage 12 becomes "12" plus
            // that word.
            stringBuilder.AppendFormat("{0}{1}", infiniteRankInfo.Stage, Singleton<KLangManager>.Ins.GetData("Client_UI_Floor"));
            stageValue.text = stringBuilder.ToString();

            // 랭킹
            stringBuilder.Remove(0, stringBuilder.Length);
            // The localized rank text is a format string that the ranking number is inserted into.
            stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildBase_Rank"), infiniteRankInfo.Ranking);
            rankValue.text = stringBuilder.ToString();

            // 기록 시간
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(infiniteRankInfo.TotalMilliSeconds);

            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("{0:D2}:{1:D2}:{2:D2}", (int)timeSpan.TotalMinutes, timeSpan.Seconds, timeSpan.Milliseconds / 10);
            bastTimeValue.text = stringBuilder.ToString();

            // 포인트
            stringBuilder.Remove(0, stringBuilder.Length);
            // The score is grouped by thousands with no decimals.
            stringBuilder.AppendFormat("{0:n0}", infiniteRankInfo.Score);
            scoreValue.text = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the current-team panel from locally held user data, not from the server. The main
        /// pet is looked up directly, while the sub pet may be absent.
        /// </summary>
        public void SetCurrentTeamInfo()
        {
            DisplayCharInfo charData = KGlobalData.Ins.MyUserData.MyCharInfo;

            DbPetData mainDbPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);

            RecPcBaseTable recPcRow = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(charData.CharDisplayInfo.Class);
            RecPetTable mainRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(mainDbPetData.PetTID);

            curPlayerIcon.spriteName = recPcRow.FaceIcon;
            curPlayerName.text = charData.CharDisplayInfo.NickName;
            curPlayerLv.text = charData.CharDisplayInfo.Level.ToString();
            curPetMainIcon.spriteName = string.Format("{0}_default", mainRecPetRow.PetIcon);
            curPetMainName.text = mainRecPetRow.Name;
            curPetMainLv.text = mainDbPetData.Level.ToString();

            DbPetData subDbPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);

            // When no sub pet is selected, its icon is hidden and its name and level are cleared.
            if (subDbPetData != null)
            {
                RecPetTable subRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(subDbPetData.PetTID);

                curPetSubIcon.spriteName = string.Format("{0}_default", subRecPetRow.PetIcon);
                curPetSubName.text = subRecPetRow.Name;
                curPetSubLv.text = subDbPetData.Level.ToString();
                curPetSubIcon.gameObject.SetActive(true);
            }
            else
            {
                curPetSubIcon.gameObject.SetActive(false);
                curPetSubName.text = string.Empty;
                curPetSubLv.text = string.Empty;
            }
        }


        #region Onclick Method //

        public void ClickBack()
        {
            CUIHomeManager.Ins.BackState();
        }


        /// <summary>
        /// Sends the stage and tower type last chosen by ClickLevelTab. The tower type enum is cast
        /// to byte for the request.
        /// </summary>
        public void ClickGameStart()
        {
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.EntarInfiniteTowerReq(
                HostID.HostID_Server,
                RmiContext.ReliableSend,
                KGlobalData.Ins.selectInfiniteTowerStage,
                (byte)KGlobalData.Ins.selectInfiniteTowerLevel);

            // The reply handler is installed by this coroutine, which also decides whether the
            // scene changes.
            StartCoroutine("StartInfinityTower");
        }


        /// <summary>
        /// Requests the full ranking lists. The popup is opened only after the reply arrives, in
        /// RecvInfinityRanking.
        /// </summary>
        public void ClickRanking()
        {
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetInfiniteRankingReq(HostID.HostID_Server, RmiContext.ReliableSend);
            StartCoroutine("RecvInfinityRanking");
        }


        /// <summary>
        /// Identifies the clicked tab by name and stores the stage and tower type that
        /// ClickGameStart will send. All four normal tabs show the normal ranking record.
        /// </summary>
        public void ClickLevelTab(GameObject obj)
        {
            if (tabNormal1.name.Contains(obj.name))
            {
                KGlobalData.Ins.selectInfiniteTowerStage = 1;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Normal_Tower;

                SetPlayerInfo(myNorRanking);
            }
            else if (tabNormal2.name.Contains(obj.name))
            {
                // Starting stages 10, 30 and 50 for Normal2 to Normal4 match the normal-stage
                // thresholds that unlock those tabs in RecvMyRanking.
                KGlobalData.Ins.selectInfiniteTowerStage = 10;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Normal_Tower;

                SetPlayerInfo(myNorRanking);
            }
            else if (tabNormal3.name.Contains(obj.name))
            {
                KGlobalData.Ins.selectInfiniteTowerStage = 30;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Normal_Tower;

                SetPlayerInfo(myNorRanking);
            }
            else if (tabNormal4.name.Contains(obj.name))
            {
                KGlobalData.Ins.selectInfiniteTowerStage = 50;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Normal_Tower;

                SetPlayerInfo(myNorRanking);
            }
            else if (tabHard.name.Contains(obj.name))
            {
                // The Hard and Legend tabs always start at stage 1 and differ only in the tower
                // type they store.
                KGlobalData.Ins.selectInfiniteTowerStage = 1;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Difficult_Tower;

                SetPlayerInfo(myDiffRanking);
            }
            else if (tabLegend.name.Contains(obj.name))
            {
                KGlobalData.Ins.selectInfiniteTowerStage = 1;
                KGlobalData.Ins.selectInfiniteTowerLevel = eTowerType.Legendary_Tower;

                SetPlayerInfo(myLegRanking);
            }
        }
        #endregion

        #region Networking //

        /// <summary>
        /// Waits for the player's own ranking reply, stores the three records, updates the
        /// normal-tab locks and shows the normal record.
        /// </summary>
        IEnumerator RecvMyRanking()
        {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            // Uses = rather than +=, so each call replaces any earlier handler on the stub instead
            // of adding another.
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.GetMyInfiniteRankingRet =
                delegate(HostID remote, RmiContext rmiContext, InfiniteRankInfo norRanking, InfiniteRankInfo diffRanking, InfiniteRankInfo legRanking)
                {
                    this.myNorRanking = norRanking;
                    this.myDiffRanking = diffRanking;
                    this.myLegRanking = legRanking;

                    serverState = ServerState.Success;

                    return true;
                };

            // Polls once per frame. The coroutine stays here until the handler changes
            // serverState.
            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success)
            {
                // Each normal tab unlocks once the stored normal stage reaches that tab's starting
                // stage. For example, a stage of 30 unlocks Normal2 and Normal3 but not Normal4.
                if (KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage >= 10)
                {
                    nLock2.SetActive(false);
                }
                else
                    nLock2.SetActive(true);

                if (KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage >= 30)
                {
                    nLock3.SetActive(false);
                }
                else
                    nLock3.SetActive(true);

                if (KGlobalData.Ins.MyUserData.infinityTowerInfo.normalStage >= 50)
                {
                    nLock4.SetActive(false);
                }
                else
                    nLock4.SetActive(true);

                // Once the reply has arrived, the panel defaults to the normal record, matching
                // the first normal tab.
                SetPlayerInfo(myNorRanking);
            }
        }


        /// <summary>
        /// Waits for the enter reply. It either switches to the tower scene or shows the server's
        /// error message.
        /// </summary>
        IEnumerator StartInfinityTower()
        {
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.EntarInfiniteTowerRet =
                delegate(HostID remote, RmiContext rmiContext, int errorCode)
                {
                    // The error code is recorded before branching, so ParseMsg in the failure
                    // branch has it to read.
                    KErrorCodeMgr.SetErrorCode(errorCode);

                    if (errorCode == 0)
                        serverState = ServerState.Success;
                    else
                        serverState = ServerState.Fail;

                    return true;
                };

            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success)
            {
                // These flags are set, and the in-game loading flags cleared, before the scene
                // load starts.
                KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
                KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;
                KClientData.IsIngameClientLoaded = false;
                KClientData.isIngameLoaded = false;
                KClientData.isRequestIngameReady = false;

                // The net mode is set before LoadSceneAsync, so it is already in place while the
                // new scene loads.
                KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_INFINITYTOWER;
                KSingleton<KSceneSystem>.ins.LoadSceneAsync("InfinityTower", true);
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }


        IEnumerator RecvInfinityRanking()
        {
            // These locals are captured by the reply handler and handed to the ranking popup once
            // the wait ends.
            List<InfiniteRankInfo> n50Ranking = null;
            List<InfiniteRankInfo> d50Ranking = null;
            List<InfiniteRankInfo> l50Ranking = null;

            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();

            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.GetInfiniteRankingRet =
                delegate(HostID remote, RmiContext rmiContext, List<InfiniteRankInfo> nor50Ranking, List<InfiniteRankInfo> dif50Ranking, List<InfiniteRankInfo> leg50Ranking)
                {
                    n50Ranking = nor50Ranking;
                    d50Ranking = dif50Ranking;
                    l50Ranking = leg50Ranking;

                    serverState = ServerState.Success;

                    return true;
                };

            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            // Passes all three lists at once, so the popup can switch tabs without another
            // request.
            if (serverState == ServerState.Success)
                KMessageBoxUI.ins.ShowInfinityTowerRanking(n50Ranking, d50Ranking, l50Ranking);
        }
        #endregion
    }
}
