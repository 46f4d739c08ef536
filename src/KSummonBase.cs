/*
 * Turns a summon's parameter record into a live character. InitializeInfo copies the ID, team and
 * stats, adding the parent's stats, then sets a subtype and subscribes to rotation-sync events. It
 * also attaches an animation controller and, for KSummonLocal machine-gun, poison-circle and
 * tornado summons, the matching KSmSt state machine. OnSynchronizeSummon stores a received slot
 * and angle, and OnUpdate eases that slot toward the angle each frame. Hits from skills or attacks
 * spawn the hit effect, and at zero HP or below they kill the summon and flag its param for
 * deletion.
 */
using UnityEngine;

public class KSummonBase : KCharacter
{
    public KAParamSummon param;
    protected KSmSt smState;
    protected KAnimationController aniController;
    public KAnimationController aniCtrl { get { return aniController; } }

    // 회전 Slot 
    private string mRotSlotName;
    protected Transform trRotationSlot;
    /// <summary>
    /// Starts at identity; OnUpdate does nothing until a sync event has set trRotationSlot.
    /// </summary>
    private Quaternion targetRotation = Quaternion.identity;

    protected override void OnCreate()
    {
        characterType = CHARACTER_TYPE.SUMMON;

        // baseAbility must exist before InitializeInfo writes the stats into it.
        baseAbility = new KBaseAbility();

        base.OnCreate();
    }

    protected override void OnInitialize()
    {       
        base.OnInitialize();
    }

    protected override void OnFinalize()
    {
        // Remove event
        KEventManager.Ins.Remove(characterType, UniqID, KEventType.SynchronizeSummon);
        base.OnFinalize();

        if (KSystemInfo.IsLog)
            Debug.Log("KSummonBase::OnFinalize() Remove:" + param.actionInstanceID);
    }

    protected override void OnUpdate(float deltaTime)
    {
        // Unity's Quaternion inequality is approximate, so the easing stops once the slot is close
        // enough. Each frame moves a deltaTime share of the remaining angle, about 1.7 percent at
        // 60 fps.
        if (trRotationSlot != null && trRotationSlot.rotation != targetRotation)
        {
            trRotationSlot.rotation = Quaternion.Slerp(trRotationSlot.rotation, targetRotation, deltaTime);
        }
    }

    
    /// <summary>
    /// Must run after OnCreate, because it writes into baseAbility. Each stat is the record value
    /// plus the parent's value when a parent exists, so record HP 100 with parent HP 500 gives 600.
    /// </summary>
    public void InitializeInfo(KAParamSummon cParam)
    {
        param = cParam;
        uniqueID = param.summonUID;
        teamID = param.teamID;

        // Hp, Atk,def, Mr, Spd
        baseAbility.hp = param.recSM.HP;
        baseAbility.ap = param.recSM.AP;
        baseAbility.sp = param.recSM.SP;
        baseAbility.dp = param.recSM.DP;
        baseAbility.mr = param.recSM.MR;
        // Parents Add
        if (parent != null)
        {
            baseAbility.hp += parent.BaseAbility.hp;
            baseAbility.ap += parent.BaseAbility.ap;
            baseAbility.sp += parent.BaseAbility.sp;
            baseAbility.dp += parent.BaseAbility.dp;
            baseAbility.mr += parent.BaseAbility.mr;
        }

        characterType = CHARACTER_TYPE.SUMMON;

        // MachineGun is not listed, so it keeps its shadow and leaves subCharacterType unchanged;
        // each of the four listed types drops the shadow.
        switch ((ESmType)param.recSM.Type)
        {
            case ESmType.PoisonCircle:      // Area of Effect (Q)
                subCharacterType = SUB_CHARACTER_TYPE.SUMMON_PoisonCircle;
                DestroyShadow();
                break;
            case ESmType.EffectArea:        // Particle Effect
                subCharacterType = SUB_CHARACTER_TYPE.SUMMON_EffectArea;
                DestroyShadow();
                break;
            case ESmType.EffectAct:         // Particle Effect (R)
                subCharacterType = SUB_CHARACTER_TYPE.SUMMON_EffectAct;
                DestroyShadow();
                break;
            case ESmType.Tornado:
                subCharacterType = SUB_CHARACTER_TYPE.SUMMON_Tornado;
                DestroyShadow();
                break;
        }

        KEventManager.Ins.Add(characterType, UniqID, KEventType.SynchronizeSummon, new EventDele.OnSynchronizeSummon(OnSynchronizeSummon));

        switch ((ESmType)param.recSM.Type)
        {
            case ESmType.MachineGun:
                // Only KSummonLocal instances get targeting and attacks; EffectArea and EffectAct
                // get no state machine on any instance.
                if (this is KSummonLocal)
                    smState = gameObject.AddComponent<KSmStMachineGun>();
                break;
            case ESmType.PoisonCircle:
                if (this is KSummonLocal)
                    smState = gameObject.AddComponent<KSmStPoisonCircle>();
                break;
            case ESmType.Tornado:
                if (this is KSummonLocal)
                    smState = gameObject.AddComponent<KSmStTornado>();
                break;
        }
        

        // Added before smState.InitializeInfo, since the machine gun's ActionFire later reads
        // aniCtrl.
        aniController = gameObject.AddComponent<KAnimationController>();
        
        if (smState != null)
        {
            smState.InitializeInfo(this);
        }

        switch ((ESmType)param.recSM.Type)
        {
            case ESmType.MachineGun:    // 기관총
                if (trControl_Slot != null)
                    targetRotation = trControl_Slot.rotation;
                break;
        }

    }

