/*
 * Turns a player character's animation events into effects, damage checks, bullets, attack moves,
 * delayed camera shakes and indexed sounds. The KPlayerCharacter comes from the parent chain at
 * Start or from SetPlayerCharacter. The attack table and the event-effect table, keyed by job,
 * supply effect names. Bullets, attack moves and camera shakes act only for a KLocalCharacter.
 */
using UnityEngine;
using LANLETEC;

public class KPlayerAnimationEvents : MonoBehaviour
{
	KPlayerCharacter playerCharacter;

    private System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

	/// <summary>
	/// Assigns unconditionally, so a character set before Start is replaced by the parent lookup.
	/// </summary>
	private void Start()
	{
		playerCharacter = gameObject.GetComponentInParent<KPlayerCharacter>();
	}

	public void SetPlayerCharacter( KPlayerCharacter playerChar)
	{
		playerCharacter = playerChar;
	}

	#region Animation Event
	/// <summary>
	/// Uses a fixed run-effect path instead of a table value.
	/// </summary>
	public void AniEventRunFXShot()
	{
        KFXResourceLoader.CreateFX(
            "FX/Common/Game/Chr_Run_FX01", 
            playerCharacter.transform.position,
            playerCharacter.transform.rotation);
	}
	
	public void AniEventAttack1()
	{
		playerCharacter.CheckDamageTarget();
	}

	/// <summary>
	/// Applies the attack table's forward move only for a local character for which UseCanDash
	/// returns false.
	/// </summary>
	public void AniEventAttackFront()
	{
		if( playerCharacter is KLocalCharacter && !playerCharacter.UseCanDash() )
		{
            playerCharacter.AttackMove(new ActionParam(playerCharacter.AttackTableData.AttackFront, playerCharacter.AttackTableData.AttackFrontSpeed));
		}
	}
	
    /// <summary>
    /// The shot effect is parented to the character's transform; without an attack table nothing is
    /// created.
    /// </summary>
    public void AniEventFXShot()
    {
        if (playerCharacter.AttackTableData != null)
        {
            KFXResourceLoader.CreateFX(playerCharacter.AttackTableData.FXShot,
                playerCharacter.transform.position, playerCharacter.transform.rotation, playerCharacter.transform);
        }
    }

	public void AniEventBulletShot()
	{
        if (playerCharacter is KLocalCharacter )
        {
            playerCharacter.CreateFxBullet();
        }
        
	}
	
	public void AnimationEventAttackMove()
	{
	}
	
	public void AnimationEventAttackReady()
	{
	}

	public void AnimationEventFXDash()
	{
		KFXResourceLoader.CreateFX(
				"FX/Character/ChrWarrior/Chr_Warrior_Dash_FX01", 
				playerCharacter.transform.position,
				playerCharacter.transform.rotation);
	}

    // 캐릭터 터치 로비씬 관련
	public void AnimationArcherFXLanding()
	{	
		// Finds the UIHomeCreateAndSelect above this object and activates its child named
		// "Select_Archer_FX01"; both must exist.
		UIHomeCreateAndSelect uiHomecreate = this.gameObject.GetComponentInParent<UIHomeCreateAndSelect>();
        GameObject gameObjectFX = uiHomecreate.transform.FindChild("Select_Archer_FX01").gameObject;
        gameObjectFX.SetActive(true);
    }

	#region Hit Anim Event
	public void AniEventIdleFX()
	{
		// Player records use key 1 and the job number. The idle effect goes to the record's bone,
		// with no check for an empty bone name, unlike the pet handler.
		RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord( 1, (int)playerCharacter.Job );

        playerCharacter.DrawFxAtSlot(
			record.IdleFx,
			record.IdleFxBone );
	}
	
	public void AniEventIdleFXFire1()
	{
		RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord( 1, (int)playerCharacter.Job );

        playerCharacter.DrawFxAtSlot(
			record.IdleFxFire1,
			KDefine.Fire_Slot1);
	}
	
	public void AniEventIdleFXFire2()
	{
                RecEventFxTable record = SingletonSD<EventFxTable, int, RecEventFxTable>.Ins.GetRecord( 1, (int)playerCharacter.Job );

        playerCharacter.DrawFxAtSlot(
			record.IdleFxFire2,
			KDefine.Fire_Slot2);
	}

    RecShakeCameraTable shakeCameraTable;
	/// <summary>
	/// Stores the attack's shake record and calls CallShakeCamera by name after the record's delay
	/// in seconds. The call reads the field when it fires, so a newer event replaces the record and
	/// a failed lookup cancels the shake.
	/// </summary>
	public void AniEventCamShake()
	{
        // 봇 버전은 이펙트를 하지 않는다.
        if (playerCharacter is KLocalCharacter && playerCharacter.subCharacterType != SUB_CHARACTER_TYPE.PLAYER_Bot )
        {
            shakeCameraTable = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(playerCharacter.AttackTableData.ShakeCamTID);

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
	/// Plays sound index 1 on the first Animation on this object or its children; the following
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
	#endregion
}
