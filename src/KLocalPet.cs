/*
 * Runs a locally controlled pet as a per-frame coroutine state machine. NextState reads petState
 * and starts the matching loop: idle, move, none or evasion, with separate idle and move loops in
 * pet PVP. Each loop ends when petState changes, whether it changes it itself or something else
 * does, and then calls NextState again. SearchParent and SearchCharacterAI choose targetCharacter
 * and set the NavMeshAgent speed and stopping distance that the move loops rely on. Abnormal
 * effects overwrite petState, so the running loop exits, and they move the pet through the
 * CharacterController. OnUpdate fires the pet skill and, in networked modes, sends transform and
 * animation state to peers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class KLocalPet : KPetBase
{
    /// <summary>
    /// NextState starts a loop only for IDLE, MOVE, NONE and EVASION. The abnormal states have no
    /// loop; the pet holds them until ReleaseAbnormalStruck sets IDLE and calls NextState.
    /// PICKINGMOVE lasts only while PickingMove runs.
    /// </summary>
    public enum PETSTATE
    {
        NONE = 0,
        IDLE,
        MOVE,
        STUN,
        KNOCKBACK,
        PULL,
        FREEZE,

        FLOAT,
        KNOCKDOWN,

        EVASION,
        PICKINGMOVE,
    }

    /// <summary>
    /// OnInitialize sets this from petTableData.MvVal. AI_A halves the follow interval, lets
    /// SearchCharacterAI re-pick targets while moving, and lets AttackStruck retarget to the
    /// attacker. AI_B uses the full interval and the leash rule in SearchParent.
    /// </summary>
    public enum AITYPE
    {
        AI_A = 0,       // 캐릭터 따라다님
        AI_B = 1,       // 캐릭터 따라가다 타겟을 죽이는 행위
    }

    protected CharacterController controller;
    protected NavMeshAgent navMeshAgent;

    /// <summary>
    /// Every loop coroutine checks this each frame, so writing a new value from outside is how a
    /// running loop is made to exit and hand over to NextState.
    /// </summary>
    protected PETSTATE petState;
    /// <summary>
    /// This may hold the owner (ParentCharacter) while following, or an enemy. A null target or a
    /// KLocalCharacter target counts as free to replace in AttackStruck and SetAttackTarget.
    /// </summary>
    protected KCharacter targetCharacter;
    /// <summary>
    /// Counts down by KTime.deltaTime only on frames where the target is in range and attacking is
    /// allowed. It resets to petAttackTableData.Delay after each attack animation.
    /// </summary>
    protected float attackDelayTime;
    /// <summary>
    /// Starts at 0, so the first SendTransform call sends at once.
    /// </summary>
    protected float broadcastCoolTime;

    protected KSkill autoSkill = null;
    /// <summary>
    /// Nonzero while a knockback, pull or knockdown speed applies. SendTransform reports it in
    /// place of baseAbility.moveSpeed, and ReleaseAbnormalStruck resets it to 0.
    /// </summary>
    protected float abNormalSpeed;

    protected bool stopPet = false;
    /// <summary>
    /// In seconds. Only the pet-PVP branch of OnUpdate counts this down.
    /// </summary>
    protected float curAutoSkillCoolTime = 0.0f;
    /// <summary>
    /// A reused buffer that FindAll fills on each GetNearTarget call.
    /// </summary>
    protected List<KCharacter> targetList = new List<KCharacter>();
    /// <summary>
    /// The HP level that triggers evasion in pet PVP. It starts at 30% of maxHP: maxHP 1000 gives
    /// 300. After it triggers at hp 280, the next threshold is 84.
    /// </summary>
    protected float evasionHPValue = 0.0f;
    /// <summary>
    /// These handles are only used to stop an earlier routine when the same kind of effect hits
    /// again while its state is still active.
    /// </summary>
    private Coroutine knockBackRoutine = null;
    private Coroutine knockBackMoveRoutine = null;
    private Coroutine pullRoutine = null;
    private Coroutine pullMoveRoutine = null;
    private Coroutine knockDownRoutine = null;
    private Coroutine knockDownMoveRoutine = null;

    #region Prop
    public PETSTATE PetState
    {
        get { return petState; }
    }

    public AITYPE AIType { get; set; }
    public bool IsCall { get; set; }
    /// <summary>
    /// Moving needs the animation to allow it, no move limit and no global play wait. PULL, FREEZE,
    /// FLOAT, KNOCKDOWN and KNOCKBACK all block it. Unlike IsAttack, KNOCKBACK blocks moving.
    /// </summary>
    public bool IsMove
    {
        get
        {
            if (animationState.IsMove == true
                && actionLimited.isNoMove == false
                && KGlobalData.Ins.IsGamePlayWait == false
                && PetState != PETSTATE.PULL
                && PetState != PETSTATE.FREEZE
                && PetState != PETSTATE.FLOAT
                && PetState != PETSTATE.KNOCKDOWN
                && PetState != PETSTATE.KNOCKBACK)
            {
                return true;
            }
            return false;
        }
    }

    public bool IsAttack
    {
        get
        {
            if (animationState.IsAttack == true
                && actionLimited.isNoAttack == false
                && PetState != PETSTATE.PULL
                && PetState != PETSTATE.FREEZE
                && PetState != PETSTATE.FLOAT
                && PetState != PETSTATE.KNOCKDOWN)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Compares the globally stored pet UID with this pet. The result picks UI skill slot 3 or 4
    /// and UseSkill index 0 or 1.
    /// </summary>
    public bool IsMainPet
    {
        get { return KGlobalData.Ins.MyPetUID == UniqID ? true : false; }
    }

    /// <summary>
    /// Setting true also forces IDLE, so a running move loop exits into the idle loop, which then
    /// waits while IsStop stays true. Setting false leaves petState unchanged.
    /// </summary>
    public bool IsStop
    {
        get { return stopPet; }
        set
        {
            if (value == true)
            {
                petState = PETSTATE.IDLE;
            }

            stopPet = value;
        }
    }
    #endregion

    protected override void OnCreate()
    {
        base.OnCreate();

        // The CharacterController must already be on the object. The NavMeshAgent is added here,
        // so OnCreate must run once per pet, before OnInitialize configures the agent.
        controller = this.gameObject.GetComponent<CharacterController>() as CharacterController;
        navMeshAgent = this.gameObject.AddComponent<NavMeshAgent>() as NavMeshAgent;
        AIType = AITYPE.AI_A;
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // Acceleration scales with move speed: moveSpeed 4 gives 120.
        navMeshAgent.acceleration = (float)baseAbility.moveSpeed * 30.0f;
        navMeshAgent.angularSpeed = 360.0f;
        navMeshAgent.baseOffset = 0.13f;
        navMeshAgent.avoidancePriority = KGlobalData.PET_AVOIDANCEPRIORITY;
        navMeshAgent.autoRepath = true;
        // With autoBraking off the agent does not slow down near its destination, and the move
        // loops' distance checks decide when to stop.
        navMeshAgent.autoBraking = false;

        evasionHPValue = (float)baseAbility.maxHP * 0.3f;

        broadcastCoolTime = 0.0f;
        attackDelayTime = 0.0f;
        // This stays null when no child KSkillPetLocal exists. OnUpdate then skips all skill use.
        autoSkill = gameObject.GetComponentInChildren<KSkillPetLocal>() as KSkill;

        // MvVal 1 selects AI_A and any other value selects AI_B.
        if (petTableData.MvVal == 1)
        {
            AIType = AITYPE.AI_A;
        }
        else
        {
            AIType = AITYPE.AI_B;
        }

        // Setting IDLE before NextState makes it start the first idle loop.
        petState = PETSTATE.IDLE;
        this.NextState();

        if (subCharacterType == SUB_CHARACTER_TYPE.PET_Bot)
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Enemy_EF01");
        }
        else
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Me_EF01");
        }

        // The table cooldown is in milliseconds: 5000 becomes 5 seconds.
        curAutoSkillCoolTime = petSkillTable.CoolTime / 1000.0f;
    }

    public override void CreateHudHP()
    {
        // No HUD is created when the effect slot transform is missing.
        if (trEffect_Slot != null)
        {
            hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/PetGuiSlider", trEffect_Slot);
            hudHP.isVisibled = true;
        }
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        #region 마을 펫PVP용 스킬 사용 처리
        // In pet PVP the pet keeps its own countdown. Once it reaches zero and the target is on
        // another team, the skill fires if at least one target is estimated. The countdown resets
        // only after a cast, so it stays at or below zero and the check retries every frame.
        if (false != KGlobalData.Ins.isPetPVP)
        {
            if (isDead == false
                && autoSkill != null
                && IsStop == false)
            {
                curAutoSkillCoolTime -= deltaTime;

                if (curAutoSkillCoolTime <= 0.0f
                    && targetCharacter != null
                    && teamID != targetCharacter.teamID)
                {
                    LookTarget(targetCharacter.transform.position);

                    if (petSkillTable.BulletTID > 0)
                    {
                        if (autoSkill.EstimateTargetCount(petSkillTable.TID) >= 1)
                        {
                            UseSkill(0);
                            curAutoSkillCoolTime = petSkillTable.CoolTime / 1000.0f;
                        }
                    }
                    else
                    {
                        if (autoSkill.EstimateTargetCount(petSkillTable.TID) >= 1)
                        {
                            UseSkill(0);
                            curAutoSkillCoolTime = petSkillTable.CoolTime / 1000.0f;
                        }
                    }
                }
            }
        }
        #endregion
        #region 본부, 레이드 펫스킬 사용 처리
        else
        {
            // Elsewhere the skill fires only while the owner is in AUTO mode, and the cooldown is
            // read from UI slot 3 for the main pet and 4 otherwise. Targets must be enemies, or
            // another team in PVP. Skills with a bullet need at least 3 estimated targets; others
            // need 1.
            if (isDead == false
                && ParentCharacter != null
                && autoSkill != null
                && IsStop == false
                && ParentCharacter.AUTOMODE == KLocalCharacter.AUTO_MODE.AUTO)
            {
                if (KIngameUI.Ins.GetEndSkillCoolTime(IsMainPet == true ? 3 : 4) == true)
                {
                    if ((targetCharacter != null && targetCharacter is KEnemy)
                        || (KGlobalData.Ins.isPVP == true && targetCharacter != null && teamID != targetCharacter.teamID)
                        )
                    {
                        LookTarget(targetCharacter.transform.position);

                        if (petSkillTable.BulletTID > 0)
                        {
                            if (autoSkill.EstimateTargetCount(petSkillTable.TID) >= 3)
                            {
                                UseSkill(IsMainPet == true ? 0 : 1);
                            }
                        }
                        else
                        {
                            if (autoSkill.EstimateTargetCount(petSkillTable.TID) >= 1)
                            {
                                UseSkill(IsMainPet == true ? 0 : 1);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        // In raids, addRange is set once, while it is still zero, to the boss radius. It extends
        // attack range and stopping distance, so the pet can hit a large boss from its edge.
        if (KGlobalData.Ins.isRaid)
        {
            KEnemy boss = null;

            if ((boss = KSingleton<KCharacterManager>.ins.GetBoss()) != null)
            {
                if (addRange == 0.0f)
                {
                    addRange = boss.CharacterRadius;
                }
            }
        }

        // Peer updates are sent only outside infinity tower, single, daily dungeon and pet PVP
        // modes.
        if (false == KGlobalData.Ins.isInfinityTower
            && KGlobalData.Ins.isSingle == false
            && KGlobalData.Ins.isDailyDungeon == false
            && KGlobalData.Ins.isPetPVP == false)
        {
            SendTransform(deltaTime);
            SendAnimState();
        }
    }

    public override void AttackStruck(int sendType, int sendUniqueID, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        base.AttackStruck(sendType, sendUniqueID, attackTID, damage, magicDamage, isCritical);

        // The attacker is found by its type and unique id. It may be null, in which case an AI_A
        // pet clears its follow target.
        KCharacter target = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)sendType, sendUniqueID);

        // The pet switches to the attacker only when it has no target or is following a local
        // character, and only for AI_A. A current enemy target is kept.
        if (targetCharacter == null || (targetCharacter != null && targetCharacter is KLocalCharacter))
        {
            if (AIType == AITYPE.AI_A)
            {
                targetCharacter = target;
            }
        }
    }

    /// <summary>
    /// Returns the nearest living KEnemy within petTableData.TgRange, or null. In PVP it returns
    /// null at once. A distance of 0 doubles as the "no candidate yet" marker. Example with TgRange
    /// 5: enemies at 3 and 2 pick the one at 2, and an enemy at 6 is ignored.
    /// </summary>
    public KCharacter GetNearTarget()
    {
        int index = -1;
        float distance = 0f;
        float tmpDistance = 0f;

        if (true == KGlobalData.Ins.isPVP)
        {
            return null;
        }

        //KEnemy Or PVP TargetChar 가져오기
        KSingleton<KCharacterManager>.ins.FindAll(ref targetList);

        for (int i = 0; i < targetList.Count; i++)
        {
            KCharacter enemy = targetList[i];

            if (enemy.isDead == true)
            {
                continue;
            }

            //가까운 Enemy 가져오기
            if ((enemy as KEnemy) || (KGlobalData.Ins.isPVP == true && teamID != enemy.teamID))
            {
                tmpDistance = KUtil.GetDistance(enemy.transform.position, transform.position);

                //Enemy 와의 거리가 펫의 타겟 체크거리보다 짧으면
                if (tmpDistance <= petTableData.TgRange)
                {
                    //최단 거리 가져오기
                    if (distance > tmpDistance || distance == 0f)
                    {
                        distance = tmpDistance;
                        index = i;
                    }
                }
            }
        }

        if (index >= 0)
        {
            return targetList[index];
        }

        return null;
    }

    public override void SetActivePet(bool active)
    {
        base.SetActivePet(active);

        // Deactivating a GameObject stops its coroutines, so reactivation restarts the state loop
        // from the current petState.
        if (active == true)
        {
            this.NextState();
        }
    }

    public override void UseSkill(int petPos)
    {
        base.UseSkill(petPos);
    }

    /// <summary>
    /// Clearing the destination before disabling the agent halts its path. The NONE state makes a
    /// running loop exit, and NextState then starts NonePet, which waits until moving is allowed
    /// again.
    /// </summary>
    public override void StopState()
    {
        if (isDead == false)
        {
            if (navMeshAgent.enabled == true)
            {
                navMeshAgent.destination = this.gameObject.transform.position;
            }

            navMeshAgent.enabled = false;
        }

        petState = PETSTATE.NONE;
    }

    public override void SetAttackTarget(KCharacter targetChar)
    {
        // An existing enemy target is never replaced here. Only a null or following target gives
        // way, and only to a living character.
        if (targetCharacter == null || (targetCharacter != null && targetCharacter is KLocalCharacter))
        {
            if (targetChar != null && targetChar.isAlive == true)
            {
                targetCharacter = targetChar;
            }
        }
    }

    /// <summary>
    /// Chooses between following the owner and attacking a nearby target, then sets agent speed and
    /// stopping distance to match. The owner argument is passed to SearchTarget as the search
    /// origin. With no ParentCharacter nothing changes.
    /// </summary>
    public void SearchCharacterAI(KCharacter owner)
    {
        if (ParentCharacter == null)
        {
            return;
        }

        // When called, a pet that already has a target goes back to the owner once it is at least
        // the follow interval away. Otherwise it searches only within attack range and keeps its
        // old target if nothing is found. A pet with no target follows the owner.
        if (IsCall == true)
        {
            if (targetCharacter != null)
            {
                float Distance = KUtil.GetDistance(transform.position, ParentCharacter.transform.position);

                if (Distance >= GetInterval())
                {
                    targetCharacter = ParentCharacter;
                }
                else
                {
                    KCharacter target = SearchTarget(owner, petAttackTableData.Range, 0.0f);

                    if (target != null)
                    {
                        targetCharacter = target;
                    }
                }
            }
            else
            {
                targetCharacter = ParentCharacter;
            }
        }
        else
        {
            // When not called, the pet searches within tgRange. In PVP any result is accepted.
            // Elsewhere only MOB or SUMMON targets are accepted, and anything else, including no
            // result, falls back to the owner.
            if (true == KGlobalData.Ins.isPVP)
            {
                targetCharacter = SearchTarget(owner, petTableData.tgRange, 0.0f);

                if (targetCharacter == null)
                {
                    targetCharacter = ParentCharacter;
                }
            }
            else
            {
                targetCharacter = SearchTarget(owner, petTableData.tgRange, 0.0f);

                if (targetCharacter != null)
                {
                    if (targetCharacter.characterType != CHARACTER_TYPE.MOB && targetCharacter.characterType != CHARACTER_TYPE.SUMMON)
                    {
                        targetCharacter = ParentCharacter;
                    }
                }
                else
                {
                    targetCharacter = ParentCharacter;
                }
            }
        }

        // Following the owner uses the pet's nARS speed and stops at the follow interval. With
        // Interval 4 an AI_A pet stops 2 units away. Any other target uses moveSpeed and stops at
        // attack range plus addRange.
        if (targetCharacter != null && targetCharacter is KLocalCharacter)
        {
            if (parent.UniqID == targetCharacter.UniqID)
            {
                navMeshAgent.speed = petTableData.nARS;
                navMeshAgent.stoppingDistance = GetInterval();
            }
            else
            {
                navMeshAgent.speed = baseAbility.moveSpeed;
                navMeshAgent.stoppingDistance = petAttackTableData.Range + addRange;
            }
        }
        else
        {
            navMeshAgent.speed = baseAbility.moveSpeed;
            navMeshAgent.stoppingDistance = petAttackTableData.Range + addRange;
        }
    }

    public override void SetActionMove(ActionParam param)
    {
        // A zero or negative distance is ignored. The push is tied to the current petState, so it
        // ends early if the state changes.
        if (param.distance > 0.0f)
        {
            StartCoroutine(ActionMove(param, transform.forward, petState));
        }
    }

    /// <summary>
    /// The follow distance kept from the owner. With Interval 6 it is 3 for AI_A and 6 for AI_B.
    /// </summary>
    public float GetInterval()
    {
        float interval = 0f;

        if (AIType == AITYPE.AI_A)
        {
            interval = ((float)petTableData.Interval * 0.5f);
        }
        else
        {
            interval = ((float)petTableData.Interval);
        }

        return interval;
    }

    #region PET PVP
    /// <summary>
    /// Finds the nearest living pet of another team in the pet manager's list. It assigns the
    /// result only when there is no current target, so an existing target is kept even if a closer
    /// pet exists. With an empty list nothing changes.
    /// </summary>
    protected void SearchEnemy()
    {
        float distance = 0;

        KCharacter enemy = null;
        List<KCharacter> PetList = KSingleton<KPetManager>.ins.PetList;
        for (int i = 0; i < PetList.Count; i++)
        {
            if (PetList[i].teamID != teamID && PetList[i].isAlive == true)
            {
                if (enemy == null)
                {
                    enemy = PetList[i];
                    distance = KUtil.GetDistance(transform.position, enemy.transform.position);
                }
                else
                {
                    if (KUtil.GetDistance(transform.position, PetList[i].transform.position) < distance)
                    {
                        enemy = PetList[i];
                        distance = KUtil.GetDistance(transform.position, PetList[i].transform.position);
                    }
                }
            }
        }

        if (targetCharacter == null && enemy != null)
        {
            targetCharacter = enemy;
        }
    }
    #endregion

    /// <summary>
    /// Returns true only when it has switched an AI_B pet to MOVE toward the owner, which tells
    /// IdlePet to skip its own target logic this frame. AI_A delegates to SearchCharacterAI and
    /// always returns false.
    /// </summary>
    protected bool SearchParent()
    {
        if (AIType == AITYPE.AI_A)
        {
            SearchCharacterAI(this);
        }
        else
        {
            bool SearchLocalCharacterFlag = false;

            // Leash rule. With an enemy target, the pet heads back only beyond 1.5 times the
            // interval. With any other target it always checks the owner distance. Example with
            // Interval 4: an owner 5 away keeps the chase (5 ≤ 6), and 7 away sends the pet back
            // because 7 > 4. A null target returns false.
            if (targetCharacter != null)
            {
                if (targetCharacter is KEnemy
                    || (KGlobalData.Ins.isPVP == true && teamID != targetCharacter.teamID))
                {
                    float distance = KUtil.GetDistance(transform.position, ParentCharacter.transform.position);

                    if (distance > GetInterval() * 1.5f)
                    {
                        SearchLocalCharacterFlag = true;
                    }
                }
                else
                {
                    SearchLocalCharacterFlag = true;
                }
            }

            if (SearchLocalCharacterFlag)
            {
                float distance = KUtil.GetDistance(transform.position, ParentCharacter.transform.position);

                if (distance > GetInterval())
                {
                    targetCharacter = ParentCharacter;

                    if (IsMove == true)
                    {
                        petState = PETSTATE.MOVE;
                        navMeshAgent.stoppingDistance = GetInterval();
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The idle loop. It runs once per frame while the state is IDLE, an owner exists and no result
    /// screen is shown. When it ends it hands off to NextState, which usually starts MovePet.
    /// </summary>
    private IEnumerator IdlePet()
    {
        petState = PETSTATE.IDLE;
        animationState.State = KPetAnimState.ANIMATION_STATE.IDLE;

        // Waits until the in-game UI exists, because the loop condition reads its IsResult.
        while (KIngameUI.Ins == null)
        {
            yield return null;
        }

        while (petState == PETSTATE.IDLE
            && (ParentCharacter != null && KIngameUI.Ins.IsResult == false)
            )
        {
            // The agent stays off while idle; MovePet turns it back on.
            navMeshAgent.enabled = false;

            // The pet holds here while there is no input flag or it is stopped, without leaving
            // IDLE.
            while (isInputKey == false || IsStop == true)
            {
                yield return null;
            }

            if (SearchParent() == false)
            {

                if (targetCharacter != null)
                {
                    if (targetCharacter is KEnemy
                        || (KGlobalData.Ins.isPVP == true && teamID != targetCharacter.teamID))
                    {
                        // A target counts as alive if either flag holds. Otherwise it is dropped,
                        // and the next frame re-searches.
                        if (targetCharacter.isAlive == true || targetCharacter.BaseAbility.hp > 0.0f)
                        {
                            float distance = KUtil.GetDistance(transform.position, targetCharacter.transform.position);

                            // In range, each frame subtracts deltaTime. When the delay runs out,
                            // the pet faces the target, plays ATTACK and reloads the delay. Out of
                            // range it switches to MOVE.
                            if (distance <= (petAttackTableData.Range + addRange) && IsAttack == true)
                            {
                                attackDelayTime -= KTime.deltaTime;

                                if (attackDelayTime <= 0.0f)
                                {
                                    LookTarget(targetCharacter.transform.position);

                                    animationState.State = KPetAnimState.ANIMATION_STATE.ATTACK;
                                    attackDelayTime = petAttackTableData.Delay;
                                }
                            }
                            else
                            {
                                if (IsMove == true)
                                {
                                    petState = PETSTATE.MOVE;
                                }
                            }
                        }
                        else
                        {
                            targetCharacter = null;
                        }
                    }
                    else if (targetCharacter is KLocalCharacter)
                    {
                        float distance = KUtil.GetDistance(transform.position, targetCharacter.transform.position);

                        animationState.State = KPetAnimState.ANIMATION_STATE.IDLE;

                        // Following the owner: the pet moves once farther than the interval.
                        // Otherwise it faces the owner and re-runs the target search, which may
                        // find an enemy.
                        if (IsMove == true && distance > GetInterval())
                        {
                            petState = PETSTATE.MOVE;
                            navMeshAgent.stoppingDistance = GetInterval();
                        }
                        else
                        {
                            LookTarget(targetCharacter.transform.position);
                            SearchCharacterAI(ParentCharacter);
                        }
                    }
                }
                else
                {
                    SearchCharacterAI(ParentCharacter);
                }
            }
            yield return null;
        }

        this.NextState();
    }

    /// <summary>
    /// The move loop. It re-sets the destination each frame so the pet tracks a moving target, and
    /// returns to IDLE to attack or rest.
    /// </summary>
    private IEnumerator MovePet()
    {
        petState = PETSTATE.MOVE;
        animationState.State = KPetAnimState.ANIMATION_STATE.RUN;

        while (PetState == PETSTATE.MOVE && KIngameUI.Ins.IsResult == false)
        {
            if (KGlobalData.Ins.IsGamePlayWait == true)
            {
                yield return null;
            }

            // The agent is re-enabled every frame because IdlePet and abnormal effects turn it
            // off.
            navMeshAgent.enabled = true;

            if (targetCharacter == null)
            {
                petState = PETSTATE.IDLE;
            }
            else
            {
                navMeshAgent.destination = targetCharacter.transform.position;

                float distance = KUtil.GetDistance(transform.position, targetCharacter.transform.position);

                if (targetCharacter is KEnemy
                    || KGlobalData.Ins.isPVP == true)
                {
                    // Near an enemy, or anyone in PVP, the pet idles once inside attack range and
                    // the agent has stopped. It also idles when it is closer than the stopping
                    // distance.
                    if (distance <= (petAttackTableData.Range + addRange))
                    {
                        if (navMeshAgent.velocity == Vector3.zero)
                        {
                            petState = PETSTATE.IDLE;
                        }
                    }
                    else
                    {
                        if (navMeshAgent.stoppingDistance > distance)
                        {
                            petState = PETSTATE.IDLE;
                        }
                    }
                }
                else
                {
                    // When following, the pet idles within the interval once stopped. While it is
                    // still moving, an AI_A pet re-searches so it can break off toward an enemy.
                    if (distance < GetInterval())
                    {
                        if (navMeshAgent.velocity == Vector3.zero)
                        {
                            petState = PETSTATE.IDLE;
                        }
                    }
                    else
                    {
                        if (navMeshAgent.stoppingDistance > distance)
                        {
                            petState = PETSTATE.IDLE;
                        }

                        if (IsMove == true)
                        {
                            if (AIType == AITYPE.AI_A)
                            {
                                SearchCharacterAI(this);
                            }
                        }
                    }
                }
            }

            // Any move block, such as an abnormal state or play wait, drops the pet back to IDLE.
            if (IsMove == false)
            {
                petState = PETSTATE.IDLE;
            }

            yield return null;
        }

        this.NextState();
    }

    /** @brief 획득 이동 */
    public IEnumerator PickingMove(Vector3 targetPos)
    {
        petState = PETSTATE.PICKINGMOVE;
        animationState.State = KPetAnimState.ANIMATION_STATE.RUN;

        float dis = 0.0f;

        while (petState == PETSTATE.PICKINGMOVE)
        {
            navMeshAgent.enabled = true;
            navMeshAgent.destination = targetPos;

            dis = KUtil.GetDistance(transform.position, targetPos);

            // 목표지점 도착하면 IDLE로
            if (dis <= 0.1f)
            {
                petState = PETSTATE.IDLE;
            }

            yield return null;
        }
        this.NextState();
    }

    /// <summary>
    /// Entered after StopState. It waits until IsMove allows movement, then returns to the idle
    /// loop.
    /// </summary>
    private IEnumerator NonePet()
    {
        while (IsMove == false)
        {
            yield return null;
        }

        petState = PETSTATE.IDLE;

        this.NextState();
    }

    #region Move Abnormal
    /// <summary>
    /// Moves the pet by speed times deltaTime each frame until the summed distance reaches
    /// param.distance or petState changes. Example: distance 3 at speed 6 takes about 0.5 s. When
    /// airborne with gravity, SimpleMove takes a per-second velocity and adds gravity. Otherwise
    /// Move takes the per-frame displacement directly.
    /// </summary>
    private IEnumerator ActionMove(ActionParam param, Vector3 dir, PETSTATE state, bool gravity = true)
    {
        float accDistance = 0.0f;

        while (accDistance < param.distance && petState == state)
        {
            accDistance += param.speed * KTime.deltaTime;

            if (controller.isGrounded == false && gravity == true)
            {
                controller.SimpleMove(param.speed * dir);
            }
            else
            {
                float pos = KTime.deltaTime * param.speed;
                Vector3 movePos = dir * pos;
                controller.Move(movePos);
            }

            yield return null;
        }
    }

    /// <summary>
    /// The direction points away from the attacker, so the pet faces the attacker while sliding
    /// back. After the slide it waits the duration minus the animation time: 1.0 and 0.4 leave 0.6
    /// s. It never changes petState; ReleaseAbnormalStruck does.
    /// </summary>
    private IEnumerator ActionKnockBack(ActionKnockbackParam param)
    {
        float durationTime = 0.0f;
        transform.rotation = Quaternion.LookRotation(-param.direction);

        knockBackMoveRoutine = StartCoroutine(ActionMove(new ActionParam(param.distance, param.speed), param.direction, PetState));
        yield return knockBackMoveRoutine;

        float newDuration = param.duration - AnimationState.AnimationTime;
        while (durationTime < newDuration)
        {
            durationTime += KTime.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// The pet faces the pull center and slides toward it. The routine ends when the slide ends.
    /// </summary>
    private IEnumerator ActionPull(ActionPullParam param)
    {
        transform.rotation = Quaternion.LookRotation(param.direction);

        pullMoveRoutine = StartCoroutine(ActionMove(new ActionParam(param.distance, param.speed), param.direction, PetState));
        yield return pullMoveRoutine;
    }

    /// <summary>
    /// Lifts the pet, then lowers it, with gravity off. Each loop step is a one-frame ActionMove at
    /// the clone's current speed. The passed state makes each step stop if petState changes. It
    /// finishes on the stand-up animation.
    /// </summary>
    private IEnumerator ActiveFloat(KFloatInfoEx floatInfo, PETSTATE state)
    {
        float distance = 0f;
        KFloatInfoEx tmpFloatInfo = floatInfo.Clone();

        animationState.State = KPetAnimState.ANIMATION_STATE.KNOCKDOWN;
        while (tmpFloatInfo.CanIUp())
        {
            float speed = tmpFloatInfo.currentSpeed;
            distance = speed * KTime.deltaTime;

            yield return StartCoroutine(ActionMove(new ActionParam(distance, speed), Vector3.up, state, false));
        }

        while (floatInfo.CanIDown())
        {
            float speed = tmpFloatInfo.currentSpeed;
            distance = speed * KTime.deltaTime;

            yield return StartCoroutine(ActionMove(new ActionParam(distance, speed), Vector3.down, state, false));
        }
        animationState.State = KPetAnimState.ANIMATION_STATE.KNOCKDOWNBACK;
    }

    /// <summary>
    /// The knockdown parameters come from the knockdown animation length. The pet slides away from
    /// the attacker while facing it. The move is not awaited, so the stand-up animation starts
    /// after StartTimeStandUp seconds even if the slide is still running.
    /// </summary>
    private IEnumerator ActionKnockDown(KAParamAbnormal anParam)
    {
        float aniTime = GetAnimationLength(AnimationState.AnimationTable.Knockdown);

        KKnockdownInfo kInfo = anParam.GetKnockdownInfo(aniTime);

        abNormalSpeed = anParam.recAbnormal.moveSpeed;
        abNormalSpeed = kInfo.MoveSpeed;

        //이동후 누워있는시간 설정
        Vector3 newDir = transform.position - anParam.attacker.transform.position;
        newDir.Normalize();
        transform.rotation = Quaternion.LookRotation(-newDir);
        animationState.State = KPetAnimState.ANIMATION_STATE.KNOCKDOWN;

        knockDownMoveRoutine = StartCoroutine(ActionMove(new ActionParam(kInfo.Distance, kInfo.MoveSpeed), newDir, petState));

        yield return new WaitForSeconds(kInfo.StartTimeStandUp);

        animationState.State = KPetAnimState.ANIMATION_STATE.KNOCKDOWNBACK;
    }
    #endregion

    /// <summary>
    /// Dispatches petState to its loop coroutine by name, or to the pet-PVP variants. On a result
    /// screen, game quit or death it stops every coroutine on this object instead, including any
    /// running effect movement.
    /// </summary>
    public void NextState()
    {
        if ((KIngameUI.Ins != null && KIngameUI.Ins.IsResult) ||
            (KPetPVPIngameUI.Ins != null && KPetPVPIngameUI.Ins.IsResult) ||
            KGlobalData.isGameQuit ||
            isDead == true)
        {
            StopAllCoroutines();
            return;
        }

        if (petState == PETSTATE.IDLE)
        {
            if (KGlobalData.Ins.isPetPVP)
                StartCoroutine("IdelePetPVP");
            else
                StartCoroutine("IdlePet");
        }
        else if (petState == PETSTATE.MOVE)
        {
            if (KGlobalData.Ins.isPetPVP)
                StartCoroutine("MovePetPVP");
            else
                StartCoroutine("MovePet");            
        }
        else if (petState == PETSTATE.NONE)
        {
            StartCoroutine("NonePet");
        }
        else if (petState == PETSTATE.EVASION)
        {
            StartCoroutine("EvasionPet");
        }

    }

    /// <summary>
    /// Applies one abnormal effect. The agent is turned off first so only the CharacterController
    /// moves the pet during the effect. The new petState makes any running loop exit, and NextState
    /// starts nothing for these states.
    /// </summary>
    public override void SetAbnormalStruck(KAParamAbnormal anParam)
    {
        var kind = (EAbnormalKind)anParam.recAbnormal.Kind;

        if (navMeshAgent.enabled == true)
        {
            navMeshAgent.enabled = false;
        }

        // Stun only changes state and animation; it lasts until ReleaseAbnormalStruck.
        if (kind == EAbnormalKind.Stun)
        {
            petState = PETSTATE.STUN;
            animationState.State = KPetAnimState.ANIMATION_STATE.STUN;
        }
        else if (kind == EAbnormalKind.KnockBack)
        {
            if (petState == PETSTATE.KNOCKBACK)
            {
                // Stops the earlier knockback and its move, so only the new knockback pushes the pet.
                if (knockBackRoutine != null) StopCoroutine(knockBackRoutine);
                if (knockBackMoveRoutine != null) StopCoroutine(knockBackMoveRoutine);
            }

            petState = PETSTATE.KNOCKBACK;
            animationState.State = KPetAnimState.ANIMATION_STATE.KNOCKBACK;

            ActionKnockbackParam param = new ActionKnockbackParam();
            param.duration = (float)anParam.recAbnormal.AffectDuration;
            param.distance = anParam.recAbnormal.distance;
            param.speed = anParam.recAbnormal.moveSpeed;
            abNormalSpeed = anParam.recAbnormal.moveSpeed;

            // The knockback direction runs from the attacker to the pet.
            Vector3 newDir = this.gameObject.transform.position - anParam.attacker.transform.position;
            newDir.Normalize();
            param.direction = newDir;

            knockBackRoutine = StartCoroutine(ActionKnockBack(param));
        }
        else if (kind == EAbnormalKind.MoveSpeedUD)
        {
            // The speed change comes from the table RSf and the effect ratio, and
            // ReleaseAbnormalStruck subtracts the same amount. Run animation speed is 1 plus the
            // ratio, forced to 0.01 if negative. If PercentToRatio yields -0.2, Run plays at 0.8.
            float subSpeed = this.GetValueByPercent(petTableData.RSf, anParam.recAbnormal.moveSpeedRatio);

            baseAbility.moveSpeed += subSpeed;
            float subPercent = PercentToRatio(anParam.recAbnormal.moveSpeedRatio);

            subPercent = 1.0f + subPercent;

            if (subPercent < 0.0f)
            {
                subPercent = 0.01f;
            }

            SetAnimationSpeed("Run", subPercent);
        }
        else if (kind == EAbnormalKind.Pull)
        {
            if (petState == PETSTATE.PULL)
            {
                // Stops the earlier pull and its move, so only the new pull moves the pet.
                if (pullRoutine != null) StopCoroutine(pullRoutine);
                if (pullMoveRoutine != null) StopCoroutine(pullMoveRoutine);
            }

            petState = PETSTATE.PULL;

            ActionPullParam param = new ActionPullParam();
            // The pull distance equals the current distance to the hit center, so the slide ends
            // at that point.
            param.distance = KUtil.GetDistance(this.gameObject.transform.position, anParam.vHitCenterPos);
            param.speed = anParam.recAbnormal.moveSpeed;
            abNormalSpeed = anParam.recAbnormal.moveSpeed;

            Vector3 newDir = anParam.vHitCenterPos - this.gameObject.transform.position;
            newDir.Normalize();
            param.direction = newDir;

            pullRoutine = StartCoroutine(ActionPull(param));
        }
        else if (kind == EAbnormalKind.Freeze)
        {
            // Freeze has no movement routine. The zero animation speed and the FREEZE state, which
            // blocks IsMove and IsAttack, hold the pet in place.
            petState = PETSTATE.FREEZE;
            SetAnimationSpeed(0.0f);
        }
        else if (kind == EAbnormalKind.Float)
        {
            // Passing the new state lets every float step stop if another effect replaces FLOAT.
            petState = PETSTATE.FLOAT;
            StartCoroutine(ActiveFloat(anParam.GetFloatInfoEx(), petState));
        }
        else if (kind == EAbnormalKind.KnockDown)
        {
            if (petState == PETSTATE.KNOCKDOWN)
            {
                // Stops the earlier knockdown and its move, so only the new knockdown moves the pet.
                if (knockDownRoutine != null) StopCoroutine(knockDownRoutine);
                if (knockDownMoveRoutine != null) StopCoroutine(knockDownMoveRoutine);
            }
            petState = PETSTATE.KNOCKDOWN;
            knockDownRoutine = StartCoroutine(ActionKnockDown(anParam));
        }
    }

    /// <summary>
    /// Ends an abnormal effect and clears abNormalSpeed. Every kind except MoveSpeedUD sets IDLE
    /// and restarts the loop through NextState. MoveSpeedUD only undoes its speed change and leaves
    /// the current state and loop running.
    /// </summary>
    public override void ReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        abNormalSpeed = 0.0f;

        var kind = (EAbnormalKind)anParam.recAbnormal.Kind;

        if (kind == EAbnormalKind.Stun
            || kind == EAbnormalKind.KnockBack)
        {
            petState = PETSTATE.IDLE;
        }
        else if (kind == EAbnormalKind.MoveSpeedUD)
        {
            float addSpeed = this.GetValueByPercent(petTableData.RSf, anParam.recAbnormal.moveSpeedRatio);
            baseAbility.moveSpeed += -addSpeed;
            SetAnimationSpeed("Run", 1.0f);
        }
        else if (kind == EAbnormalKind.Pull)
        {
            petState = PETSTATE.IDLE;
        }
        else if (kind == EAbnormalKind.Freeze)
        {
            SetAnimationSpeed(1.0f);
            petState = PETSTATE.IDLE;
        }
        else if (kind == EAbnormalKind.KnockDown || kind == EAbnormalKind.Float)
        {
            petState = PETSTATE.IDLE;
        }

        if (kind != EAbnormalKind.MoveSpeedUD)
        {
            this.NextState();
        }
    }

    /// <summary>
    /// Sends the pet transform at most once per BRDADCAST_PET_INTERVAL, keyed by the owner's
    /// UniqID. While an effect speed is set, that speed is reported in place of moveSpeed.
    /// </summary>
    public void SendTransform(float deletaTime)
    {
        if (ParentCharacter == null)
        {
            return;
        }

        broadcastCoolTime -= deletaTime;

        if (broadcastCoolTime <= 0.0f)
        {
            float moveSpeed = 0;
            if (abNormalSpeed <= 0)
                moveSpeed = baseAbility.moveSpeed;
            else
                moveSpeed = abNormalSpeed;

            KSingleton<KClientNetwork>.ins.P2P_SendPetTransform(ParentCharacter.UniqID, gameObject.transform, moveSpeed);

            broadcastCoolTime = KGlobalData.BRDADCAST_PET_INTERVAL;
        }
    }

    /// <summary>
    /// Sends only states that animationState marks as sendable, checked every frame.
    /// </summary>
    public void SendAnimState()
    {
        if (ParentCharacter == null)
        {
            return;
        }

        if (animationState.IsP2PSendState() == true)
        {
            KSingleton<KClientNetwork>.ins.P2P_SendPetAnimationState(ParentCharacter.UniqID, (int)animationState.State);
        }
    }

    public void SetAttackFlag_Test()
    {
        animationState.bAttackFlag = !animationState.bAttackFlag;
    }

    /// <summary>
    /// IsCall changes how SearchCharacterAI picks targets, and the pet manager shows or hides the
    /// call emoticon for this pet.
    /// </summary>
    public override void SetCall(bool call)
    {
        IsCall = call;
        KSingleton<KPetManager>.ins.CallEmoticon(UniqID, call);
    }

    #region PET_PVP_AI
    /// <summary>
    /// The pet-PVP idle loop. It waits for the pet-PVP UI and takes targets from SearchEnemy (enemy
    /// pets) instead of owner logic. It attacks the same way as IdlePet, then checks the evasion
    /// threshold each frame.
    /// </summary>
    private IEnumerator IdelePetPVP()
    {
        petState = PETSTATE.IDLE;
        animationState.State = KPetAnimState.ANIMATION_STATE.IDLE;

        while (KPetPVPIngameUI.Ins == null)
        {
            yield return null;
        }

        while (petState == PETSTATE.IDLE
           && KPetPVPIngameUI.Ins.IsResult == false
           )
        {
            navMeshAgent.enabled = false;

            while (isInputKey == false || IsStop == true)
            {
                yield return null;
            }

            SearchEnemy();

            if (targetCharacter != null)
            {
                if (targetCharacter.isAlive == true || targetCharacter.BaseAbility.hp > 0.0f)
                {
                    float distance = KUtil.GetDistance(transform.position, targetCharacter.transform.position);

                    if (distance <= (petAttackTableData.Range + addRange) && IsAttack == true)
                    {
                        attackDelayTime -= KTime.deltaTime;

                        if (attackDelayTime <= 0.0f)
                        {
                            LookTarget(targetCharacter.transform.position);

                            animationState.State = KPetAnimState.ANIMATION_STATE.ATTACK;
                            attackDelayTime = petAttackTableData.Delay;
                        }
                    }
                    else
                    {
                        if (IsMove == true)
                        {
                            petState = PETSTATE.MOVE;
                        }
                    }
                }
                else
                {
                    targetCharacter = null;
                }
            }

            // Reaching the threshold switches to EVASION, and the next threshold is 30% of the
            // current hp, so each evasion needs a further drop.
            if (baseAbility.hp <= evasionHPValue)
            {
                petState = PETSTATE.EVASION;
                evasionHPValue = baseAbility.hp * 0.3f;
            }
            yield return null;
        }

        this.NextState();
    }

    /// <summary>
    /// The pet-PVP move loop. Unlike MovePet, reaching attack range returns to IDLE at once without
    /// waiting for the agent to stop.
    /// </summary>
    private IEnumerator MovePetPVP()
    {
        petState = PETSTATE.MOVE;
        animationState.State = KPetAnimState.ANIMATION_STATE.RUN;

        while (PetState == PETSTATE.MOVE && KPetPVPIngameUI.Ins.IsResult == false)
        {
            if (KGlobalData.Ins.IsGamePlayWait == true)
            {
                yield return null;
            }

            navMeshAgent.enabled = true;

            if (targetCharacter == null)
            {
                petState = PETSTATE.IDLE;
            }
            else
            {
                navMeshAgent.destination = targetCharacter.transform.position;

                float distance = KUtil.GetDistance(transform.position, targetCharacter.transform.position);

                if (KGlobalData.Ins.isPetPVP)
                {
                    if (distance <= (petAttackTableData.Range + addRange))
                    {
                        petState = PETSTATE.IDLE;
                    }
                    else
                    {
                        if (navMeshAgent.stoppingDistance > distance)
                        {
                            petState = PETSTATE.IDLE;
                        }
                    }
                }
            }

            if (IsMove == false)
            {
                petState = PETSTATE.IDLE;
            }

            yield return null;
        }

        this.NextState();
    }

    /// <summary>
    /// The flight run. It sets MOVE, not EVASION, and walks toward one of five team spawn points
    /// chosen at random, since the int Random.Range excludes 5. Within 0.1 units it returns to IDLE
    /// with no target. If no point is found, the loop waits until the state changes elsewhere or
    /// the result screen appears.
    /// </summary>
    private IEnumerator EvasionPet()
    {
        petState = PETSTATE.MOVE;
        animationState.State = KPetAnimState.ANIMATION_STATE.RUN;

        KBatchPet batchPet = KBatchMapper.FindPet((int)teamID, Random.Range(0, 5));

        while (PetState == PETSTATE.MOVE && KPetPVPIngameUI.Ins.IsResult == false)
        {
            if (KGlobalData.Ins.IsGamePlayWait == true)
            {
                yield return null;
            }

            if (batchPet != null && isAlive == true)
            {
                navMeshAgent.enabled = true;
                navMeshAgent.destination = batchPet.transform.position;

                float distance = KUtil.GetDistance(transform.position, batchPet.transform.position);

                if (distance <= 0.1f)
                {
                    petState = PETSTATE.IDLE;
                    targetCharacter = null;
                }
            }

            yield return null;
        }
        this.NextState();
    }
    #endregion
}
