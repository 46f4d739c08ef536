/*
 * Tracks two action restrictions, no-move from bit 1 and no-attack from bit 2, as reference
 * counts, so each flag stays set until every OnApply that raised its bit has been matched by an
 * OnRelease.
 */
using Nettention.Proud;
using System;
using UnityEngine;

public class KActionLimited
{
	public bool isNoMove;
	public int countNoMove;

	public bool isNoAttack;
	public int countNoAttack;
	public KActionLimited()
	{

	}

	public void OnApply(UInt16 bitActLimited)
	{
		int activeFlag = 0;

		activeFlag = bitActLimited & 1;
		if (activeFlag > 0)
		{
			isNoMove = true;
			countNoMove++;
		}

		activeFlag = bitActLimited & 2;
		if (activeFlag > 0)
		{
			isNoAttack = true;
			countNoAttack++;
		}
	}

	public void OnRelease(UInt16 bitActLimited)
	{
		int activeFlag = 0;

		activeFlag = bitActLimited & 1;
		if (activeFlag > 0)
		{
			// A release with no matching apply drives the count to zero or below, so it is clamped
			// back to 0 and a later apply starts counting from 1 again.
			countNoMove--;

			if (countNoMove <= 0)
			{
				isNoMove = false;
				countNoMove = 0;
			}
		}

		activeFlag = bitActLimited & 2;
		if (activeFlag > 0)
		{
			countNoAttack--;
			if (countNoAttack <= 0)
			{
				isNoAttack = false;
				countNoAttack = 0;
			}
		}
	}
}


public class KAttackTypeBitFlag : KEnumBitFlag<KTargetFlag>
{


}

public class KSkillTypeBitFlag : KEnumBitFlag<KTargetBitFlag>
{

}
