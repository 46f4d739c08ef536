/*
 * Drives a pet's legacy Animation component through a small state machine. SetAnimationState
 * starts the coroutine named for the requested state. Each coroutine cross-fades a clip taken from
 * the pet animation table through PlayAnimation, which also plays a sound keyed by object and clip
 * name, and records the new state. Attack, skill and knockdown-back loop each frame and switch to
 * IDLE when their clip stops. Stun, knockback and knockdown hold until another state is requested.
 * Init must run before any non-NONE state is requested, because the coroutines read animTable.
 */
using UnityEngine;
using System.Collections;

public class KPetAnimState : MonoBehaviour
{
    protected KPetBase pet;
    protected Animation animate;
    protected RecPetAniTable animTable;

    protected ANIMATION_STATE animationState;
    protected ANIMATION_STATE beforeAnimationState;
    protected ANIMATION_STATE comboAttackState = ANIMATION_STATE.NONE;

    public bool bAttackFlag = true;
    public ANIMATION_STATE CurrentAnimState { get { return animationState; } }

    public enum ANIMATION_STATE
    {
        NONE, IDLE, RUN, ATTACK, SKILL, STUN, KNOCKBACK, KNOCKDOWN, KNOCKDOWNBACK,
    }

    public RecPetAniTable AnimationTable
    {
        get { return animTable; }
    }

