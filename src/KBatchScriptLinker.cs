/*
 * Batch that plays a scripted sequence when triggered. Play checks its guards and starts DoPlay,
 * which raises KBatchMapper's opening or ending start callback. DoPlay then plays scriptID unless
 * IsClearGame reports the stage as already cleared, marks the linker dead, and raises the matching
 * end callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//*************************************************************************************
//	Date : 2014. 2. 18
//	Desc : Class
//*************************************************************************************
public class KBatchScriptLinker : KBatch
{
	public delegate void CallbackScriptLinkerOpeningStart(int TID);
	public delegate void CallbackScriptLinkerOpeningEnd(int TID);
	public delegate void CallbackScriptLinkerEndingStart(int TID);
	public delegate void CallbackScriptLinkerEndingEnd(int TID);

	public int scriptID					= 0;
	public float playDelayTime			= 0f;
	public bool useDeliveryOpeningEvent = false;
	public bool useDeliveryEndiingEvent = false;
	public bool useClearToDead			= true;

	private bool isPlayRunning			= false;

	protected override void OnCreate()
	{
		base.OnCreate();
	}
	
	public override void DeserializeField( KBatchData batchData )
	{
		base.DeserializeField( batchData );

		KBatchScriptLinkerData data = (KBatchScriptLinkerData)batchData;
		
		if ( data != null )
		{
			scriptID					= data.scriptID;
			playDelayTime				= (float)data.playDelayTime;
			useDeliveryOpeningEvent		= data.useDeliveryOpeningEvent;
			useDeliveryEndiingEvent		= data.useDeliveryEndiingEvent;
			useClearToDead				= data.useClearToDead;
		}
	}

	protected override void OnAction( KBatchTrigger.ActionType actionType )
	{
		base.OnAction( actionType );
		
		switch ( actionType )
		{
		case KBatchTrigger.ActionType.Play:
			Play();
			break;
		}
	}

	/// <summary>
	/// Refused while dead, while already running, when scriptID is 0, or while the script system is
	/// playing. isPlayRunning is set before the coroutine starts, so a second trigger in the same
	/// frame is refused.
	/// </summary>
	public void Play()
	{
		if ( isDead == false && isPlayRunning == false && scriptID != 0 && KSingleton<KScriptSystem>.ins.isPlaying == false )
		{
			isPlayRunning = true;
			StartCoroutine("DoPlay");
		}
	}
	
	/// <summary>
	/// True only when useClearToDead is on, the game is in single or party mode, and
	/// BookUnlockCondition marks either the selected stage or any detail record of the same book as
	/// clear. DoPlay then skips the script but still ends dead and raises the end callback.
	/// </summary>
	public bool IsClearGame()
	{
		if ( useClearToDead == true )
		{
			if (
				  KGlobalData.Ins.isSingle == true
				  || KGlobalData.Ins.isParty == true
				  )
		    {
			    if (KGlobalData.Ins.BookUnlockCondition.IsClear(KGlobalData.Ins.SelectStageTID))
				    return true;

			    RecBookDetailTable curDetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(KGlobalData.Ins.SelectStageTID);
			    List<RecBookDetailTable> recordList = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(curDetailTable.BookID);
			    for (int i = 0; i < recordList.Count; ++i)
			    {
				    if (KGlobalData.Ins.BookUnlockCondition.IsClear(recordList[i].TID))
					    return true;
			    }
		    } // if ~
		} // if ~

		return false;
	}

	public IEnumerator DoPlay()
	{
		// Opening takes precedence, so a linker with both flags raises only the opening callbacks.
		if ( useDeliveryOpeningEvent ) {
			if ( KBatchMapper.OnScriptLinkerOpeningStart != null ) {
				KBatchMapper.OnScriptLinkerOpeningStart( scriptID );
			}
		} else if ( useDeliveryEndiingEvent ) {
			if ( KBatchMapper.OnScriptLinkerEndingStart != null ) {
				KBatchMapper.OnScriptLinkerEndingStart( scriptID );
			}
		}

		if ( IsClearGame() == false ) {
			while ( KSingleton<KScriptSystem>.ins.isPlaying ) {
				yield return null;
			}

			if ( playDelayTime > 0f ) {
				yield return new WaitForSeconds(playDelayTime);
			}

			// The ushort cast keeps only the low 16 bits, so a scriptID of 65536 would play script
			// 0.
			KSingleton<KScriptSystem>.ins.Play( (ushort)scriptID );
		
			while ( KSingleton<KScriptSystem>.ins.isPlaying ) {
				yield return null;
			}
		} // if ~
		
		isDead = true;
		isPlayRunning = false;

		if ( useDeliveryOpeningEvent ) {
			if ( KBatchMapper.OnScriptLinkerOpeningEnd != null ) {
				KBatchMapper.OnScriptLinkerOpeningEnd( scriptID );
			}
		} else if ( useDeliveryEndiingEvent ) {
			if ( KBatchMapper.OnScriptLinkerEndingEnd != null ) {
				KBatchMapper.OnScriptLinkerEndingEnd( scriptID );
			}
		}
	} // IEnumator DoPlay ( )
}
