/*
 * Gives every character type shared behaviour for slots, events, damage and healing math, skill
 * buffs, shadows and hit flashes. OnCreate builds the shadow and looks up the named child slots.
 * OnInitialize registers the event handlers under the pair (characterType, UniqID) and adds the
 * character to KCharacterManager. OnFinalize removes those same handlers and destroys the shadow
 * and foot board. An incoming hit runs through the same chain every time: struck damage after
 * defence, then the attack or skill table, then the attacker's critical factor, then rounding with
 * a floor of 1, and finally subtraction from baseAbility.hp. Skill buff percentages are read from
 * SkillBuffTable, turned into ratios, scaled by the caller's stats and then added to or removed
 * from the ability. The hit flash only works after CollectMaterial has filled the parallel
 * renderer and material lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using System;


using ABI;

/// <summary>
/// 캐릭터 기본 클래스.
/// 플레이어, PC, Enemy 등 캐릭터가 쓰이는 객체의 공통 사항을 정의.
/// </summary>
public class KCharacter : KObject
{
    /// <summary>
    /// FindDummy fills this from the child named KDefine.Struck_Slot, and it stays null when the
    /// model has no such child. ExplodeBullet then falls back to the character's own pose, and
    /// CalcuSkillBuff_GetValue places its floating numbers at this slot's position.
    /// </summary>
    public Transform trStruck_Slot;
    /// <summary>
    /// When this is null, OnCreateHeadUpFx and OnCreateHeadUpFxSB log an error but carry on;
    /// whether FX appears depends only on the slot named by the table's AttachBone.
    /// </summary>
    public Transform trEffect_Slot;
    /// <summary>
    /// This and trFire_Slot2 are filled by FindDummy and reached by name through GetSlot; OnCreate
    /// does not log when they are missing.
    /// </summary>
    public Transform trFire_Slot1;
    public Transform trFire_Slot2;

    /// <summary>
    /// This is protected and has no accessor of its own, so outside code reaches it only through
    /// GetSlot with KDefine.Control_Slot.
    /// </summary>
    protected Transform trControl_Slot;

    /// <summary>
    /// Reached only through GetSlot with KDefine.Center_Effect; it is null when the model lacks
    /// that child.
    /// </summary>
    protected Transform trCenter_Effect;

    /// <summary>
    /// Together with UniqID, this forms the key for every event added in InitializeCommon and
    /// removed in RemoveEvent. It also selects the balance coefficients and the concrete ability
    /// type that the buff methods cast to. If it changes between those two calls, RemoveEvent
    /// misses the registered handlers.
    /// </summary>
    public CHARACTER_TYPE characterType;
    public SUB_CHARACTER_TYPE subCharacterType;

    public CHARACTER_TYPE parentType;
    public KCharacter parent;

    /// <summary>
    /// Every damage, recovery and buff method reads or writes this stat block. The buff methods
    /// cast it to KPlayerAbillity, KPetAbillity or KEnemyAbillity according to characterType, so
    /// the assigned object must be of the matching type or the cast throws.
    /// </summary>
    protected KBaseAbility baseAbility;

    /// <summary>
    /// Only Dead or the isDead setter changes this; DamageApply drives hp to 0 without touching it.
    /// </summary>
    protected bool _isDead;

    /// <summary>
    /// CreateShadow sets this in OnCreate, and it is null when the model has no Footsteps child.
    /// The object lives under ShadowRoot rather than under the character, which is why OnFinalize
    /// destroys it explicitly.
    /// </summary>
    protected GameObject _shadowObject;

    /// <summary>
    /// Only CreateFootBoardEx sets this, and DestroyFootBoard clears it. A board made by calling
    /// CreateFootBoard directly is not tracked here.
    /// </summary>
    protected GameObject _footBoardObject;

    /// <summary>
    /// True while DoHitFlashEffect has the flash materials applied; a second flash request during
    /// that time returns at once.
    /// </summary>
    private bool _isHitFlashing;

    /// <summary>
    /// UpdateHPBar writes the clamped hp ratio into this; while it is null the bar update is
    /// skipped.
    /// </summary>
    public KCharacterHUDHPBar hudHP;

    public KCharacterHUDEmoticon EmoticonHUD;

    // 행동 제한 
    public KActionLimited actionLimited = new KActionLimited();

    // 적, 아군, 중립
    public TEAMTYPE teamID;

    //InGameUI
    public bool isClickedHPItem;
    public bool isClickedMPItem;

    //PVP
    protected Color colorHpPlus = Color.green;
    /// <summary>
    /// Together with colorHpPlus, these colour the floating HP and MP numbers drawn by
    /// CalcuSkillBuff_GetValue: the plus colours for positive amounts, the minus colours for
    /// negative ones.
    /// </summary>
    protected Color colorHpMinus = Color.red;
    protected Color colorMpPlus = Color.blue;
    protected Color colorMpMinus = Color.magenta;


    /// <summary>
    /// The shadow is built before the slot lookup. CreateShadow finds its own Footsteps child, so
    /// it does not rely on FindDummy.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        // This stays null when there is no Footsteps child, and DestroyShadow then has nothing to
        // remove.
        _shadowObject = CreateShadow();

        _isHitFlashing = false;

        // Missing slots are only reported, and only when KSystemInfo.IsLog is set; creation
        // continues either way.
        this.FindDummy();
        if (trStruck_Slot == null && KSystemInfo.IsLog)
        {
            Debug.Log(string.Format("{0}{1}",name,": Struck_Slot do not exist"));
        }
        if (trEffect_Slot == null && KSystemInfo.IsLog)
        {
            Debug.Log(string.Format("{0}{1}", name, ": Effect_Slot do not exist"));
        }
    }

    /// <summary>
    /// Empty in this class. While hudHP remains null, UpdateHPBar returns without doing anything.
    /// </summary>
    public virtual void CreateHudHP()
    {
        
    }

    /// <summary>
    /// Each call overwrites all six slot fields with the lookup result. A value assigned
    /// beforehand, including the public ones, is replaced by whatever KUtil.FindChild returns for
    /// that name.
    /// </summary>
    public void FindDummy()
    {
        trStruck_Slot = KUtil.FindChild(this.gameObject, KDefine.Struck_Slot);
        trEffect_Slot = KUtil.FindChild(this.gameObject, KDefine.Effect_Slot);
        trFire_Slot1 = KUtil.FindChild(this.gameObject, KDefine.Fire_Slot1);
        trFire_Slot2 = KUtil.FindChild(this.gameObject, KDefine.Fire_Slot2);
        trControl_Slot = KUtil.FindChild(this.gameObject, KDefine.Control_Slot);
        trCenter_Effect = KUtil.FindChild(this.gameObject, KDefine.Center_Effect);
    }

    /// <summary>
    /// 캐릭터 공통 초기화
    /// PC 캐릭터 또는 Enemy 캐릭터가 Initialize 되기 전에 불린다.
    /// </summary>
    public void InitializeCommon()
    {
        // Every handler is keyed by (characterType, UniqID, event type). RemoveEvent removes
        // exactly these eleven keys, so any handler added here needs a matching Remove there.
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.CreateBulletFx, new EventDele.OnCreateBulletFx(this.OnCreateBulletFx));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.CreateFootFx, new EventDele.OnCreateFootFx(this.OnCreateFootFx));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.CreateHeadUpFx, new EventDele.OnCreateHeadUpFx(this.OnCreateHeadUpFx));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.CreateHeadUpFxSB, new EventDele.OnCreateHeadUpFxSB(this.OnCreateHeadUpFxSB));

        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ApplyAbnormalStruck, new EventDele.OnApplyAbnormalStruck(this.OnApplyAbnormalStruck));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ReleaseAbnormalStruck, new EventDele.OnReleaseAbnormalStruck(this.OnReleaseAbnormalStruck));

        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ApplySkillBuffStruck, new EventDele.OnApplySkillBuffStruck(this.OnApplySkillBuffStruck));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ReleaseSkillBuffStruck, new EventDele.OnReleaseSkillBuffStruck(this.OnReleaseSkillBuffStruck));

        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ApplyActionAttack, new EventDele.OnApplyActionAttack(this.OnApplyActionAttack));
        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.ReleaseActionAttack, new EventDele.OnReleaseActionAttack(this.OnReleaseActionAttack));

        KEventManager.Ins.Add(this.characterType, this.UniqID, KEventType.GetCharReference, new EventDele.OnGetCharReference(this.OnGetCharReference));
    }

    /// <summary>
    /// 캐릭터 초기화 - PC 캐릭터 또는 Enemy 캐릭터에서 override 되어 호출된다.
    /// </summary>
    protected override void OnInitialize()
    {
        // The handlers are registered before base initialization runs. Registering with
        // KCharacterManager afterwards is what lets AttackStruck and CalculateCriticalDamage find
        // this character as an attacker by type and UniqID.
        this.InitializeCommon();
        base.OnInitialize();

        KSingleton<KCharacterManager>.ins.Add(this);
    }

    protected override void OnFinalize()
    {
        // The handlers are taken down first. Then the shadow and foot board are destroyed, because
        // they sit under ShadowRoot and would otherwise outlive the character.
        this.RemoveEvent();

        this.DestroyShadow();

        this.DestroyFootBoard();

        base.OnFinalize();
    }

    protected override void OnUpdate(float deltaTime){}


    /// <summary>
    /// This uses the current characterType and UniqID, so the values must match those that
    /// InitializeCommon used.
    /// </summary>
    public void RemoveEvent()
    {
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.CreateBulletFx);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.CreateFootFx);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.CreateHeadUpFx);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.CreateHeadUpFxSB);

        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ApplyAbnormalStruck);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ReleaseAbnormalStruck);

        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ApplySkillBuffStruck);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ReleaseSkillBuffStruck);

        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ApplyActionAttack);
        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.ReleaseActionAttack);

        KEventManager.Ins.Remove(this.characterType, this.UniqID, KEventType.GetCharReference);
    }

    /// <summary>
    /// 캐릭터의 현재 레벨을 돌려준다.
    /// Enemy 캐릭터는 밸런스 팩터를 곱할 수 있도록 override 한다.
    /// </summary>
    /// <returns></returns>
    public virtual int GetLevel()
    {
        // AttackStruck passes this value on as attackerLv; this base version reports level 1 for
        // every character.
        return 1;
    }

    protected virtual void OnDamage(ATTACKTYPE attackType, int attackTID, float damage, bool isCritical)
    {

    }

    /// <summary>
    /// This chains CalculateStruckDamage, CalculateTableDamage with Attack, CalculateCriticalDamage
    /// and CalculateExceptionDamage, then subtracts the result through DamageApply. For example, a
    /// combined 70 with a Relative table value of 150 gives 105. A critical from an attacker with
    /// cd 120 gives 126, which rounds to 126 and is taken from hp. The attackerLv argument takes no
    /// part in these steps.
    /// </summary>
    protected virtual void OnAttackDamage(int attackerUniqueID, int attackerType, int attackerLv, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        //1. 맞는 공격력 계산
        float combineDamage = this.CalculateStruckDamage(damage, magicDamage);

        //2. 공격 테이블 계산
        float tableDamage = this.CalculateTableDamage( EAttackSystemType.Attack, attackTID, combineDamage );

        //2.5. Critical 계산
        float criticalDamage = this.CalculateCriticalDamage(tableDamage, attackerType, attackerUniqueID, isCritical);

        //3. 예외조건(1보다 작으면 1로) 처리하여 최종뎀
        float finalDamage = this.CalculateExceptionDamage(criticalDamage);

        //4. 적용
        this.DamageApply(finalDamage);
    }

    /// <summary>
    /// This returns true for any skill whose Type is Recovery, even when Kind is neither HP nor MP;
    /// in that case healingValue keeps the caller's value and no pool changes. Every other skill
    /// type returns false and leaves healingValue alone.
    /// </summary>
    protected virtual bool OnSkillRecovery(int attackerType, int attackerUID, int skillTID, ref float healingValue)
    {
        RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTID);

        if (skillTable.Type == (int)ESkillType.Recovery) //Recovery
        {
            switch ((ESRecoveryKind)skillTable.Kind)
            {
                case ESRecoveryKind.HP:
                    // Passing baseAbility.hp by ref lets OnSkillRecovery_Calculate add to and
                    // clamp the pool directly. healingValue receives the amount added before
                    // clamping.
                    healingValue = OnSkillRecovery_Calculate(skillTID, ref this.baseAbility.hp, this.baseAbility.maxHP);
                    break;
                case ESRecoveryKind.MP:
                    healingValue = OnSkillRecovery_Calculate(skillTID, ref this.baseAbility.mp, this.baseAbility.maxMP);
                    break;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// The recovery is added to fHpMp, and fHpMp is then capped at maxHpMp. For example, with maxHP
    /// 500, hp 450 and a Relative value of 20, the recovery is 500 × 0.2 = 100. hp becomes 550 and
    /// is cut to 500, yet the method returns 100.
    /// </summary>
    protected virtual float OnSkillRecovery_Calculate(int skillTID, ref float fHpMp, float maxHpMp)
    {
        float recovery = 0f;

        EDamageKindValue recoveryKindValue = EDamageKindValue.None;

        RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTID);

        // With no record the kind stays None, so neither branch reads the record: the recovery is
        // 0 and the pool is only capped.
        if (skillTable != null)
            recoveryKindValue = (EDamageKindValue)skillTable.KindValue;


        //절대회복
        if (recoveryKindValue == EDamageKindValue.Absolute)
        {
            // Absolute adds the table value as a flat amount; a value of 30 adds exactly 30.
            recovery = skillTable.value;
            fHpMp += recovery;
        }
		//상대회복
        else if (recoveryKindValue == EDamageKindValue.Relative)
        {
            // Relative treats the table value as a percentage of the maximum pool.
            recovery = maxHpMp * PercentToRatio(skillTable.value);
            fHpMp += recovery;
        }

        //최대 HP/MP 보다 크지 않게 설정
        if (fHpMp > maxHpMp)
        {
            fHpMp = maxHpMp;
        }

        // The returned amount can be larger than what actually fitted below the maximum.
        return recovery; //회복량 돌려준다
    }


    /// <summary>
    /// This is the skill version of the damage chain. It looks up the skill table instead of the
    /// attack table and takes the physical, magic and critical inputs from statDamage.
    /// </summary>
    protected virtual void OnSkillDamage(int attackerType, int attackerUID, int skillTID, StatDamage statDamage)
    {
        //1. 맞는 공격력 계산
        float combineDamage = this.CalculateStruckDamage(statDamage.Physics, statDamage.Magic);

        //2. 공격 테이블 계산
        float tableDamage = this.CalculateTableDamage(EAttackSystemType.Skill, skillTID, combineDamage);

        //2.5. Critical 계산
        float criticalDamage = this.CalculateCriticalDamage(tableDamage, attackerType, attackerUID, statDamage.isCritical);

        //3. 예외조건(1보다 작으면 1로) 처리하여 최종뎀
        float finalDamage = this.CalculateExceptionDamage(criticalDamage);

        //4. 적용
        this.DamageApply(finalDamage);
    }

    /// <summary>
    /// This base version takes only statDamage.Physics straight off hp. It skips defence, tables,
    /// critical and rounding, and ignores the magic part and the type and TID arguments. hp is
    /// floored at 0.
    /// </summary>
    protected virtual void OnDotDamageHeal(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        this.baseAbility.hp -= statDamage.Physics;

        if( baseAbility.hp < 0 )
        {
            baseAbility.hp = 0;
        }
    }

    /// <summary>
    /// This resets the shared tempAttackDamageValue through Set and returns Set's result. Every
    /// call in this class goes through that same field, so a value kept across calls can be
    /// overwritten by the next call.
    /// </summary>
    public virtual KAttackDamageValue CalculateAttackDamage(int attackTID)
    {
        return tempAttackDamageValue.Set(0, 0, false);
    }
    /// <summary>
    /// With no buff argument, the skill and dot paths both use plain ap and sp with the balance
    /// coefficients.
    /// </summary>
    public virtual StatDamage CalculateSkillDamage()
    {
        return this.CalculateStatDamage();
    }

    public virtual StatDamage CalculateDotDamage()
    {
        return this.CalculateStatDamage();
    }

    /// <summary>
    /// 캐릭터를 상대방 방향으로 돌린다
    /// </summary>
    public virtual void LookTarget(Vector3 targetPos)
    {
        Vector3 target = targetPos;
        Vector3 source = this.transform.position;

        // Zeroing both heights keeps the rotation to yaw only, so a target above or below the
        // character does not tilt it.
        target.y = 0.0f;
        source.y = 0.0f;

        Vector3 toDir = target - source;
        toDir.Normalize();

        this.transform.rotation = Quaternion.LookRotation(toDir);
    }

    /// <summary>
    /// 공격을 받는다
    /// </summary>
    public virtual void AttackStruck(int sendType, int sendUniqueID, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        // The level stays 0 when KCharacterManager has no character with this type and ID.
        int attackerLv = 0;

        // The raw sendType int is cast to CHARACTER_TYPE for the lookup, so it must hold a valid
        // enum value to match anything.
        KCharacter kChar = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)sendType, sendUniqueID);
        if (kChar != null)
        {
            attackerLv = kChar.GetLevel();
        }

        this.OnAttackDamage(sendUniqueID, sendType, attackerLv, attackTID, damage, magicDamage, isCritical);
    }

    /// <summary>
    /// 스킬을 받는다
    /// </summary>
    public virtual void SkillStruck(int sendType, int sendUniqueID, int skillTID, StatDamage statDamage)
    {
        this.OnSkillDamage(sendType, sendUniqueID, skillTID, statDamage);
    }

    /// <summary>
    /// 도트 데미지를 받는다
    /// </summary>
    public virtual void DotStruck(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        this.OnDotDamageHeal(attackerType, attackerUID, eAttackSysType, TID, abnormalTID, statDamage);
    }
    

    /// <summary>
    /// 공격을 받아 총알이 사라짐
    /// </summary>
    public virtual void ExplodeBullet(int bulletTID)
    {
        // A bulletTID of 0, or an ID with no BulletTable record, produces no explosion FX.
        if (bulletTID == 0)
            return;

        RecBulletTable bulletTbl = SingletonSD<BulletTable, int, RecBulletTable>.Ins.GetRecord(bulletTID);
        if (bulletTbl == null)
            return;

        // When parented to the struck slot the explosion follows the model; without the slot it is
        // spawned once at the character's world pose and stays there.
        if (this.trStruck_Slot != null)
        {
            KFXResourceLoader.CreateFX(bulletTbl.FXExplo, this.trStruck_Slot);
        }
        else
        {
            KFXResourceLoader.CreateFX(bulletTbl.FXExplo, this.transform.position, this.transform.rotation);
        }
    }



    // 유니크 아이디.
    public int UniqID { get { return base.uniqueID; } }
    public KBaseAbility BaseAbility { get { return baseAbility; } }

    /// <summary>
    /// 특정 위치(캐릭터의 현재 위치,각도)에 FX를 그림
    /// </summary>
    public GameObject DrawFxAtPosition(string fxPrefabName)
    {
        return KFXResourceLoader.CreateFX(fxPrefabName, this.transform.position, this.transform.rotation);
    }

    /// <summary>
    /// 특정 위치(주어진 위치,캐서터의 각도)에 FX를 그림
    /// </summary>
    public virtual GameObject DrawFxAtPosition(string fxPrefabName, Vector3 vPosition)
    {
        return KFXResourceLoader.CreateFX(fxPrefabName, vPosition, this.transform.rotation);
    }

    /// <summary>
    /// 특정 위치(주어진 위치,캐서터의 y축각도)에 FX를 그림
    /// </summary>
    public GameObject DrawFxAtPosition(string fxPrefabName, Vector3 vPosition, float fScaleX, float fScaleY, float fScaleZ)
    {
        // An empty prefab name returns null before anything is loaded.
        if (fxPrefabName == string.Empty)
            return null;

        // Only the character's yaw is kept, so the FX stands upright even if the character is
        // pitched or rolled.
        Quaternion qRotate = Quaternion.Euler(0f, this.transform.eulerAngles.y, 0f);

        return KFXResourceLoader.CreateFX(fxPrefabName, vPosition, qRotate , fScaleX, fScaleY, fScaleZ);
    }

    /// <summary>
    /// 특정 슬롯에(고정) FX를 그림
    /// </summary>
    public GameObject DrawFxAtSlot(string fxPrefabName, byte IsFXParent, string fxAttachBone)
    {
        // Returns null for an empty name or a slot GetSlot cannot resolve. A positive IsFXParent
        // parents the FX so it moves with the slot; 0 spawns it at the slot's pose at that moment.
        if (fxPrefabName == string.Empty)
            return null;

        Transform trSlot = this.GetSlot(fxAttachBone);
        if (trSlot == null)
            return null;

        if (IsFXParent > 0)
        {
            return KFXResourceLoader.CreateFX(fxPrefabName, trSlot);
        }
        else
        {
            return KFXResourceLoader.CreateFX(fxPrefabName, trSlot.position, trSlot.rotation);
        }
    }

    /// <summary>
    /// Unlike the overload with IsFXParent, this one always parents the FX under the slot.
    /// </summary>
    public GameObject DrawFxAtSlot(string fxPrefabName, string fxAttachBone)
    {
        if (fxPrefabName == string.Empty)
            return null;

        Transform trSlot = this.GetSlot(fxAttachBone);
        if (trSlot == null)
            return null;

        return KFXResourceLoader.CreateFX(fxPrefabName, trSlot);
    }

    public GameObject DrawFxFollowChar(string fxPrefabName)
    {
        // The FX is parented to the character's root, so it follows both movement and rotation.
        return KFXResourceLoader.CreateFX(fxPrefabName, this.transform);
    }

    /// <summary>
    /// 캐릭터의 위치를 돌려준다
    /// </summary>
    public Vector3 GetPosition()
    {
        return this.transform.position;
    }

    /// <summary>
    /// 캐릭터의 Forward Vector를 돌려준다( 캐릭터의 방향 )
    /// </summary>
    public virtual Vector3 GetForward()
    {
        return this.transform.forward;
    }

    public virtual Vector3 GetForward_Normalize()
    {
        // The flattened forward ignores pitch. If the character faces straight up or down, the
        // horizontal part is zero, and Unity's Normalize leaves a zero vector.
        Vector3 vFwd = this.transform.forward;
        vFwd.y = 0f;
        vFwd.Normalize();

        return vFwd;
    }

    public virtual Quaternion GetLocalRotation()
    {
        Quaternion qRotate = this.transform.localRotation;

        return qRotate;
    }


    /// <summary>
    /// 살았는 지 죽었는지 알려준다
    /// </summary>
    public virtual bool isDead { get { return this._isDead; } set { this._isDead = value; } }
    /// <summary>
    /// 살았는 지 죽었는지 알려준다
    /// </summary>
    public virtual bool isAlive { get { return !this._isDead; } }

    /// <summary>
    /// 이 캐릭터가 키조작이 가능한 상태인지
    /// </summary>
    public virtual bool isInputKey
    {
        get
        {
            // Input is refused while the system UI fade has any alpha, while the game-play wait
            // flag is set, or during a tutorial.
            if (KSystemUI.ins.fadeAlpha > 0f || KGlobalData.Ins.IsGamePlayWait || KGlobalData.Ins.isTutorial)
                return false;

            return true;
        }
    }

    public virtual void SetTransform(Vector3 position, Quaternion rotation)
    {
        this.transform.position = position;
        this.transform.rotation = rotation;

        // KLocalPet is tested first, so an object that matched both types would take only the pet
        // branch.
        if (this is KLocalPet)
        {
            KLocalPet localPet = this as KLocalPet;
            localPet.StopState();
        }
        else if( this is KLocalCharacter)
        {
            KLocalCharacter localPlayer = this as KLocalCharacter;
            // Only the local player's nav mesh agent is switched off here; turning it back on
            // happens outside this method.
            localPlayer.ActiveNavMeshAgent(false);
        }
    }

    /// <summary>
    /// 총알을 생성한다
    /// </summary>
    public KBullet OnCreateBulletFx(KAParamBullet param)
    {
        // The bullet FX is spawned at param.pos facing param.dir, tagged "Bullet", given a KBullet
        // and scaled uniformly. A table Scale of 1.5 gives a local scale of (1.5, 1.5, 1.5).
        RecBulletTable bulletTbl = SingletonSD<BulletTable, int, RecBulletTable>.Ins.GetRecord(param.bulletTID);

        //생성할 FX를 갖고 있다.
        GameObject goCreatedBullet = null;
        goCreatedBullet = KFXResourceLoader.CreateFX(bulletTbl.FXBullet, param.pos, Quaternion.LookRotation(param.dir));
        goCreatedBullet.tag = "Bullet";

        KBullet kBullet = goCreatedBullet.gameObject.AddComponent<KBullet>();

        goCreatedBullet.transform.localScale = Vector3.one * bulletTbl.Scale;

        // FootFx에서 setParam으로도 쓰기 때문에 OnCreateFootFx로 보내기 전에 반드시 이렇게 세팅해줌.
        param.attacker = this;

        if (kBullet != null)
        {
            // The param is stored before Init runs, so Init already sees param.attacker, which was
            // set to this character above.
            kBullet.paramBullet = param;
            kBullet.Init();
            return kBullet;
        }

        return null;
    }

    /// <summary>
    /// 발자국 FX를 생성한다.
    /// </summary>
    public KAnCompFootFx OnCreateFootFx(KAParamAbnormal param)
    {
        // A record already carried in param.recAbnormal is used as is; otherwise it is fetched by
        // abnormalTID.
        RecAbnormalTable abnormalTbl = null;
        //해당 abnormalTID의 FX를 이미 갖고 있다면
        if (param.recAbnormal != null)
        {
            abnormalTbl = param.recAbnormal;
        }
        else
        {
            abnormalTbl = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(param.abnormalTID);
        }

        GameObject goCreatedFoot = null;
        KAnCompFootFx kFootFx = null;
        Transform trFullFxMapping = null;

        trFullFxMapping = this.transform;
        if (trFullFxMapping == null)
        {
            return null;
        }
        // An abnormal record with no FXFoot name produces no component, and the method returns
        // null.
        if (abnormalTbl.FXFoot == string.Empty)
            return null;

        Quaternion qRotate = Quaternion.Euler(0f, this.transform.eulerAngles.y, 0f);

        // The foot FX is spawned at the character's feet with yaw only and is not parented, so it
        // stays where it was created.
        goCreatedFoot = KFXResourceLoader.CreateFX(abnormalTbl.FXFoot, this.transform.position, qRotate);

        if (goCreatedFoot == null)
        {
            return null;
        }

        kFootFx = goCreatedFoot.gameObject.AddComponent<KAnCompFootFx>();

        param.target = this; // 이 부분은 KAnComp..에서 shared ptr를 사용하는 것을 체크하며 넣어 준다.
        if (kFootFx != null)
        {
            // Only actionInstanceID is copied into the component before Init_Comp receives this
            // character.
            kFootFx.actionInstanceID = param.actionInstanceID;
            kFootFx.Init_Comp(this);
            return kFootFx;
        }

        return null;
    }

    /// <summary>
    /// 헤드업FX를 생성한다.
    /// </summary>
    public KAnCompHeadUp OnCreateHeadUpFx(KAParamAbnormal param)
    {
        // Both slot checks only log and never return. Whether FX is created depends only on the
        // slot named by AttachBone.
        if(trEffect_Slot == null)
        {
            string strMsg = string.Format("{0}{1}{2}", "!! Data Error!! : KCharacter::OnCreateHeadUpFx() ==>", this.name, " can not create HeadUpFx because  Effect_Slot do not exist" );
            Debug.LogError(strMsg);
        }
        if (trStruck_Slot == null)
        {
            string strMsg = string.Format("{0}{1}{2}", "!! Data Error!! : KCharacter::OnCreateHeadUpFx() ==>", this.name, " can not create HeadUpFx because  Struck_Slot do not exist");
            Debug.LogError(strMsg);
        }

        RecAbnormalTable abnormalTbl = null;
        //해당 abnormalTID의 FX를 이미 갖고 있다면
        if (param.recAbnormal != null)
        {
            abnormalTbl = param.recAbnormal;
        }
        else
        {
            abnormalTbl = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(param.abnormalTID);
        }

        GameObject goCreatedHeadUp = null;
        KAnCompHeadUp kHeadUpFx = null;

        // The attach point comes from the record's AttachBone through GetSlot. An unknown name or
        // a missing slot returns null, and no FX is created.
        Transform trAttachSlot = this.GetSlot(abnormalTbl.AttachBone);
        if (trAttachSlot == null)
            return null;

        if (abnormalTbl.FX == string.Empty)
            return null;

        // The head-up FX is parented under the slot so it moves with that part of the model.
        goCreatedHeadUp = KFXResourceLoader.CreateFX(abnormalTbl.FX, trAttachSlot);
        if (goCreatedHeadUp == null)
        {
            return null;
        }

        kHeadUpFx = goCreatedHeadUp.gameObject.AddComponent<KAnCompHeadUp>();

        param.target = this; // 이 부분은 KAnComp..에서 shared ptr를 사용하는 것을 체크하며 넣어 준다.
        if (kHeadUpFx != null)
        {
            kHeadUpFx.actionInstanceID = param.actionInstanceID;
            kHeadUpFx.Init_HeadUpFx(true);
            return kHeadUpFx;
        }

        return null;
    }

    /// <summary>
    /// 스킬버프헤드업FX를 생성한다.
    /// </summary>
    public KSkillBuffComp OnCreateHeadUpFxSB(KAParamSkillBuff param)
    {
        // As in the abnormal version, these checks only report; the AttachBone slot decides the
        // outcome.
        if (trEffect_Slot == null)
        {
            string strMsg = string.Format("{0}{1}{2}", "!! Data Error!! : KCharacter::OnCreateHeadUpFx(KAParamSkillBuff)", this.name, " can not create HeadUpFx because  Effect_Slot do not exist");
            Debug.LogError(strMsg);
        }
        if (trStruck_Slot == null)
        {
            string strMsg = string.Format("{0}{1}{2}", "!! Data Error!! : KCharacter::OnCreateHeadUpFx(KAParamSkillBuff)", this.name, " can not create HeadUpFx because  Struck_Slot do not exist");
            Debug.LogError(strMsg);
        }

        // The record is looked up by param.skillbuffTID on every call; no record is taken from
        // param here.
        RecSkillBuffTable skillBuffRecord = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(param.skillbuffTID);

        GameObject goCreatedHeadUp = null;
        KSkillBuffComp kHeadUpFx = null;

        // A missing slot means no FX is created.
        Transform trAttachSlot = this.GetSlot(skillBuffRecord.AttachBone);
        if (trAttachSlot == null)
            return null;
        string fxName = string.Empty;
        // FbFX is used when bFeedBack is set, and TgFX otherwise; an empty name ends the call with
        // null.
        if (param.bFeedBack)
        {
            fxName = skillBuffRecord.FbFX;
        }
        else
        {
            fxName = skillBuffRecord.TgFX;
        }

        if (fxName == string.Empty)
            return null;

        goCreatedHeadUp = KFXResourceLoader.CreateFX(fxName, trAttachSlot);
        // If CreateFX returns null, no component is added. param.target is still set below, and
        // the method returns null.
        if (goCreatedHeadUp != null)
        {
            kHeadUpFx = goCreatedHeadUp.gameObject.AddComponent<KSkillBuffComp>();
        }

        param.target = this; // 이 부분은 KAnComp..에서 shared ptr를 사용하는 것을 체크하며 넣어 준다.
        if (kHeadUpFx != null)
        {
            kHeadUpFx.actionInstanceID = param.actionInstanceID;
            kHeadUpFx.Init_HeadUpFx(true);
            return kHeadUpFx;
        }

        return null;
    }


    /// <summary>
    /// 현재 오브젝트가 가지고 있는 KCharacter를 돌려준다.
    /// </summary>
    public KCharacter OnGetCharReference()
    {
        // This answers the GetCharReference event registered in InitializeCommon with the
        // character itself.
        return this;
    }

    /// <summary>
    /// Turns a table percentage into a multiplier: 25 gives 0.25, 150 gives 1.5, and negative
    /// values stay negative.
    /// </summary>
    public float PercentToRatio(float percentValue)
    {
        float fHundred = 100.0f;
        return percentValue / fHundred;
    }

    /// <summary>
    /// For example, an original value of 200 with 15 percent gives 200 × 0.15 = 30.
    /// </summary>
    public float GetValueByPercent(float originalValue, float percentValue)
    {
        float fRatio = this.PercentToRatio(percentValue);
        return (originalValue * fRatio);
    }

    /// <summary>
    /// All six fields are converted in place. Each set of table values must pass through here
    /// exactly once, because a second pass divides by 100 again.
    /// </summary>
    public void CalcuSkillBuff_PercentToRatio(ref SkillBuffStat buffStat)
    {
        buffStat.hp = this.PercentToRatio(buffStat.hp);
        buffStat.mp = this.PercentToRatio(buffStat.mp);
        buffStat.ap = this.PercentToRatio(buffStat.ap);
        buffStat.sp = this.PercentToRatio(buffStat.sp);
        buffStat.dp = this.PercentToRatio(buffStat.dp);
        buffStat.mr = this.PercentToRatio(buffStat.mr);
    }

    //멀티타게팅이 아닌 경우 테이블에서 꺼내오기
    public SkillBuffStat CalcuSkillBuff_GetRatioFromTable(KAParamSkillBuff param, RecSkillBuffTable recBuff)
    {
        // A null record gives a null result and no further work.
        if (recBuff == null )
        {
            return null;
        }

        SkillBuffStat skillbuffStat = new SkillBuffStat();
        if (param.bFeedBack)
        {
            // With more than one bullet, the feedback values are shared evenly among them. fbHP 30
            // with totalBullets 3 gives 10 per bullet, and 0.1 after the ratio step. Target values
            // are never split.
            if (param.totalBullets > 1 )
            {
                skillbuffStat.hp = recBuff.fbHP / param.totalBullets;
                skillbuffStat.mp = recBuff.fbMP / param.totalBullets;
                skillbuffStat.ap = recBuff.fbAP / param.totalBullets;
                skillbuffStat.sp = recBuff.fbSP / param.totalBullets;
                skillbuffStat.dp = recBuff.fbDP / param.totalBullets;
                skillbuffStat.mr = recBuff.fbMR / param.totalBullets;
            }
            else
            {
                skillbuffStat.hp = recBuff.fbHP;
                skillbuffStat.mp = recBuff.fbMP;
                skillbuffStat.ap = recBuff.fbAP;
                skillbuffStat.sp = recBuff.fbSP;
                skillbuffStat.dp = recBuff.fbDP;
                skillbuffStat.mr = recBuff.fbMR;
            }
        }
        else
        {
            skillbuffStat.hp = recBuff.tgHP;
            skillbuffStat.mp = recBuff.tgMP;
            skillbuffStat.ap = recBuff.tgAP;
            skillbuffStat.sp = recBuff.tgSP;
            skillbuffStat.dp = recBuff.tgDP;
            skillbuffStat.mr = recBuff.tgMR;
        }

        // The conversion runs after the selection, so both branches produce ratios rather than
        // percentages.
        this.CalcuSkillBuff_PercentToRatio(ref skillbuffStat);

        return skillbuffStat;
    }

    public SkillBuffStat CalcuSkillBuff_GetRatio(KAParamSkillBuff param)
    {
        SkillBuffStat skillbuffStat;
        // This is the same table lookup CalcuSkillBuff_GetRatioFromTable would accept, done here
        // so a missing record returns null before the ratio step.
        RecSkillBuffTable recBuff = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(param.skillbuffTID);
        if (recBuff == null)
        {
            return null;
        }

        skillbuffStat = this.CalcuSkillBuff_GetRatioFromTable(param, recBuff);
        return skillbuffStat;
    }

    /// <summary>
    /// Each ratio is multiplied by the stat the caller passes in. An hp ratio of 0.1 with hp 500
    /// gives 50, and a dp ratio of -0.2 with dp 40 gives -8. When bDrawHUD is set, only HP and MP
    /// get floating numbers: positive values in the plus colour, negative in the minus colour, and
    /// exact zero gets none.
    /// </summary>
    public SkillBuffStat CalcuSkillBuff_GetValue(KAParamSkillBuff param, float hp, float mp, float ap, float sp, float dp, float mr, bool bDrawHUD = false)
    {
        SkillBuffStat skillbuffStatRatio = this.CalcuSkillBuff_GetRatio(param);

        //-----------------------------

        SkillBuffStat skillbuffStat = new SkillBuffStat();

        skillbuffStat.hp = skillbuffStatRatio.hp * hp;
        skillbuffStat.mp = skillbuffStatRatio.mp * mp;
        skillbuffStat.ap = skillbuffStatRatio.ap * ap;
        skillbuffStat.sp = skillbuffStatRatio.sp * sp;
        skillbuffStat.dp = skillbuffStatRatio.dp * dp;
        skillbuffStat.mr = skillbuffStatRatio.mr * mr;

        if (bDrawHUD == true)
        {
            // The regular in-game UI and the pet PVP UI are checked independently, so when both
            // instances exist the same numbers appear in both.
            if( KIngameUI.Ins!=null)
            {
                if (skillbuffStat.hp > 0f)
                {
                    KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.hp, this.trStruck_Slot.transform.position, this.colorHpPlus, this.gameObject);
                }
                else if (skillbuffStat.hp < 0f)
                {
                    KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.hp, this.trStruck_Slot.transform.position, this.colorHpMinus, this.gameObject);
                }

                if (skillbuffStat.mp > 0f)
                {
                    KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.mp, this.trStruck_Slot.transform.position, this.colorMpPlus, this.gameObject);
                }
                else if (skillbuffStat.mp < 0f)
                {
                    KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.mp, this.trStruck_Slot.transform.position, this.colorMpMinus, this.gameObject);
                }
            }

            if(KPetPVPIngameUI.Ins != null)
            {
                if (skillbuffStat.hp > 0f)
                {
                    KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.hp, this.trStruck_Slot.transform.position, this.colorHpPlus, this.gameObject);
                }
                else if (skillbuffStat.hp < 0f)
                {
                    KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.hp, this.trStruck_Slot.transform.position, this.colorHpMinus, this.gameObject);
                }

                if (skillbuffStat.mp > 0f)
                {
                    KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.mp, this.trStruck_Slot.transform.position, this.colorMpPlus, this.gameObject);
                }
                else if (skillbuffStat.mp < 0f)
                {
                    KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, skillbuffStat.mp, this.trStruck_Slot.transform.position, this.colorMpMinus, this.gameObject);
                }
            }
        }

        return skillbuffStat;
    }
    
    public void CalcuSkillBuff_ApplyStat(float hp, float mp, float ap, float sp, float dp, float mr)
    {
        // The deltas are added to the ability cast to the type matching characterType. The MOB
        // branch leaves mp untouched, other character types change nothing, and no clamping is
        // done, so hp can pass maxHP here.
        switch( this.characterType )
        {
            case CHARACTER_TYPE.PLAYER:
                KPlayerAbillity playerAbillity = (KPlayerAbillity)this.baseAbility;
                playerAbillity.hp += hp;
                playerAbillity.mp += mp;
                playerAbillity.ap += ap;
                playerAbillity.sp += sp;
                playerAbillity.dp += dp;
                playerAbillity.mr += mr;
                break;
            case CHARACTER_TYPE.PET:
                KPetAbillity petAbillity = (KPetAbillity)this.baseAbility;
                petAbillity.hp += hp;
                petAbillity.mp += mp;
                petAbillity.ap += ap;
                petAbillity.sp += sp;
                petAbillity.dp += dp;
                petAbillity.mr += mr;
                break;
            case CHARACTER_TYPE.MOB:
                KEnemyAbillity enemyAbillity = (KEnemyAbillity)this.baseAbility;
                enemyAbillity.hp += hp;
                enemyAbillity.ap += ap;
                enemyAbillity.sp += sp;
                enemyAbillity.dp += dp;
                enemyAbillity.mr += mr;
                break;
        }
    }

    //Hp,Mp 버프는 마이너스가 될 수 없음
    //즉 0 이하가 될 수 없음, 때문에 release는 HP,MP는 제외함
    public void CalcuSkillBuff_ReleaseStat(float ap, float sp, float dp, float mr)
    {
        // Only ap, sp, dp and mr are subtracted. To restore the stats exactly, the caller must
        // pass the same amounts that CalcuSkillBuff_ApplyStat added for them.
        switch (this.characterType)
        {
            case CHARACTER_TYPE.PLAYER:
                KPlayerAbillity playerAbillity = (KPlayerAbillity)this.baseAbility;
                playerAbillity.ap -= ap;
                playerAbillity.sp -= sp;
                playerAbillity.dp -= dp;
                playerAbillity.mr -= mr;
                break;
            case CHARACTER_TYPE.PET:
                KPetAbillity petAbillity = (KPetAbillity)this.baseAbility;
                petAbillity.ap -= ap;
                petAbillity.sp -= sp;
                petAbillity.dp -= dp;
                petAbillity.mr -= mr;
                break;
            case CHARACTER_TYPE.MOB:
                KEnemyAbillity enemyAbillity = (KEnemyAbillity)this.baseAbility;
                enemyAbillity.ap -= ap;
                enemyAbillity.sp -= sp;
                enemyAbillity.dp -= dp;
                enemyAbillity.mr -= mr;
                break;
        }
    }
    

    /// <summary>
    /// 스킬버프를 받는다.
    /// </summary>
    public virtual void OnApplySkillBuffStruck(KAParamSkillBuff param)
    {
    }

    /// <summary>
    /// 스킬버프를 받는다.
    /// </summary>
    public virtual void OnReleaseSkillBuffStruck(KAParamSkillBuff param)
    {
    }

    /// <summary>
    /// 상태이상공격을 받는다.
    /// </summary>
    public virtual void OnApplyAbnormalStruck(KAParamAbnormal anParam)
    {
        // Both the apply and release paths read anParam.recAbnormal directly. Unlike the FX
        // creators, they have no fallback lookup by abnormalTID, so the record must be filled
        // before these handlers fire.
        actionLimited.OnApply(anParam.recAbnormal.ActionLimited);
    }

    public virtual void OnReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        actionLimited.OnRelease(anParam.recAbnormal.ActionLimited);
    }

    /// <summary>
    /// 공격을 받고 있음.
    /// </summary>
    public virtual void OnApplyActionAttack( KAParamAttack kParam )
    {
    }

    /// <summary>
    /// 공격을 받지 않음.
    /// </summary>
    public virtual void OnReleaseActionAttack(KAParamAttack kParam)
    {
    }

    /// <summary>
    /// 그림자 생성
    /// </summary>
    /// <returns>The shadow.</returns>
    public virtual GameObject CreateShadow()
    {
        //Footsteps라는 dummy가 없으면 그림자를 생성하지 않는다.
        Transform footStep_dummy = KUtil.FindChild(this.gameObject, "Footsteps");
        // A model without a Footsteps child gets no shadow, and OnCreate stores null.
        if( footStep_dummy == null )
        {
            return null;
        }

        //----------------------------

        //그림자 프리팹을 넣을 Root
        GameObject shadowRoot = GameObject.Find("ShadowRoot");
        // All shadows share one scene root, found by name or created at the origin. Because they
        // are not children of the character, they must be destroyed through DestroyShadow.
        if( shadowRoot == null)
        {
            shadowRoot = new GameObject("ShadowRoot");
            shadowRoot.transform.position = new Vector3( 0, 0, 0 );
        }

        //그림자들을 담을 그림자 Object생성
        GameObject shadowObject = new GameObject("Shadow");
        shadowObject.transform.parent = shadowRoot.transform;

        //그림자로써의 동작들
        KShadow shadowComponent = shadowObject.AddComponent<KShadow>();
        shadowComponent.parentCharacter = this;
        // KShadow gets the character, the foot dummy, a lift of 0.1 above the ground and a scale
        // factor of 1; CreateFootBoard uses 0.14 for the lift.
        shadowComponent.groundOffset = new Vector3(0, 0.1f, 0);
        shadowComponent.footStep = footStep_dummy;
        shadowComponent.scaleFactor = 1f;

        //----------------------------
        
        //실제 그림자 모습들
        UnityEngine.Object obj = AssetBundleMgr.LoadBundle(SHADOW_PREFAB, false, ".txt");

        // The loaded bundle object is cast to GameObject when instantiated, then placed at the
        // local origin of the Shadow holder.
        GameObject realShadow = (GameObject)UnityEngine.Object.Instantiate(obj);

        realShadow.transform.parent = shadowObject.transform;
        realShadow.transform.localPosition = Vector3.zero;

        //----------------------------
        return shadowObject;
    }

    public void DestroyShadow()
    {
        // The null check and the reset afterwards let DestroyShadow be called more than once
        // without effect.
        if( this._shadowObject != null)
        {
            UnityEngine.Object.Destroy( this._shadowObject );
            this._shadowObject = null;
        }

        return;
    }

    /// <summary>
    /// Builds a holder named FootBoard under ShadowRoot with a KShadow lifted 0.14 above the
    /// ground, holding an instance of prefabName. Returns null when there is no Footsteps child.
    /// </summary>
    public virtual GameObject CreateFootBoard(string prefabName)
    {
        //Footsteps라는 dummy가 없으면 그림자를 생성하지 않는다.
        Transform footStep_dummy = KUtil.FindChild(this.gameObject, "Footsteps");
        if (footStep_dummy == null)
        {
            return null;
        }

        //----------------------------
        //그림자 프리팹을 넣을 Root
        GameObject shadowRoot = GameObject.Find("ShadowRoot");
        if (shadowRoot == null)
        {
            shadowRoot = new GameObject("ShadowRoot");
            shadowRoot.transform.position = new Vector3( 0, 0, 0 );
        }

        // Any child named FootBoard directly under the Footsteps object is destroyed before the
        // new board is built.
        Transform alreadyFootBoard = footStep_dummy.transform.FindChild("FootBoard");
        if( alreadyFootBoard != null)
        {
            GameObject.Destroy(alreadyFootBoard.gameObject);
        }

        //그림자들을 담을 그림자 Object생성
        GameObject shadowObject = new GameObject("FootBoard");
        shadowObject.transform.parent = shadowRoot.transform;

        //그림자로써의 동작들
        KShadow shadowComponent = shadowObject.AddComponent<KShadow>();
        shadowComponent.parentCharacter = this;
        shadowComponent.groundOffset = new Vector3(0, 0.14f, 0);
        shadowComponent.footStep = footStep_dummy;
        shadowComponent.scaleFactor = 1f;

        //----------------------------
        //실제 그림자 모습들
        UnityEngine.Object obj = AssetBundleMgr.LoadBundle(prefabName, false, ".txt");

        GameObject realShadow = (GameObject)UnityEngine.Object.Instantiate(obj);

        realShadow.transform.parent = shadowObject.transform;
        realShadow.transform.localPosition = Vector3.zero;

        //----------------------------
        return shadowObject;
    }

    public void DestroyFootBoard()
    {
        if (this._footBoardObject != null)
        {
            // As with the shadow, the board lives under ShadowRoot and disappears only through
            // this call or CreateFootBoardEx.
            UnityEngine.Object.Destroy(this._footBoardObject);
            this._footBoardObject = null;
        }

        return;
    }

    public void CreateFootBoardEx(string prefabName)
    {
        // A board previously stored here is destroyed before the new one is stored.
        this.DestroyFootBoard();
        // The stored reference becomes null when the model has no Footsteps child, so the
        // character is then left with no board.
        this._footBoardObject = this.CreateFootBoard(prefabName);
    }

    public void ShowHitFlashEffect(float durationTime)
    {
        // A character at exactly 0 hp does not flash.
        if (this.baseAbility.hp == 0f)
        {
            return;
        }

        // Unity cannot start a coroutine on an inactive object, and without collected materials
        // there is nothing to swap. Starting the coroutine by name is what allows
        // RestoreHitFlashImmediate to stop it by name.
        if (this.gameObject.activeSelf && this._backupMaterials.Count > 0 && this._backupRenderers.Count > 0)
        {
            this.StartCoroutine("DoHitFlashEffect", durationTime);
        }
    }

    /// <summary>
    /// These three lists run in parallel: index i in each refers to the same renderer, and
    /// CollectMaterial always fills or clears them together.
    /// </summary>
    private List<Renderer> _backupRenderers = new List<Renderer>();
    private List<Material[]> _backupMaterials = new List<Material[]>();
    private List<Material[]> _hitFlashMaterials = new List<Material[]>();

    public void CollectMaterial(string containsName)
    {
        // Clearing first means a second call replaces the earlier collection instead of adding
        // duplicate renderers.
        this._backupRenderers.Clear();
        this._backupMaterials.Clear();
        this._hitFlashMaterials.Clear();

        // Called without includeInactive, this collects only renderers on active objects, so
        // renderers that are inactive at collection time never flash.
        Renderer[] renderers = this.GetComponentsInChildren<Renderer>();

        for (int i = 0; i < renderers.Length; ++i)
        {
            // A renderer is kept only if it has at least one material and its name contains
            // containsName; the match is case-sensitive.
            if (renderers[i] != null && 
                renderers[i].materials != null && 
                renderers[i].materials.Length > 0 &&
                renderers[i].name.Contains(containsName))
            {
                this._backupRenderers.Add(renderers[i]);

                // The current material array is copied so the renderer can be put back exactly as
                // it was after the flash.
                Material[] backupMaterails = new Material[renderers[i].materials.Length];
                renderers[i].materials.CopyTo(backupMaterails, 0);
                this._backupMaterials.Add(backupMaterails);

                Material[] hitFlashMaterials = new Material[renderers[i].materials.Length];
                for (int j = 0; j < hitFlashMaterials.Length; ++j)
                {
                    // Every slot gets the same flash material. In this class
                    // sharedHitFlashMaterial returns null, so a subclass supplies the real one.
                    hitFlashMaterials[j] = this.sharedHitFlashMaterial;
                }
                this._hitFlashMaterials.Add(hitFlashMaterials);
            }
        }
    }

    private IEnumerator DoHitFlashEffect(float durationTime)
    {
        // A flash that is already running is neither restarted nor extended by a new request.
        if (this._isHitFlashing)
        {
            yield break;
        }

        this._isHitFlashing = true;

        // hit flash 적용
        for (int i = 0; i < this._backupRenderers.Count; ++i)
        {
            // Assigning a new array to materials swaps every sub-material of the renderer at once.
            this._backupRenderers[i].materials = this._hitFlashMaterials[i];
        }

        // 원래 Material로 복귀
        if (durationTime > 0f)
        {
            // A duration of 0 or less skips the wait, so the original materials are put back
            // within the same frame.
            yield return new WaitForSeconds(durationTime);
        }

        for (int i = 0; i < this._backupRenderers.Count; ++i)
        {
            this._backupRenderers[i].materials = this._backupMaterials[i];
        }

        // The flag is cleared only after the original materials are back, so a stopped coroutine
        // would leave it set; RestoreHitFlashImmediate resets it.
        this._isHitFlashing = false;
    }

    public void RestoreHitFlashImmediate()
    {
        // Stops the named coroutine, then puts the original materials back and clears the flag, so
        // the next ShowHitFlashEffect can start.
        this.StopCoroutine("DoHitFlashEffect");
        this._isHitFlashing = false;
        for (int i = 0; i < this._backupRenderers.Count; ++i)
        {
            this._backupRenderers[i].materials = this._backupMaterials[i];
        }
    }

    public bool isCollectedMaterials
    {
        // This becomes true once CollectMaterial has kept at least one renderer.
        get { return this._backupMaterials.Count > 0; }
    }

    public bool isHitFlashing { get { return this._isHitFlashing; } }

    public virtual Material sharedHitFlashMaterial
    {
        // This base value is null, and CollectMaterial copies whatever it returns into every flash
        // slot.
        get { return null; }
    }

    public void UpdateHPBar()
    {
        if (this.hudHP == null)
        {
            return;
        }

        // For example, hp 120 with maxHP 400 gives 0.3. hp above maxHP clamps to 1, and negative
        // values clamp to 0.
        float ratio = this.baseAbility.hp / this.baseAbility.maxHP;
        this.hudHP.value = Mathf.Clamp(ratio, 0f, 1f);
    }

    /// <summary>
    /// AttackStruck , SkillStruck 등으로 오는 메시지를 무시할지 여부
    /// </summary>
    public virtual bool ignoreStruckMessage { get { return false; } }

    /// <summary>
    /// 특정 포인트의 해당 슬롯을 돌려준다.( 캐릭터마다 다르게 정의 )
    /// Effect_Slot, Fire_Slot1, Fire_Slot2
    /// KMonsterComponent.cs 의 AddMonsterComponent 에서 타입은 다 돌아가도록 정의함
    /// DUMMY는 Stage List의 Control_Slot으로 돌림
    /// </summary>
    public Transform GetSlot(string slotName)
    {
        // The fixed slot names are compared exactly. Only the POSITION case is upper-cased first,
        // so any casing of that name returns the root transform, and any other unknown name
        // returns null.
        if (slotName == KDefine.Struck_Slot)
        {
            return this.trStruck_Slot;
        }
        else if (slotName == KDefine.Effect_Slot)
        {
            return this.trEffect_Slot;
        }
        else if (slotName == KDefine.Fire_Slot1)
        {
            return this.trFire_Slot1;
        }
        else if (slotName == KDefine.Fire_Slot2)
        {
            return this.trFire_Slot2;
        }
        else if (slotName == KDefine.Control_Slot)
        {
            return this.trControl_Slot;
        }
        else if (slotName == KDefine.Center_Effect)
        {
            return this.trCenter_Effect;
        }
        else if (slotName.ToUpper() == KDefine.POSITION)
        {
            return this.transform;
        }
        
        return null;
    }

    #region BulletEvent를 위한 가상함수
    /// <summary>
    /// This base version does nothing; subclasses that play animations override it.
    /// </summary>
    public virtual void PlayAnimation( string animationName )
    {
    }
    /// <summary>
    /// PVP의 경우 이 부분이 있어야 Bullet의 충돌체 check를 한다.
    /// PVE는 존재의 의미가 없으나, 이제 없을 수 없으니... 비워둔다.
    /// </summary>
    /// <param name="other"></param>
    /// <param name="kBullet"></param>
    public virtual void OnTriggerEnter_FeedBackByBullet(Collider other, KBullet kBullet)
    { }

    public virtual void OnTriggerEnter_FeedBackToAttacker(KBulletCollideInfo kCollideInfo)
    { }
    #endregion

    public virtual void Dead()
    {
        // Only the first call zeroes hp and mp and sets the flag; later calls change nothing.
        // Setting isDead directly skips the stat reset.
        if (!this._isDead)
        {
            this.baseAbility.hp = 0f;
            this.baseAbility.mp = 0f;
            this._isDead= true;
        }
    }

    /// <summary>
    /// CreateShadow loads the prefab from this bundle path.
    /// </summary>
    public static string SHADOW_PREFAB = "Etc/Shadow/Shadow";
    public static string FOOTBOARD_PREFAB = "Etc/Shadow/Shadow";
    #region Attack,Skill,Dot Calculate

    /// <summary>
    /// Builds outgoing physical and magic damage from ap and sp. For example, a PLAYER with ap 200,
    /// sp 80, buffAT 0 and attackCoefficientPC 50 gets Physics 200 × 0.5 = 100 and Magic 80 × 0.5 =
    /// 40.
    /// </summary>
    public StatDamage CalculateStatDamage(float buffAT = 0)
    {
        StatDamage statDamage = new StatDamage();

        // The balance table is read with no key, so one global record drives every coefficient
        // here.
        RecBalanceTable balanceTbl = SingletonSD<BalanceTable, string, RecBalanceTable>.Ins.GetRecord();

        float fBuff = 0f;
        float fAttackCoefficientBalance = 1f;
        float fBalanceCoefficient = 1f; 
        // buffAT is applied only to PLAYER and PET, and it is added to both ap and sp. A MOB is
        // also scaled by KEnemyBalance's balancePoint.
        switch (this.characterType)
        {
            case CHARACTER_TYPE.PLAYER:
                fBuff = buffAT;
                fAttackCoefficientBalance = balanceTbl.attackCoefficientPC;
                break;
            case CHARACTER_TYPE.PET:
                fBuff = buffAT;
                fAttackCoefficientBalance = balanceTbl.attackCoefficientPet;
                break;
            case CHARACTER_TYPE.MOB:
                fAttackCoefficientBalance = balanceTbl.attackCoefficientMob;
                fBalanceCoefficient = KSingleton<KEnemyBalance>.ins.balancePoint;
                break;
            case CHARACTER_TYPE.ENTITY:
                fAttackCoefficientBalance = balanceTbl.attackCoefficientEntity;
                break;
            case CHARACTER_TYPE.SUMMON:
                fAttackCoefficientBalance = balanceTbl.attackCoefficientSummon;
                break;
        }

        // A character type outside the switch keeps the default coefficient of 1, which this step
        // turns into 0.01.
        fAttackCoefficientBalance = this.PercentToRatio(fAttackCoefficientBalance);
        statDamage.Physics = (baseAbility.ap + fBuff) * fAttackCoefficientBalance * fBalanceCoefficient;
        statDamage.Magic = (baseAbility.sp + fBuff) * fAttackCoefficientBalance * fBalanceCoefficient;

        return statDamage;
    }

    /// <summary>
    /// Subtracts defence from incoming damage. For a PLAYER with dp 50, mr 20, defenceCoefficientPC
    /// 100 and damageCoefficient 100, incoming 100 physical and 40 magic gives (100 − 50) + (40 −
    /// 20) = 70.
    /// </summary>
    public float CalculateStruckDamage(float statDamagePhysics, float statDamageMagic, float buffDP = 0f)
    {
        RecBalanceTable balanceTbl = SingletonSD<BalanceTable, string, RecBalanceTable>.Ins.GetRecord();

        float fBuff = 0f;
        float fDefenceCoefficientBalance = 1f;
        float fDamageCoefficient = 1f;
        float fBalanceCoefficient = 1f; 

        // buffDP counts only for PLAYER and PET, and only a MOB is scaled by balancePoint. ENTITY
        // keeps the default coefficient of 1, which becomes 0.01 after the percentage step, so its
        // defence is nearly nil.
        switch (this.characterType)
        {
            case CHARACTER_TYPE.PLAYER:
                fBuff = buffDP;
                fDefenceCoefficientBalance = balanceTbl.defenceCoefficientPC;
                break;
            case CHARACTER_TYPE.PET:
                fBuff = buffDP;
                fDefenceCoefficientBalance = balanceTbl.defenceCoefficientPet;
                break;
            case CHARACTER_TYPE.MOB:
                fDefenceCoefficientBalance = balanceTbl.defenceCoefficientMob;
                fBalanceCoefficient = KSingleton<KEnemyBalance>.ins.balancePoint;
                break;
            case CHARACTER_TYPE.ENTITY:
                break;
            case CHARACTER_TYPE.SUMMON:
                fDefenceCoefficientBalance = balanceTbl.defenceCoefficientSummon;
                break;
        }

        fDefenceCoefficientBalance = this.PercentToRatio(fDefenceCoefficientBalance);        
        // damageCoefficient is a single global percentage that scales both parts after defence is
        // taken off.
        fDamageCoefficient = this.PercentToRatio(balanceTbl.damageCoefficient);

        float fPhysicDefence = (baseAbility.dp + fBuff) * fDefenceCoefficientBalance * fBalanceCoefficient;
        float fMagicDefence = (baseAbility.mr + fBuff) * fDefenceCoefficientBalance * fBalanceCoefficient;

        float fStruckPhysicDamage = (statDamagePhysics - fPhysicDefence) * fDamageCoefficient;
        float fStruckMagicDamage = (statDamageMagic - fMagicDefence) * fDamageCoefficient;

        // Each part is floored on its own, so surplus magic damage cannot make up for physical
        // damage fully blocked by defence.
        fStruckPhysicDamage = Mathf.Max(fStruckPhysicDamage, 0); //음수가 되지 않음
        fStruckMagicDamage = Mathf.Max(fStruckMagicDamage, 0); //음수가 되지 않음

        float fCombineDamage = fStruckPhysicDamage + fStruckMagicDamage; //총 대미지

        fCombineDamage = Mathf.Max(fCombineDamage, 0); //음수가 되지 않음

        return fCombineDamage;
    }

    /// <summary>
    /// Absolute adds the table value, and Relative scales by it as a percentage. With a combined
    /// 70, Absolute 30 gives 100 and Relative 150 gives 105. A missing record or a None kind gives
    /// 0, which CalculateExceptionDamage later raises to 1.
    /// </summary>
    public float CalculateTableDamage( EAttackSystemType eAttackSysType, int TID, float combineDamage, bool isDot = false )
    {
        float fDamage = 0f;
        float fTableDamage = 0f;

        EDamageKindValue kindValue = EDamageKindValue.None;

        if (eAttackSysType == EAttackSystemType.Attack)
        {
            RecAttackTable attackTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(TID);
            if (attackTable != null)
            {
                // isDot switches to the dot kind and dot value columns of the same record.
                if (isDot)
                {
                    kindValue = (EDamageKindValue)attackTable.DotKindValue;
                    fTableDamage = attackTable.dotValue;
                }
                else
                {
                    kindValue = (EDamageKindValue)attackTable.KindValue;
                    fTableDamage = (float)attackTable.Value;
                }
            }
        }
        else if (eAttackSysType == EAttackSystemType.Skill)
        {
            RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(TID);
            if (skillTable != null)
            {
                if (isDot)
                {
                    kindValue = (EDamageKindValue)skillTable.DotKindValue;
                    fTableDamage = skillTable.dotValue;
                }
                else
                {
                    kindValue = (EDamageKindValue)skillTable.KindValue;
                    fTableDamage = skillTable.value;
                }
            }
        }

        //절대
        if (kindValue == EDamageKindValue.Absolute)
        {
            fDamage = combineDamage + fTableDamage;
        }
        //상대
        else if (kindValue == EDamageKindValue.Relative)
        {
            fDamage = combineDamage * this.PercentToRatio(fTableDamage);
        }

        return fDamage;
    }

    public float CalculateTableDotHealing(EAttackSystemType eAttackSysType, int TID, byte AffectCount)
    {
        //일단 Dot Attack에대해서는 다루지 않는다
        if (eAttackSysType == EAttackSystemType.Attack)
        {
            return 0f;
        }

        RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(TID);
        if (skillTable == null)
        {
            return 0f;
        }

        //Recovery 타입이 아니면 돌림
        if (skillTable.Type != (int)ESkillType.Recovery)
        {
            return 0f;
        }

        float healing = 0f;
        float tableHealing = 0f;
        EDamageKindValue kindValue = EDamageKindValue.None;

        // Only the Skill type sets the kind and value, so any other system type reaching this
        // point leaves the kind None and heals 0.
        if (eAttackSysType == EAttackSystemType.Skill)
        {
            kindValue = (EDamageKindValue)skillTable.DotKindValue;
            tableHealing = skillTable.dotValue;
        }

        float maxHpMp = 0f;
        // A Kind that is neither HP nor MP leaves the maximum at 0, and the switch below then
        // applies nothing.
        if (skillTable.Kind == (int)ESRecoveryKind.HP)
        {
            maxHpMp = this.baseAbility.maxHP;
        }
        else if (skillTable.Kind == (int)ESRecoveryKind.MP)
        {
            maxHpMp = this.baseAbility.maxMP;
        }

        //절대
        if (kindValue == EDamageKindValue.Absolute)
        {
            healing = tableHealing;
        }
        //상대
        else if (kindValue == EDamageKindValue.Relative)
        {
            healing = maxHpMp * this.PercentToRatio(tableHealing);
        }

        // Spreads the heal over AffectCount ticks. A Relative dotValue of 30 with maxHP 400 gives
        // 120, and with AffectCount 4 each call adds 30.
        healing /= AffectCount;

        // 해당 회복 적용
        switch ((ESRecoveryKind)skillTable.Kind)
        {
            case ESRecoveryKind.HP:
                // The heal is applied directly and then clamped between 0 and the maximum, so
                // negative table values act as drain that stops at 0.
                this.baseAbility.hp += healing;

                if (this.baseAbility.hp < 0f)
                {
                    this.baseAbility.hp = 0f;
                }
                if (this.baseAbility.hp > this.baseAbility.maxHP)
                {
                    this.baseAbility.hp = this.baseAbility.maxHP;
                }

                break;
            case ESRecoveryKind.MP:
                this.baseAbility.mp += healing;

                if (this.baseAbility.mp < 0f)
                {
                    this.baseAbility.mp = 0f;
                }
                if (this.baseAbility.mp > this.baseAbility.maxMP)
                {
                    this.baseAbility.mp = this.baseAbility.maxMP;
                }

                break;
        }

        // The returned amount is the per-tick value before clamping, not what actually changed in
        // the pool.
        return healing; //회복량 돌려준다
    }

    public float CalculateExceptionDamage(float tableDamage)
    {
        float fExceptionDamage = 0f;
        int _tableDamage = 0;

        // Adding 0.5 before the int cast rounds non-negative values half up: 12.5 becomes 13 and
        // 12.4 becomes 12.
        _tableDamage = (int)(tableDamage + 0.5f);
        fExceptionDamage = _tableDamage;

        // Any hit that rounds below 1 still deals 1, so 0.3 becomes 0 and then 1.
        fExceptionDamage = Mathf.Max(fExceptionDamage, 1);

        return fExceptionDamage;
    }

    public float CalculateCriticalDamage(float finalDamage, int attackerType, int attackerUID, bool isCritical)
    {
        // A hit that is not critical, an attacker that is not PLAYER or PET, or an attacker
        // missing from KCharacterManager all return the damage unchanged.
        if (!isCritical)
        {
            return finalDamage; //크리티컬이 아니면 그대로 반환
        }

        CHARACTER_TYPE cType = (CHARACTER_TYPE)attackerType;

        //PVE에서는 나(Player or Pet)가 크리티컬인 경우 모두 카운트한다.

        if (cType != CHARACTER_TYPE.PLAYER && cType != CHARACTER_TYPE.PET)
        {
            return finalDamage; //PLAYER나 PET만 크리티컬을 계산한다.
        }

        //----------------------------------

        KCharacter sendKCharacter = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)attackerType, attackerUID);
        if (sendKCharacter == null)
        {
            return finalDamage;
        }

        //----------------------------------
        float criticalDamage = 0f;
        // The attacker's cd is a percentage multiplier. cd 150 turns 100 into 150, and a cd below
        // 100 would lower the damage.
        float critical = this.PercentToRatio(sendKCharacter.BaseAbility.cd);
        criticalDamage = finalDamage * critical;

        return criticalDamage;
    }

    protected void DamageApply(float Damage)
    {
        // hp is floored at 0, but the death flag is not touched; Dead must be called separately.
        this.BaseAbility.hp -= Damage;
        if (this.baseAbility.hp < 0)
        {
            this.baseAbility.hp = 0;
        }
    }
    #endregion
    #region <<< deprecated - don't use >>>
    public bool CheckGround(ref bool Up, ref float Distance)
    {
        Ray ray;

        // 아래 방향
        ray = new Ray();
        // The downward cast is tried first. Up and Distance take the values from the first hit in
        // the returned array that is tagged Ground, and the upward cast runs only when none is
        // found.
        ray.origin = this.transform.position;
        ray.direction = Vector3.down;
        RaycastHit[] hitIngorageLayer = Physics.RaycastAll(ray);
        if (hitIngorageLayer != null && hitIngorageLayer.Length > 0)
        {
            for (int i = 0; i < hitIngorageLayer.Length; ++i)
            {
                if (hitIngorageLayer[i].collider.gameObject.CompareTag("Ground"))
                {
                    Up = false;
                    Distance = hitIngorageLayer[i].distance;
                    return true;
                }
            }
        }

        // 윗 방향
        ray.direction = Vector3.up;
        hitIngorageLayer = Physics.RaycastAll(ray);
        if (hitIngorageLayer != null && hitIngorageLayer.Length > 0)
        {
            for (int i = 0; i < hitIngorageLayer.Length; ++i)
            {
                if (hitIngorageLayer[i].collider.gameObject.CompareTag("Ground"))
                {
                    Up = true;
                    Distance = hitIngorageLayer[i].distance;
                    return true;
                }
            }
        }

        // When neither direction hits a Ground-tagged collider, Up and Distance keep the values
        // the caller passed in.
        return false;
    }
    #endregion

    /****************************************************************************/
    // 계산할 때 쓰이는 임시객체...
    protected KAttackDamageValue tempAttackDamageValue = new KAttackDamageValue();
}
