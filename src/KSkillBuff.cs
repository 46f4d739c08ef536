/*
 * Holds one active buff's parameters and optional head-up effect component; its finalizer only
 * logs.
 */
using UnityEngine;

public class KSkillBuff
{
    public KSkillBuffComp sbComponent;
    public KAParamSkillBuff sbParam;

    ~KSkillBuff()
    {
        if(KSystemInfo.IsLog)
            Debug.Log("KSkillBuff:~KSkillBuff()() destroy:"+sbParam.actionInstanceID);
    }
	// 초기화
	public void Init()
	{
	
	}
	
	void Update() 
	{
	
	}
}
