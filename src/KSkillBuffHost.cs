/*
 * Manages every active skill buff in the shared SbContainer table, keyed by action instance ID.
 * Process numbers a request and hands it to Create. Create validates the request and resolves
 * characters and table records. It rejects the request when the table is full or the target
 * already has a buff of the same group; otherwise it stores a KSkillBuff and applies the first
 * strike, and success is sent to peers. Each OnUpdate ticks down every buff's remaining duration
 * and fires repeat strikes at fixed intervals. It then removes buffs that expired or whose target
 * died; removal raises a release event and destroys any head-up effect object.
 */
using UnityEngine;
using System.Collections.Generic;

public class KSkillBuffHost : KSingleton<KSkillBuffHost> 
{	
	// ====================================
	// 변수 
	// ====================================
	private int iLastGenSeqNo; // ID 생성용 seq 값
    private int sirialNumber;

    /// <summary>
    /// Cap on buffs in the whole table, not per target: Create refuses a fourth buff even when it
    /// is for a different character.
    /// </summary>
    private int iMaxCount = 3;
	
	// ====================================
	protected override void OnCreate () 
	{
	}

    protected override void OnInitialize()
    {
    }
    protected override void OnFinalize()
    {
        // Clears the table directly and calls no Remove, so no release event is raised and no
        // head-up effect object is destroyed here.
        SingletonSD<SbContainer, string, KSkillBuff>.Ins.Clear();
    }
	
	// =================================================
	// i. action/sb id 생성것 관련 함수 
	// =================================================
	public int RequestSeqNo()
	{
		// The counter starts at zero, so the first number handed out is 1; Process takes a number
		// even when Create later fails, so numbers can be skipped.
		iLastGenSeqNo ++;
		return iLastGenSeqNo;
	}
	// ii. sb 관리 
	// =================================================	
	public void Remove(string InstanceID)
	{   

        // An unknown ID still reaches the container Remove call below; only a found buff gets the
        // release event and effect cleanup.
        KSkillBuff sbInstance = SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetRecord(InstanceID);

        if (sbInstance != null)
        {
            KEventManager.Ins.Notify(sbInstance.sbParam.targetCharType, sbInstance.sbParam.targetUID, KEventType.ReleaseSkillBuffStruck, sbInstance.sbParam);
            // The effect object is destroyed only when the buff was flagged for a head-up effect
            // and its component was actually created.
            if (sbInstance.sbParam.sbFlag.bHeadUpFx && sbInstance.sbComponent != null)
            {
                GameObject.Destroy(sbInstance.sbComponent.gameObject);
                sbInstance.sbComponent = null;
            }
        }
        sbInstance = null;
        SingletonSD<SbContainer, string, KSkillBuff>.Ins.Remove(InstanceID);
	}

    public void RemoveAll()
    {
        // Each key goes through Remove, so every buff raises its release event and loses its
        // effect object.
        var keyList = SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetKeyList();

        for (int i = 0; i < keyList.Count; i++)
        {
            Remove(keyList[i]);
        }
    }
	
	// iii. sb 중첩
	// =================================================
	public bool IsDuplicated(KAParamSkillBuff inParam)
	{
        SortedDictionary<string, KSkillBuff> table = SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetTable();
		
		KAParamSkillBuff compParam =null;
        string compID = string.Empty;
        KSkillBuff kSkillBuff = null;
        bool bDuplicated = false;
        // A request counts as duplicate only when an entry targets the same character type and UID
        // and shares the skill buff group; the same group on another character is allowed.
        foreach (KeyValuePair<string, KSkillBuff> pair in table) // key: 객체ID
		{
            compParam = pair.Value.sbParam;
			
			if( compParam.targetCharType != inParam.targetCharType)
			{
				continue;
			}
			
			if( compParam.targetUID != inParam.targetUID)
			{
				continue;
			}

			if( compParam.recSkillBuff.Group == inParam.recSkillBuff.Group)
			{
				bDuplicated = true;
				break;
			}
			
		}

        table = null;

		return bDuplicated;
	}
	// =================================================	
	// 핵심 함수
	public void Process(KAParamSkillBuff sbParam)
	{ 
		// The sequence number must be set before Create, because Create builds actionInstanceID
		// from it.
		sbParam.actionSeqNo = RequestSeqNo();

		bool bSuccess = Create(sbParam);


        if (bSuccess)
        {
            // Peers are told only about buffs that were actually stored.
            KSingleton<KClientNetwork>.ins.P2P_SendCreateSkillBuff(sbParam);
        }
	}


