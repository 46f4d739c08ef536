/*
 * Holds the per-cast state of one skill use: hit center, targets, multi-hit progress and ring
 * radii, plus rectCurrent, a flat rectangle ahead of the caster for rectangular hit tests. The
 * rectangle must be built in order. SetBasic sets size, facing, anchor, half-width vector and
 * center, SetVertex derives the corners from them, and SetRadius needs the center and a corner.
 */
using UnityEngine;
using System.Collections.Generic;

public class KActionParamSkill : KAParam {
	public Vector3				vHitCenterPos;
	public List<KCharacter>		targetList;
	public bool					bRepeateHit;
	public int					currentPartition;
	public float				fPartitionRadius;
	public float				radiusExcept;
	public float				radiusCurrent;
	public Rect3D				rectCurrent;
	public List<KCharacter>		targetListFB = new List<KCharacter>();
	public int					smartRangePartition = 3;

	public KActionParamSkill() {
		rectCurrent.height = 10.0f;
	}

	public new void Reset() {
		base.Reset();
		vHitCenterPos = Vector3.one;
		targetList.Clear();
		bRepeateHit = false;
		currentPartition = 0;
		fPartitionRadius = 0.0f;
		radiusExcept = 0.0f;
		radiusCurrent = 0.0f;
	}

	/// <summary>
	/// Zeroes the vertical part before normalizing so the rectangle stays horizontal.
	/// </summary>
	public void MakeRectInfo_SetForwardNormal(ref Rect3D rect, KCharacter kChar) {
		rect.forwardNormal = kChar.GetForward();
		rect.forwardNormal.y = 0.0f;
		rect.forwardNormal.Normalize();
	}

	public void MakeRectInfo_SetRightLine(ref Rect3D rect, KCharacter kChar) {
		Vector3 vRight = kChar.transform.right;
		vRight.Normalize();
		rect.vRight = vRight * (rect.width / 2.0f);
	}

	public void MakeRectInfo_SetVertex(ref Rect3D rect, RecSkillTable recSkill) {
		rect.rightBottom = rect.anchorPos + rect.vRight;
		rect.rightTop = rect.rightBottom + rect.forwardNormal * rect.length;
		rect.leftBottom = rect.anchorPos + -1.0f * rect.vRight;
		rect.leftTop = rect.leftBottom + rect.forwardNormal * rect.length;
	}

	/// <summary>
	/// Example: Radius 9, PartitionCount 3 and AffectCount 3 give length 3; with currentPartition 1
	/// the anchor moves 3 forward and the center sits 1.5 beyond it. With AffectCount 2 or more but
	/// PartitionCount 0, length and center keep their earlier values.
	/// </summary>
	public void MakeRectInfoCurrent_SetBasic(RecSkillTable kRecSkill, KCharacter kChar) {
		rectCurrent.width = (float)kRecSkill.Width;
		if( kRecSkill.AffectCount >= 2) {
			if( kRecSkill.PartitionCount > 0) {
				rectCurrent.length = (float)kRecSkill.Radius / kRecSkill.PartitionCount;
			}
		}
		else {
			rectCurrent.length = (float)kRecSkill.Radius;
		}

		MakeRectInfo_SetForwardNormal(ref rectCurrent, kChar);

		rectCurrent.anchorPos = vHitCenterPos;
		if( kRecSkill.AffectCount >= 2 && kRecSkill.PartitionCount > 0) {
			rectCurrent.anchorPos = rectCurrent.anchorPos + rectCurrent.forwardNormal * rectCurrent.length * (float)currentPartition;
		}

		MakeRectInfo_SetRightLine(ref rectCurrent, kChar);

		if( kRecSkill.AffectCount >= 2) {
			if( kRecSkill.PartitionCount > 0) {
				Vector3 vHalf = rectCurrent.forwardNormal * (rectCurrent.length / 2.0f);
				rectCurrent.center = rectCurrent.anchorPos + vHalf;
			}
		}
		else {
			Vector3 vHalf = rectCurrent.forwardNormal * (rectCurrent.length / 2.0f);
			rectCurrent.center = rectCurrent.anchorPos + vHalf;
		}
	}

	public void MakeRectInfoCurrent_SetVertex(RecSkillTable kRecSkill) {
		MakeRectInfo_SetVertex(ref rectCurrent, kRecSkill);
	}

	public void MakeRectInfoCurrent_SetRadius() {
		// Half the diagonal, so a circle of this radius holds the whole rectangle: width 4 and
		// length 3 give 2.5.
		rectCurrent.radius = (rectCurrent.center - rectCurrent.leftBottom).magnitude;
	}
}
