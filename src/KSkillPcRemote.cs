/*
 * Replays another client's player skill: the handlers for skill hits, bullets and summons are
 * emptied, nothing is sent to the network, and no hit colliders are made. Using a non-toggle skill
 * sets the animation and takes the skill's MP cost from the character.
 */
using UnityEngine;
using System;

public class KSkillPcRemote : KSkillPc
{
    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    protected override void OnFinalize()
    {
        base.OnFinalize();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }

    protected override void AniEventSkill1() { }
    protected override void AniEventSkillBulletShot() { }
    protected override void AniEventSkillSummon() { }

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

        // On this side, toggle skills only show their effect.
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
        playerAnimState.SkillTID = mRecSkill.TID;
        playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.SKILL;

        // The cost comes from SkillTable, and afterwards the MP display is refreshed for the
        // character as a KPlayerCharacter.
        RecSkillTable SkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillNo);

        // 대표 캐릭터의 MP 차감
        m_kCharacter.BaseAbility.mp -= SkillTable.CostVal;

        KIngameUI.Ins.UpdateMP(m_kCharacter as KPlayerCharacter);
    }
}