	// =================================================
	// a. sb 기능 생성 
	// =================================================	
	public bool Create(KAParamSkillBuff sbParam = null)
	{
		// Every early return below leaves the table unchanged. attackerUID must be positive, the
		// target type must not be NONE, and targetUID must not be -1.
		if( sbParam == null)
		{
			return false;;	
		}
		
        if(sbParam.attackerUID <= 0)
        {
            return false;
        }
		
		if( sbParam.targetCharType == CHARACTER_TYPE.NONE)
		{
			return false;
		}
		
		if( sbParam.targetUID == -1)
		{
			return false;
		}

	
		if( sbParam.target == null)
		{		
            // Characters not supplied by the caller are looked up through the event manager by
            // type and UID; a failed lookup rejects the request.
            sbParam.target = KEventManager.Ins.OnGetCharReference(sbParam.targetCharType, sbParam.targetUID, KEventType.GetCharReference);
		}
		if( sbParam.target == null)
		{		
			return false;
		}
		
		if( sbParam.attacker == null)
		{		
			sbParam.attacker = KEventManager.Ins.OnGetCharReference(sbParam.attackerType , sbParam.attackerUID, KEventType.GetCharReference);
		}
		
		if( sbParam.attacker == null)
		{		
			return false;
		}

		if (sbParam.target.isDead)
		{   // 타겟이 죽어 있는 상태라면 false;
			return false;
		}

        // Only one of recSkill or recAttack is filled, matching the attack system type; any other
        // type gets neither.
        switch (sbParam.eAttackSystemType)
        {
            case EAttackSystemType.Skill:
                sbParam.recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(sbParam.TID);
                break;
            case EAttackSystemType.Attack:
                sbParam.recAttack = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(sbParam.TID);
                break;
            default:
                break;
        }

		sbParam.recSkillBuff = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(sbParam.skillbuffTID);

        // 최대 개수 이상을 초과하는 경우 return false
        if (SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetCount() >= iMaxCount)
        {
            return false;
        }

		// 중복되는 버프는 배제.
		if(IsDuplicated(sbParam))
		{
			return false;
		}
		
		sbParam.sbFlag = new KSkillBuffFlag(sbParam.skillbuffTID);
		
		// 지속 시간
		if(sbParam.sbFlag.bDuration)
		{
			// The remaining strike count is loaded only inside the duration branch, alongside the
			// remaining time.
			sbParam.affectDurationRemain = (float)sbParam.recSkillBuff.AffectDuration;
			sbParam.affectCountRemain = sbParam.recSkillBuff.AffectCount;
			
		}
		
		// 액션이 적용될 몬스터 ID 기록 
        sbParam.actionInstanceID = KUtil.MakeInstanceID(sbParam.attackerType, sbParam.attackerUID, sbParam.actionSeqNo);
		
		// 반복 시전 
		if(sbParam.sbFlag.bRepeat)
		{
			// Strikes are spread evenly over the duration: AffectDuration 6 and AffectCount 3 give
			// 2 seconds. The cast makes this a float division, so 5 and 2 give 2.5. bRepeat is set
			// only for a positive AffectCount, so the divisor is never zero here.
			sbParam.repeatIntervalTime = (float)sbParam.recSkillBuff.AffectDuration /  sbParam.recSkillBuff.AffectCount;
		}
		
		// =====================
		// 객체 생성
		// =====================
		KSkillBuffComp sbComponent = null;
		KSkillBuff sbInstance = null;
        // A head-up effect is made only for a buff with a TgFX effect whose target does not ignore
        // struck messages; if creation fails, it is logged and the buff is still stored with no
        // component.
        bool b_hudUpCreateChance = true;
        if (sbParam.sbFlag.bHeadUpFx == false)
        {
            b_hudUpCreateChance = false;
        }

        if(sbParam.target.ignoreStruckMessage == true)
        {
            b_hudUpCreateChance = false;
        }
		if(b_hudUpCreateChance)
		{
			sbComponent = KEventManager.Ins.OnCreateHeadUpFxSB(sbParam.targetCharType, sbParam.targetUID, KEventType.CreateHeadUpFxSB, sbParam);
	        if (sbComponent == null)
	        {
                if(KSystemInfo.IsLog)
	                Debug.LogError("Error!! fail to create HeadUpFx (KSkillBuffComp is null)");
	        }       		
		}
		
		//////////////////////////////////////////////////////////////////////////
		// 버프 객체 생성 
		sbInstance = new KSkillBuff();
		sbInstance.sbParam = sbParam;
		sbInstance.sbComponent = sbComponent;
		
		// =========================================================
		// 스턱 처리 
		// =========================================================

		if( sbParam.affectCountRemain >= 1 )
		{
		    // The first strike lands at creation: with AffectCount 3, one strike here leaves 2 for
		    // OnUpdate_Repeat.
		    KEventManager.Ins.Notify(sbParam.targetCharType, sbParam.targetUID, KEventType.ApplySkillBuffStruck, sbParam);
			sbParam.affectCountRemain--;
		}	
		
        // 항상 delete 리스트에 넣는 현재 구조 때문에, if 문을 걸어주어야 함
        if (sbInstance != null)
        {
            SingletonSD<SbContainer, string, KSkillBuff>.Ins.AddRecord(sbParam.actionInstanceID, sbInstance);
        }
		
		return true;
	}
	
