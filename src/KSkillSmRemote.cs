/*
 * Replays the same skill flow for another client's character: animation only, with hit, bullet and
 * summon events emptied and nothing sent to the network.
 */
using UnityEngine;

public class KSkillSmRemote : KSkill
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
        // The previous skill is cleared before the checks, so a failed use still clears it.
        ResetData();

        if (m_kCharacter == null)
        {
            return;
        }

        if (m_kCharacter.isDead)
        {
            return;
        }

        mRecSkill = QueryRecordData(skillNo);

        if (mRecSkill == null)
        {
            return;
        }

        mParamSkill = StartSkill(skillNo, mRecSkill);

        m_kCharacter.PlayAnimation(mRecSkill.AniPrefab);
    }
}
