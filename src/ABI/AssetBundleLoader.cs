/*
 * Runs the startup patch as a chain of coroutines launched from Start. First it fetches IP.txt
 * from the patch server to choose the game server IP, the asset bundle URL and a maintenance flag.
 * Then it fetches Version.txt from that bundle URL into versionList and stops the flow if the
 * installed client is older than the listed one. It then loads every listed bundle in turn through
 * Unity's cache, reporting progress through delegetDraw. It registers effect, monster, pet and
 * scene bundles by version in AssetBundleMgr and keeps the other bundles loaded there. If
 * delegatEnd is set, it saves the patch version and calls it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LANLETEC;

namespace ABI
{
	/// <summary>
	/// The component must stay on a live, active GameObject until delegatEnd runs, because Unity
	/// stops its coroutines when the object is destroyed or deactivated.
	/// </summary>
	public class AssetBundleLoader : MonoBehaviour
	{
		/// <summary>
		/// Called every frame while a bundle is still loading. progressValue is either the download
		/// progress from 0 to 1 or count/max, and current runs from 1 to max.
		/// </summary>
		public delegate void DelegateDraw(float progressValue, string fileName, int current, int max);
		public DelegateDraw delegetDraw = null;

		/// <summary>
		/// Called once after every entry in versionList has been loaded. If it is null, "PathchVer"
		/// is never saved, so the next launch sees a changed patch version again.
		/// </summary>
		public delegate void DelegateEnd();
		public DelegateEnd delegatEnd = null;
		
		/// <summary>
		/// Becomes true when the stored patch version differs or a cache clean was requested. It
		/// decides whether the Wi-Fi prompt appears and whether real download progress is shown.
		/// </summary>
		bool loadAssetBundle = false;

		public Dictionary<string, VersionData> versionList = new Dictionary<string, VersionData>();
		
		List<VersionData> reLoadBundleList = new List<VersionData>();
		
		public bool IsServerMaintenance { get; private set; }
		
		/// <summary>
		/// Each message array is indexed by (int)KSystemInfo.currentLanguage. Index 1 holds Korean
		/// and index 2 holds English, and every other index holds an empty string.
		/// </summary>
		string[] WiFi_Info = { string.Empty, 
			"용량이 매우 큽니다. 지연을 예방하고 추가 데이터 사용 요금을 부담하지 않으려면 Wi-Fi만 사용하세요.", 
			"Very large capacity. If you do not want to pay additional data usage fees for the prevention and delay use only Wi-Fi.",
			string.Empty, string.Empty, string.Empty
		};
		
		string[] NewVerClient_Info = { string.Empty, 
			"업데이트 ver.{0}\n 새로운 버전을 스토어에서 다운로드 해주세요.", 
			"Updated ver.{0}\n Please download the latest update from the store.",
			string.Empty, string.Empty, string.Empty
		};
		
		string[] ServerMaintenance_Info = { string.Empty, 
			"서버 점검 중 입니다.", 
			"Server is under maintenance.",
			string.Empty, string.Empty, string.Empty
		};
		
		/// <summary>
		/// After line breaks become spaces, the response is split on single spaces, and values are
		/// read from fixed positions. For example, "a\r\nb" becomes "a b" and then ["a", "b"].
		/// </summary>
		IEnumerator LoadServerIP_CDN()
		{
			// This is the fallback bundle URL, kept until a successful response replaces it.
			KGlobalData.ASSETBUNDLE_URL = KSystemInfo.PatchServerURL;
	
			// A failed request hits continue and is sent again immediately, with no retry limit.
			// The break is reached only after a response without errors.
			while (true)
			{
				using (WWW www = new WWW(string.Format("{0}IP.txt", KSystemInfo.PatchServerURL)))
				{
					yield return www;
					
					if (www != null && www.isDone && string.IsNullOrEmpty(www.error))
					{
						string replaceText = www.text.Replace("\r\n", " ");
						replaceText = replaceText.Replace("\n", " ");
						string[] IPs = replaceText.Split(' ');
						
						// IsQA, Release, IsServerMaintenance 분류.
						
						if (!IPs[0].Contains("QA"))
						{
							// When the first token does not contain "QA", positions 1, 3 and 5
							// give the server IP, the bundle URL and the maintenance flag.
							// Convert.ToBoolean throws on any text other than true or false.
							KSystemInfo.ServerIP				= IPs[1];
							KGlobalData.ASSETBUNDLE_URL			= IPs[3];
							IsServerMaintenance					= Convert.ToBoolean(IPs[5]);
						}
						else
						{					
							bool isQA							= Convert.ToBoolean(IPs[1]);
							// Both versions are compared with their dots removed, so "1.2.3"
							// becomes 123.
							int clientVer						= Convert.ToInt32(KSystemInfo.ClientVersion.Replace(".", string.Empty));
							int newVer							= Convert.ToInt32(IPs[3].Replace(".", string.Empty));
							
							// The QA server set at positions 9 and 11 is used only when the QA
							// flag is true and the versions match; otherwise positions 5 and 7 are
							// used. Both branches read the maintenance flag from position 13.
							if(isQA && clientVer == newVer)
							{
								KSystemInfo.ServerIP			= IPs[9];
								KGlobalData.ASSETBUNDLE_URL		= IPs[11];
								IsServerMaintenance				= Convert.ToBoolean(IPs[13]);
							}
							else
							{
								KSystemInfo.ServerIP			= IPs[5];
								KGlobalData.ASSETBUNDLE_URL		= IPs[7];
								IsServerMaintenance				= Convert.ToBoolean(IPs[13]);
							}
							
							Debug.Log("Is QA:"+isQA);
						}
						
						Debug.Log ("IP :"+KSystemInfo.ServerIP+" CDN:"+KGlobalData.ASSETBUNDLE_URL+"  Server:"+IsServerMaintenance);
					}
					else
						continue;
						
					www.Dispose();
				}
				break;
			}
		}
		
		/// <summary>
		/// The system info table is loaded from its JSON resource before the patch coroutine
		/// starts.
		/// </summary>
		void Start()
		{
			IsServerMaintenance = false;
			
			Singleton<TableLoader>.Ins.Load_JSonTable (ETableID.SystemInfoTable, "Tables/SystemInfoTable_json");
			StartCoroutine(StartPatch());
		}
		
		IEnumerator StartPatch()
		{
			yield return StartCoroutine(LoadServerIP_CDN());
			
			if (IsServerMaintenance)
			{
				// The dialog's callback quits the app. The loop below holds this coroutine while
				// the flag stays true, so Version.txt is never requested during maintenance.
				KMessageBoxUI.ins.ShowDwownloadInfo(ServerMaintenance_Info[(int)KSystemInfo.currentLanguage],
					delegate(bool okay)
				{
					Application.Quit();
				});
			}
				
			while (IsServerMaintenance)
				yield return null;
			
			yield return StartCoroutine(DownLoadAssetBundleVersion(KGlobalData.ASSETBUNDLE_URL+"Version.txt"));
		}
				
		IEnumerator DownLoadAssetBundleVersion(string url)
		{
			bool isWait = false;
			
			while (true)
			{
				using (WWW www = new WWW(url))
				{
					yield return www;
					
					if (www != null && www.isDone && string.IsNullOrEmpty(www.error))
					{
						// Fills versionList from the downloaded text. The AssetBundleVersionMgr
						// values read below are used only after this call.
						AssetBundleVersionMgr.VersionListTextParser(ref versionList, www.text, true);
					}	
					else
						continue;
						
					www.Dispose();
				}
				break;
			}
			
			// The key is spelled "PathchVer" wherever it is read or written. The default of 0
			// makes a first run differ from any nonzero PatchVersion.
			int currentPatchVer = PlayerPrefs.GetInt("PathchVer", 0);
			// The key includes the patch version, and its default is 2. Only the value 1 triggers
			// a cache clean, and afterwards the key is reset to 2 so the clean runs once per patch
			// version.
			int cleanCache = PlayerPrefs.GetInt(string.Format("CleanCache{0}", AssetBundleVersionMgr.PatchVersion), 2);
			
			// Android, iOS 버전이 낮을때, 업데이트를 유도하고 받았으면 끝내버림.
			if (CompareVersion(KSystemInfo.ClientVersion, AssetBundleVersionMgr.ClientVersion) < 0)
			{
				// Nothing clears isWait on this path and the callback quits the app, so the
				// coroutine never gets past this point. For example, CompareVersion("1.2", "1.10")
				// compares 2 with 10 and returns -1.
				isWait = true;
				KMessageBoxUI.ins.ShowDwownloadInfo(string.Format(NewVerClient_Info[(int)KSystemInfo.currentLanguage], AssetBundleVersionMgr.ClientVersion),
					delegate(bool okay)
				{
					if(okay)
						Application.OpenURL("http://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
						
					Application.Quit();
				});

				while (isWait)
					yield return null;
			}
			
			if (currentPatchVer != AssetBundleVersionMgr.PatchVersion)
				loadAssetBundle = true;
			
			if (cleanCache == 1) {
				Caching.CleanCache();

				loadAssetBundle = true;
				PlayerPrefs.SetInt(string.Format("CleanCache{0}", AssetBundleVersionMgr.PatchVersion), 2);
			}
			
			if (loadAssetBundle)
			{
				// Makes sure SystemInfoTable has records before the Wi-Fi dialog is shown.
				if(SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetCount() == 0)
				{
					Singleton<TableLoader>.Ins.Load (ETableID.SystemInfoTable);
				}
				
				// Whichever answer the user gives, isWait is cleared and loading goes on.
				isWait = true;

				KMessageBoxUI.ins.ShowDwownloadInfo(WiFi_Info[(int)KSystemInfo.currentLanguage],
					delegate(bool okay)
				{
					isWait = false;
				});
			}
			
			while (isWait)
				yield return null;
			
			// Bundles load one at a time in dictionary order. This runs even when loadAssetBundle
			// is false, because cached bundles still have to be loaded into AssetBundleMgr. The
			// third of ten entries gets count 3 and max 10.
			int CurCount = 0;
			foreach( KeyValuePair<string, VersionData> keyValue in versionList )
			{
				VersionData data = keyValue.Value;
				yield return StartCoroutine(DownLoadAssetBundle(data, ++CurCount, versionList.Count));
				
				// GetTotalMemory(true) forces a garbage collection after each bundle.
				Debug.Log(string.Format("############## Name:{0}  Total Memory:{1}", keyValue.Value.key, 
					   System.GC.GetTotalMemory(true)));
			}
						
			if (delegatEnd != null)
			{
				PlayerPrefs.SetInt("PathchVer", AssetBundleVersionMgr.PatchVersion);
				delegatEnd();
				
				Debug.Log ("다운로드 완료!");
			}
		}
		
		/// <summary>
		/// Compares the parts of a dotted version as numbers and treats missing parts as 0. So
		/// "1.2" equals "1.2.0", and "1.10" is greater than "1.9". A non-numeric part throws
		/// FormatException.
		/// </summary>
		private static int CompareVersion(string a, string b)
		{
			string[] pa = a.Split('.');
			string[] pb = b.Split('.');
			int len = Math.Max(pa.Length, pb.Length);
			for (int i = 0; i < len; i++)
			{
				int va = i < pa.Length ? Convert.ToInt32(pa[i]) : 0;
				int vb = i < pb.Length ? Convert.ToInt32(pb[i]) : 0;
				if (va != vb)
					return va.CompareTo(vb);
			}
			return 0;
		}
		
		IEnumerator DownLoadAssetBundle(VersionData verData, int count, int max){
			while (!Caching.ready)
			{
				yield return null;
			}
			
			// Slashes in the key become underscores, so the key "Etc/Sound" gives the file
			// "Etc_Sound.unity3d" under the bundle URL.
			string fileName = verData.key.Replace("/", "_");
			
			string URL = string.Format("{0}{1}.unity3d", KGlobalData.ASSETBUNDLE_URL, fileName);
			
			bool isCaching = false;
			// The cache is checked before loading. A cached bundle shows "Checking.." instead of
			// download progress.
			if (Caching.IsVersionCached(URL, verData.version))
			{
				isCaching = true;
				Caching.MarkAsUsed (URL, verData.version);
			}
			
			while (true)
			{
				using (WWW www = WWW.LoadFromCacheOrDownload(URL, verData.version))
				{
					while (!www.isDone && string.IsNullOrEmpty(www.error))
					{
						// While an agreement bundle is loading, its version is recorded and
						// UsedAgreeUI is reset.
						if(fileName.Contains("Etc_Agreement"))
						{
							KGlobalData.Ins.CurrentAgreementVersion = verData.version;
							KGlobalData.Ins.UsedAgreeUI = false;
						}

						if (delegetDraw != null)
						{
							// The label is the text before the first underscore, so "Etc_Sound"
							// shows as "Etc".
							string[] bundle = fileName.Split('_');

							// Cached bundles, or runs with no patch change, show overall progress
							// instead; for example, count 3 of max 10 shows 0.3.
							if(loadAssetBundle && !isCaching)
								delegetDraw(www.progress, bundle[0], count, max);
							else
								delegetDraw((float)count / (float)max, "Checking..", count, max);
						}
						
						yield return null;
					}
					
					// After a toast, continue starts a new LoadFromCacheOrDownload for the same
					// URL and version.
					if(!string.IsNullOrEmpty(www.error))
					{
						UIToast.Show(string.Format("Error:{0}\n Reconnect..", www.error));
						continue;
					}

					bool unload = false;
				
					// The effect marks are checked first, so a name that also contains the monster
					// mark goes into fxVerList. Dictionary.Add throws if the key is already
					// registered.
					if (fileName.Contains(AssetBundleMgr.FXMONSTER_MARK)
						|| fileName.Contains(AssetBundleMgr.FXPET_MARK)
						|| fileName.Contains(AssetBundleMgr.FXGAMEMARK)) {
						unload = true;
						AssetBundleMgr.fxVerList.Add(verData.key, verData.version);

					} else if (fileName.Contains(AssetBundleMgr.MONSTER_MARK)) {
						unload = true;
						AssetBundleMgr.monsterVerList.Add(verData.key, verData.version);

					} else if (fileName.Contains(AssetBundleMgr.PET_MARK)) {
						unload = true;
						AssetBundleMgr.petVerList.Add(verData.key, verData.version);

					} else if (fileName.Contains( AssetBundleMgr.SCENE_MARK )) {
						unload = true;
						// The scene key drops SCENE_MARK.Length characters from the start of the
						// file name, so it matches only when the name begins with the mark.
						AssetBundleMgr.sceneVerList.Add(fileName.Substring(AssetBundleMgr.SCENE_MARK.Length), verData.version);					
					}

					// Registered bundles are unloaded along with their loaded objects, and only
					// their key and version are kept. Every other bundle stays loaded in
					// assetBundleList.
					if (unload)
						www.assetBundle.Unload(true);
					else
						AssetBundleMgr.assetBundleList.Add(verData.key, www.assetBundle);
					
					www.Dispose();
				}
				break;
			}
			
			
			// After each bundle that was not already cached, loading pauses for half a second.
			if (!isCaching)
				yield return new WaitForSeconds(0.5f);
		}
	}
}
