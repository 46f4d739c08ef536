/*
 * Drives a player character's animation as a state machine. Each state has a coroutine that sets
 * animationState, cross-fades the clip named in the job-class animation table, then waits frame by
 * frame until someone changes State. It then passes the new state to SetAnimationState, which
 * starts the next coroutine. Init must run before any state that reads animTable. Attacks chain
 * through comboAttackState, which SetComboAttack fills while an attack clip plays, and
 * IsP2PSendState reports state changes for network sending.
 */
using UnityEngine;
using System.Collections;

public class KPlayerAnimState : MonoBehaviour
{
	/// <summary>
	/// SetAnimationState maps each value from IDLE to KNOCKDOWNBACK to one coroutine, stores NONE
	/// directly, and does nothing for MAX.
	/// </summary>
	public enum ANIMATION_STATE
	{
		NONE			= 0,
		IDLE			= 1,
		RUN				= 2,
		ATTACK1			= 3,
		ATTACK2			= 4,
		ATTACK3			= 5,
		ATTACKBACK1		= 6,
		ATTACKBACK2		= 7,
		SKILL			= 8,
		DIE				= 9,
		STUN			= 10,
		KNOCKBACK		= 11,
		KNOCKDOWN		= 12,
		KNOCKDOWNBACK	= 13,
		MAX				= 14,
	}

	protected	KPlayerCharacter		player;
	protected	Animation				animate			= null;
	protected	RecChrAniTable			animTable		= null;

	protected	ANIMATION_STATE			animationState;
	/// <summary>
	/// Last state seen by IsP2PSendState, used to detect a change.
	/// </summary>
	protected	ANIMATION_STATE			beforeAnimationState;
	/// <summary>
	/// Next attack queued by SetComboAttack; NONE means nothing is queued, and it is read and
	/// cleared when an attack clip ends.
	/// </summary>
	protected	ANIMATION_STATE			comboAttackState;

	protected	int						skillTID		= 0;

	/// <summary>
	/// Record of the skill currently run by AnimSkill; it is cleared when that coroutine ends, so
	/// IsSkillMove is false outside a skill.
	/// </summary>
	protected	RecSkillTable			recSkillTable	= null;

	public ANIMATION_STATE CurrentAnimState
	{
		get	{ return animationState; }
	}

	public int SkillTID
	{
		get	{ return skillTID; }
		set	{ skillTID = value; }
	}

	public RecChrAniTable AniTable
	{
		get { return animTable; }
	}

