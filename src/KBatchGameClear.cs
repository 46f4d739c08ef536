/*
 * Reports a cleared story to the battle server when a batch trigger fires the Excute action. Only
 * the host sends the report, one frame after the action arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using Net;

//======================================================================//

public class KBatchGameClear : KBatch
{
	//==================================================================//
	public KBatchGameClear()
	{
	}

	protected override void OnCreate()
	{
		base.OnCreate();
    }

	public override void DeserializeField(KBatchData batchData)
	{
		base.DeserializeField(batchData);
	}

	protected override void OnAction(KBatchTrigger.ActionType actionType)
	{
		base.OnAction(actionType);
		switch (actionType)
		{
			case KBatchTrigger.ActionType.Excute:
				Excute();
				break;
		}
	}	
	/// <summary>
	/// Only the host reports story completion, and only once per batch, since isExcuted blocks
	/// later calls.
	/// </summary>
	public void Excute()
	{
		if (KGlobalData.Ins.isHost == false)
            return;
		if (isExcuted == true)
			return;
		isExcuted = true;
        StartCoroutine(DoExcute());
	}
	IEnumerator DoExcute()
	{
        // The request goes out one frame after Excute starts this coroutine, not in the same
        // frame.
        yield return null;
        Debug.Log("BS.EndStoryReq");
        // The request is sent reliably to the server. It carries the group id, a true flag and the
        // elapsed play time in milliseconds.
        TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.EndStoryReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID, true, KGlobalData.Ins.gamePlayTime.TotalMilliseconds);
		
		isExcuted = true;
	}
}
