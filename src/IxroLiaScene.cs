using EGO.Script;
using UnityEngine;

public class IxroLiaScene : KScene
{
	protected override void OnSceneEnter (string prevSceneName)
	{
		base.OnSceneEnter (prevSceneName);
		
		// 홈 BGM 시작
		KSingleton<KSoundManager>.ins.Play (SoundTable.SoundType.BGM, SoundTable.SoundKind.None, keyName);
		
		KGlobalData.Ins.IngamePlaying = false;
	}
	
	protected override void OnSceneExit (string nextSceneName)
	{
		base.OnSceneExit (nextSceneName);
		
		// An empty next scene name skips the bundle unload, so home resources are released only
		// when a real scene follows.
		if (!string.IsNullOrEmpty (nextSceneName))
		{
			// 홈에서 이동할 씬이 있다면 홈 씬에서 사용한 리소스 정리
			ABI.AssetBundleMgr.UnloadAssetBundle ();
		}
	}
}
