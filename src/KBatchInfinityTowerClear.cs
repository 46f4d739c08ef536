/*
 * Handles a cleared infinity tower stage when a batch trigger fires Excute. On the host, it first
 * adds a time bonus to the local player's score. It then sends the stage number and the player's
 * accumulated score to the game server. If the batch marks the last stage, it also reports game
 * over and stops the stopwatch. Deserialized fields from the batch data decide which stage is
 * reported and whether it ends the run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using Net;

public class KBatchInfinityTowerClear : KBatch
{
    public bool isFinished;
    public int clearStageNo;
    public float afterDelayTime;
    bool isStarted;

    public KBatchInfinityTowerClear()
    { }

    public override void DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);
        // An explicit cast throws if batchData is some other type, so the null check below only
        // covers null batchData.
        KBatchInfinityTowerClearData data = (KBatchInfinityTowerClearData)batchData;
        if (data != null)
        {
            // The ternary just copies the flag as it is.
            this.isFinished = data.isFinished == true ? true : false;
            this.clearStageNo = data.clearStageNo;
            this.afterDelayTime = (float)data.afterDelayTime;
        }
    }

    protected override void OnAction(KBatchTrigger.ActionType actionType)
    {
        base.OnAction(actionType);
        switch (actionType)
        {
            case KBatchTrigger.ActionType.Excute:
                this.Excute();
                break;
        }
    }

    public void Excute()
    {
        if (KGlobalData.Ins.isHost == false)
            return;

        // isExcuted is set only once the requests are sent, for triggers that wait for it;
        // isStarted, set first, keeps a second call from sending them again.
        if (this.isStarted == true)
            return;

        this.isStarted = true;
        this.StartCoroutine(this.DoExcute());
    }

    IEnumerator DoExcute()
    {
        yield return null;
        KLocalCharacter myLocalPlayer = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter;
        // The cast applies to TotalTime before the multiply, so the fraction is dropped. For
        // example, 37.8 becomes 37, which adds 3700 points.
        myLocalPlayer.AddScore((int)KGlobalData.Ins.gameStopwatch.TotalTime * 100);

        // The score is read after AddScore, so the reported total includes this stage's time
        // bonus.
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ClearInfiniteTowerStageReq(
            HostID.HostID_Server, RmiContext.ReliableSend,
            this.clearStageNo, myLocalPlayer.AccumulateScore);

        // Only a batch flagged as finished ends the run. Other stages leave the stopwatch running
        // for the next stage.
        if (this.isFinished == true)
        {
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GameOverInfiniteTowerReq(
             HostID.HostID_Server, RmiContext.ReliableSend);
            KGlobalData.Ins.gameStopwatch.Stop();
        }

        this.isExcuted = true;
    }
}
