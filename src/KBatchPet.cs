/*
 * Batch marking a pet placement. FindPet matches it by groupID and orderID, which DeserializeField
 * copies from a KBatchPetData after the base fields.
 */
using UnityEngine;

//*************************************************************************************
//	Date : 2014. 2. 18
//	Desc : Class
//*************************************************************************************
public class KBatchPet : KBatch
{
	public int groupID					= 0;
	public int orderID					= 0;

	public override void DeserializeField( KBatchData batchData )
	{
		base.DeserializeField( batchData );

		KBatchPetData batch = (KBatchPetData)batchData;

		if ( batch != null )
		{
			groupID	= batch.groupID;
			orderID	= batch.orderID;
		}
	}
}
