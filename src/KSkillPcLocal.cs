/*
 * Runs skills for the locally controlled player. It starts a skill, drives the player animation,
 * tells peers the skill was used, and adds hit colliders when effects fire. Toggle skills skip the
 * animation and fire their effect and first skill event at once. Camera shake is read from a table
 * and scheduled after its delay.
 */
using UnityEngine;
using System;

public class KSkillPcLocal : KSkillPc
{
    private RecShakeCameraTable shakeCameraTable;
    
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

    // 주기적으로 발생되는 Fx에 대한 처리가 필요한 스킬들에 대한 구현은 여기에 함. [ AniEventSkillFXShot_Collider() ]
    public override bool AniEventSkillFXShot()
    {
        // A collider is added only when the base effect shot succeeds; the method reports true
        // either way.
        bool retValue = base.AniEventSkillFXShot();
        if (retValue)
        {
            AniEventSkillFXShot_Collider();
        }

        return true;
    }

    public void OnUseSkill_ClearMob(int skillTID)
    {
        // Starts the skill with no animation and no network message. Previous skill state is
        // cleared first, even when the character turns out to be missing.
        ResetData();

        if (m_kCharacter == null)
        {
            return;
        }

        if (m_kCharacter.isDead)
        {
            return;
        }

        mRecSkill = QueryRecordData(skillTID);

        if (mRecSkill == null)
        {
            return;
        }

        mParamSkill = StartSkill(skillTID, mRecSkill);
    }
    public override void OnUseSkill(int skillTID)
    {

        if (m_kCharacter == null)
        {
            return;
        }

        if (m_kCharacter.isDead)
        {
            return;
        }

        RecSkillTable bWorkingRecord = QueryRecordData(skillTID);

        // Toggle skills run before ResetData, so the current skill in mRecSkill and mParamSkill is
        // left untouched; the toggle's param lives only in locals.
        if (bWorkingRecord != null && bWorkingRecord.Type == (int)ESkillType.Toggle)
        {
            KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill(KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillTID);

            KActionParamSkill bWorkingParamSkill = StartSkill(skillTID, bWorkingRecord);
            AniEventSkillFXShot_Core(bWorkingRecord, bWorkingParamSkill);
            AniEventSkill1_Core(ref bWorkingParamSkill, bWorkingRecord);
            return;
        }

        ResetData();

        mRecSkill = bWorkingRecord;

        if (mRecSkill == null)
        {
            return;
        }

        mParamSkill = StartSkill(skillTID, mRecSkill);
        playerAnimState.SkillTID = mRecSkill.TID;
        playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.SKILL;

        // Peers are told after the animation state is set.
        KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill(KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillTID);
    }

    protected override void AniEventSkillCamShake()
    {
        shakeCameraTable = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(mRecSkill.ShakeCamTID);
        if (shakeCameraTable != null)
        {
            // Invoke finds CallShakeCamera by name after Delay seconds, so renaming that method
            // stops the shake. The record is kept in a field for the delayed call, and a second
            // shake before the delay ends replaces it.
            Invoke("CallShakeCamera", (float)shakeCameraTable.Delay);
        }
    }

    public void CallShakeCamera()
    {
        KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera((float)shakeCameraTable.TmpIntensity, (float)shakeCameraTable.ShakeIntensity);
    }


}
