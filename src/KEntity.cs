/*
 * A non-living scene object, such as a gate or a trap, that runs its own animation state machine
 * and damages characters. SetEntity must supply a table row before the first update and state
 * step, because both read recEntityTable. Trap triggers keep a list of targets. OnUpdate re-hits
 * those targets on a timer, and Action sends hits through the attack-struck sender. Only the host
 * deals damage, and every state change goes to peers through NextState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;

public class KEntity : KCharacter
{
    #region properties
    private EntityType _entityType;
    public EntityType entityType { get { return _entityType; } set { _entityType = value; } }


    private EntityState   _entityState;
    public  EntityState    entityState  { get { return _entityState; } set { _entityState = value; } }
    
    private KAnimationController _entityAnimation;
    public  KAnimationController    entityAnimation  { get { return _entityAnimation; } }

    private KEntityAnimationEvents _entityAnimationEvents;

    private RecEntityTable _recEntityTable;
    public RecEntityTable recEntityTable { get { return _recEntityTable; } }

    /// <summary>
    /// This is set by SetEntity only when the row has an AttackTID, and stays null otherwise.
    /// </summary>
    public RecAttackTable recAttackTable { get; private set; }

    /// <summary>
    /// This is set only when the row has no AttackTID but does have a SkillTID.
    /// </summary>
    public RecSkillTable recSkillTable { get; private set; }

    /// <summary>
    /// Characters inside a trap's trigger, each with its own countdown to the next repeated hit.
    /// </summary>
    private List<KEntityTarget> _targets;
    public List<KEntityTarget> targets { get { return _targets; } }
    #endregion

    #region class defines
    public class KEntityTarget
    {
        public KCharacter target;           //대상 객체
        public float hitDelayTime;          //대상 객체 타격 딜레이 타임
    }

    public enum EntityType
    {
        None,
        Gate,                               //출입 게이트
        Trap,                               //함정
    }

    public enum EntityState
    {
        None,
        Idle,                               //대기 상태
        Action,                             //행동 상태
    }
    #endregion

    #region delegates
    #endregion

    #region json elements
    #endregion

    #region implementions
    /// <summary>
    /// These lists are reused across calls, so ExtractTargets returns the same list each time and
    /// its contents change on the next call.
    /// </summary>
    private List<KCharacter> _tempExtractTargets;
    private List<KCharacter> _tempReceiverTargets;

    private bool IsHost;

    protected override void OnCreate()
    {
        base.OnCreate();

        KUtil.SetTag(gameObject, "Entity");

        characterType = CHARACTER_TYPE.ENTITY;

        uniqueID = KSingleton<KCharacterManager>.ins.entityIDGenerator.Generate();

        _entityAnimation        = AddComponent<KAnimationController>();
        _entityAnimationEvents  = AddComponent<KEntityAnimationEvents>();
        
        _recEntityTable         = null;
        _targets                = new List<KEntityTarget>();

        _tempExtractTargets     = new List<KCharacter>();
        _tempReceiverTargets    = new List<KCharacter>();

        IsHost                  = KGlobalData.Ins.isHost;

        // Enemy skill handling is added on the child that holds the Animation component, so such a
        // child is required.
        GetComponentInChildren<Animation>().gameObject.AddComponent<KSkillEnemy>();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        
        // The coroutine is started by name, so it can be stopped with StopCoroutine("DoState").
        StartCoroutine("DoState");
    }

    protected override void OnUpdate(float deltaTime)
    {
        // Only the host applies repeated trap hits.
        if (!KGlobalData.Ins.isHost) return;

        if (IsHost != KGlobalData.Ins.isHost)
        {
            IsHost = KGlobalData.Ins.isHost;
        }

        //타격 반복이 되는 엔티티 일 경우...
        if (recEntityTable.HasAnimationEvent == 0 && entityType == EntityType.Trap && recEntityTable.HitRepeat == true)
        {
            // This runs only for traps with HitRepeat and no animation event. Each target's delay
            // counts down, and at zero the target is hit and the delay resets. For example, with
            // hitRepeatTime 1.0 a character standing in the trap is hit once per second.
            for (int loop = 0; loop < targets.Count; ++loop)
            {
                KEntityTarget entityTarget = targets[loop];
                if (entityTarget != null && entityTarget.target != null)
                {
                    // An inactive target keeps its entry, but its timer pauses.
                    if (entityTarget.target.gameObject.activeSelf)
                    {
                        entityTarget.hitDelayTime -= deltaTime;
                        if (entityTarget.hitDelayTime <= 0.0f)
                        {
                            Action(entityTarget.target);
                            entityTarget.hitDelayTime = recEntityTable.hitRepeatTime;
                        }
                    }
                }
                else
                {
                    // Null entries and destroyed targets are dropped, and the index steps back so
                    // the entry shifted into this slot is not skipped.
                    targets.RemoveAt(loop);
                    --loop;
                }
            }
        }
    }

    public override KAttackDamageValue CalculateAttackDamage(int attackTID)
    {
        // The attackTID is ignored, and both physical and magic damage come from
        // CalculateStatDamage(0).
        StatDamage statDamage = CalculateStatDamage(0.0f);

        return tempAttackDamageValue.Set(statDamage.Physics, statDamage.Magic, false);
    }

    IEnumerator DoState()
    {
        // Idle time is accumulated toward automatic activation; it persists across passes and is
        // reset on each trigger.
        float waitActionTime = 0.0f;

        // One state step runs per frame for the object's lifetime, so a state set by NextState is
        // acted on in the next pass.
        while (true)
        {
            switch (entityState)
            {
                case EntityState.None:
                    NextState(EntityState.Idle);
                    break;

                case EntityState.Idle:
                    {
                        //대기 애니메이션으로 플레이...
                        if (!entityAnimation.IsPlayingAnimation(recEntityTable.NormalAni))
                        {
                            entityAnimation.PlayAnimation(recEntityTable.NormalAni, true);
                        }

                        if (KGlobalData.Ins.isHost)
                        {
                            //Handling이 2 일 경우, 일정한 WaitActionTime이 지나면 자동으로 발동한다.
                            if (recEntityTable.Handling == 2)
                            {
                                // For the Handling 2 timer with WaitActionTime 3, after about 3 s
                                // of idle frames the entity fires and the timer returns to 0.
                                waitActionTime += KTime.deltaTime;
                                if (waitActionTime >= recEntityTable.WaitActionTime)
                                {
                                    waitActionTime = 0.0f;

                                    if (recEntityTable.HasAnimationEvent == 1)
                                    {
                                        // The skill is announced only if a skill record was
                                        // actually loaded in SetEntity.
                                        if (recEntityTable.SkillTID > 0 && recSkillTable != null)
                                        {
                                            KEventManager.Ins.Notify(CHARACTER_TYPE.ENTITY, UniqueID.ToString(), KEventType.UseSkill, recSkillTable.TID);
                                        }
                                    }

                                    NextState(EntityState.Action);
                                }
                            }
                        }
                    }
                    break;

                case EntityState.Action:
                    {
                        // The loop waits here until the action animation coroutine finishes.
                        yield return StartCoroutine(entityAnimation.DoPlayAnimation(recEntityTable.ActionAni, 0.2f, false));

                        // Only the host returns to Idle; a client stays in Action and replays the
                        // animation on each pass until entityState changes.
                        if (KGlobalData.Ins.isHost)
                        {
                            NextState(EntityState.Idle);
                        }
                    }
                    break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Entities take no attack, skill or damage-over-time hits, because these overrides are empty.
    /// </summary>
    protected override void OnAttackDamage(int attacker, int attackerType, int attackerLv, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        
    }

    protected override void OnSkillDamage(int attackerType, int attackerUID, int skillTID, StatDamage statDamage)
    {
        
    }

    protected override void OnDotDamageHeal(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        
    }

    protected virtual void OnTriggerEnter(Collider collider)
    {
        // Ground and Batch colliders never count as targets.
        if (collider.CompareTag("Ground") || collider.CompareTag("Batch")) return;

        if (entityType == EntityType.Trap)
        {
            KCharacter target = collider.gameObject.GetComponent<KCharacter>();
            if (target != null)
            {
                // A character already in the list is not added again, so a second enter while
                // inside gives no extra hit.
                if (ContainsTarget(target) == false)
                {
                    KEntityTarget entityTarget = new KEntityTarget();
                    entityTarget.target = target;
                    // The first repeated hit comes hitRepeatTime after entry, since the immediate
                    // hit below covers the moment of contact.
                    entityTarget.hitDelayTime = recEntityTable.hitRepeatTime;

                    targets.Add(entityTarget);

                    // Only traps without an animation event hit on contact.
                    if (recEntityTable.HasAnimationEvent == 0)
                    {
                        Action(target);
                    }
                }
            }
        }
    }

    protected virtual void OnTriggerExit(Collider collider)
    {
        if (collider.CompareTag("Ground") || collider.CompareTag("Batch")) return;

        if (entityType == EntityType.Trap)
        {
            KCharacter target = collider.gameObject.GetComponent<KCharacter>();
            if (target != null)
            {
                // Leaving the trigger stops repeated hits on that character.
                RemoveTarget(target);
            }
        }
    }

    /// <summary>
    /// Only the first match is removed, and unknown targets are ignored.
    /// </summary>
    public void RemoveTarget(KCharacter target)
    {
        int targetIndex = FindTargetIndex(target);
        if (targetIndex != -1)
        {
            targets.RemoveAt(targetIndex);
        }
    }

    /// <summary>
    /// This is a linear search by reference that returns -1 when the target is absent.
    /// </summary>
    public int FindTargetIndex(KCharacter target)
    {
        for (int loop = 0; loop < targets.Count; ++loop)
        {
            if (targets[loop].target == target)
            {
                return loop;
            }
        }

        return -1;
    }

    public bool ContainsTarget(KCharacter target)
    {
        return (FindTargetIndex(target) == -1) ? false : true;
    }
    
    public void SetEntity(RecEntityTable recEntityTable)
    {
        _recEntityTable = recEntityTable;
        
        // The row's Type number maps by enum order, so 0 is None, 1 is Gate and 2 is Trap.
        entityType = (KEntity.EntityType)recEntityTable.Type;
        
        // A fresh ability takes AP and SP from the row, and every other stat is zero.
        baseAbility = new KBaseAbility();

        //ap, sp는 0보다 커야한다.

        baseAbility.ap      = recEntityTable.AP;
        baseAbility.dp      = 0.0f;                   
        baseAbility.hp      = 0.0f;                   
        baseAbility.maxHP   = 0.0f;                   
        baseAbility.maxMP   = 0.0f;                   
        baseAbility.moveSpeed = 0.0f;
        baseAbility.mp      = 0.0f;                   
        baseAbility.mr      = 0.0f;                   
        baseAbility.sp      = recEntityTable.SP;                   

        // AttackTID wins: when both ids are set, only the attack record loads and recSkillTable
        // stays null.
        if (recEntityTable.AttackTID > 0)
        {
            recAttackTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(recEntityTable.AttackTID);
        }
        else if (recEntityTable.SkillTID > 0)
        {
            recSkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(recEntityTable.SkillTID);
        }
        else
        {
            Debug.LogError(string.Format("[{0}] AttackTID나 SkillTID가 0입니다.", recEntityTable.TID));
        }
    }
    
    /// <summary>
    /// The multi-target form filters the list through IsCurrentAttackTarget and applies a
    /// bullet-less abnormal to each valid target. It then sends one struck notification for all of
    /// them. Non-hosts and skill-only entities do nothing.
    /// </summary>
    public void Action(List<KCharacter> targets)
    {
        if (!KGlobalData.Ins.isHost) return;

        if (recEntityTable.AttackTID > 0 && recAttackTable != null)
        {
            _tempReceiverTargets.Clear();

            KAParamAbnormal abnormalParam = null;
            
            for( int i = 0; i < targets.Count; ++i )
            {
                KCharacter target = targets[i];
                if( IsCurrentAttackTarget(target) )
                {
                    _tempReceiverTargets.Add(target);

                    //Bullet이 없으면, Abnormal만 
                    if (recAttackTable.BulletTID <= 0 && recAttackTable.AbnormalTID > 0)
                    {
                        abnormalParam = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, recAttackTable.TID, this, target);
                        Singleton<KActionManger>.Ins.Process(null, abnormalParam, null);
                    }
                }
            }

            Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck(this, _tempReceiverTargets, recAttackTable.TID, CalculateAttackDamage);
        }
    }

    /// <summary>
    /// The single-target form, used by trap contact and repeat hits, runs the same checks and wraps
    /// the target in the shared receiver list.
    /// </summary>
    public void Action(KCharacter target)
    {
        if (!KGlobalData.Ins.isHost) return;

        if (recEntityTable.AttackTID > 0 && recAttackTable != null)
        {
            if (!IsCurrentAttackTarget(target))
                return;

            //Bullet이 없으면, Abnormal만 
            if (recAttackTable.BulletTID <= 0 && recAttackTable.AbnormalTID > 0)
            {
                KAParamAbnormal abnormalParam = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, recAttackTable.TID, this, target);
                Singleton<KActionManger>.Ins.Process(null, abnormalParam, null);
            }

            _tempReceiverTargets.Clear();
            _tempReceiverTargets.Add(target);

            Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck(this, _tempReceiverTargets, recAttackTable.TID, CalculateAttackDamage);
        }
    }

    public List<KCharacter> ExtractTargets()
    {
        // Non-null targets are copied into a reused list, so callers must copy it if they keep it
        // past the next call.
        _tempExtractTargets.Clear();

        for (int loop = 0; loop < targets.Count; ++loop)
        {
            if (targets[loop].target != null)
            {
                _tempExtractTargets.Add(targets[loop].target);
            }
        }

        return _tempExtractTargets;
    }
    
    /// <summary>
    /// Entities cannot die, so this only logs an error.
    /// </summary>
    public void Dead()
    {
        Debug.LogError(string.Format("{0} 은 엔티티이므로 죽을 수 없습니다.", this.name));
    }

    /// <summary>
    /// The state is set locally and sent to peers, and DoState acts on it in its next pass.
    /// </summary>
    public void NextState(EntityState state)
    {
        entityState = state;

        KSingleton<KClientNetwork>.ins.P2P_RemoteEntityNextState(uniqueID, (int)state);
    }

    /// <summary>
    /// Whether a target is hit depends on the loaded record's target flags. Attack rows accept
    /// players, pets, entities and mobs whose NPC Type is 1 or 2, each according to its flag. Skill
    /// rows with the ENEMY flag accept players, pets and summons whose parent is a player or pet.
    /// Null or dead targets, and rows with neither id, are rejected.
    /// </summary>
    public bool IsCurrentAttackTarget(KCharacter target)
    {
        if (target == null) return false;
        if (target.isDead) return false;
        
        if (recEntityTable.AttackTID > 0)   //Attack일 경우...
        {
            List<KTargetFlag> targetFlags = KEnumBitFlag<KTargetFlag>.ParseFlag((int)recAttackTable.Target);

            if (targetFlags.Contains(KTargetFlag.Player))
            {
                if (target.characterType == CHARACTER_TYPE.PLAYER) return true;
            }

            if (targetFlags.Contains(KTargetFlag.Pet))
            {
                if (target.characterType == CHARACTER_TYPE.PET) return true;
            }

            if (targetFlags.Contains(KTargetFlag.Enemy))
            {
                if (target.characterType == CHARACTER_TYPE.MOB)
                {
                    // This cast requires every MOB character to be a KEnemy.
                    KEnemy monster = (KEnemy)target;
                    if (targetFlags.Contains(KTargetFlag.Enemy) && monster.recNpcTable.Type == 1)
                    {
                        return true;
                    }
                    else if (targetFlags.Contains(KTargetFlag.Enemy) && monster.recNpcTable.Type == 2)
                    {
                        return true;
                    }
                }
            }

            if (targetFlags.Contains(KTargetFlag.Entity))
            {
                if (target.characterType == CHARACTER_TYPE.ENTITY) return true;
            }
        }
        else if (recEntityTable.SkillTID > 0)
        {
            List<KTargetBitFlag> targetFlags = KEnumBitFlag<KTargetBitFlag>.ParseFlag((int)recSkillTable.Target);

            if (targetFlags.Contains(KTargetBitFlag.ENEMY))
            {
                if (target.characterType == CHARACTER_TYPE.PLAYER || target.characterType == CHARACTER_TYPE.PET)
                {
                    return true;
                }
                else if (target.characterType == CHARACTER_TYPE.SUMMON)
                {
                    if (target.parentType == CHARACTER_TYPE.PLAYER || target.parentType == CHARACTER_TYPE.PET)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    #endregion
}
