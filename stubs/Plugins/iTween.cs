// Stand-in for the iTween helper: RotateAdd turns an object by an amount over time through the player loop, then sends its oncomplete message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInExpo, easeOutExpo, easeInOutExpo, linear, spring }

	Vector3 m_From;
	Vector3 m_Amount;
	float m_Time;
	float m_Delay;
	float m_Elapsed;
	EaseType m_Ease;
	string m_OnComplete;
	GameObject m_OnCompleteTarget;
	object m_OnCompleteParams;

	// adds amount (euler degrees) to the local rotation over "time" seconds
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		// Reads only the amount, time, delay, easetype and oncomplete keys; iTween's RotateAdd
		// also takes x, y, z, speed, space, looptype and the onstart and onupdate callbacks, which
		// are ignored here.
		iTween tween = target.AddComponent<iTween>();
		tween.m_From = target.transform.localEulerAngles;
		tween.m_Amount = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
		tween.m_Time = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.m_Delay = args.Contains("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
		object ease = args["easetype"];
		tween.m_Ease = ease is EaseType e ? e : ease is string s ? (EaseType)System.Enum.Parse(typeof(EaseType), s) : EaseType.easeOutExpo;
		tween.m_OnComplete = args["oncomplete"] as string;
		tween.m_OnCompleteTarget = args["oncompletetarget"] as GameObject;
		tween.m_OnCompleteParams = args["oncompleteparams"];
	}

	void Update()
	{
		if (m_Delay > 0f)
		{
			m_Delay -= Time.deltaTime;
			return;
		}
		m_Elapsed += Time.deltaTime;
		float t = m_Time > 0f ? Mathf.Clamp01(m_Elapsed / m_Time) : 1f;
		transform.localEulerAngles = m_From + m_Amount * Ease(m_Ease, t);
		if (t < 1f) return;

		Destroy(this);
		if (!string.IsNullOrEmpty(m_OnComplete))
		{
			GameObject receiver = m_OnCompleteTarget != null ? m_OnCompleteTarget : gameObject;
			receiver.SendMessage(m_OnComplete, m_OnCompleteParams, SendMessageOptions.DontRequireReceiver);
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
			case EaseType.spring: return 1f - Mathf.Cos(t * Mathf.PI * 4.5f) * Mathf.Pow(1f - t, 2.2f);
			default: return t;
		}
	}
}
