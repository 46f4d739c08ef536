/*
 * Summon component attached when the host's Create gets a non-local flag; it relies on KSummonBase
 * and logs actionInstanceID on finalize when logging is on.
 */
using UnityEngine;

public class KSummonRemote : KSummonBase {

	public KAParamSummon smParam; 

	public string actionInstanceID;
	public KSummonRemote() {
	}

	protected override void OnInitialize() {
		base.OnInitialize();
	}

	protected override void OnFinalize() {
		base.OnFinalize();

		if (KSystemInfo.IsLog == true)
			Debug.Log("KSummonRemote:OnFinalize() Remove:" + actionInstanceID);
	}

	public void Init() {
	}

	protected override void OnUpdate(float deltaTime) {
		base.OnUpdate(deltaTime);

	}
}
