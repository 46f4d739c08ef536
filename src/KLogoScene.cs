/*
 * Shows a logo prefab while the scene loads, then moves on to the Download scene. OnLoadAsync
 * picks one of two prefabs by the business flag, instantiates it and holds it for 3 or 4 seconds.
 * OnDestroy removes the instance.
 */
using UnityEngine;
using System.Collections;
using EGO.Script;

public class KLogoScene : KScene
{
	private GameObject logoUIObj = null;

	protected override IEnumerator OnLoadAsync (string currentSceneName)
	{
		Object ResLogoObj;

        if (KSystemInfo.IsBusiness)
		{
			ResLogoObj = ABI.AssetBundleMgr.LoadBundle("UI/Company/Company UI", false, ".txt");
		}
		else
		{
			ResLogoObj = ABI.AssetBundleMgr.LoadBundle("UI/Company/Company UIRoot", false, ".txt");
        }

        if (ResLogoObj != null)
		{
			logoUIObj = (GameObject)Object.Instantiate(ResLogoObj);
		
			// The hold only happens when the prefab loaded; with a null asset the load goes
			// straight on to the scissor call.
			if (KSystemInfo.IsBusiness)
			{
				yield return new WaitForSeconds(3.0f);
			}
			else
			{
				yield return new WaitForSeconds(4.0f);
			}
		}
		ResLogoObj = null;

		Scissor.OnecScissorSide();

		yield return null;
	}

	protected override void OnSceneEnter (string prevSceneName)
	{
		base.OnSceneEnter (prevSceneName);

		// 던전 데이터 로드
		KSingleton<KSceneSystem>.ins.LoadScene ("Download");
	}
	
	void OnDestroy ()
	{
		// 로고가 담긴 프리팹 제거
		if (logoUIObj)
		{
			Object.Destroy(logoUIObj);
			logoUIObj = null;
		}
	}
}
