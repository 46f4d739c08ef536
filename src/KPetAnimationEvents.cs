/*
 * Turns a pet's animation events into effects, damage checks, bullets, forward moves and delayed
 * camera shakes. Data comes from the pet's attack table, its animation table and the event-effect
 * table. The KPetBase comes from the parent chain at Start or from SetPetBase. Bullets, forward
 * moves and camera shakes run only for a KLocalPet, and camera shakes also skip bot pets.
 */
using UnityEngine;

public class KPetAnimationEvents : MonoBehaviour
{
    KPetBase petBase;
    #region MonoBehaviour Interface

    /// <summary>
    /// Assigns unconditionally, so a pet set through SetPetBase before Start is replaced by the
    /// parent lookup.
    /// </summary>
    private void Start()
    {
        petBase = gameObject.GetComponentInParent<KPetBase>();
    }

    #endregion

    #region Animation Event

    //이펙트
    public void AniEventFXCasting()
    {
        KFXResourceLoader.CreateFX(petBase.PetAttackTable.FXCasting,
            petBase.transform.position, petBase.transform.rotation);
    }
    //이펙트
    public void AniEventFXShot()
    {
        petBase.SetAttackFx(KFXResourceLoader.CreateFX(petBase.PetAttackTable.FXShot,
           petBase.transform.position, petBase.transform.rotation, petBase.transform));
    }
    public void SetPetBase(KPetBase pet)
    {
        petBase = pet;
    }

    public void AniEventAttack1()
    {
        petBase.CheckDamageTarget();
    }

    public void AniEventBulletShot()
    {
        if (petBase is KLocalPet)
            petBase.CreateFxBullet();
    }

    /// <summary>
    /// Applies the attack table's AttackFront and AttackFrontSpeed as a move, only for a local pet.
    /// </summary>
    public void AniEventAttackFront()
    {
        if (petBase is KLocalPet)
            petBase.SetActionMove(new ActionParam(petBase.PetAttackTable.AttackFront, petBase.PetAttackTable.AttackFrontSpeed));
    }

    public void AniEventRunFXShot()
    {
        KFXResourceLoader.CreateFX(petBase.AnimationState.AnimationTable.Run_FX_Shot,
           petBase.transform.position, petBase.transform.rotation);
    }

    /// <summary>
    /// Skips when there is no attack table or the effect name is null or empty; it is virtual so a
    /// subclass can replace it.
    /// </summary>
    protected virtual void AniEventFXFire1()
    {
        if (petBase.PetAttackTable == null) return;
        if (petBase.PetAttackTable.FXFire1 == null) return;
        if (string.Empty == petBase.PetAttackTable.FXFire1) return;
        petBase.DrawFxAtSlot(petBase.PetAttackTable.FXFire1, KDefine.Fire_Slot1);
    }

    protected virtual void AniEventFXFire2()
    {
        if (petBase.PetAttackTable == null) return;
        if (petBase.PetAttackTable.FXFire2 == null) return;
        if (string.Empty == petBase.PetAttackTable.FXFire2) return;
        petBase.DrawFxAtSlot(petBase.PetAttackTable.FXFire2, KDefine.Fire_Slot2);
    }

    /// <summary>
    /// Pet event-effect records use key 2 and the pet's TID. A named bone attaches the idle effect
    /// there; otherwise it is drawn at the pet's position.
    /// </summary>
    public void AniEventIdleFX()
    {
        RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord(2, petBase.PetTableData.TID);

        if (false == string.IsNullOrEmpty(record.IdleFxBone))
        {
            petBase.DrawFxAtSlot(record.IdleFx, record.IdleFxBone);
        }
        else
        {
            petBase.DrawFxAtPosition(record.IdleFx);
        }
    }

    public void AniEventIdleFXFire1()
    {
        RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord(2, petBase.PetTableData.TID);
        petBase.DrawFxAtSlot(record.IdleFxFire1, KDefine.Fire_Slot1);
    }

    public void AniEventIdleFXFire2()
    {
        RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord(2, petBase.PetTableData.TID);
        petBase.DrawFxAtSlot(record.IdleFxFire2, KDefine.Fire_Slot2);
    }

    RecShakeCameraTable shakeCameraTable;
    /// <summary>
    /// Stores the shake record and calls CallShakeCamera by name after its delay in seconds. The
    /// call reads the field when it fires, so a newer event replaces the record and a failed lookup
    /// cancels the shake.
    /// </summary>
    public void AniEventCamShake()
    {
        if (petBase is KLocalPet && petBase.subCharacterType != SUB_CHARACTER_TYPE.PET_Bot)
        {
            shakeCameraTable = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(petBase.PetAttackTable.ShakeCamTID);
            if (shakeCameraTable != null)
            {
                Invoke("CallShakeCamera", shakeCameraTable.delay);
            }
        }
    }

    public void CallShakeCamera()
    {
        if (shakeCameraTable != null)
        {
            KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera(shakeCameraTable.tmpIntensity, shakeCameraTable.shakeIntensity);
        }
    }

    /// <summary>
    /// Plays sound index 1 on the first Animation on this object or its children; the next four
    /// handlers use 2 to 5.
    /// </summary>
    private void AniEventPlaySnd1()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(1, this.GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd2()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(2, this.GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd3()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(3, this.GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd4()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(4, this.GetComponentInChildren<Animation>());
    }

    private void AniEventPlaySnd5()
    {
        KSingleton<KSoundManager>.ins.PlayAniEvent(5, this.GetComponentInChildren<Animation>());
    }

    #endregion

}
