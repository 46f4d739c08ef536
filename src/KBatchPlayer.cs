/*
 * Batch marking a player placement. FindPlayer matches it by groupID and orderID, copied from
 * KBatchPlayerData, and KBatchPlayerTransfer moves the KCharacter found on its link object.
 */
using UnityEngine;

//*************************************************************************************
//	Date : 2014. 2. 18
//	Desc : Class
//*************************************************************************************
public class KBatchPlayer : KBatch
{
	public int groupID					= 0;
	public int orderID					= 0;
	public KBatchLinker link			= null;

	protected override void OnCreate()
	{
		base.OnCreate();
	}
	
	public override void DeserializeField( KBatchData batchData )
	{
		base.DeserializeField( batchData );

		KBatchPlayerData data = (KBatchPlayerData)batchData;

		if ( data != null )
		{
			groupID	= data.groupID;
			orderID	= data.orderID;
		}
	}
}
