/*
 * Replays another client's pet skill: skill hit and bullet events are emptied, effects play
 * without hit colliders, and nothing is sent to the network.
 */
using UnityEngine;
using System;

public class KSkillPetRemote : KSkillPet
{
    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }

    protected override void AniEventSkill1() { }
    protected override void AniEventSkillBulletShot() { }
    protected virtual void AniEventSkillSummon() { }

    public override bool AniEventSkillFXShot()
    {
        // The base shot still runs for its effect, but its result is ignored and no collider is
        // added.
        bool retValue = base.AniEventSkillFXShot();

        return true;
    }

    public override void OnUseSkill(int skillNo)
    {
        if (m_kCharacter == null)
        {
            return;
        }

        if (m_kCharacter.isDead)
        {
            return;
        }

        RecSkillTable bWorkingRecord = QueryRecordData(skillNo);

        // A toggle only starts and shows its effect, with no reset and no animation.
        if (bWorkingRecord != null && bWorkingRecord.Type == (int)ESkillType.Toggle)
        {
            KActionParamSkill bWorkingParamSkill = StartSkill(skillNo, bWorkingRecord);
            AniEventSkillFXShot_Core(bWorkingRecord, bWorkingParamSkill);
            return;
        }

        ResetData();

        mRecSkill = bWorkingRecord;

        if (mRecSkill == null)
        {
            return;
        }

        mParamSkill = StartSkill(skillNo, mRecSkill);

        petAnimState.SetAnimationState(KPetAnimState.ANIMATION_STATE.SKILL, mRecSkill.AniPrefab);
    }
}
