using UnityEngine;

/// <summary>
/// Per-abnormal flags from the record; all stay false when the TID has no record.
/// </summary>
public class KAbnormalFlag
{
	public bool bHeadUpFx;
	public bool bFootFx;
	public bool bDuration; // 지속 시간
	public bool bDot; // 도트 대미지/회복
	public bool bAnimation;
	public bool bSpecialAI; // 행동을 바꾸는 상태이상

	public KAbnormalFlag(int abnormalTID)
	{
		RecAbnormalTable rec = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(abnormalTID);
		if (rec == null)
		{
			if (KSystemInfo.IsLog)
				Debug.LogError("Data Error: KAbnormalFlag ==> threr is no TID :" + abnormalTID.ToString());
			return;
		}

		if (rec.AffectDuration > 0)
			bDuration = true;

		if (rec.FX.Length > 0)
			bHeadUpFx = true;

		if (rec.FXFoot.Length > 0)
			bFootFx = true;

		// Only damage and healing over time tick, spread over AffectCount hits.
		switch ((EAbnormalKind)rec.Kind)
		{
			case EAbnormalKind.DotDamage:
			case EAbnormalKind.DotHealing:
				bDot = rec.AffectCount > 0;
				break;
			case EAbnormalKind.Stun:
			case EAbnormalKind.KnockBack:
			case EAbnormalKind.Pull:
			case EAbnormalKind.Freeze:
			case EAbnormalKind.Float:
			case EAbnormalKind.KnockDown:
				bSpecialAI = true;
				break;
		}
	}
}
