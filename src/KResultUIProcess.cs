/*
 * Runs the end-of-game result sequence for story, daily-dungeon, raid and infinity-tower games.
 * Awake picks the daily-dungeon or normal title sprites and preloads the stage mission popup when
 * the current book's missions are not all cleared. One of the InitResultWindow entry points sets
 * the outcome and starts Run_Result. That coroutine shows the title for two seconds, hides it, and
 * hands off to the reward or result screen picked by the game-mode flags in KGlobalData.
 * ClickResultOK returns to stage selection.
 */
using ABI;
using LANLETEC;
using Shared;
using System;
using System.Collections;
using UnityEngine;

public class KResultUIProcess : MonoBehaviour
{
    public enum STATE
    {
        STAGE_TITLE,
        STAGE_REWARD,
        /// <summary>
        /// The order of states is used by Run_Result: it loops only while the state is still
        /// STAGE_TITLE.
        /// </summary>
        STAGE_REULST
    }

    public enum GAMERESULT
    {
        /// <summary>
        /// The numeric values 0 and 1 are used as array indices by KPVPResultUIWindow.InitResult.
        /// </summary>
        FAILEED,
        SUCCESS
    }

    private const float TITLE_SHOWTIME = 2f;

    /// <summary>
    /// Starts at STAGE_TITLE in Awake; leaving that state is what ends the title wait in
    /// Run_Result.
    /// </summary>
    private KResultUIProcess.STATE resultState;

    private KResultUIProcess.GAMERESULT gameResult;

    private float showTime;

    private UISprite stageFailed;

    private UISprite stageClear;

    private UISprite stageInfinity;

    private UIStageMissionPopup stageMissionPopup;

    private int InfinityTowerGold;

    private int InfinityTowerExp;

    public KResultUIProcess.GAMERESULT GameResult
    {
        get
        {
            return this.gameResult;
        }
        // Setting the outcome also picks which title sprite is shown, so the sprites found in
        // Awake must exist before this setter runs.
        set
        {
            this.gameResult = value;
            if (this.gameResult == KResultUIProcess.GAMERESULT.SUCCESS)
            {
                this.stageFailed.gameObject.SetActive(false);
                this.stageClear.gameObject.SetActive(true);
            }
            else
            {
                this.stageFailed.gameObject.SetActive(true);
                this.stageClear.gameObject.SetActive(false);
            }
        }
    }

    private void Awake()
    {
        // Daily dungeons use their own clear and fail title sprites, and both are stored in the
        // same two fields, so the rest of the class does not need to tell the modes apart.
        if (KGlobalData.Ins.isDailyDungeon)
        {
            this.stageFailed = base.transform.Find("Camera/view/Anchor_Center/dailydungeon_failed").GetComponent<UISprite>();
            this.stageFailed.gameObject.SetActive(false);
            this.stageClear = base.transform.Find("Camera/view/Anchor_Center/dailydungeon_clear").GetComponent<UISprite>();
            this.stageClear.gameObject.SetActive(false);
        }
        else
        {
            this.stageFailed = base.transform.Find("Camera/view/Anchor_Center/stage_failed").GetComponent<UISprite>();
            this.stageFailed.gameObject.SetActive(false);
            this.stageClear = base.transform.Find("Camera/view/Anchor_Center/stage_clear").GetComponent<UISprite>();
            this.stageClear.gameObject.SetActive(false);
        }
        this.stageInfinity = base.transform.Find("Camera/view/Anchor_Center/stage_infinity").GetComponent<UISprite>();
        this.stageInfinity.gameObject.SetActive(false);
        // The popup is only loaded when some mission of the current book is still open. Otherwise
        // stageMissionPopup stays null, and Run_Result re-checks the same condition before using
        // it.
        bool flag = KGlobalData.Ins.MyUserData.Mission_IsGetAllCleared(SingletonSD<MissionManager, int, MissionData>.Ins.currBookDetailTID);
        if (!flag)
        {
            GameObject original = AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/StageMission_Popup", false, ".txt") as GameObject;
            // The popup is created inactive at (10, 10, 0) and renamed to the asset name so it
            // does not keep Unity's "(Clone)" suffix.
            this.stageMissionPopup = ((GameObject)UnityEngine.Object.Instantiate(original, new Vector3(10f, 10f, 0f), Quaternion.identity)).AddComponent<UIStageMissionPopup>();
            this.stageMissionPopup.gameObject.SetActive(false);
            this.stageMissionPopup.name = original.name;
        }
        this.resultState = KResultUIProcess.STATE.STAGE_TITLE;
    }

    public void InitResultWindow(Shared.StoryBookResult bookResult, KResultUIProcess.GAMERESULT result)
    {
        this.GameResult = result;
        base.StartCoroutine(this.Run_Result(bookResult));
    }

