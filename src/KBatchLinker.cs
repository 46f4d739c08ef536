/*
 * Every physics step, copies this object's transform to a target batch, once the target is set.
 * Each of position, scale and rotation is copied only if its own flag is on.
 */
using UnityEngine;

//======================================================================//

public class KBatchLinker : MonoBehaviour
{
	//==================================================================//
	// connected batch character
	public KBatch target;
	public bool isSyncPosition;
	public bool isSyncScale;
	public bool isSyncRotation;
	//==================================================================//

	protected void FixedUpdate()
	{
		// Until a target is assigned, as in Reload, nothing is copied.
		if (target == null)
			return;

		if (isSyncPosition == true)
			target.transform.position = transform.position;

		if (isSyncScale == true)
			target.transform.localScale = transform.localScale;

		if (isSyncRotation == true)
			target.transform.rotation = transform.rotation;
	}
}
