/*
 * Runs locally owned summons through per-type state machines built on a KFSM component on the same
 * GameObject. KSmSt.InitializeInfo must run first. It binds the owning summon and its param,
 * registers the None state and starts the machine, and each subclass then adds its own states and
 * switches into one. The machine gun picks a target in a fan-shaped area, turns its control slot
 * toward it, sends that rotation to peers at a fixed interval, and fires once the angle measure
 * drops below a threshold. The poison circle and tornado raise the skill event on entry and again
 * each time the record's hit interval passes. Every attack goes out as a UseSkill event carrying
 * the record's skill ID.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class KSmSt : KObject
{
    /// <summary>
    /// Fetched from this GameObject in InitializeInfo, so a KFSM component must already be attached
    /// before that call.
    /// </summary>
    protected KFSM fsm;
    protected KSummonBase smChar;
    public KAParamSummon param;
    /// <summary>
    /// Subclass target; the machine gun clears it when the target dies and searches again on the
    /// next frame.
    /// </summary>
    protected KCharacter target;

    /// <summary>
    /// Time.time of the last rotation sync; with the 0.4 second interval, a turret that keeps
    /// turning sends at most about two and a half updates per second.
    /// </summary>
    protected float fSyncLastSentTime = 0.0f;                            // 마지막 송신 시간
    protected float fSyncIntervalTime = 0.4f;                            // 송신 주기

    protected override void OnCreate()
    {
    }

    /// <summary>
    /// Subclass overrides call this before registering their states, because it sets smChar, param
    /// and fsm, which those registrations and the later state methods read.
    /// </summary>
    public virtual void InitializeInfo(KSummonBase kSmBase)
    {
        smChar = kSmBase;
        param = smChar.param;

        fsm = GetComponent<KFSM>();
        // 0
        fsm.AddStateData(this, (int)ESmState.None, StateNone, null, null);

        fsm.StartFSM();
    }

    public IEnumerator StateNone()
    {
        Debug.Log("KSmSt::StateNone()");
        yield return null;
    }

    public void UseSkill()
    {
        // Requires param.recSM; the event is keyed by summon type and this summon's unique ID.
        KEventManager.Ins.Notify(CHARACTER_TYPE.SUMMON, smChar.UniqID, KEventType.UseSkill, new object[] { param.recSM.SkillTID });
    }

    /// <summary>
    /// Returns the first candidate left after fan-shaped detection with the record's radius and
    /// angle, a pass dropping dead characters, a filter on the skill's bit flags, and the obstacle
    /// filter. Returns null when detection finds nothing, when the skill record is missing, or when
    /// the filters empty the list.
    /// </summary>
    public KCharacter CollectTarget_Process()
    {
        List<KCharacter> lstAllTarget = KUtil.FanShape_DetectObjectAll<KCharacter>(smChar.GetPosition(), param.recSM.radius, 0.0f, param.recSM.Angle, smChar.GetForward(), true);
        if (lstAllTarget == null) { return null; }
        if (lstAllTarget.Count <= 0) { return null; }

        KUtil.CollectTarget_FilterByDead(ref lstAllTarget);
        RecSkillTable recSkillInfo = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(param.recSM.SkillTID);
        if (recSkillInfo == null) { return null; }

        KUtil.CollectTarget_FilterByBitFlag(recSkillInfo, smChar, ref lstAllTarget);
        CollectTarget_FilterByObstacle(ref lstAllTarget);
        if (lstAllTarget.Count <= 0) { return null; }

        return lstAllTarget[0];
    }

    public void CollectTarget_FilterByObstacle(ref List<KCharacter> targetList)
    {
        // The ray starts at the control slot's position but at the fire slot's height. Without
        // either slot no filtering happens and the list comes back unchanged.
        Vector3 vSelfPos;
        Transform pSelfTrans = smChar.GetSlot(KDefine.Control_Slot);
        Transform pFireTrans = smChar.GetSlot(KDefine.Fire_Slot1);
        if (pSelfTrans == null) { return; }
        if (pFireTrans == null) { return; }
        vSelfPos = pSelfTrans.position;
        vSelfPos.y = pFireTrans.position.y;

        Vector3 vTargetDir;
        KCharacter pCharacter = null;
        Transform pTargetTrans;
        RaycastHit hitObject;
        for (int i=0; i < targetList.Count; i++)
        {
            pCharacter = targetList[i];
            pTargetTrans = pCharacter.GetSlot(KDefine.Struck_Slot);
            if (pTargetTrans == null) { continue; }
            vTargetDir = KUtil.CalcuDir_WithHeight(pTargetTrans.position, vSelfPos);
            // A target is kept when the ray hits nothing within the record radius, or when the
            // first hit carries any KCharacter, which need not be the target itself. Only a first
            // hit on a non-character collider counts as a block.
            if (Physics.Raycast(vSelfPos, vTargetDir, out hitObject, param.recSM.radius))
            {
                KCharacter pCollider = hitObject.collider.gameObject.GetComponent<KCharacter>();
                if (pCollider == null)
                {
                    // Removing shifts the next element into index i, so i-- re-examines that
                    // index. For example, with three targets and index 1 blocked, the former index
                    // 2 is checked next as index 1.
                    targetList.Remove(pCharacter);
                    i--;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Measured from the control slot and flattened to the XZ plane before normalizing, so a target
    /// straight above gives a zero vector.
    /// </summary>
    public Vector3 Calcu_TargetDir(KCharacter target)
    {
        Transform trControlSlot = smChar.GetSlot(KDefine.Control_Slot);
        Vector3 vTargetDir = target.transform.position - trControlSlot.position;
        vTargetDir.y = 0.0f;
        vTargetDir.Normalize();
        return vTargetDir;
    }

    public float Calcu_BetweenAngle(KCharacter target)
    {
        Vector3 vTargetDir = Calcu_TargetDir(target);
        Vector3 vSummonDir = smChar.GetForward();

        // Returns the absolute value of KUtil.DotEuler between the summon's forward and the
        // flattened target direction; the machine gun compares this against 5.0 to decide whether
        // to fire.
        float fDot = KUtil.DotEuler(smChar.GetForward(), vTargetDir);
        return Mathf.Abs(fDot);
    }

} //KSmSt

public class KSmStMachineGun : KSmSt
{
    bool bStartFinish;

    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    /// <summary>
    /// Registers rotate with start and end hooks and fire as an action without hooks, then switches
    /// to rotate, whose start hook makes the first target search.
    /// </summary>
    public override void InitializeInfo(KSummonBase kSmBase)
    {
        base.InitializeInfo(kSmBase);

        // 1
        fsm.AddStateData(this, (int)ESmTypeState.MC_Rotate, StateRotate, StateRotate_Start, StateRotate_End);
        // 3
        fsm.AddStateData(this, (int)ESmTypeState.MC_Action_Fire, ActionFire, null, null);

        fsm.ChangeState((int)ESmTypeState.MC_Rotate);
    }

    #region 1
    public void StateRotate_Start()
    {
        // With no record or no target the state still runs, and StateRotate searches again on
        // every frame while target is null.
        if (param.recSM == null) { return;  }
        target = CollectTarget_Process();
        if (target == null) { return; }
        bStartFinish = true;
        Debug.Log("KSmStMachineGun::StateRotate_Start()");
    }

    public IEnumerator StateRotate()
    {
        // Runs one pass per frame until the machine stops or another state is queued.
        while ((fsm.isRunState == true) && (fsm.nextState == null))
        {
            if (target != null && target.isDead) { target = null; }
            if (target != null)
            {
                var fBetweenAngle = Calcu_BetweenAngle(target);
                // While the measure stays below 5.0 the fire action is invoked on every frame;
                // ActionFire skips while the skill animation still plays.
                if (fBetweenAngle < 5.0f)
                {
                    fsm.ExcuteAction((int)ESmTypeState.MC_Action_Fire);
                }
                else
                {
                    Vector3 vTargetDir = Calcu_TargetDir(target);
                    Transform trControlSlot = smChar.GetSlot(KDefine.Control_Slot);

                    Quaternion targetRotation = Quaternion.LookRotation(vTargetDir);
                    Quaternion localRotation = trControlSlot.rotation;
                    // Slerp by deltaTime times 2 covers a fixed share of the remaining angle each
                    // frame, so the turn eases out. At 50 fps each frame moves 4 percent of what
                    // is left.
                    trControlSlot.rotation = Quaternion.Slerp(localRotation, targetRotation, Time.deltaTime * 2.0f);

                    // Only this turning branch sends sync, so peers get no rotation updates while
                    // the turret is aligned and firing.
                    if (Time.time > fSyncLastSentTime + fSyncIntervalTime)     // 일정한 시간 간격
                    {
                        fSyncLastSentTime = Time.time;
                        Vector3 eulerAngles = trControlSlot.rotation.eulerAngles;
                        KSingleton<KClientNetwork>.ins.P2P_SendSyncSummon(smChar.UniqID, KDefine.Control_Slot, eulerAngles);
                    }
                }
            }
            else
            {
                // With no live target the summon searches again each frame and does not rotate.
                target = CollectTarget_Process();
            }

            yield return null;
        }
        Debug.Log("KSummonBase::StateRotate::After while ");
    }

    public void StateRotate_End()
    {
        Debug.Log("KSummonBase::StateRotate_End()");
    }
    #endregion

    #region 3
    public IEnumerator ActionFire()
    {
        // Raises the skill event only when param.smrecSkill's animation is not already playing;
        // otherwise the coroutine ends without yielding.
        if (smChar.aniCtrl.IsPlayingAnimation(param.smrecSkill.AniPrefab) == false)
        {
            // UseSkill 보내기...
            UseSkill(); 
            Debug.Log("KSmStMachineGun::ActionFire()");
            yield return null;
        }
    }
    #endregion

} //KSmStMachineGun

public class KSmStPoisonCircle : KSmSt
{
    /// <summary>
    /// Time.time of the latest skill event, compared against the record's hitInterval to pace
    /// repeats.
    /// </summary>
    private float lastAttackTime = 0.0f;

    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    public override void InitializeInfo(KSummonBase kSmBase)
    {
        base.InitializeInfo(kSmBase);

        // 2
        fsm.AddStateData(this, (int)ESmTypeState.AOE_Attack, StateAttack, StateAttack_Start, StateAttack_End);

        fsm.ChangeState((int)ESmTypeState.AOE_Attack);
    }

    #region 2
    public void StateAttack_Start()
    {
        if (param.recSM == null) { return; }

        // The entry hook hits at once, so the loop's first repeat comes one interval after the
        // state starts.
        UseSkill();
        lastAttackTime = Time.time;

        if (KSystemInfo.IsLog)
            Debug.Log("KSmStMachineGun::StateAttack_Start()");
    }

    public IEnumerator StateAttack()
    {

        while ((fsm.isRunState == true) && (fsm.nextState == null))
        {
            var elapsedTime = Time.time - lastAttackTime;
            // Strictly greater: with hitInterval 1.0 and a hit at 10.0, the next fires on the
            // first frame after 11.0, and at most one hit falls in a frame however long that frame
            // is.
            if (elapsedTime > param.recSM.hitInterval)
            {
                UseSkill();

                lastAttackTime = Time.time;
            }
            yield return null;
        }
    }

    public void StateAttack_End()
    {
        if (KSystemInfo.IsLog)
            Debug.Log("KSummonBase::StateAttack_End()");
    }
    #endregion

} //KSmStPoisonCircle

/// <summary>
/// Paced the same way as the poison circle: one skill event on entry, then one each time
/// hitInterval has passed.
/// </summary>
public class KSmStTornado : KSmSt
{
    private float lastAttackTime = 0.0f;

    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    public override void InitializeInfo(KSummonBase kSmBase)
    {
        base.InitializeInfo(kSmBase);

        // 2
        fsm.AddStateData(this, (int)ESmTypeState.AOE_Attack, StateAttack, StateAttack_Start, StateAttack_End);

        fsm.ChangeState((int)ESmTypeState.AOE_Attack);
    }

    #region 2
    public void StateAttack_Start()
    {
        if (param.recSM == null) { return; }

        UseSkill();
        lastAttackTime = Time.time;

        if (KSystemInfo.IsLog)
            Debug.Log("KSmStMachineGun::StateAttack_Start()");
    }

    public IEnumerator StateAttack()
    {

        while ((fsm.isRunState == true) && (fsm.nextState == null))
        {
            var elapsedTime = Time.time - lastAttackTime;
            if (elapsedTime > param.recSM.hitInterval)
            {
                UseSkill();

                lastAttackTime = Time.time;
            }
            yield return null;
        }
    }

    public void StateAttack_End()
    {
        if (KSystemInfo.IsLog)
            Debug.Log("KSummonBase::StateAttack_End()");
    }
    #endregion

} //KSmStTornado
