/*
 * Turns an enemy's animation events into attacks, effects, sounds and camera shakes, based on the
 * attack or skill the KEnemy on the same GameObject used last. AniEventAttack1 hits characters
 * inside a fan ahead of the enemy and reports the hits. AniEventBulletShot sends bullets through
 * the action manager. The camera-shake pair stores a table record and applies it after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class KEnemyAnimationEvents : MonoBehaviour 
{
    KEnemy mEnemy = null;
   
    RecShakeCameraTable shakeCameraTable;
	/// <summary>
	/// GetComponent looks only on this GameObject, so the enemy must share it; otherwise mEnemy
	/// stays null.
	/// </summary>
	void Start() 
    {
        this.mEnemy = this.GetComponent<KEnemy>();
	}

    private void AniEventRunFXShot()
    {
        if (this.mEnemy == null)
        {
            return;
        }

        this.mEnemy.OnEvent_AniEventRunFXShot();
    }

    private void AniEventFXFire1()
    {
        if (this.mEnemy.recentUseAttack != null && false == string.IsNullOrEmpty(this.mEnemy.recentUseAttack.FXFire1))
        {
            this.mEnemy.DrawFxAtSlot(this.mEnemy.recentUseAttack.FXFire1, KDefine.Fire_Slot1);
        }
    }

    private void AniEventFXFire2()
    {
        if (this.mEnemy.recentUseAttack != null && false == string.IsNullOrEmpty(this.mEnemy.recentUseAttack.FXFire2))
        {
            this.mEnemy.DrawFxAtSlot(this.mEnemy.recentUseAttack.FXFire2, KDefine.Fire_Slot2);
        }
    }

    /// <summary>
    /// Shakes at once with the skill's record and no delay; a ShakeCamTID of 0 means no shake.
    /// </summary>
    private void AniEventSkillCamShake()
    {
        if (mEnemy.recentUseSkill != null
            && mEnemy.recentUseSkill.ShakeCamTID != 0)
        {
            RecShakeCameraTable rec = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(mEnemy.recentUseSkill.ShakeCamTID);

            KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera((float)rec.TmpIntensity, (float)rec.ShakeIntensity);
        }

    }

    /// <summary>
    /// Spawns the shot effect at the enemy's pose and keeps it in the enemy's AttackFXList.
    /// </summary>
    private void AniEventFXShot()
    {
        
        if (this.mEnemy == null || this.mEnemy.recentUseAttack == null)
        {
            return;
        }

        GameObject fxObject = KFXResourceLoader.CreateFX(this.mEnemy.recentUseAttack.FXShot,
            this.mEnemy.transform.position, this.mEnemy.transform.rotation);

        this.mEnemy.AttackFXList.Add(fxObject);
    }

    private void AniEventAttack1()
    {
        if (this.mEnemy == null || this.mEnemy.recentUseAttack == null)
        {
            return;
        }

        // An enemy that is not editable resolves damage only on the host and only when it has an
        // attack target.
        if( !this.mEnemy.IsEditable)
        {
            // 내 게임이 아니면 패스
            if (KGlobalData.Ins.isHost == false
                || this.mEnemy == null || this.mEnemy.recentUseAttack == null || this.mEnemy.attackTarget == null)
            {
                return;
            }
        }
        
        // Accepts only characters the enemy is currently attacking, and never the enemy itself.
        KCharacterManager.OnDetectCondition detectCondition = (KCharacter target) =>
        {
            if (this.mEnemy == target)
            {
                return false;
            }

            if (this.mEnemy.IsCurrentAttackTarget(target))
            {
                return true;
            }

            return false;
        };

        // Fills the reused mAttackTargets with characters within Range and HitAngle of the enemy's
        // forward direction.
        if (KSingleton<KCharacterManager>.ins.DetectFanShapeAll<KCharacter>(ref this.mAttackTargets,
                this.mEnemy.transform.position, this.mEnemy.transform.forward,
                this.mEnemy.recentUseAttack.HitAngle, (float)this.mEnemy.recentUseAttack.Range, false, detectCondition)
            && null != this.mAttackTargets)
		{
			if (this.mAttackTargets.Count > 0)
			{
                // With an abnormal-status TID, one abnormal parameter per target is built and
                // processed before the struck notification.
                if(this.mEnemy.recentUseAttack.AbnormalTID > 0)
                {
                    KAParamAbnormal paramAbnormal = null;
                        
                    for (int i = 0; i < this.mAttackTargets.Count; ++i)
                    {
                        paramAbnormal = KUtil.CreateParamAbnormal(
                            EAttackSystemType.Attack,
                            this.mEnemy.recentUseAttack.TID,
                            this.mEnemy,
                            this.mAttackTargets[i]);
						
                        Singleton<KActionManger>.Ins.Process(null, paramAbnormal, null);
                    }
                }

                // Reports all targets in one call, passing the enemy's damage calculation as a
                // delegate.
                Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck<KCharacter>(this.mEnemy, this.mAttackTargets, this.mEnemy.recentUseAttack.TID, this.mEnemy.CalculateAttackDamage);
			}
		}
    }

    private void AniEventBulletShot()
	{
        if (this.mEnemy == null || this.mEnemy.recentUseAttack == null)
		{
			return;
		}
		
		// More than one bullet builds the whole list in one call; otherwise a single bullet is
		// added. Each entry is then processed in order.
		if (this.mEnemy.recentUseAttack.BulletTID > 0)
		{
			List<KAParamBullet> tmpBullets = new List<KAParamBullet>();
			if (mEnemy.recentUseAttack.BulletCount > 1)
			{
				KUtil.CreateParamBulletList(ref tmpBullets, EAttackSystemType.Attack, mEnemy.recentUseAttack.TID, mEnemy);
			}
			else
			{
				KUtil.CreateParamBullet(ref tmpBullets, EAttackSystemType.Attack, mEnemy.recentUseAttack.TID, mEnemy);
			}

			if( tmpBullets == null )
			{
				return;
			}

			if( tmpBullets.Count <= 0 )
			{
				return;
			}
			
			for (int i = 0; i < tmpBullets.Count; ++i)
			{
				Singleton<KActionManger>.Ins.Process(tmpBullets[i], null, null);
			}

		}
	}

    /// <summary>
    /// Only checks the enemy and its NPC record, then returns.
    /// </summary>
    private void AniEventDieSkill()
    {
        if (this.mEnemy == null)
        {
            return;
        }

        if (this.mEnemy.recNpcTable == null)
        {
            return;
        }
    }

	private void AniEventAttack2()
	{
	}
	
	private void AniEventAttack3()
	{
	}

	private void AniEventAttack4()
	{
	}
	
	private void AniEventAttack5()
	{
	}
	
	private void AniEventFXCasting()
	{
	}
	
	private void AniEventSkillFXShot()
	{
	}
	
	private void AniEventSkillFXCasting()
	{
	}
	
	private void AniEventSkillBulletShot()
	{
	}

    /// <summary>
    /// Passes sound index 1 with the first Animation on this object or its children; the next four
    /// handlers differ only in the index.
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

    /// <summary>
    /// Stores the attack's shake record and schedules CallShakeCamera after the record's delay in
    /// seconds. The scheduled call reads the field when it fires, so a later event replaces the
    /// record and a failed lookup clears it.
    /// </summary>
    public void AniEventCamShake()
    {
        if (mEnemy.recentUseAttack != null)
        {
            shakeCameraTable = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(mEnemy.recentUseAttack.ShakeCamTID);
            if (shakeCameraTable != null)
            {
                // Invoke finds the method by this string, so it must match the method name.
                Invoke("CallShakeCamera", shakeCameraTable.delay);
            }
        }
    }

    public void CallShakeCamera()
    {
        if(shakeCameraTable != null)
		{
			KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera(shakeCameraTable.tmpIntensity, shakeCameraTable.shakeIntensity);
		}
    }

    #region Variables
	/// <summary>
	/// Kept across calls and overwritten by each fan-shaped detection.
	/// </summary>
	List<KCharacter> mAttackTargets = new List<KCharacter>();
    #endregion
}
