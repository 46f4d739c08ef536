/*
 * Wraps the first legacy Animation found under this object. On creation it caches that component,
 * attaches a KAnimationEventSender next to it and records the names of its states. Each public
 * method takes part of a state name and resolves it through FindAnimationName, so callers need not
 * know full clip names. PlayAnimation remembers the resolved name for pause and resume, and the
 * two coroutines poll after PlayAnimation until the clip ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KAnimationController : KObject
{
	private Animation _animation;

    /// <summary>
    /// State names in enumeration order, rebuilt by InitAnimation; this order decides which state a
    /// partial name matches first.
    /// </summary>
    private List<string> _animationNames;

    private string _currentAnimationName;

    
    
    public bool isPlaying { get { return _animation.isPlaying; } }

	public bool isPause { get; set; }

	public KAnimationController()
	{
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		
		_animation = GetComponentInChildren<Animation>();

        // Unity delivers animation events only to components on the GameObject that holds the
        // Animation, so the sender is added there and not on this object.
        if (_animation != null)
        {
            _animation.gameObject.AddComponent<KAnimationEventSender>();
        }

        _currentAnimationName = string.Empty;
		
		InitAnimation();
	}

	/// <summary>
	/// Clears and refills the list, so it can be called again after states change. With no
	/// Animation it returns early and leaves the list untouched.
	/// </summary>
	public void InitAnimation()
	{
		if (_animation == null)
		{
			return;
		}

        if (_animationNames == null)
        {
            _animationNames = new List<string>();
        }

		_animationNames.Clear();

        foreach (AnimationState state in _animation)
        {
            _animationNames.Add(state.name);
        }
	}

	/// <summary>
	/// Returns the first stored name containing the argument; an exact match also passes the
	/// Contains test. With states "Attack01" and "Attack02", "Attack" yields "Attack01". Null,
	/// empty or unmatched input yields string.Empty, which PlayAnimation treats as failure.
	/// </summary>
	public string FindAnimationName(string containsAnimationName)
	{     
		if (string.IsNullOrEmpty(containsAnimationName) == false)
		{
            for (int i = 0; i < _animationNames.Count; ++i)
            {
                string animName = _animationNames[i];

                if (animName.Contains(containsAnimationName) == true || animName.CompareTo(containsAnimationName) == 0)
				{
					return _animationNames[i];
				}
			}
		}
		
		return string.Empty;
	}

	public IEnumerator DoPlayAnimation( string containsAnimationName, float fadeLength, bool isLooping)
	{
		if( PlayAnimation(containsAnimationName, fadeLength, isLooping ) )
		{
			while( IsPlayingAnimation(containsAnimationName ) )
			{
				yield return null;
			}
		}		
	}

	/// <summary>
	/// Plays the clip once, then adds finalDeltaTime each frame until it reaches the clip length in
	/// seconds, ignoring the state's speed. A 1.5 s clip at a steady 0.5 per frame waits three
	/// frames.
	/// </summary>
	public IEnumerator DoPlayAnimationAtLastStop( string containsAnimationName, float fadeLength )
	{
		if( PlayAnimation( containsAnimationName, fadeLength, false ) )
		{
			string aniName = FindAnimationName(containsAnimationName);
            float deltaTime = 0;

            while (deltaTime < _animation[aniName].length)
            {
                deltaTime += finalDeltaTime;

                yield return null;
            }

			_animation.Stop(aniName);
			_animation[aniName].normalizedTime = 1.0f;
		}
	}

    public bool PlayAnimation(string containsAnimationName, bool isLooping)
	{
		return this.PlayAnimation(containsAnimationName, 0.2f, isLooping);
	}

	/// <summary>
	/// Plays a sound keyed "object name/state name" and rewinds the state to 0 so it restarts even
	/// if already playing. It then cross-fades and sets the component-wide wrap mode. Returns false
	/// with no change when nothing matches.
	/// </summary>
	public bool PlayAnimation(string containsAnimationName, float fadeLength, bool isLooping)
	{
		string animName = this.FindAnimationName(containsAnimationName);
		if( false == string.IsNullOrEmpty(animName) )
		{
            KSingleton<KSoundManager>.ins.Play(SoundTable.SoundType.Ani, SoundTable.SoundKind.None,
                string.Format("{0}/{1}", _animation.gameObject.name, animName));

			_animation[animName].time = 0;

            _animation.CrossFade(animName, fadeLength);

            if (isLooping == true)
            {
                _animation.wrapMode = WrapMode.Loop;
            }
            else
            {
                _animation.wrapMode = WrapMode.Once;
            }

            _currentAnimationName = animName;

			return true;
		}

		return false;
	}
	
	public void StopAnimation()
	{
		_animation.Stop();
	}

    /// <summary>
    /// Returns the speed the state had before it was frozen at 0, or 0 if nothing has been played.
    /// </summary>
    public float PauseCurrentAnimation()
    {
        if (string.IsNullOrEmpty(_currentAnimationName) == false)
        {
            float previousAnimSpeed = _animation[_currentAnimationName].speed;
            _animation[_currentAnimationName].speed = 0;
            return previousAnimSpeed;
        }

        return 0f;
    }

    /// <summary>
    /// Always sets speed 1, not the value PauseCurrentAnimation returned.
    /// </summary>
    public void ResumeCurrentAnimation()
    {
        if (string.IsNullOrEmpty(_currentAnimationName) == false)
        {
            float previousAnimSpeed = _animation[_currentAnimationName].speed;
            _animation[_currentAnimationName].speed = 1f;
        }
    }

    public bool IsPlayingAnimation(string containsAnimationName)
	{
		string animName = this.FindAnimationName(containsAnimationName);
		return _animation.IsPlaying(animName);
	}

    public AnimationState GetAnimationState(string containsAnimationName)
    {
        string animationName = this.FindAnimationName(containsAnimationName);
        return _animation[animationName];
    }

    /// <summary>
    /// Returns clip length in seconds, not playback position; 0 when no state is found.
    /// </summary>
    public float GetAnimationTime(string containsAnimationName)
    {
        AnimationState animState = this.GetAnimationState(containsAnimationName);

        if (animState == null)
        {
            return 0;
        }

        return animState.length;
    }
}
