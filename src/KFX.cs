/*
 * An effect object that, whenever the time scale changes, pushes the global time scale to every
 * NcEffectBehaviour on itself and its children and pauses or resumes their animations.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>============================================================</para>
/// <para>일시적으로 화면에 표시되고 재생이 끝나면 사라지는 FX를 </para>
/// <para>관리하는 클래스로 작동한다.</para>
/// <para>============================================================</para>
/// </summary>
public class KFX : KObject
{
	public bool isIgnoreTimeScale = true;

	protected override void OnCreate()
	{
		base.OnCreate();
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
	}

	protected override void OnChangeTimeScale(float timeScale)
	{
		base.OnChangeTimeScale(timeScale);

		ApplyTimeScale();
	}

	/// <summary>
	/// 配下에 있는 NcEffect관련 객체에 TimeScale을 적용한다.
	/// </summary>
	protected void ApplyTimeScale()
	{
		// The added root entry is null when the root has no NcEffectBehaviour, which the loop
		// skips; speed is read from KTime.globalTimeScale, not the timeScale argument.
		List<NcEffectBehaviour> effects = new List<NcEffectBehaviour>(GetComponentsInChildren<NcEffectBehaviour>());
		effects.Add(GetComponent<NcEffectBehaviour>());

		effects.ForEach((NcEffectBehaviour fx) =>
		{
			if (fx == null)
				return;

			fx.OnUpdateEffectSpeed(KTime.globalTimeScale, true);

			if (fx is NcEffectAniBehaviour)
			{
				NcEffectAniBehaviour effectAniBehaviour = (NcEffectAniBehaviour)fx;
				// A zero scale pauses the animations, and any positive scale resumes them.
				if (KTime.globalTimeScale > 0.0f)
					effectAniBehaviour.ResumeAnimation();
				else
					effectAniBehaviour.PauseAnimation();
			}
		});
	}
}
