/*
 * Turns animation events into a shot effect, a target action, a bullet and sounds for a KEntity
 * found above this object. The entity's attack and entity table records decide what each event
 * does.
 */
using System.Collections.Generic;
using UnityEngine;

public class KEntityAnimationEvents : MonoBehaviour
{
    public KEntity entity { get; private set; }

    /// <summary>
    /// Looks up the entity only if it is unset; the setter is private, so this is the only
    /// assignment.
    /// </summary>
    void Start()
    {
        if (null == this.entity)
        {
            this.entity = this.GetComponentInParent<KEntity>();
        }
    }

    /// <summary>
    /// The effect is created at the entity's pose and is neither kept nor parented.
    /// </summary>
    void AniEventFXShot()
    {
        if (this.entity == null || this.entity.recAttackTable == null)
        {
            return;
        }

        KFXResourceLoader.CreateFX(this.entity.recAttackTable.FXShot,
            this.entity.transform.position, this.entity.transform.rotation);
    }

    /// <summary>
    /// Only entities whose table sets HasAnimationEvent to 1 act here, on the targets
    /// ExtractTargets returns.
    /// </summary>
    void AniEventAttack1()
    {
        if (this.entity.recEntityTable.HasAnimationEvent == 1)
        {
            List<KCharacter> targets = this.entity.ExtractTargets();
            this.entity.Action(targets);
        }
    }

    void AniEventBulletShot()
    {
        if (this.entity == null || this.entity.recAttackTable == null)
        {
            return;
        }

        KAParamBullet bulletParam = null;

        // A BulletTID above 0 builds and processes one bullet parameter.
        if (this.entity.recAttackTable.BulletTID > 0)
        {
            bulletParam = KUtil.CreateParamBullet(EAttackSystemType.Attack, this.entity.recAttackTable.TID, this.entity);

            KActionManger.Ins.Process(bulletParam, null, null);
        }
    }

    void AniEventAttack2()
    {
    }

	void AniEventAttack3()
	{
	}

	void AniEventAttack4()
	{
	}
	
	void AniEventAttack5()
	{
	}
	
	void AniEventFXCasting()
	{
	}
	
	void AniEventSkillFXShot()
	{
	}
	
	void AniEventSkillFXCasting()
	{
	}
	
	void AniEventSkillBulletShot()
	{
	}

    /// <summary>
    /// Plays sound 1 on the first Animation on this object or its children; the next four use
    /// indices 2 to 5.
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
}
