/*
 * Reads Unity touches every update and forwards the Began, Moved and Ended phases to registered
 * target objects. They arrive as OnTouchPress, OnTouchMove and OnTouchRelease messages. Destroyed
 * targets are pruned before each frame's touches are processed. The last touch position feeds the
 * touchRay property.
 */
using UnityEngine;
using System.Collections.Generic;

public class KTouchProcessor : KUnknown
{
	private Vector3						_lastPosition;
	private Ray							_touchRay;
	private List<GameObject>			_targets;

	protected override void OnCreate()
	{
		base.OnCreate();

		isIgnoreGlobalTimeScale	= true;
		_targets				= new List<GameObject>();
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		AutoRemoveTargetAll();

		// Stationary and Canceled touches are not forwarded. With several fingers down,
		// _lastPosition ends up holding the last touch handled.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				_lastPosition	= touch.position;
				OnTouchPress(touch.fingerId, _lastPosition);
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				_lastPosition	= touch.position;
				OnTouchMove(touch.fingerId, _lastPosition);
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				_lastPosition	= touch.position;
				OnTouchRelease(touch.fingerId, _lastPosition);
			}
		}
	}

	protected virtual void OnTouchPress(int fingerID, Vector3 position)
	{
		SendToTargetAll("OnTouchPress",		position);
	}

	protected virtual void OnTouchMove(int fingerID, Vector3 position)
	{
		SendToTargetAll("OnTouchMove",		position);
	}

	protected virtual void OnTouchRelease(int fingerID, Vector3 position)
	{
		SendToTargetAll("OnTouchRelease",	position);
	}

	public void SendToTargetAll(string methodName, Vector3 position)
	{
		for (int i = 0; i < _targets.Count; ++i)
		{
			// Inactive targets are skipped but kept, so they receive messages again once
			// reactivated.
			if (_targets[i] == null || !_targets[i].activeSelf)
				continue;

			_targets[i].SendMessage(methodName, position);
		}
	}

	public Ray touchRay
	{
		get	{ return _touchRay = Camera.main.ScreenPointToRay(_lastPosition); }
	}

	public Vector3 lastPosition
	{
		get { return _lastPosition; }
	}

	public void AutoRemoveTargetAll()
	{
		for (int i = 0; i < _targets.Count; ++i)
		{
			// A destroyed GameObject compares equal to null through Unity's overloaded operator.
			// Stepping i back rechecks the element that shifted into this slot.
			if (_targets[i] != null)
				continue;

			_targets.RemoveAt(i);
			--i;
		}
	}

	public void AddTarget(GameObject target)
	{
		// This object's own GameObject is never added. Adding a target twice makes it receive each
		// message twice.
		if (target != gameObject)
			_targets.Add(target);
	}
}
