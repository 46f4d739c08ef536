/*
 * Pet character built on the user-character base. SetPetData loads the pet's table records and
 * unique ID, and must run before OnInitialize, which reads petData to load the level table, scale
 * stats and add the animation and skill components. A local pet picks targets in
 * CheckDamageTarget. Incoming hits arrive through OnAttackDamage, OnSkillDamage and
 * OnDotDamageHeal, which run a damage chain, cut hp, report to the server in pet PvP and call Dead
 * at zero. StartSkill, TransformPet and CheckSkillDurationTime swap between a base pet and a
 * transformed pet that share the same DbPetData, linked through changePet and timed by
 * changePetTime.
 */
using System.Collections.Generic;
using UnityEngine;

public class KPetBase : KUserCharacter
{
    /// <summary>
    /// BASE is the normal form and CHANGE the transformed form made by StartSkill. TransformPet
    /// compares the requested state with the other pet's state to decide how to set its timer.
    /// </summary>
    public enum CHANGESTATE
    {
        BASE,
        CHANGE
    }

    protected string petName = null;
    protected Shared.DbPetData petData;
    protected RecPetTable petTableData;
    protected RecAttackTable petAttackTableData;
    protected RecSkillTable petSkillTable;
    protected RecAbnormalTable petAbnormalTable;
    protected RecPetLevelTable levelTable;

    /// <summary>
    /// Links the two forms. On the base pet it holds the transformed pet created in StartSkill, and
    /// SetBasePet points the transformed pet back at the base, so TransformPet on either object
    /// swaps to the other.
    /// </summary>
    protected KPetBase changePet = null;
    protected CHANGESTATE changeState;
    /// <summary>
    /// Seconds left in the transformed form. TransformPet sets it to the abnormal record's
    /// AffectDuration on entering CHANGE, and CheckSkillDurationTime counts it down.
    /// </summary>
    protected float changePetTime = 0f;
    protected GameObject attackFXObject = null;

    /// <summary>
    /// Added to the attack table's Range when CheckDamageTarget searches its sector.
    /// </summary>
    protected float addRange = 0f; // 합 사정거리(일단은 명시적인 사정거리로 체크하도록 수정)
    private float accumulateExp;
    public Shared.DbPetData Info { get { return petData; } }
    public KPetAnimState AnimationState
    {
        get
        {
            return animationState;
        }
    }

    protected KPetAnimState animationState;

    public RecPetTable PetTableData
    {
        get
        {
            return petTableData;
        }
    }

    public RecAttackTable PetAttackTable
    {
        get
        {
            return petAttackTableData;
        }
    }

    public RecSkillTable PetSkillTable
    {
        get
        {
            return petSkillTable;
        }
    }

    public float ChangePetTime
    {
        get { return changePetTime; }
        set { changePetTime = value; }
    }

    public CHANGESTATE ChangeState
    {
        get { return changeState; }
        set { changeState = value; }
    }

    /// <summary>
    /// Looked up on every access by the owner's CharUID, so it may be null. Callers in this class
    /// test it before use.
    /// </summary>
    public KPlayerCharacter ParentCharacter
    {
        get
        {
            return KSingleton<KPlayerManager>.ins.GetCharacter(petData.CharUID);
        }
    }

    public RecPetLevelTable LevelTable
    {
        get { return levelTable; }
    }

    /// <summary>
    /// Copied from the owner in SetLevelTable. buffAT feeds CalculateStatDamage for skill and dot
    /// damage, and buffDP feeds CalculateStruckDamage for skill and dot hits. Normal attacks pass 0
    /// for both.
    /// </summary>
    public float buffAT
    {
        get;
        set;
    }

    public float buffDP
    {
        get;
        set;
    }