    /// <summary>
    /// Reads the Animation component directly rather than the state: false while the attack, skill,
    /// stun or knockback clip plays, and knockdown clips don't block movement.
    /// </summary>
    public bool IsMove
    {
        get {
            if (animate.IsPlaying(animTable.Attack) ||
                animate.IsPlaying(animTable.Skill) ||
                animate.IsPlaying(animTable.Stun) ||
                animate.IsPlaying(animTable.KnockBack)) {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// True only for NONE, IDLE, RUN and KNOCKDOWNBACK.
    /// </summary>
    public bool IsAttack
    {
        get
        {
            if (animationState == ANIMATION_STATE.ATTACK ||
                    animationState == ANIMATION_STATE.SKILL ||
                    animationState == ANIMATION_STATE.STUN ||
                    animationState == ANIMATION_STATE.KNOCKBACK ||
                    animationState == ANIMATION_STATE.KNOCKDOWN)
            {
                return false;
            }

            return true;
        }
    }
    public bool IsUsedSkill
    {
        get { return animate.IsPlaying(animTable.Skill); }
    }

    public ANIMATION_STATE State
    {
        get
        {
            return animationState;
        }
        set
        {
            SetAnimationState(value);
        }
    }

    /// <summary>
    /// Length of the Animation's default clip, which need not be the clip currently playing.
    /// </summary>
    public float AnimationTime
    {
        get { return animate.clip.length; }
    }

    private void Awake()
    {
        animate = gameObject.GetComponent<Animation>();
        // GetComponentInParent also checks this object, so the pet component may sit here or on an
        // ancestor.
        pet = gameObject.GetComponentInParent<KPetBase>();
    }

    private void Start()
    {
        animationState = ANIMATION_STATE.IDLE;
        beforeAnimationState = ANIMATION_STATE.NONE;
        comboAttackState = ANIMATION_STATE.NONE;
    }
    public void Init(int petID)
    {
        animTable = SingletonSD<PetAniTable, int, RecPetAniTable>.Ins.GetRecord(petID);
    }

    public void SetAnimationState(ANIMATION_STATE state, string animName = "")
    {
        // Any state other than ATTACK clears the pet's attack effect, even when the state itself
        // is unchanged.
        if (state != ANIMATION_STATE.ATTACK)
		{
			pet.SetAttackFx(null);
		}

        // A request for the current state does nothing more, so a repeated ATTACK doesn't restart
        // the attack clip; a looping coroutine ends on its next frame once the state no longer
        // matches.
        if (animationState != state)
        {

            switch (state)
            {
                // NONE changes only the stored state and plays nothing.
                case ANIMATION_STATE.NONE:
                    {
                        animationState = state;
                    }
                    break;
                case ANIMATION_STATE.IDLE:
                    {
                        StartCoroutine("AnimIdle");
                    }
                    break;
                case ANIMATION_STATE.RUN:
                    {
                        StartCoroutine("AnimRun");
                    }
                    break;
                case ANIMATION_STATE.ATTACK:
                    {
                        StartCoroutine("AnimAttack");
                    }
                    break;

                case ANIMATION_STATE.SKILL:
                    {
                        // The skill clip name comes from the caller; with the default empty name
                        // PlayAnimation plays nothing.
                        StartCoroutine("AnimSkill", animName);
                        pet.StopState();
                    }
                    break;

                case ANIMATION_STATE.STUN:
                    {
                        StartCoroutine("AnimStun");
                    }
                    break;

                case ANIMATION_STATE.KNOCKBACK:
                    {
                        StartCoroutine("AnimKnockback");
                    }
                    break;

                case ANIMATION_STATE.KNOCKDOWN:
                    {
                        StartCoroutine("AnimKnockdown");
                    }
                    break;

                case ANIMATION_STATE.KNOCKDOWNBACK:
                    {
                        StartCoroutine("AnimKnockdownBack");
                    }
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// Reports each state change once and remembers it: with IDLE remembered and RUN current it
    /// returns true, then false until the state changes again. SKILL is never reported nor
    /// remembered.
    /// </summary>
    public bool IsP2PSendState()
    {
        if (animationState != beforeAnimationState &&
            animationState != ANIMATION_STATE.SKILL)
        {
            beforeAnimationState = this.animationState;
            return true;
        }
        return false;
    }

    public bool PlayAnimation(string animationName, float fadeLenght)
    {
        if (string.IsNullOrEmpty(animationName))
        {
            return false;
        }
        // The sound key is the Animation object's name and the clip name, as "object/clip".
        KSingleton<KSoundManager>.ins.Play(SoundTable.SoundType.Ani, SoundTable.SoundKind.None, string.Format("{0}/{1}", this.animate.gameObject.name, animationName));

        animate.CrossFade(animationName, fadeLenght);
        return true;
    }

    /// <summary>
    /// Not an iterator: the body runs completely when invoked and returns null. IDLE plays the
    /// table's Attackmode clip.
    /// </summary>
    public IEnumerator AnimIdle()
    {
        if (animationState != ANIMATION_STATE.IDLE)
        {
            PlayAnimation(animTable.Attackmode, 0.10f);
            animationState = ANIMATION_STATE.IDLE;
        }
        return null;
    }

    public IEnumerator AnimRun()
    {
        if (animationState != ANIMATION_STATE.RUN)
        {
            PlayAnimation(animTable.Run, 0.10f);
            animationState = ANIMATION_STATE.RUN;
        }
        return null;
    }

    /// <summary>
    /// Polls each frame. When the clip stops, setting State to IDLE goes through SetAnimationState,
    /// which changes the state and ends this loop after its yield.
    /// </summary>
    public IEnumerator AnimAttack()
    {
        PlayAnimation(animTable.Attack, 0.10f);
        animationState = ANIMATION_STATE.ATTACK;
        while (animationState == ANIMATION_STATE.ATTACK)
        {
            if (animate.IsPlaying(animTable.Attack) == false)
            {
                State = ANIMATION_STATE.IDLE;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Here the state is set before the clip starts, the reverse of the attack order.
    /// </summary>
    public IEnumerator AnimSkill(string animName)
    {
        animationState = ANIMATION_STATE.SKILL;
        PlayAnimation(animName, 0.10f);
        while (animationState == ANIMATION_STATE.SKILL)
        {
            if (animate.IsPlaying(animName) == false)
            {
                State = ANIMATION_STATE.IDLE;
            }
            yield return null;
        }
    }

    /// <summary>
    /// The loop has no exit of its own; the pet stays stunned until another state is requested.
    /// </summary>
    public IEnumerator AnimStun()
    {
        animationState = ANIMATION_STATE.STUN;
        PlayAnimation(animTable.Stun, 0.10f);
        while (animationState == ANIMATION_STATE.STUN)
        {
            yield return null;
        }
    }

    public IEnumerator AnimKnockback()
    {
        animationState = ANIMATION_STATE.KNOCKBACK;
        PlayAnimation(animTable.KnockBack, 0.10f);
        while (animationState == ANIMATION_STATE.KNOCKBACK)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Like stun, knockdown persists until the state is changed from outside.
    /// </summary>
    public IEnumerator AnimKnockdown()
    {
        animationState = ANIMATION_STATE.KNOCKDOWN;
        PlayAnimation(animTable.Knockdown, 0.10f);
        while (animationState == ANIMATION_STATE.KNOCKDOWN)
        {
            yield return null;
        }
    }

    public IEnumerator AnimKnockdownBack()
    {
        animationState = ANIMATION_STATE.KNOCKDOWNBACK;
        PlayAnimation(animTable.Knockdown_back, 0.10f);
        while (animationState == ANIMATION_STATE.KNOCKDOWNBACK)
        {
            if (animate.IsPlaying(animTable.Knockdown_back) == false)
            {
                State = ANIMATION_STATE.IDLE;
            }
            yield return null;
        }
    }
}
