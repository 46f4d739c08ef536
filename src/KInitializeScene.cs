/*
 * On entry, creates the sound manager and preloads every clip unless sounds load on demand, loads
 * the system info table, then starts the async load of Logo.
 */
using UnityEngine;

public class KInitializeScene : KScene
{
	protected override void OnSceneEnter (string prevSceneName)
	{
		base.OnSceneEnter (prevSceneName);

		if (!KSoundManager.isDynamicLoad)
		{
			KSoundManager soundManager = KSingleton<KSoundManager>.Create ();
			soundManager.StartCoroutine (soundManager.DoLoadAudioClipAll ());	// 모든 사운드 사전로딩
		}

		// SystemInfoTable 로드
		Singleton<TableLoader>.Ins.Load_JSonTable(ETableID.SystemInfoTable, "Tables/SystemInfoTable_json");

		// 회사 로고
		KSingleton<KSceneSystem>.ins.LoadSceneAsync("Logo", false);
	}
}
