using UnityEngine;

/// <summary>
/// Head-up effect object of a buff; its lifetime follows the buff, not its own timer.
/// </summary>
public class KSkillBuffComp : KObject
{
	// =================================================
	// 멤버 변수 
	// =================================================
	public string actionInstanceID;


    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    protected override void OnFinalize()
    {
        base.OnFinalize();

        if(KSystemInfo.IsLog)
            Debug.Log("KSkillBuffComp:OnFinalize() Remove:"+actionInstanceID);
    }

	// ===================================================
	// 초기화
	public void Init()
	{
	}


    // 3d:tag31 object 등에 의한 fx를 사용하는 경우,
    // 스스로 파괴되는 autodestroy를 사용한다.
    // 그러나, 이것은 kSkillBuff의 시간에 따라 자동으로 파괴됨으로
    // 자동 파괴는 불필요하다.
    public void Init_HeadUpFx(bool bHeadUpFx)
	{
        // Auto destruction is disabled so the effect lasts until the buff host removes it.
        if (bHeadUpFx)
        {
            NcAutoDestruct scriptAutoDestur = this.gameObject.GetComponent<NcAutoDestruct>();
            if (scriptAutoDestur != null)
            {
                scriptAutoDestur.enabled = false;
            }
        }
	}

    protected override void OnUpdate(float deltaTime)
    {
        
    }
}
