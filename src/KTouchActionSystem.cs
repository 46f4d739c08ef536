/*
 * Singleton that adds a KTouchProcessor to its object on creation; starting touch mode runs, by
 * name, a coroutine that waits one frame and ends.
 */
using UnityEngine;
using System.Collections;

public class KTouchActionSystem : KSingleton<KTouchActionSystem>
{
	KTouchProcessor _touchProcessor;
	
	protected override void OnCreate()
	{
		base.OnCreate();
		
		_touchProcessor = gameObject.AddComponent<KTouchProcessor>();
	}

	public void StartTouchActionMode()
	{
		StartCoroutine("DoUpdateTouchAction");
	}
	
	public void EndTouchActionMode()
	{

	}
	
	IEnumerator DoUpdateTouchAction()
	{
		yield return null;
	}
}