    public void OnSynchronizeSummon(int summonUID, string rotSlotName, Vector3 eulerAngles)
    {
        // Stores the slot and angle only, and the turn itself happens gradually in OnUpdate.
        if (summonUID != uniqueID)
            return;
        // Rotation Slot 정보
        mRotSlotName = rotSlotName;
        trRotationSlot = GetSlot(rotSlotName);
        targetRotation = Quaternion.Euler(eulerAngles);
    }

    #region override Function
    // SummonBase ...
    public override Vector3 GetForward()
    {
        // Only the machine gun has a defined forward, the flattened direction from control slot to
        // fire slot; every other type returns Vector3.zero.
        Vector3 vTargetDir = Vector3.zero;
        switch ((ESmType)param.recSM.Type)
        {
            case ESmType.MachineGun:    // 기관총
                Vector3 vTargetPos = trFire_Slot1.transform.position;
                vTargetPos.y = 0;
                Vector3 vControlPos = trControl_Slot.transform.position;
                vControlPos.y = 0;
                Vector3 vDir = (vTargetPos - vControlPos);
                vDir.Normalize();
                vTargetDir = vDir;
                break;
        }
        return vTargetDir;
    }
    #endregion

    public override void PlayAnimation(string animationName)
    {
        aniCtrl.PlayAnimation(animationName, false);
        if (KSystemInfo.IsLog)
            Debug.Log(string.Format("KSummonBase::PlayAnimation() ==>animationName:{0}", animationName));
    }

    public override GameObject DrawFxAtPosition(string fxPrefabName, Vector3 vPosition)
    {
        if (trControl_Slot == null)
            return null;
        // The effect takes the control slot's rotation, and with no control slot nothing is
        // spawned.
        return KFXResourceLoader.CreateFX(fxPrefabName, vPosition, trControl_Slot.rotation);
    }

    public override void SkillStruck(int sendType, int sendUniqueID, int iTID, StatDamage statDamage)
    {
        base.SkillStruck(sendType, sendUniqueID, iTID, statDamage);

        // An ID of 0 skips the hit effect but still runs the death check below.
        if (iTID != 0)
        {
            RecSkillTable recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(iTID);
            if (recSkill != null)
            {
                // Attaches the effect to the struck slot when there is one, otherwise places it at
                // the root's position and rotation.
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX(recSkill.FXHit, trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX(recSkill.FXHit, transform.position, transform.rotation);
                }
            }
        }

        // A hit that leaves HP at or below zero kills the summon and marks its param for deletion;
        // a further hit at zero HP repeats both.
        if (baseAbility.hp <= 0)
        {
            Dead();
            param.bDeleteFlag = true;
        }
    }

    public override void AttackStruck(int sendType, int sendUniqueID, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        base.AttackStruck(sendType, sendUniqueID, attackTID, damage, magicDamage, isCritical);

        // Same flow as SkillStruck, but the effect comes from the attack table.
        if (attackTID != 0)
        {
            RecAttackTable recAttack = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);
            if (recAttack != null)
            {
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX(recAttack.FXHit, trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX(recAttack.FXHit, transform.position, transform.rotation);
                }
            }
        }

        if (baseAbility.hp <= 0)
        {
            Dead();
            param.bDeleteFlag = true;
        }
    }

    // Animation Clip을 추가할 때 AnimationClip 위치 조정...
    private void AniEventPlaySnd1()
    {
        // Each animation event passes its number and the first Animation found under this object
        // to the sound manager.
        KSingleton<KSoundManager>.ins.PlayAniEvent(1, GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd2()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(2, GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd3()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(3, GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd4()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(4, GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd5()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(5, GetComponentInChildren<Animation>());
    }

} //KSummonBase
