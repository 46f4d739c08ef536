/*
 * Trigger volume for a skill effect that strikes the characters inside it again and again.
 * SetInitInfo must run first to set the skill record and attacker. A character that enters and
 * passes the ownership and target checks is added to a list and struck at once. Update strikes
 * listed characters again whenever more than the interval has passed, until the record's hit count
 * is reached, and leaving the trigger removes them. Each strike can send skill damage over the
 * network, apply an abnormal state and a skill buff, and trigger buff feedback.
 */
using UnityEngine;
using System.Collections.Generic;

public class KSkillFxCollider : KObject
{
    protected RecSkillTable mRecSkill = null;
    protected KCharacter mAttacker = null;
    protected CHARACTER_TYPE mAttackerType = CHARACTER_TYPE.NONE;
    protected int mAttackerUID = -1;
    protected int mTID = -1;

    protected EAttackSystemType mEAttackSystemType;

    protected List<KStruckData> oldStruckList = new List<KStruckData>();

    /// <summary>
    /// One entry per character (type and UID) inside the trigger, holding the target, its last
    /// strike time and its hit count.
    /// </summary>
    private List<KFxStruckData> targets = new List<KFxStruckData>();
    /// <summary>
    /// Seconds between repeat strikes: 0.25 unless the skill record gives a positive
    /// fXColliderInterval.
    /// </summary>
    protected float mIntervalTime = 0.25f;

    void Update()
    {
        float currentTime = Time.time;
        float diffTime = 0.0f;

        for (int i = 0; i < targets.Count; i++)
        {
            var target = targets[i];
            diffTime = currentTime - target.lastStruckTime;

            // Strict comparison: with interval 0.25 and a last strike at 9.7, a frame at 10.0
            // (difference 0.3) strikes again, and one at 9.95 does not.
            if (diffTime > mIntervalTime)
            {
                Update_Strike(ref target);
                target.lastStruckTime = currentTime;
            }
        }
    }

