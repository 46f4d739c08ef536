/*
 * Summon component attached by the summon host's Create for local summons; it relies on
 * KSummonBase and adds only a finalize log when logging is on.
 */
using UnityEngine;

public class KSummonLocal : KSummonBase
{
	public KSummonLocal() {
	}

	protected override void OnInitialize() {
		base.OnInitialize();
	}

	protected override void OnFinalize() {
		base.OnFinalize();

		if (KSystemInfo.IsLog == true)
			Debug.Log("KSummonLocal:OnFinalize() Remove:" + param.actionInstanceID);
	}

	public void Init() {
	}

	protected override void OnUpdate(float deltaTime) {
		base.OnUpdate(deltaTime);

	}

}