	// =================================================
	// b. sb gpu
	// =================================================

	protected override void OnUpdate(float deltaTime)
	{
		// ==================================
        SortedDictionary<string, KSkillBuff> scriptSBMonsterLink = SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetTable();
        // IDs are collected during the loop and removed after it, so the table is not changed
        // while it is being enumerated.
        List<string> kDeleteList = new List<string>();

        // Trace for duration 6 and count 3: a strike at creation, then at about 2 s and 4 s, and
        // the buff is marked for removal once its remaining time reaches 0, around 6 s.
        foreach (KeyValuePair<string, KSkillBuff> pair in scriptSBMonsterLink) // key: 객체ID
		{
			
            pair.Value.sbParam.affectDurationRemain -= deltaTime;
			
			if (pair.Value.sbParam.affectDurationRemain < 0)
			{
                // Clamped at zero so the remaining time never goes negative; OnUpdate_Delete then
                // marks the buff as expired.
                pair.Value.sbParam.affectDurationRemain = 0;
			}
			
			// 반복스턱 처리
            OnUpdate_Repeat(deltaTime, ref pair.Value.sbParam);
			
			// 라이프 타임 처리 
            OnUpdate_Delete(ref kDeleteList, pair.Value.sbParam);
		}

        scriptSBMonsterLink = null;

        if (kDeleteList.Count > 0)
        {
            RemoveSkillBuffByList(kDeleteList);
        }
	}


    /// <summary>
    /// Fires at most one repeat strike per frame for a buff whose interval has elapsed.
    /// </summary>
    protected void OnUpdate_Repeat(float deltaTime , ref KAParamSkillBuff sbParam)
	{
		// Time accumulates even for non-repeating buffs, but only repeating ones act on it.
		// Subtracting the interval further down, instead of zeroing, carries the overshoot: with
		// interval 2 and 2.3 accumulated, 0.3 counts toward the next strike.
		sbParam.repeatAccumTime += deltaTime;
		
		if ( sbParam.sbFlag.bRepeat == false)
		{	// 반복 시전이 없으면 체크 안함.
			return;
		}
		
		// 반복의 시간 간격을 충족했는가?
		if(sbParam.repeatAccumTime < sbParam.repeatIntervalTime)
		{	// 반복의 시간 간격을 아직 충족안함.
			return;
		}
		
		// 스킬에 속한 버프라면 스턱 횟수를 체크하여, 처리한다.
		if(sbParam.eAttackSystemType == EAttackSystemType.Skill && sbParam.target != null)
		{
            // Only Skill-type buffs with a known target get repeat strikes; other types still use
            // up intervals but apply nothing.
            if (sbParam.affectCountRemain >= 1)
			{
				KEventManager.Ins.Notify(sbParam.targetCharType, sbParam.targetUID, KEventType.ApplySkillBuffStruck, sbParam);
				sbParam.affectCountRemain--;
			}
		}
		
		// Repeat Accum time 감소
        sbParam.repeatAccumTime -= sbParam.repeatIntervalTime;
	}

	protected void OnUpdate_Delete(ref List<string> kDeleteList,KAParamSkillBuff sbParam)
	{
		
		// A buff is marked when its remaining time is used up or when its target is dead,
		// whichever comes first.
		bool bDeleteMarking = false;
		
		// 라이프 타임 여부
		if( sbParam.affectDurationRemain <= 0)
		{
			bDeleteMarking = true;
		}
		
		if( sbParam.target != null &&
			sbParam.target.isDead)
		{
			bDeleteMarking = true;
		}
		
		if( bDeleteMarking)
		{
            kDeleteList.Add(sbParam.actionInstanceID);
		}		
	}

    public void RemoveSkillBuffByList(List<string> kList)
    {
        foreach (string strID in kList)
        {
            var cSkillBuff = SingletonSD<SbContainer, string, KSkillBuff>.Ins.GetRecord(strID);
            // IDs already gone from the table are logged and skipped.
            if(cSkillBuff == null)
            {
                if(KSystemInfo.IsLog)
                    Debug.Log(" !! data error:: SkillBuff can not be removed (cSkillBuff==null)  : " + strID);
                continue;
            }

            cSkillBuff = null;

            Remove(strID);
        }
    }
}