    public void SetInitInfo(RecSkillTable rec, KCharacter kAttacker, EAttackSystemType eAttackSysType)
    {
        mRecSkill = rec;
        mTID = mRecSkill.TID;
        mAttacker = kAttacker;
        mAttackerType = kAttacker.characterType;
        mAttackerUID = kAttacker.UniqID;
        mEAttackSystemType = eAttackSysType;

        // A zero or negative interval in the record keeps the default.
        if (rec.fXColliderInterval > 0.0f)
        {
            mIntervalTime = rec.fXColliderInterval;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Enter and exit both run the ownership check first, so on a client that does not own the
        // attacker the list stays empty and no strikes happen.
        if (!CanICheckCollision())
        {
            return;
        }

        if (!IsValideCollider(other))
        {
            return;
        }

        AddCollider(other);
    }

    protected virtual void OnTriggerExit(Collider other)
    {
        if (!CanICheckCollision())
        {
            return;
        }

        if (!IsValideCollider(other))
        {
            return;
        }

        RemoveCollider(other);
    }

    protected void OnTriggerStay(Collider collider)
    {

    }

    protected bool CanICheckCollision()
    {
        // 호스트 체크
        // 방장이 모든 몹에 대한 합격 판정이 유효함
        // 또한 방장 AI 처리에 의한 몹에 대한 합격 판정도 유효
        bool isPulse = false;
        // A null record passes here, but IsValideCollider rejects it anyway.
        if (mRecSkill == null) isPulse = true;

        // Mob attacks are judged only by the host. Player, pet and sub-pet attacks are judged only
        // by the client whose own UID matches the attacker.
        if (mAttackerType == CHARACTER_TYPE.MOB && KGlobalData.Ins.isHost)
        {
            isPulse = true;
        }
        else if (mAttackerType == CHARACTER_TYPE.PLAYER && mAttackerUID == KGlobalData.Ins.MyCharUID)
        {   // 내 캐릭터에 대한 합격 판정은, 나만 유효
            isPulse = true;
        }
        else if (mAttackerType == CHARACTER_TYPE.PET && mAttackerUID == KGlobalData.Ins.MyPetUID)
        {   // 내 캐릭터에 대한 합격 판정은, 나만 유효
            isPulse = true;
        }
        else if (mAttackerType == CHARACTER_TYPE.PET && KGlobalData.Ins.MySubPet != null && mAttackerUID == KGlobalData.Ins.MySubPetUID)
        {   // 조각상 펫
            isPulse = true;
        }

        return isPulse;
    }

    public void OnTriggerEnter_SkillBuffFeedBack()
    {
        // The fourth argument is true here and false on the direct buff path in Update_Strike.
        var param = KUtil.CreateParamSkillBuff(mEAttackSystemType, mTID, mAttacker, true, null);

        bool bCheckFeedBack = false;
        if (param.skillbuffTID > 0)
        {
            // Nothing happens unless the buff record has feedback.
            bCheckFeedBack = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.HasFeedBack(param.skillbuffTID);
        }

        if (bCheckFeedBack == false)
        {
            return;
        }
        if (param.attacker == null)
        {
            param.attacker = KEventManager.Ins.OnGetCharReference(param.attackerType, param.attackerUID, KEventType.GetCharReference);
        }

        if (param.attacker == null)
        {
            return;
        }
        // Marks the request as feedback with a single bullet before it is sent to each target.
        param.totalBullets = 1;
        param.bFeedBack = true;

        List<KCharacter> targetList = new List<KCharacter>();
        // Feedback targets are gathered from the attacker and the buff TID, not from the trigger's
        // own list.
        KUtil.CollectFBTarget_Process(param.attacker, param.skillbuffTID, ref targetList);

        for (int i = 0; i < targetList.Count; i++)
        {
            param.target = targetList[i];
            param.targetCharType = targetList[i].characterType;
            param.targetUID = targetList[i].UniqID;

            // Each target gets param.Clone() because this loop keeps rewriting the target fields
            // of one param, and Create keeps the param it is given inside the stored buff.
            KSingleton<KSkillBuffHost>.ins.Process(param.Clone());
        }
    }

    public bool IsValideCollider(Collider other)
    {
        // Objects tagged Entity are never struck.
        if (other.tag == "Entity")
        {
            return false;
        }

        KCharacter kChar = other.GetComponent<KCharacter>();

        if (kChar == null)
        {
            return false;
        }

        if (kChar != null && kChar.isDead)
        {
            return false;
        }

        if (mAttacker.isDead)
        {
            return false;
        }

        if (mRecSkill == null)
        {
            return false;
        }

        // The record's Target flags decide whether this attacker may hit this character.
        if (!KBitFlagCheck.IsApplyTarget(mRecSkill.Target, mAttacker, kChar))
        {
            return false;
        }

        if (mEAttackSystemType == EAttackSystemType.Skill)
        {
            if (!KBitFlagCheck.IsApplyTarget(mRecSkill.Target, mAttacker, kChar))
            {
                return false;
            }
        }
        else if (mEAttackSystemType == EAttackSystemType.Attack)
        {
            // N/A
        }

        return true;
    }

    public bool IsExistCollider(KCharacter kChar)
    {
        // Matches on type and UID rather than on the collider, so a character with several
        // colliders gets only one entry.
        for (int i = 0; i < targets.Count; i++)
        {
            if (targets[i].charType == kChar.characterType &&
                targets[i].UID == kChar.UniqID)
            {
                return true;
            }
        }

        return false;
    }

    public void AddCollider(Collider other)
    {
        KCharacter kChar = other.GetComponent<KCharacter>();

        if (kChar == null)
        {
            return;
        }

        bool isExist = IsExistCollider(kChar);

        // Repeated enter events for a character already listed are ignored, so it is not added or
        // struck twice.
        if (isExist)
        {
            return;
        }

        KFxStruckData newData = new KFxStruckData();
        newData.target = kChar;
        newData.charType = kChar.characterType;
        newData.UID = kChar.UniqID;
        newData.lastStruckTime = Time.time;

        targets.Add(newData);

        // The first strike happens on entry instead of after a full interval.
        Update_Strike(ref newData);
    }

    public void RemoveCollider(Collider other)
    {
        KCharacter kChar = other.GetComponent<KCharacter>();

        if (kChar == null)
        {
            return;
        }

        bool isExist = IsExistCollider(kChar);

        if (!isExist)
        {
            return;
        }

        // Removes only the first matching entry; entering again later adds a fresh one.
        for (int i = 0; i < targets.Count; i++)
        {
            if (targets[i].charType == kChar.characterType
                && targets[i].UID == kChar.UniqID)
            {
                var target = targets[i];
                targets.Remove(target);
                break;
            }
        }
    }

    private void Update_Strike(ref KFxStruckData struckData)
    {
        KCharacter kChar = struckData.target;

        if (kChar == null)
        {
            return;
        }

        if (kChar.isDead)
        {
            return;
        }

        if (mAttacker.isDead)
        {
            return;
        }

        // Once a target's count reaches FXColliderHitCount, for example 3, it takes no more
        // strikes while it stays listed.
        if (struckData.currHitCount >= mRecSkill.FXColliderHitCount)
        {
            return;
        }

        struckData.currHitCount++;

        // The list holds just this one character; it is a list because the network call and the
        // loops below take lists.
        List<KCharacter> targetKChar = new List<KCharacter>();
        targetKChar.Add(kChar);

        switch (mEAttackSystemType)
        {
            case EAttackSystemType.Skill:
                {
                    // Damage is sent only for a Skill-type collider whose record value is
                    // positive; other types send no damage here.
                    if (mRecSkill.value > 0)
                    {
                        KSingleton<KClientNetwork>.ins.P2P_SendSkillStruck<KCharacter>(mAttacker, targetKChar, mRecSkill.TID, new KClientNetwork.CalculateSkillDamageDelegate(mAttacker.CalculateSkillDamage));
                    }
                }
                break;
            default:
                break;
        }

        if (targetKChar.Count > 0)
        {
            // An abnormal state is applied only when the record names one.
            if (mRecSkill.AbnormalTID > 0)
            {
                for (int i = 0; i < targetKChar.Count; i++)
                {
                    var param = KUtil.CreateParamAbnormal(mEAttackSystemType, mTID, mAttacker, kChar);

                    param.target = targetKChar[i];
                    param.targetCharType = targetKChar[i].characterType;
                    param.targetUID = targetKChar[i].UniqID;
                    KSingleton<KAbnormalHost>.ins.Process(param);
                }
            }
        }

        if (targetKChar.Count > 0)
        {
            // After the direct buff is applied, feedback runs once per strike.
            if (mRecSkill.SkillBuffTID > 0)
            {
                for (int i = 0; i < targetKChar.Count; i++)
                {
                    var param = KUtil.CreateParamSkillBuff(mEAttackSystemType, mTID, mAttacker, false, kChar);
                    param.target = targetKChar[i];
                    param.targetCharType = targetKChar[i].characterType;
                    param.targetUID = targetKChar[i].UniqID;
                    KSingleton<KSkillBuffHost>.ins.Process(param);
                }

                OnTriggerEnter_SkillBuffFeedBack();
            }
        }
    }
}
