/*
 * Critical-hit popup that destroys its whole object once both child alpha and scale tweens have
 * disabled themselves.
 */
using UnityEngine;


public class KCriticalHUD : MonoBehaviour
{
	private TweenAlpha tweenAlpha;
	private TweenScale tweenScale;
	
	void Start ()
	{
		tweenAlpha = gameObject.GetComponentInChildren<TweenAlpha>();
		tweenScale = gameObject.GetComponentInChildren<TweenScale>();
	}
	
	void Update ()
	{
		if (tweenAlpha.enabled == false && tweenScale.enabled == false)
		{
			Destroy(gameObject);
		}
	}
}