	/// <summary>
	/// True while any of the looping run, stand or attack-mode clips plays, so it is false during
	/// attack, skill and hit-reaction clips.
	/// </summary>
	public bool IsMove
	{
		get
		{
			if ((false == animate.IsPlaying(animTable.AttackRun))
				&& (false == animate.IsPlaying(animTable.Stand))
				&& (false == animate.IsPlaying(animTable.Attackmode))) 
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Knockdown states are not listed here, so they still report true.
	/// </summary>
	public bool IsUseSkill
	{
		get
		{
			if(animationState == ANIMATION_STATE.SKILL
				|| animationState == ANIMATION_STATE.STUN
				|| animationState == ANIMATION_STATE.KNOCKBACK
				|| animationState == ANIMATION_STATE.DIE)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// The setter only writes the field and plays nothing; the running coroutine's wait loop sees
	/// the change on its next frame, exits and calls SetAnimationState.
	/// </summary>
	public ANIMATION_STATE State
	{
		set	{ animationState = value; }
		get	{ return animationState; }
	}

	public float AnimationTime
	{
		// Length of the component's default clip, which need not be the clip being cross-faded.
		get { return animate.clip.length; }
	}
		
	public bool IsSkillMove
	{
		get
		{
			bool value = true;
			if (ANIMATION_STATE.SKILL != animationState)
			{
				return false;
			}

			if (null == recSkillTable)
			{
				return false;
			}

			if(recSkillTable.IsMove != value)
			{
				return false;
			}
			
			return true;
		}
	}

	public	bool	IsPlaying( string animName )
	{
		return animate.IsPlaying(animName);
	}

	void Awake()
	{
		animate = gameObject.GetComponent<Animation>();
		// Parent lookup; SetPlayerCharacter can replace this later.
		player = gameObject.GetComponentInParent<KPlayerCharacter>();
	}

	// Use this for initialization
	void Start ()
	{
		animationState = ANIMATION_STATE.IDLE;
		beforeAnimationState = ANIMATION_STATE.NONE;
		comboAttackState = ANIMATION_STATE.NONE;
	}

	public void Init(byte jobClass)
	{
		animTable = SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.GetRecord(jobClass);
	}

	public	void	SetPlayerCharacter( KPlayerCharacter playerChar )
	{
		this.player = playerChar;
	}

	// 상태에 따른 애니메이션 동작시키기
	public	void	SetAnimationState( ANIMATION_STATE state, string animName = "" )
	{
		// Coroutines are started by name, so StopCoroutine with the same name can end them; NONE
		// starts nothing, so no state chains further until this is called again.
		switch (state)
		{
		case ANIMATION_STATE.NONE:
			{
				animationState = state;
				break;
			}
		case ANIMATION_STATE.IDLE:
			{
				StartCoroutine("AnimIdle");
				break;
			}
		case ANIMATION_STATE.RUN:
			{
				StartCoroutine("AnimRun");
				break;
			}
		case ANIMATION_STATE.ATTACK1:
		case ANIMATION_STATE.ATTACK2:
		case ANIMATION_STATE.ATTACK3:
			{
				StartCoroutine("AnimAttack", state);
				break;
			}
		case ANIMATION_STATE.ATTACKBACK1:
		case ANIMATION_STATE.ATTACKBACK2:
			{
				StartCoroutine("AnimAttackBack", state);
				break;
			}
		case ANIMATION_STATE.SKILL:
			{
				// Uses the stored skillTID, so SkillTID must be set before requesting SKILL.
				StartCoroutine("AnimSkill", skillTID);
				break;
			}
		case ANIMATION_STATE.DIE:
			{
				StartCoroutine("AnimDie");
				break;
			}
		case ANIMATION_STATE.STUN:
			{
				StartCoroutine("AnimStun");
				break;
			}
		case ANIMATION_STATE.KNOCKBACK:
			{
				StartCoroutine("AnimKnockBack");
				break;
			}
		case ANIMATION_STATE.KNOCKDOWN:
			{
				StartCoroutine("AnimKnockDown");
				break;
			}
		case ANIMATION_STATE.KNOCKDOWNBACK:
			{
				StartCoroutine("AnimKnockDownBack");
				break;
			}
		}
	}

	public	void	PlayAnimation( string animName )
	{
		// Skipped while the player is dead; the private overload has no such check but rejects an
		// empty name.
		if (true == player.isDead)
		{
			return;
		}

		// Sound key is "objectName/animName", played alongside each clip.
		KSingleton<KSoundManager>.ins.Play(	SoundTable.SoundType.Ani, SoundTable.SoundKind.None,
			string.Format("{0}/{1}", animate.gameObject.name, animName));

		animate.CrossFade(animName, 0.1f);
	}

	bool PlayAnimation( string animationName, float fadeLenght )
	{
		if( string.IsNullOrEmpty( animationName ) )
		{
			return false;
		}

		KSingleton<KSoundManager>.ins.Play(	SoundTable.SoundType.Ani, SoundTable.SoundKind.None,
			string.Format("{0}/{1}", animate.gameObject.name, animationName));

		animate.CrossFade(animationName, fadeLenght);
		return true;
	}

	// p2p로 보내기 체크하는 함수 상태가 바뀌어야지만 true반환
	public bool IsP2PSendState()
	{
		if (animationState != beforeAnimationState)
		{
			beforeAnimationState = animationState;
			if (animationState != ANIMATION_STATE.SKILL)
			{
				return true;
			}
		}
		
		return false;
	}

	// 콤보 공격 처리 
	public	void	SetComboAttack()
	{
		// Only sets State; the idle or run coroutine sees it and starts AnimAttack with ATTACK1.
		if (animationState == ANIMATION_STATE.IDLE || animationState == ANIMATION_STATE.RUN)
		{
			State = ANIMATION_STATE.ATTACK1;
			return;
		}

		// Queues only when nothing is queued, so repeated presses keep the first choice; during
		// ATTACK3 nothing is queued.
		if (comboAttackState == ANIMATION_STATE.NONE)
		{
			if (animationState == ANIMATION_STATE.ATTACK1)
			{
				comboAttackState = ANIMATION_STATE.ATTACK2;
			}
			else if (animationState == ANIMATION_STATE.ATTACK2)
			{
				comboAttackState = ANIMATION_STATE.ATTACK3;
			}
		}
	}

	public IEnumerator AnimIdle()
	{
		animationState = ANIMATION_STATE.IDLE;

		PlayAnimation(animTable.Attackmode);

		// Idle has no end of its own; it waits until State is changed.
		while( ANIMATION_STATE.IDLE == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimRun()
	{
		PlayAnimation(animTable.AttackRun, 0.1f);

		animationState = ANIMATION_STATE.RUN;

		while( ANIMATION_STATE.RUN == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public virtual IEnumerator AnimAttack( ANIMATION_STATE state )
	{
		string name = string.Empty;
		animationState = state;

		if (state == ANIMATION_STATE.ATTACK1)
		{
			// Each stage loads its attack record by the id in the animation table, and the clip
			// name comes from that record.
			player.AttackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(animTable.Attack1);
		}
		else if (state == ANIMATION_STATE.ATTACK2)
		{
			player.AttackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(animTable.Attack2);
		}
		else
		{
			player.AttackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(animTable.Attack3);
		}

		name = player.AttackTableData.AniPrefab;

		// The local player turns to its target and may dash, and the clip waits until the
		// ActionDash coroutine on the player finishes.
		if (player is KLocalCharacter)
		{
			KLocalCharacter localPlayer = player as KLocalCharacter;
			localPlayer.LookAtTarget();

			if (player.UseCanDash())
			{
				yield return player.StartCoroutine("ActionDash");
			}
		}


		PlayAnimation(name, 0.1f);

		while( animationState == state )
		{
			// Example: during ATTACK1 SetComboAttack queues ATTACK2; when the clip ends State
			// becomes ATTACK2, the queue is cleared, the loop exits and SetAnimationState starts a
			// new AnimAttack. With nothing queued, ATTACK1 goes to ATTACKBACK1 and ATTACK2 to
			// ATTACKBACK2, and ATTACK3 always returns to IDLE.
			if (!(animate.IsPlaying(name)))
			{
				if (ANIMATION_STATE.ATTACK3 == animationState)
				{
					State = ANIMATION_STATE.IDLE;
				}
				else if (animationState == state && comboAttackState == ANIMATION_STATE.NONE)
				{
					if (animationState == ANIMATION_STATE.ATTACK1)
					{
						State = ANIMATION_STATE.ATTACKBACK1;
					}
					else
					{
						State = ANIMATION_STATE.ATTACKBACK2;
					}
					
				}
				else	//콤보 공격 구현
				{
					State = comboAttackState;
				}

				comboAttackState = ANIMATION_STATE.NONE;
			}

			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimAttackBack( ANIMATION_STATE state )
	{
		string name = string.Empty;
		animationState = state;

		// Any other state falls back to the attack-mode clip.
		if (state == ANIMATION_STATE.ATTACKBACK1)
		{
			name = animTable.Attack1_back;
		}
		else if (state == ANIMATION_STATE.ATTACKBACK2)
		{
			name = animTable.Attack2_back;
		}
		else
		{
			name = animTable.Attackmode;
		}

		PlayAnimation(name, 0.1f);

		while( animationState == state )
		{
			if (!(animate.IsPlaying(name)))
			{
				// When the recovery clip ends the chain returns to IDLE.
				State = ANIMATION_STATE.IDLE;
			}

			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimSkill( int sTID )
	{
		recSkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(sTID);

		animationState = ANIMATION_STATE.SKILL;
		
		PlayAnimation(recSkillTable.AniPrefab, 0.1f);

		while( ANIMATION_STATE.SKILL == animationState )
		{
			if (!(animate.IsPlaying(recSkillTable.AniPrefab)))
			{
				// A local player still in its RUN state resumes running after the skill; every
				// other case, including remote characters, returns to IDLE.
				if (player as KLocalCharacter &&
					(player as KLocalCharacter).PlayerState == KLocalCharacter.PLAYER_STATE.RUN)
				{
					State = ANIMATION_STATE.RUN;
				}
				else
				{
					State = ANIMATION_STATE.IDLE;
				}
			}

			yield return null;
		}

		recSkillTable = null;
		SetAnimationState(animationState);
	}

	public IEnumerator AnimDie()
	{
		animationState = ANIMATION_STATE.DIE;
		
		PlayAnimation(animTable.Die, 0.1f);

		// Die, stun and knockback never leave on their own; a caller must set State.
		while( ANIMATION_STATE.DIE == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimStun()
	{
		animationState = ANIMATION_STATE.STUN;
		
		PlayAnimation(animTable.Stun, 0.1f);

		while( ANIMATION_STATE.STUN == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimKnockBack()
	{
		animationState = ANIMATION_STATE.KNOCKBACK;
		
		PlayAnimation(animTable.Knockback, 0.1f);

		while( ANIMATION_STATE.KNOCKBACK == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimKnockDown()
	{
		animationState = ANIMATION_STATE.KNOCKDOWN;
		
		// Uses the public overload, so nothing plays if the player is already dead.
		PlayAnimation(animTable.Knockdown);

		while( ANIMATION_STATE.KNOCKDOWN == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}

	public IEnumerator AnimKnockDownBack()
	{
		animationState = ANIMATION_STATE.KNOCKDOWNBACK;
		
		PlayAnimation(animTable.Knockdown_back);

		// Waits for the stand-up clip, then sets the local player's state to idle, but the
		// animation state stays KNOCKDOWNBACK until a caller sets State.
		while( animate.IsPlaying(animTable.Knockdown_back) )
		{
			yield return null;
		}
		// 일어나는 애니메이션 종료 이후 idle로 변경
		if (player is KLocalCharacter)
		{
			(player as KLocalCharacter).PlayerState = KLocalCharacter.PLAYER_STATE.IDLE;
		}

		while( ANIMATION_STATE.KNOCKDOWNBACK == animationState )
		{
			yield return null;
		}

		SetAnimationState(animationState);
	}
}
