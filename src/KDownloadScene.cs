using UnityEngine;

/// <summary>
/// Download step between the logo and home. Only the packing system reads packed asset bundles;
/// otherwise there is nothing to download and the scene goes straight on to Home.
/// </summary>
public class KDownloadScene : KScene
{
	private GameObject downloadUIObj = null;

	protected override void OnSceneEnter (string prevSceneName)
	{
		base.OnSceneEnter (prevSceneName);

		if (KSystemInfo.IsPackingSystem)
		{
			// The download UI's manager loads the bundles and moves on to Home when they are done.
			Object ResDownloadObj = ABI.AssetBundleMgr.LoadBundle("UI/Download/Download UIRoot", false, ".txt");
			if (ResDownloadObj != null)
			{
				downloadUIObj = (GameObject)Object.Instantiate(ResDownloadObj);
				return;
			}
		}

		KSingleton<KSceneSystem>.ins.LoadScene ("Home");
	}

	protected override void OnSceneExit (string nextSceneName)
	{
		base.OnSceneExit (nextSceneName);

		if (downloadUIObj)
		{
			Object.Destroy(downloadUIObj);
			downloadUIObj = null;
		}
	}
}
