/*
 * Base behaviour that turns Unity's Awake, Start, Update, LateUpdate, FixedUpdate and OnDestroy
 * into overridable hooks. Each frame hook receives a delta time scaled by a local factor and,
 * unless ignored, by KTime.globalTimeScale. The class also owns a name-keyed set of callback
 * timers that advance only in the base OnUpdate, so overrides must call base.OnUpdate for timers
 * to run. The base OnFinalize clears all timers.
 */
using UnityEngine;
using System.Collections.Generic;

public class KUnknown : MonoBehaviour
{
	private bool								_isIgnoreGlobalTimeScale		= false;
	private float								_localTimeScale					= 1.0f;
	private Dictionary<string, KTimer>			_timers							= new Dictionary<string, KTimer>();

	protected virtual void Awake()
	{
		OnCreate();
	}

	protected virtual void Start()
	{
		OnInitialize();
	}

	protected virtual void Update()
	{
		OnUpdate(finalDeltaTime);
	}

	protected virtual void LateUpdate()
	{
		OnLateUpdate(finalDeltaTime);
	}

	protected virtual void FixedUpdate()
	{
		// The fixed-step hook also receives finalDeltaTime, which is built from
		// KTime.engineDeltaTime.
		OnFixedUpdate(finalDeltaTime);
	}

	protected virtual void OnDestroy()
	{
		OnFinalize();
	}

	protected virtual void OnCreate()								{ }

	protected virtual void OnInitialize()							{ }

	protected virtual void OnUpdate(float deltaTime)				{ UpdateTimer(deltaTime); }

	protected virtual void OnFixedUpdate(float fixedDeltaTime)		{ }

	protected virtual void OnLateUpdate(float deltaTime)			{ }

	protected virtual void OnFinalize()								{ UnsetTimerAll(); }

	public virtual void DestroySelf(bool isComponentOnly)
	{
		if (isComponentOnly == true)
			DestroyObject(this);
		else
			DestroyObject(gameObject);
	}

	public TComponent AddComponent<TComponent>() where TComponent : Component
	{
		// Returns an existing component of that type when one is present, so the object never
		// gains a duplicate.
		TComponent	component = GetComponent<TComponent>();
		if (component == null)
			component = gameObject.AddComponent<TComponent>();

		return component;
	}

	protected virtual void OnChangeTimeScale(float timeScale) { }

	public void ChangeTimeScale()
	{
		OnChangeTimeScale(finalTimeScale);
	}

	private void UpdateTimer(float deltaTime)
	{
		if (_timers.Count == 0)
			return;

		// Iterates a copy of the keys so timers can be removed while looping.
		List<string>	removeKeys	= new List<string>(_timers.Keys);
		for (int t = 0; t < removeKeys.Count; ++t)
		{
			// A callback may unset a later timer, so keys no longer present are skipped.
			KTimer	timer;
			if (_timers.TryGetValue(removeKeys[t], out timer) == false)
				continue;
			timer.time	+= deltaTime;
			if (timer.time >= timer.checkTime)
			{
				if (timer.onTimeEvent != null)
					timer.onTimeEvent();

				// Overshoot is dropped. With checkTime 1.0 and steps of 0.6, time reaches 1.2,
				// fires once and restarts at 0.
				timer.time	= 0.0f;
				// A count of 3 fires three times and 0 fires once. A negative count is never
				// decremented, so it repeats forever.
				if (timer.repeatCount > 0)
					timer.repeatCount -= 1;
				if (timer.repeatCount == 0)
				{
					_timers.Remove(timer.name);
					removeKeys.RemoveAt(t);
					t	-= 1;
				}
			}
		}
	}

	public KTimer SetTimer(string timerName, KTimer.OnTimeEvent onTimeEvent, float checkTime, int repeatCount)
	{
		// An existing name returns the existing timer unchanged, ignoring the new callback,
		// interval and count.
		if (_timers.ContainsKey(timerName) == false)
		{
			KTimer	timer			= new KTimer();
			timer.name				= timerName;
			timer.target			= this;
			timer.onTimeEvent		= onTimeEvent;
			timer.time				= 0.0f;
			timer.checkTime			= checkTime;
			timer.repeatCount		= repeatCount;

			_timers.Add(timerName, timer);
		}
		return _timers[timerName];
	}

	public bool UnsetTimer(string timerName)
	{
		if (_timers.ContainsKey(timerName) == true)
			return _timers.Remove(timerName);

		return false;
	}

	public void UnsetTimerAll()
	{
		_timers.Clear();
	}

	public bool isIgnoreGlobalTimeScale
	{
		get { return _isIgnoreGlobalTimeScale; }
		set { _isIgnoreGlobalTimeScale = value; }
	}

	public float localTimeScale
	{
		get { return _localTimeScale; }
		set
		{
			float	timeScale		= _localTimeScale;
			_localTimeScale			= value;
			// ChangeTimeScale runs only when the value actually changes.
			if (timeScale != _localTimeScale)
				ChangeTimeScale();
		}
	}

	public float localDeltaTime
	{
		// Applies only the local scale, never the global one.
		get { return localTimeScale * KTime.engineDeltaTime; }
	}

	public float finalTimeScale
	{
		get { return isIgnoreGlobalTimeScale == true ? localTimeScale : KTime.globalTimeScale * localTimeScale; }
	}

	public float finalDeltaTime
	{
		get
		{
			float	deltaTime	= finalTimeScale * KTime.engineDeltaTime;
			// The result is clamped to at least 1e-06, so hooks never receive zero even when a
			// scale is 0. For example, a global scale of 0.5, a local scale of 2 and an engine
			// delta of 0.016 give 0.016.
			if (deltaTime > 1e-06f)
				return 	deltaTime;

			return 1e-06f;
		}
	}
}
