/*
 * Trigger-driven teleport point. A Transfer action starts DoTransfer, which waits
 * transferDelayTime seconds and snaps this object onto the ground. It then moves the KBatchPlayer
 * matching groupID and orderID (groupID 0 means any group) to this position and rotation, placing
 * its pets beside it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//*************************************************************************************
//	Date : 2014. 2. 18
//	Desc : Class
//*************************************************************************************
public class KBatchPlayerTransfer : KBatch
{
	public int groupID					= 0;
	public int orderID					= 0;

	// Serialize
	public float transferDelayTime		= 0f;

	protected override void OnCreate()
	{
		base.OnCreate();
	}

	protected override void OnAction( KBatchTrigger.ActionType actionType )
	{
		base.OnAction( actionType );

		switch ( actionType )
		{
		case KBatchTrigger.ActionType.Transfer:
			Transfer();
		break;
		}
	}
	
	public override void DeserializeField( KBatchData batchData )
	{
		base.DeserializeField( batchData );

		KBatchPlayerTransferData data = (KBatchPlayerTransferData)batchData;

		if ( data != null )
		{
			groupID = data.groupID;
			orderID = data.orderID;
			transferDelayTime = (float)data.transferDelayTime;
		}
	}

	public void Transfer()
	{
		// Each call starts another coroutine, even if one is already running.
		StartCoroutine("DoTransfer");
	}

	/// <summary>
	/// The pet goes one unit to this transform's right and the SubPet, when present, one unit to
	/// its left; both take this rotation. Nothing moves when no matching player or no link exists.
	/// The wait is skipped when the delay is zero or less.
	/// </summary>
	IEnumerator DoTransfer()
	{
		if ( transferDelayTime > 0f )
			yield return new WaitForSeconds( transferDelayTime );

		RepositionOnGround( new Vector3(0f, 0.05f, 0f) );

		KBatchPlayer batchPlayer = KBatchMapper.FindPlayer( groupID, orderID );

		if ( batchPlayer != null && batchPlayer.link != null )
		{
			KCharacter character = batchPlayer.link.GetComponent<KCharacter>();
			character.SetTransform( transform.position, transform.rotation );

			KPlayerCharacter player = character as KPlayerCharacter;
			if ( player ) {
				player.Pet.SetTransform( transform.position + transform.right * 1.0f, transform.rotation );
				if ( player.SubPet != null ) {
					player.SubPet.SetTransform( transform.position + -transform.right * 1.0f, transform.rotation );
				}
			}
		}
		yield return null;
	} // IEnumerator DoTransfer ( )
}
