/*
 * Runs skills for the locally controlled pet. It follows the same flow as the local player:
 * toggles fire at once, other skills reset the state, animate and are sent to peers. The
 * difference is that it animates through the pet state machine with the record's AniPrefab. Camera
 * shake can reach either of two UI cameras.
 */
using UnityEngine;
using System;

public class KSkillPetLocal : KSkillPet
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

    public override bool AniEventSkillFXShot()
    {
        // The hit collider is added only after a successful base shot; the result is always true.
        bool retValue = base.AniEventSkillFXShot();
        if (retValue)
        {
            AniEventSkillFXShot_Collider();
        }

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

        // The toggle is sent to peers before it starts, and it skips ResetData and the animation.
        if (bWorkingRecord != null && bWorkingRecord.Type == (int)ESkillType.Toggle)
        {
            KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill(KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillNo);

            KActionParamSkill bWorkingParamSkill = StartSkill(skillNo, bWorkingRecord);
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

        mParamSkill = StartSkill(skillNo, mRecSkill);

        // The pet state machine gets both the SKILL state and the prefab name to play.
        petAnimState.SetAnimationState(KPetAnimState.ANIMATION_STATE.SKILL, mRecSkill.AniPrefab);

        KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill(KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillNo);
    }

    protected override void AniEventSkillCamShake()
    {
        shakeCameraTable = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(mRecSkill.ShakeCamTID);
        if (shakeCameraTable != null)
        {
            // The delayed call is found by name, and it reads the record from the field set here.
            Invoke("CallShakeCamera", (float)shakeCameraTable.Delay);
        }
    }

    public void CallShakeCamera()
    {
        // Shakes whichever in-game UI camera exists; if both the regular UI and the pet PVP UI are
        // present, both cameras shake.
        if (KIngameUI.Ins != null)
            KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera((float)shakeCameraTable.TmpIntensity, (float)shakeCameraTable.ShakeIntensity);

        if(KPetPVPIngameUI.Ins != null)
            KPetPVPIngameUI.Ins.SmoothFollwCamera.ShakeingCamera((float)shakeCameraTable.TmpIntensity, (float)shakeCameraTable.ShakeIntensity);
    }

}
