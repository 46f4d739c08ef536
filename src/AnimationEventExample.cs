using UnityEngine;


/// <summary>
/// Receivers for animation events, which Unity finds by method name on the animated object. Every
/// body is empty, so an event with one of these names is matched and does nothing. Private methods
/// such as AniEventPlaySnd1 are matched by name as well, so their access level does not stop them
/// from being called.
/// </summary>
public class AnimationEventExample : MonoBehaviour
{
	//begin searching Example 내가 사용하는 에니메이션 이벤트만 여러개 써어준다.

	//기본 어택 ( FXShot => BulletShot=> RunFxShot )

	public void AniEventRunFXShot()
	{
	}

	public void AniEventAttack1()
	{
	}

	public void AniEventFXCasting()
	{
	}

	public void AniEventFXShot()
	{

	}

	public void AniEventBulletShot()
	{
	}

	public void AniEventAimStart()
	{
	}


	public void AniEventAimEnd()
	{
	}

	public void AniEventFXFire1()
	{
	}

	public void AniEventFXFire2()
	{
	}




	// 스킬어택 ( FXCasting(스킬시전)=>FXShot(1회발사시)=>FXFire=>BulletShot(총알발사) )
	//   스킬어택( AimStart(타게팅starT(X위치)) => AimEnd(타게팅End(O위치)) =>BulletShot(총알발사)   )
	public void AniEventSkill1()
	{
	}

	public void AniEventSkillFXCasting()
	{
	}

	public void AniEventSkillFXShot()
	{

	}

	public void AniEventSkillBulletShot()
	{
	}

	public void AniEventSkillSpecialAct()
	{

	}

	public void AniEventSkillAimStart()
	{
	}


	public void AniEventSkillAimEnd()
	{
	}

	public void AniEventSkillFXFire1()
	{
	}

	public void AniEventSkillFXFire2()
	{
	}

	public void AniEventSkillSummon()
	{
	}


	public void AniEventNextSkill()
	{
	}


	public void AniEventAttackFront()
	{
	}


	public void AniEventDieSkill()
	{
	}

	public void AniEventSkillCamShake()
	{
		
	}













	public void RunFxShot()
	{
	}

	public void AnimationEventFXDash()
	{

	}

	void AniEventPlaySnd1() {}
	void AniEventPlaySnd2() {}
	void AniEventPlaySnd3() {}
	void AniEventPlaySnd4() {}
	void AniEventPlaySnd5() {}
}
