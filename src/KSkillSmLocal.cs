/*
 * Runs skills for a local character that plays the record's AniPrefab directly. It adds hit
 * colliders when effects fire and tells peers about each use.
 */
using UnityEngine;

public class KSkillSmLocal : KSkill
{
    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    protected override void OnFinalize()
    {
        base.OnFinalize();
    }

    public override bool AniEventSkillFXShot()
    {
        bool retValue = base.AniEventSkillFXShot();
        if (retValue)
        {
            AniEventSkillFXShot_Collider();
        }

        return true;

    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }

    public override void OnUseSkill(int skillNo)
    {
        // ResetData runs before every check, so even a failed use clears the previous skill.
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

        KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill(KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillNo);
    }
}
