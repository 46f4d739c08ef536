/*
 * Derives three buff flags from a skill buff table record: duration when AffectDuration is
 * positive, head-up effect when TgFX is non-empty, and repeat when AffectCount is positive. An
 * unknown TID logs an error and leaves every flag false, as does the parameterless constructor.
 */
using UnityEngine;

public class KSkillBuffFlag
{	
	public bool bHeadUpFx;
	public bool bDuration; // 지속 시간
	public bool bRepeat; // 반복 시전
	
	public KSkillBuffFlag(int skillbuffTID)
    {
		RecSkillBuffTable rec = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(skillbuffTID);
        if (rec == null)
        {
            if(KSystemInfo.IsLog)
                Debug.LogError("Data Error: KSkillBuffFlag ==> threr is no TID :" + skillbuffTID.ToString());
            return;
        }

		if( rec.AffectDuration > 0)
		{
			SetDuration(true);
		}
		
		if( rec.TgFX.Length > 0)
		{	
			SetHeadUpFx(true);
		}

		if( rec.AffectCount > 0)
		{
			SetRepeat(true);
		}
	}

	public KSkillBuffFlag()
   {	
	}

	public void SetHeadUpFx(bool bFlag)
	{
		bHeadUpFx = bFlag;
	}

	public void SetDuration(bool bFlag)
	{
		bDuration = bFlag;
	}
	
	public void SetRepeat(bool bFlag)
	{
		bRepeat = bFlag;
	}
}
