/*
 * On Start, logs whether a cleared KAttackTypeBitFlag contains KTargetFlag.Me, then splits 17
 * (bits 16 and 1) into KTargetFlag values and logs each one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class KBitFlagTest : MonoBehaviour {
	void Start () {
		
		KAttackTypeBitFlag flags = new KAttackTypeBitFlag();
		flags.Clear();
		
		if(flags.Contains(KTargetFlag.Me))
			Debug.Log ("Contains!");
		else
			Debug.Log ("Not Contains!");
		
		List<KTargetFlag> targetList0 = KEnumBitFlag<KTargetFlag>.ParseFlag((KTargetFlag)17);
		for(int i=0; i<targetList0.Count; ++i)
			Debug.Log (targetList0[i].ToString ());
		
		// Passes the same value as an int instead of the enum.
		List<KTargetFlag> targetList = KEnumBitFlag<KTargetFlag>.ParseFlag(17);
	}
}
