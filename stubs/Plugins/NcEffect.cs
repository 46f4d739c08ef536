// Stand-in for the effect components (NcEffectBehaviour and its kin): they keep their speed and pause state, and NcAutoDestruct removes its object when its life time ends.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	protected float m_fSpeedRate = 1f;

	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		m_fSpeedRate = fSpeedRate;
	}
}

public class NcEffectAniBehaviour : NcEffectBehaviour
{
	protected bool m_bPaused;

	public virtual void PauseAnimation() { m_bPaused = true; }
	public virtual void ResumeAnimation() { m_bPaused = false; }
}

public class NcAutoDestruct : NcEffectBehaviour
{
	// seconds until the object goes; 0 keeps it
	public float m_fLifeTime = 0f;

	float m_fElapsed;

	void Update()
	{
		if (m_fLifeTime <= 0f) return;
		m_fElapsed += Time.deltaTime * m_fSpeedRate;
		if (m_fElapsed >= m_fLifeTime) AutoDestruct();
	}

	public void AutoDestruct()
	{
		Destroy(gameObject);
	}
}