    /// <summary>
    /// The infinity-tower entry point does not set GameResult, so gameResult keeps its earlier
    /// value. With the field default that is FAILEED, and the title loop then moves to
    /// STAGE_REULST. The stage and time arguments are not read here.
    /// </summary>
    public void InitResultWindow(int gold, int exp, int clearStage, int clearMilliSecond)
    {
        this.stageInfinity.gameObject.SetActive(true);
        this.InfinityTowerGold = gold;
        this.InfinityTowerExp = exp;
        // A null book result is passed; the infinity-tower branch of Run_Result builds its own
        // result from the stored gold and experience instead.
        base.StartCoroutine(this.Run_Result(null));
    }

    public void InitResultWindow_DailyDungeon(bool IsSuccess)
    {
        if (IsSuccess)
        {
            this.GameResult = KResultUIProcess.GAMERESULT.SUCCESS;
        }
        else
        {
            this.GameResult = KResultUIProcess.GAMERESULT.FAILEED;
        }
        base.StartCoroutine(this.Run_Result(null));
    }

    private IEnumerator Run_Result(Shared.StoryBookResult bookResult)
    {
        // The title is shown for TITLE_SHOWTIME (2) seconds. For example, at 0.5 s per frame the
        // fourth frame brings showTime to 0 and the state changes.
        this.showTime = 2f;
        while (this.resultState == KResultUIProcess.STATE.STAGE_TITLE)
        {
            this.showTime -= KTime.deltaTime;
            if (this.showTime <= 0f)
            {
                this.stageFailed.gameObject.SetActive(false);
                this.stageClear.gameObject.SetActive(false);
                this.stageInfinity.gameObject.SetActive(false);
                // Success moves to the reward stage and failure to the result stage; either one
                // ends the loop after this frame's yield.
                if (this.gameResult == KResultUIProcess.GAMERESULT.SUCCESS)
                {
                    this.resultState = KResultUIProcess.STATE.STAGE_REWARD;
                }
                else if (this.gameResult == KResultUIProcess.GAMERESULT.FAILEED)
                {
                    this.resultState = KResultUIProcess.STATE.STAGE_REULST;
                }
            }
            yield return null;
        }
        // The branches go by game-mode flags rather than by outcome: infinity tower first, then
        // raid, then daily dungeon, and everything else counts as a story stage.
        if (KGlobalData.Ins.isInfinityTower)
        {
            KLocalCharacter myCharacter = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter;
            InfinityTowerResult infinityTowerResult = new InfinityTowerResult();
            infinityTowerResult.Stage = KGlobalData.Ins.recInfinityTowerTable.Stage;
            infinityTowerResult.Gold = this.InfinityTowerGold;
            infinityTowerResult.Exp = this.InfinityTowerExp;
            // The score comes from the local character's running total, read only at this point
            // after the title has finished.
            infinityTowerResult.Score = myCharacter.AccumulateScore;
            infinityTowerResult.ClearTime = KGlobalData.Ins.gameStopwatch.AccumulateTime;
            KRewardGameInfinityTower.CreateRewardGameInfinityTower(infinityTowerResult);
        }
        else if (KGlobalData.Ins.isRaid)
        {
            UnityEngine.Object original = AssetBundleMgr.LoadBundle("UI/IxroLia/Raid/RaidResult", false, ".txt");
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(original);
            UIRaidResult component = gameObject.GetComponent<UIRaidResult>();
            component.DisplayResult(bookResult);
        }
        else if (KGlobalData.Ins.isDailyDungeon)
        {
            // A cleared daily dungeon opens its result window, while a failed one goes straight
            // back to the daily-dungeon home screen.
            if (this.gameResult == KResultUIProcess.GAMERESULT.SUCCESS)
            {
                UIDailyDungeonResult.Create();
            }
            else
            {
                UIDailyDungeonResult.MoveToHomeDailyDungeon();
            }
        }
        else
        {
            KRewardGameOther.CreateRewardGameOther(bookResult);
            // The check is repeated here because the rewards may have changed the mission state
            // since Awake. The popup only exists when the Awake check also failed.
            bool isGetAllCleared = KGlobalData.Ins.MyUserData.Mission_IsGetAllCleared(SingletonSD<MissionManager, int, MissionData>.Ins.currBookDetailTID);
            if (!isGetAllCleared)
            {
                this.stageMissionPopup.gameObject.SetActive(true);
            }
        }
        yield break;
    }

    public void ClickResultOK()
    {
        // The static quit flag is set before the scene change, together with the stage-select home
        // state.
        KGlobalData.isGameQuit = true;
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_STAGE_SELECT;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    public void ClickRewardAgain()
    {
    }

    public void ClickRewardOK()
    {
        this.resultState = KResultUIProcess.STATE.STAGE_REULST;
    }
}