    /// <summary>
    /// The previous effect object is destroyed before the new one is stored, so a pet keeps at most
    /// one attack effect. Passing null clears it.
    /// </summary>
    public virtual void SetAttackFx(GameObject fxOBJ)
    {
        if (attackFXObject != null)
        {
            GameObject.DestroyObject(attackFXObject);
            this.attackFXObject = null;
        }

        this.attackFXObject = fxOBJ;
    }

    /// <summary>
    /// Swaps baseAbility for a KPetAbillity, so the later casts in SetLevelTable and
    /// CalculateSkillDamage get a pet stat object.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();

        // 스탯은 펫스탯으로 변경
        baseAbility = new KPetAbillity();
        characterType = CHARACTER_TYPE.PET;
    }

    /// <summary>
    /// Only refreshes the HP bar; the base update isn't called here.
    /// </summary>
    protected override void OnUpdate(float deltaTime)
    {
        UpdateHPBar();
    }

    protected override void OnInitialize()
    {
        // Level record keyed by petData.LevelTID, so SetPetData must have run first. Stats are
        // only rebuilt when the record exists.
        levelTable = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(petData.LevelTID);

        if(levelTable != null)
        {
            SetLevelTable(levelTable);
        }

      

        // Both animation helpers and the skill component go on the object that holds the
        // Animation. The subclass picks the skill component: KLocalPet gets the local one and
        // every other pet the remote one.
        var anim = gameObject.GetComponentInChildren<Animation>();

        anim.gameObject.AddComponent<KPetAnimationEvents>();
        animationState = anim.gameObject.AddComponent<KPetAnimState>();
        animationState.Init(petData.PetTID);
        if (this is KLocalPet)
        {
            anim.gameObject.AddComponent<KSkillPetLocal>();
        }
        else
        {
            anim.gameObject.AddComponent<KSkillPetRemote>();
        }

        // Base initialization runs last, after the components it may rely on exist.
        base.OnInitialize();
    }

    protected override void OnFinalize()
    {
        // Coroutines are stopped before base finalization, so none runs against a torn-down pet.
        base.StopAllCoroutines();
        base.OnFinalize();
    }

    public override int GetLevel()
    {
        return Info.Level;
    }

    public virtual void StopState()
    { }

    public virtual void SetActionMove(ActionParam param)
    { }

    public virtual void SetAttackTarget(KCharacter targetChar)
    { }
    

    
    /// <summary>
    /// The table argument isn't read. Stats are refilled from petData, then every listed stat is
    /// multiplied by the enchant factor. Example: StatUp 1500 gives per = 1 + 1500/10000 = 1.15, so
    /// hp 1000 becomes 1150.
    /// </summary>
    public void SetLevelTable(RecPetLevelTable table)
    {
        RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
        KPetAbillity stat = baseAbility as KPetAbillity;
        KGlobalData.Ins.GetPetBaseAbility(ref stat, petData);

        float per = 1f;
        // The enchant record is found by the pet's grade and Strengthen value. When none exists,
        // per stays 1 and the stats are left unscaled.
        RecPetEnchantTable enchantTable = SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetRecordByGradeAndEnchant(petTable.Grade, petData.Strengthen);
        if(enchantTable != null)
        {
            per = 1f + ((float)enchantTable.StatUp / 10000.0f);
        }

        stat.hp *= per;
        stat.ap *= per;
        stat.sp *= per;
        stat.dp *= per;
        stat.mr *= per;
        stat.cr *= per;
        stat.cd *= per;

        // Buffs are inherited only when the owner is found; otherwise buffAT and buffDP keep their
        // earlier values.
        if(ParentCharacter != null)
        {
            buffAT = ParentCharacter.buffAT;
            buffDP = ParentCharacter.buffDP;
        }
      

        stat.maxMP *= per;
    }

    public void SkillEventAdd()
    {
    }

    /// <summary>
    /// Fires only when the attack has a bullet record. BulletCount of 0 or 1 builds a single bullet
    /// param, and larger counts build a list. Each param is then passed to the action manager.
    /// </summary>
    public void CreateFxBullet()
    {
        if (petAttackTableData.BulletTID > 0)
        {
            List<KAParamBullet> paramList = new List<KAParamBullet>();
            if (petAttackTableData.BulletCount <= 1)
            {
                KUtil.CreateParamBullet(ref paramList, EAttackSystemType.Attack, petAttackTableData.TID, this);
            }
            else
            {
                KUtil.CreateParamBulletList(ref paramList, EAttackSystemType.Attack, petAttackTableData.TID, this);
            }

            // Either empty result means no bullet is processed.
            if (null == paramList)
            {
                return;
            }

            if (paramList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < paramList.Count; ++i)
            {
                KAParamBullet param_i = paramList[i];
                KActionManger.Ins.Process(param_i, null, null);
            }
        }
    }

    /// <summary>
    /// The isAlive check makes repeated calls harmless. Death zeroes hp, sets isDead, spawns the
    /// death effect at the struck slot, marks the owner's pet as used in the UI, hides the HUD,
    /// resets the animation and deactivates the object.
    /// </summary>
    public virtual void Dead()
    {
        if (!isAlive)
            return;

        baseAbility.hp = 0;
        isDead = true;

        if (trStruck_Slot != null)
        {
            Vector3 pos = trStruck_Slot.transform.position;
            KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Die_FX01", pos, Quaternion.identity);
        }

        if (ParentCharacter != null)
        {
            KIngameUI.Ins.SetUsedPet(ParentCharacter.UniqID, true);
        }

        if (hudHP != null)
        {
            hudHP.isVisibled = false;
        }

        // 애니메이션 적용
        AnimationState.SetAnimationState(KPetAnimState.ANIMATION_STATE.NONE, string.Empty);

        base.StopAllCoroutines();
        // Deactivating the object stops its updates. The emoticon HUD is hidden separately, and
        // only when it is active.
        base.gameObject.SetActive(false);
        if (EmoticonHUD != null && EmoticonHUD.gameObject.activeSelf)
        {
            EmoticonHUD.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only a KLocalPet picks targets; on other pets this does nothing. In PvP or pet PvP the
    /// targets are living characters of another team. Otherwise they are KEnemy mobs whose NPC Type
    /// is 1, and only when the attack's Target flags include Enemy.
    /// </summary>
    public virtual void CheckDamageTarget()
    {
        if (this is KLocalPet)
        {
            // Splits the Target bitmask into individual flags, used only by the non-PvP filter.
            List<KTargetFlag> enumFlags = KEnumBitFlag<KTargetFlag>.ParseFlag((int)petAttackTableData.Target);


            // Targets within Range plus addRange and the attack's HitAngle.
            List<KCharacter> _targetChar = DetectObjectFromSectorAll<KCharacter>(petAttackTableData.Range + addRange, petAttackTableData.HitAngle, true);
            
            if(KGlobalData.Ins.isPVP || KGlobalData.Ins.isPetPVP)
            {
                _targetChar = _targetChar.FindAll((KCharacter target) =>
                {
                    if (teamID != target.teamID && !target.isDead)
                    {
                        return true;
                    }
                    return false;

                });
            }
            else
            {
                _targetChar = _targetChar.FindAll((KCharacter target) =>
                {
                    if (target is KEnemy && enumFlags.Contains(KTargetFlag.Enemy))
                    {
                        if (target.characterType == CHARACTER_TYPE.MOB)
                        {
                            if ((target as KEnemy).recNpcTable.Type == 1)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                });
            }



            // 실제 피해를 입힐 대상이 있는지 체크
            if (_targetChar.Count > 0)
            {
                // Sends the struck notice with CalculateAttackDamage as the damage callback, so
                // damage is computed from this pet's stats.
                Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck(this, _targetChar, petAttackTableData.TID, CalculateAttackDamage);

                // Abnormal effects are applied to each target here only for attacks without a
                // bullet and with an AbnormalTID above 0.
                if (petAttackTableData.BulletTID <= 0)
                {
                    if (petAttackTableData.AbnormalTID > 0)
                    {
                        KAParamAbnormal anParam = null;
                        for (int i = 0; i < _targetChar.Count; ++i)
                        {
                            anParam = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, petAttackTableData.TID, this, _targetChar[i]);
                            Singleton<KActionManger>.Ins.Process(null, anParam, null);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ignored while a skill animation is playing or after death. Damage runs through struck
    /// (defense buff 0), table, critical and exception steps before hp is cut.
    /// </summary>
    protected override void OnAttackDamage(int attacker, int attackerType, int attackerLv, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        if (animationState.IsUsedSkill)
        { return; }

        if (isDead)
        {
            return;
        }

        float outDamage = CalculateStruckDamage(damage, magicDamage, 0);

        RecAttackTable atkTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);
        outDamage = CalculateTableDamage(EAttackSystemType.Attack, attackTID, outDamage);
        outDamage = CalculateCriticalDamage(outDamage, attackerType, attacker, isCritical);
        outDamage = CalculateExceptionDamage(outDamage);

        baseAbility.hp -= outDamage;

        //PVP 모드
        if (KGlobalData.Ins.isPetPVP)
        {
            // Damage is reported as an int, so 123.7 is sent as 123.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyHitPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, (int)outDamage);
            KPetPVPIngameUI.Ins.UpdateHP(UniqID, teamID, baseAbility.hp, baseAbility.maxHP);
        }

        // 체력이 죽었는 지 체크
        if (baseAbility.hp <= 0)
        {
            // Outside PvP, a dying KLocalPet disables its skill button and returns. Every other
            // dying pet falls through and still shows hit effects and damage text.
            Dead();

            if (KGlobalData.Ins.isPetPVP)
            {
                // The last argument is false for bot pets and true otherwise.
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyKillPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, subCharacterType == SUB_CHARACTER_TYPE.PET_Bot ? false : true);
            }
            else
            {
                if (KIngameUI.Ins != null && this is KLocalPet)
                {
                    KIngameUI.Ins.PetSkillDisable(this);
                    return;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        if (atkTable != null)
        {
            // A critical hit uses the common critical effect, and any other hit uses the attack
            // table's FXHit. Effects attach to the struck slot when there is one, else they spawn
            // at the pet's position.
            if (isCritical)
            {
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", this.transform.position, this.transform.rotation);
                }
            }
            else
            {
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX(atkTable.FXHit, trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX(atkTable.FXHit, this.transform.position, this.transform.rotation);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        if (KIngameUI.Ins)
        {
            if (attacker == KGlobalData.Ins.MyCharUID || attacker == KGlobalData.Ins.MyPetUID || attacker == KGlobalData.Ins.MySubPetUID)
            {
                KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, Color.white, this.gameObject);
            }
            else
            {
                KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, Color.red, this.gameObject);
            }
        }
        else if (KGlobalData.Ins.IsPetPVPMyTeam(UniqID))
        {
            KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, Color.white, this.gameObject);
        }
        else
        {
            KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, Color.red, this.gameObject);
        }

        ShowHitFlashEffect(0.1f);
    }

    /// <summary>
    /// Requires a positive skill ID and a living pet. When OnSkillRecovery returns true the skill
    /// was handled as recovery and no damage is taken. Otherwise the chain matches OnAttackDamage
    /// but uses buffDP as defense.
    /// </summary>
    protected override void OnSkillDamage(int attackerType, int attackerUID, int skillTID, StatDamage statDamage)
    {
        if (skillTID <= 0)
        { return; }

        if (isDead)
        {
            return;
        }

        float res = 0f;
        if (OnSkillRecovery(attackerType, attackerUID, skillTID, ref res))
        {
            return;
        }

        float outDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, buffDP);

        outDamage = CalculateTableDamage(EAttackSystemType.Skill, skillTID, outDamage);
        outDamage = CalculateCriticalDamage(outDamage, attackerType, attackerUID, statDamage.isCritical);
        outDamage = CalculateExceptionDamage(outDamage);

        baseAbility.hp -= outDamage;

        //PVP 모드
        if (KGlobalData.Ins.isPetPVP)
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyHitPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, (int)outDamage);
            KPetPVPIngameUI.Ins.UpdateHP(UniqID, teamID, baseAbility.hp, baseAbility.maxHP);
        }

        // 체력이 죽었는 지 체크
        if (baseAbility.hp <= 0)
        {
            Dead();

            if (KGlobalData.Ins.isPetPVP)
            {
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyKillPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, subCharacterType == SUB_CHARACTER_TYPE.PET_Bot ? false : true);
            }
            else
            {
                // Outside PvP the skill button is disabled only when the owner is the local
                // character.
                if (ParentCharacter is KLocalCharacter)
                {
                    KIngameUI.Ins.PetSkillDisable(this);
                }
            }

            // A killing skill hit returns here, so no damage text or hit effect is shown.
            return;
        }

        // Damage text appears only for a positive amount, in whichever UI is present.
        if (outDamage > 0)
        {
            if (KIngameUI.Ins)
            {
                KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, new Color(1f, 0f, 0f), this.gameObject);
            }
            else
            {
                KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, new Color(1f, 0f, 0f), this.gameObject);
            }
        }

        ShowHitFlashEffect(0.1f);

        RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTID);

        if (skillTable != null)
        {
            if (statDamage.isCritical)
            {
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", this.transform.position, this.transform.rotation);
                }

                // The critical marker goes to the pet PvP UI in pet PvP and to the normal UI
                // otherwise.
                if (KGlobalData.Ins.isPetPVP)
                {
                    KPetPVPIngameUI.Ins.CreateCriticalHUD(this.transform.position);
                }
                else
                {
                    KIngameUI.Ins.CreateCriticalHUD(this.transform.position);
                }
            }
            else
            {
                if (trStruck_Slot != null)
                {
                    KFXResourceLoader.CreateFX(skillTable.FXHit, trStruck_Slot);
                }
                else
                {
                    KFXResourceLoader.CreateFX(skillTable.FXHit, this.transform.position, this.transform.rotation);
                }
            }
        }
    }

    // 도트 계열로 대미지를 입었을경우
    protected override void OnDotDamageHeal(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        // 이미 캐릭터가 죽었을 경우 동일한 대미지 처리가 들어올 수 있으니 체크
        if (isDead)
        {
            return;
        }

        if (abnormalTID <= 0)
        {
            return;
        }

        // Only abnormal kind 4 (hp loss) and kind 512 (hp gain) change hp here. Any other kind
        // with a valid record skips to the FX step below.
        RecAbnormalTable abnormalTable = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(abnormalTID);

        if (abnormalTable == null)
        {
            return;
        }

        if (abnormalTable.Kind == 4) // Hp 감소
        {
            // Dot damage skips the critical step. It passes true to the table step and is applied
            // through DamageApply rather than a direct hp cut.
            float outDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, buffDP);

            outDamage = CalculateTableDamage(eAttackSysType, TID, outDamage, true);
            outDamage = CalculateExceptionDamage(outDamage);

            DamageApply(outDamage);

            //PVP 모드
            if (KGlobalData.Ins.isPetPVP)
            {
                Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyHitPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, (int)outDamage);
                KPetPVPIngameUI.Ins.UpdateHP(UniqID, teamID, baseAbility.hp, baseAbility.maxHP);
            }

            // 체력이 죽었는 지 체크
            if (baseAbility.hp <= 0f)
            {
                Dead();

                if (KGlobalData.Ins.isPetPVP)
                {
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyKillPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, subCharacterType == SUB_CHARACTER_TYPE.PET_Bot ? false : true);
                }
                else
                {
                    if (ParentCharacter is KLocalCharacter)
                    {
                        KIngameUI.Ins.PetSkillDisable(this);
                    }
                }                

                return;
            }

            if (KIngameUI.Ins)
            {
                KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, new Color(1f, 0f, 0f), this.gameObject);
            }
            else
            {
                KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, new Color(1f, 0f, 0f), this.gameObject);
            }

            ShowHitFlashEffect(0.1f);
        }
        else if (abnormalTable.Kind == 512) // Hp를 회복
        {
            // The heal amount comes from the table step with AffectCount. In pet PvP only the hp
            // display is refreshed; no hit is reported to the server.
            float outDamage = CalculateTableDotHealing(eAttackSysType, TID, abnormalTable.AffectCount);

            //PVP 모드
            if (KGlobalData.Ins.isPetPVP)
            {
                KPetPVPIngameUI.Ins.UpdateHP(UniqID, teamID, baseAbility.hp, baseAbility.maxHP);
            }

            // 체력이 죽었는 지 체크
            if (baseAbility.hp <= 0)
            {
                Dead();

                if (KGlobalData.Ins.isPetPVP)
                {
                    Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyKillPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UniqID, subCharacterType == SUB_CHARACTER_TYPE.PET_Bot ? false : true);
                }
                else
                {
                    if (ParentCharacter is KLocalCharacter)
                    {
                        KIngameUI.Ins.PetSkillDisable(this);
                    }
                }

                return;
            }

            // Heal text is drawn only when AffectCount is at most KDefine.maxDrawAffectCount.
            if (abnormalTable.AffectCount <= KDefine.maxDrawAffectCount)
            {
                if (KIngameUI.Ins)
                {
                    KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, outDamage, trStruck_Slot.transform.position, colorHpPlus, this.gameObject);
                }
                else
                {
                    KPetPVPIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, outDamage, trStruck_Slot.transform.position, colorHpPlus, this.gameObject);
                }
            }
        }

        // Reached after a nonfatal dot hit, a heal, or any other kind. The effect is skipped when
        // the record's FX equals string.Empty or its AttachBone slot isn't found.
        if (abnormalTable.FX == string.Empty)
        {
            return;
        }

        Transform fxPos = GetSlot(abnormalTable.AttachBone);
        if (fxPos == null)
        {
            return;
        }

        KFXResourceLoader.CreateFX(abnormalTable.FX, fxPos);
    }

    public override KAttackDamageValue CalculateAttackDamage(int attackTID)
    {
        // Uses CalculateStatDamage(0), so attack buffs are left out of normal attacks.
        StatDamage statDamage = CalculateStatDamage(0);
        RecAttackTable atkTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);

        return tempAttackDamageValue.Set(statDamage.Physics, statDamage.Magic, false);
    }

    /// <summary>
    /// Skill damage includes buffAT and rolls its own critical: Random.Range(0, 100) gives 0–99, so
    /// cr 25 crits on 25 of 100 values, and cr 100 or more always crits.
    /// </summary>
    public override StatDamage CalculateSkillDamage()
    {
        StatDamage dmg = CalculateStatDamage(buffAT);
        KPetAbillity stat = baseAbility as KPetAbillity;
        dmg.isCritical = false;

        int criRand = Random.Range(0, 100);
        if (criRand < stat.cr)
        {
            dmg.isCritical = true;
        }

        return dmg;
    }

    public override StatDamage CalculateDotDamage()
    {
        return CalculateStatDamage(buffAT);
    }

    /// <summary>
    /// Chained lookups: the pet record comes from PetTID, the attack record from its AtkForm, the
    /// skill from ActSkill, and the abnormal from the skill's AbnormalTID. The pet's unique ID
    /// becomes PetUID.
    /// </summary>
    public void SetPetData(Shared.DbPetData data)
    {
        petData = data;
        petTableData = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
        petAttackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(petTableData.AtkForm);
        petSkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(petTableData.ActSkill);
        petAbnormalTable = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(petSkillTable.AbnormalTID);
        uniqueID = data.PetUID;
    }

    /// <summary>
    /// Also registers this object as the owner's Pet, so the owner refers to whichever form was
    /// last switched in.
    /// </summary>
    public void SetBasePet(KPetBase parentPet)
    {
        changePet = parentPet;

        if (ParentCharacter != null)
        {
            ParentCharacter.Pet = this;
        }
    }

    public virtual void SetActivePet(bool active)
    {
        base.gameObject.SetActive(active);
    }

    /// <summary>
    /// Does nothing while isInputKey is false. The UI slot is PETSKILL_IDX plus petPos, and the
    /// event carries the active skill ID.
    /// </summary>
    public virtual void UseSkill(int petPos)
    {
        if (!isInputKey)
            return;

        if (KIngameUI.Ins != null)
        {
            KIngameUI.Ins.UseSkill(KIngameUI.PETSKILL_IDX + petPos);
        }

        KEventManager.Ins.Notify(characterType, UniqID, KEventType.UseSkill, new object[] { petTableData.ActSkill });

    }

    /// <summary>
    /// Transforms only when the skill's abnormal record has a FuryPrefab above 0. The transformed
    /// pet is created once, flagged CHANGE and reused on later casts. isMe is true when the owner
    /// is the local player's character.
    /// </summary>
    public virtual void StartSkill()
    {
        if (petAbnormalTable != null)
        {
            if (petAbnormalTable.FuryPrefab > 0)
            {
                if (changePet == null)
                {
                    bool isMe = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.CharUID == petData.CharUID;
                    changePet = KSingleton<KPetManager>.ins.CreatePet((int)petAbnormalTable.FuryPrefab, petData, transform.position, transform.rotation, isMe);
                    changePet.ChangeState = CHANGESTATE.CHANGE;
                }

                TransformPet(CHANGESTATE.CHANGE);
            }
        }
    }

    /// <summary>
    /// Runs only on a KLocalPet in CHANGE with time left. It returns true only on the call where
    /// the timer runs out, after switching back to the base form and sending the P2P notice.
    /// </summary>
    public virtual bool CheckSkillDurationTime(float deltaTime)
    {
        if (this is KLocalPet)
        {
            if (ChangeState == CHANGESTATE.CHANGE && changePetTime > 0)
            {
                changePetTime -= deltaTime;
                if (changePetTime <= 0)
                {
                    TransformPet(CHANGESTATE.BASE);
                    changePetTime = 0;
                    KSingleton<KClientNetwork>.ins.P2P_SendPetFreeSkill(this);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Activates the other form at this pet's position, then hides this one; nothing happens
    /// without a linked pet. The timer becomes 0 when both states are BASE and AffectDuration when
    /// both are CHANGE. AffectDuration comes from this pet's abnormal record.
    /// </summary>
    public virtual void TransformPet(CHANGESTATE state)
    {

        if (changePet != null)
        {
            changePet.SetBasePet(this);
            changePet.SetActivePet(true);
            changePet.SetTransform(transform.position, transform.rotation);

            if (state == CHANGESTATE.BASE && changePet.ChangeState == CHANGESTATE.BASE)
            {
                changePet.ChangePetTime = 0;
            }
            else if (state == CHANGESTATE.CHANGE && changePet.ChangeState == CHANGESTATE.CHANGE)
            {
                changePet.ChangePetTime = petAbnormalTable.AffectDuration;
            }

            SetActivePet(false);
        }
    }

    public override void OnApplySkillBuffStruck(KAParamSkillBuff param)
    {
        // Buff values use the level table as base stats, with 0 for mp.
        SkillBuffStat skillBuffStat = CalcuSkillBuff_GetValue(param, LevelTable.HP, 0, LevelTable.AP, LevelTable.SP, LevelTable.DP, LevelTable.MR);
        CalcuSkillBuff_ApplyStat(skillBuffStat.hp, skillBuffStat.mp, skillBuffStat.ap, skillBuffStat.sp, skillBuffStat.dp, skillBuffStat.mr);
    }

    public override void OnReleaseSkillBuffStruck(KAParamSkillBuff param)
    {
        SkillBuffStat skillBuffStat = CalcuSkillBuff_GetValue(param, LevelTable.HP, 0, LevelTable.AP, LevelTable.SP, LevelTable.DP, LevelTable.MR, false);

        float multiply = 1f;
        // Release scales the computed values by AffectCount when it is 1 or more. Example:
        // AffectCount 3 releases three times the single value.
        if (param.recSkillBuff.AffectCount >= 1)
        {
            multiply = param.recSkillBuff.AffectCount;
        }
        skillBuffStat.Multiply(multiply);
        CalcuSkillBuff_ReleaseStat(skillBuffStat.ap, skillBuffStat.sp, skillBuffStat.dp, skillBuffStat.mr);
    }

    public virtual void SetAbnormalStruck(KAParamAbnormal anParam)
    {
    }

    public virtual void ReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
    }

    public override void OnApplyAbnormalStruck(KAParamAbnormal anParam)
    {
        // Base handling runs first, then the subclass hook.
        base.OnApplyAbnormalStruck(anParam);

        EAbnormalKind kind = (EAbnormalKind)anParam.recAbnormal.Kind;
        if (kind == EAbnormalKind.Stun)
        {
        }
        else if (kind == EAbnormalKind.KnockBack)
        {
            ActionKnockbackParam param;
            param = new ActionKnockbackParam();

            param.duration = anParam.recAbnormal.affectDuration;
            param.distance = anParam.recAbnormal.distance;
            param.speed = anParam.recAbnormal.moveSpeed;
            param.direction = anParam.attacker.transform.forward;
        }

        SetAbnormalStruck(anParam);
    }

    public override void OnReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        base.OnReleaseAbnormalStruck(anParam);

        // 중복 검사
        if (anParam.bDeleteDuplicated)
        {
            switch ((EAbnormalKind)anParam.recAbnormal.Kind)
            {
                case EAbnormalKind.KnockBack:
                case EAbnormalKind.Stun:
                case EAbnormalKind.KnockDown:
                case EAbnormalKind.Float:
                case EAbnormalKind.Freeze:
                case EAbnormalKind.Pull:
                    {
                        // state가 강제 초기화 되는 현상이 있기 때문에 중복 예외처리 리스트는 제외한다.
                        return;
                    }
            }
        }

        // Reached for every release except duplicate releases of the listed control kinds.
        ReleaseAbnormalStruck(anParam);
    }

    //--------------------------------------------------------------------        
    // hitFlash material
    static Material _hitFlashPetMaterial = null;
    /// <summary>
    /// Built once on first use and shared by every pet through a static field. It uses a white
    /// colour and an outline colour with alpha 0, each set only when the shader has that property.
    /// </summary>
    public override Material sharedHitFlashMaterial
    {
        get
        {
            if (_hitFlashPetMaterial == null)
            {

                Color32 color = new Color32(255, 255, 255, 255);
                Color32 outlineColor = color;
                outlineColor.a = 0;

                Shader shader = Shader.Find("Custom/Toon Alpha");
                _hitFlashPetMaterial = new Material(shader);
                _hitFlashPetMaterial.color = color;
                if (_hitFlashPetMaterial.HasProperty("_Color"))
                {
                    _hitFlashPetMaterial.SetColor("_Color", color);
                }

                if (_hitFlashPetMaterial.HasProperty("_OutlineColor"))
                {
                    _hitFlashPetMaterial.SetColor("_OutlineColor", outlineColor);
                }
            }
            return _hitFlashPetMaterial;
        }
    }

    public virtual void SetCall(bool call)
    { }
}
