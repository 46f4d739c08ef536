/*
 * Starts an infinity tower stage on the host when a batch trigger fires Excute. It shows the stage
 * number in the UI and copies the stage's table record into global data. It then stops the
 * stopwatch, sets it to the stage's time limit and displays that time. After afterDelayTime it
 * restarts the clock and hides the stage display. The order matters: the record must be stored
 * before LimitedTime is read from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//======================================================================//

public class KBatchInfinityTowerStart : KBatch
{
	//==================================================================//
    public int startStageNo;
    public float afterDelayTime;
    bool isStarted;
	public KBatchInfinityTowerStart()
	{
	}

	public override void DeserializeField(KBatchData batchData)
	{
		base.DeserializeField(batchData);
        KBatchInfinityTowerStartData data = (KBatchInfinityTowerStartData)batchData;
        if (data != null)
        {
            this.startStageNo = data.startStageNo;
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

        // isExcuted is set only once the clock starts, so triggers that wait for it fire after
        // afterDelayTime; isStarted, set first, keeps a second call from restarting the stage.
        if (this.isStarted == true)
            return;

        this.isStarted = true;
        this.StartCoroutine(this.DoExcute());
    }

	IEnumerator DoExcute()
	{
        yield return null;

        // infinity tower die count
        KIngameUI.Ins.SetInfinityTowerStage(true, this.startStageNo);
        // infinity tower info
        RecInfinityTowerTable recInfinityTowerTable = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetStageRecord((ushort)this.startStageNo);
        // A clone is stored, so later changes to the global record do not alter the table's entry.
        KGlobalData.Ins.recInfinityTowerTable = recInfinityTowerTable.Clone();
        
        // gamestopwatch
        KGlobalData.Ins.gameStopwatch.Stop();
        // The stopwatch is stopped before its total is overwritten, so it cannot run while the new
        // limit is set. The time shown is the full limit.
        KGlobalData.Ins.gameStopwatch.TotalTime = (float)KGlobalData.Ins.recInfinityTowerTable.LimitedTime;
        KIngameUI.Ins.InfinityTowerTime(KGlobalData.Ins.gameStopwatch.TimeToString());

        // With a zero or negative delay, the clock starts in the same frame.
        if (this.afterDelayTime > 0)
            yield return new WaitForSeconds(this.afterDelayTime);

        KGlobalData.Ins.gameStopwatch.Start();
        // False with zero hides the stage display that was shown at the start of this coroutine.
        KIngameUI.Ins.SetInfinityTowerStage(false, 0);

		this.isExcuted = true;
	}
}
