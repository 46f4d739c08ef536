/*
 * Fetches scene, pet, monster and effect asset bundles through Unity's versioned download cache
 * and loads assets from them, with a parser that fills key-to-version tables from a
 * whitespace-separated patch list. Version numbers come from the static dictionaries, and a
 * changed number makes LoadFromCacheOrDownload fetch again instead of reusing the cached copy.
 * Loaded bundles are kept in assetBundleList under a slash-separated key, and LoadBundle finds
 * them by the folder part of an asset path. Only monster and effect bundles go on the list that
 * UnloadAssetBundle frees; pets are freed one at a time and the scene bundle is replaced on each
 * scene load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ABI
{
	public class AssetBundleMgr
	{
		/// <summary>
		/// These prefixes build bundle file names with underscores; the same names with underscores
		/// turned into slashes become the assetBundleList keys.
		/// </summary>
		public static string SCENE_MARK = "LevelMap_";
		public static string CHARACTER_MARK = "Prefab_Characters_";
		public static string PET_MARK = "Prefab_Pet_";
		public static string MONSTER_MARK = "Prefab_Monsters_";
		public static string FXROOT_MARK = "FX_";
		public static string FXMONSTER_MARK = "FX_Monster_";
		public static string FXPET_MARK = "FX_Pet_";
		public static string FXGAMEMARK = "FX_Common_Game";

		public AssetBundleMgr()
		{
		}
		
		/// <summary>
		/// Created on first access. Nearly every member is static, so the instance is only needed
		/// for SetShader(Renderer).
		/// </summary>
		private static AssetBundleMgr instance = null;
		public static AssetBundleMgr Ins
		{
			get
			{
				if(instance == null)
					instance = new AssetBundleMgr();
				
				return instance;
			}
		}
		
		/// <summary>
		/// Key is the slash form of the bundle name, e.g. "Prefab/Monsters/Golem", matching the
		/// folder part of paths given to LoadBundle.
		/// </summary>
		public static Dictionary<string, AssetBundle> assetBundleList = new Dictionary<string, AssetBundle>();
		/// <summary>
		/// Keys that UnloadAssetBundle frees in bulk. Monster and effect loads add to it; pet loads
		/// do not.
		/// </summary>
		public static List<string> delectBundleList = new List<string>();

		/// <summary>
		/// Bundle of the scene loaded last. It is kept until the next scene load or
		/// UnloadSceneAssetBundle, and is unloaded with its objects.
		/// </summary>
		static AssetBundle sceneAssetBundle = null;

		/// <summary>
		/// Per-category version numbers for LoadFromCacheOrDownload. A scene missing from
		/// sceneVerList is loaded from the build instead of a bundle.
		/// </summary>
		public static Dictionary<string, int> sceneVerList = new Dictionary<string, int>();
		public static Dictionary<string, int> fxVerList = new Dictionary<string, int>();
		public static Dictionary<string, int> monsterVerList = new Dictionary<string, int>();
		public static Dictionary<string, int> petVerList = new Dictionary<string, int>();

		/// <summary>
		/// Meant to run as a coroutine: downloads or reads the scene bundle from cache, loads the
		/// level, then swaps the kept scene bundle for the new one.
		/// </summary>
		public static IEnumerator LoadScene(string sceneName)
		{
			if(sceneVerList.ContainsKey(sceneName))
			{
				var fullPath = string.Format("{0}{1}{2}.unity3d", KGlobalData.ASSETBUNDLE_URL, SCENE_MARK, sceneName);
				using(WWW www = WWW.LoadFromCacheOrDownload(fullPath, sceneVerList[sceneName]))
				{
					yield return www;
					
					if(string.IsNullOrEmpty(www.error))
					{
						// The level is loaded before the previous scene bundle is unloaded, and
						// one frame passes first, so the old bundle is released only after the new
						// level has replaced the old scene.
						AssetBundle newSceneBundle = www.assetBundle;
						Application.LoadLevel(sceneName);
						
						yield return null;
						
						UnloadSceneAssetBundle();
						
						sceneAssetBundle = newSceneBundle;
					}
					else
					{
						Debug.LogError(www.error);
					}

					www.Dispose();	//!< 이미지 같은거 대용량은 정리해 줬으면 좋겠다.	** Unload 하면 File IO Erorr 가 발생한다.
				}
			}
			else
			{
				// With no bundle version, the level comes from the build, and any bundle from an
				// earlier scene is still released.
				Application.LoadLevel(sceneName);
				UnloadSceneAssetBundle();
			}

			yield return null;
		}

		/// <summary>
		/// Like LoadScene, but reports progress to scene.EnvironmentLoadAsync for nextScene while
		/// it waits. The download phase reports its progress halved, so it covers 0 to 0.5, and the
		/// level load follows it.
		/// </summary>
		public static IEnumerator LoadLevelAsync(string sceneName, KScene scene, string nextScene)
		{		
			float progress = 0f;
			if(sceneVerList.ContainsKey(sceneName))
			{
				var fullPath = string.Format("{0}{1}{2}.unity3d", KGlobalData.ASSETBUNDLE_URL, SCENE_MARK, sceneName);
				using(WWW www = WWW.LoadFromCacheOrDownload(fullPath, sceneVerList[sceneName]))
				{
					// Polls once per frame instead of yielding the WWW, so progress can be
					// reported while the download runs.
					while(!www.isDone)
					{
						progress = www.progress;
						if(scene != null)
						{
							scene.EnvironmentLoadAsync(nextScene, progress/2f);
						}
						yield return null;
					}

					if(string.IsNullOrEmpty(www.error))
					{
						AssetBundle newSceneBundle = www.assetBundle;
						AsyncOperation async = Application.LoadLevelAsync(sceneName);
						async.priority = 0;
						while(!async.isDone)
						{
							progress = (www.progress + async.progress)/2f;
							if(scene != null)
							{
								scene.EnvironmentLoadAsync(nextScene, progress);
							}
							yield return null;
						}
						
						yield return null;
						
						UnloadSceneAssetBundle();
						
						sceneAssetBundle = newSceneBundle;
					}
					else
					{
						Debug.LogError(www.error);
					}
					
					www.Dispose();	//!< 이미지 같은거 대용량은 정리해 줬으면 좋겠다.	** Unload 하면 File IO Erorr 가 발생한다.
				}
			}
			else
			{
				AsyncOperation async = Application.LoadLevelAsync(sceneName);
				async.priority = 0;
				while(!async.isDone)
				{
					progress = async.progress;
					if(scene != null)
					{
						scene.EnvironmentLoadAsync(nextScene, progress);
					}
					yield return null;
				}
			}
		}
		
		/// <summary>
		/// Unload(true) also destroys objects already taken from the bundle, so this must run only
		/// once nothing from the previous scene is still in use.
		/// </summary>
		public static void UnloadSceneAssetBundle()
		{
			if(sceneAssetBundle != null)
			{
				sceneAssetBundle.Unload(true);
				sceneAssetBundle = null;
				GC.Collect();
			}
		}

		/// <summary>
		/// Loads the pet bundle once, then its effect bundle. For petFolder "Dragon" the file is
		/// "Prefab_Pet_Dragon.unity3d", the key is "Prefab/Pet/Dragon", and the effect name is
		/// "FX/Pet/PetDragon". The key must already be in petVerList, since the indexer is read
		/// without a check.
		/// </summary>
		public static IEnumerator LoadPet(string petFolder)
		{
			string fileName = string.Format("{0}{1}", PET_MARK, petFolder);
			// Every underscore becomes a slash, including any in petFolder itself: "Dragon_01"
			// gives the key "Prefab/Pet/Dragon/01".
			string key = fileName.Replace("_", "/");

			if(!assetBundleList.ContainsKey(key))
			{
				var fullPath = string.Format("{0}{1}.unity3d", KGlobalData.ASSETBUNDLE_URL, fileName);
				using(WWW www = WWW.LoadFromCacheOrDownload(fullPath, petVerList[key]))
				{
					yield return www;

					if(string.IsNullOrEmpty(www.error))
					{
						assetBundleList.Add(key, www.assetBundle);
					}
					else
					{
						Debug.LogError(www.error + "(LoadPet:" + key + ")");
					}

					www.Dispose();	//!< 이미지 같은거 대용량은 정리해 줬으면 좋겠다.	** Unload 하면 File IO Erorr 가 발생한다.
				}

				// This runs only when the pet bundle was not already loaded. It goes through
				// KSceneSystem.ins because a static method has no MonoBehaviour of its own to
				// start a coroutine on.
				fileName = string.Format("{0}Pet{1}", FXPET_MARK.Replace("_", "/"), petFolder);
				yield return KSceneSystem.ins.StartCoroutine(LoadFx(fileName));
			}
		}

		/// <summary>
		/// Builds the same slash key as LoadPet. Unload(false) keeps objects already instantiated
		/// from the bundle. GC.Collect runs even when no pet bundle was loaded.
		/// </summary>
		public static void UnloadPetAssetBundle(string petFolder)
		{
			string fileName = string.Format("{0}{1}", PET_MARK.Replace("_", "/"), petFolder);

			if(assetBundleList.ContainsKey(fileName))
			{
				AssetBundle a = assetBundleList[fileName];
				a.Unload(false);
				a = null;
				assetBundleList.Remove(fileName);

				if(!delectBundleList.Contains(fileName))
					delectBundleList.Remove(fileName);
			}

			GC.Collect();
		}

		/// <summary>
		/// Loads each monster bundle in turn, skipping keys already loaded. For "Golem" the file is
		/// "Prefab_Monsters_Golem.unity3d" and the key is "Prefab/Monsters/Golem", which must be in
		/// monsterVerList.
		/// </summary>
		public static IEnumerator LoadMonsters(List<string> resourcePathList)
		{
			for(int i = 0; i < resourcePathList.Count; i++)
			{
				var fileName = string.Format("{0}{1}", MONSTER_MARK, resourcePathList[i]);
				var key = fileName.Replace("_", "/");

				if(!assetBundleList.ContainsKey(key))
				{
					var fullPath = string.Format("{0}{1}.unity3d", KGlobalData.ASSETBUNDLE_URL, fileName);
					using(WWW www = WWW.LoadFromCacheOrDownload(fullPath, monsterVerList[key]))
					{
						yield return www;

						if(string.IsNullOrEmpty(www.error))
						{
							assetBundleList.Add(key, www.assetBundle);
							// Marking the key here lets UnloadAssetBundle free monster bundles
							// together when they are no longer needed.
							if(!delectBundleList.Contains(key))
								delectBundleList.Add(key);
						}
						else
						{
							Debug.LogError(www.error + "(LoadMonsters:" + key + ")");
						}

						www.Dispose();	//!< 이미지 같은거 대용량은 정리해 줬으면 좋겠다.	** Unload 하면 File IO Erorr 가 발생한다.
					}
				}
			}
		}

		/// <summary>
		/// Each entry maps to an effect key such as "FX/Monster/MonGolem" for "Golem". The entries
		/// are loaded one after another.
		/// </summary>
		public static IEnumerator LoadAllFx(List<string> resourcePathList)
		{
			for(int i = 0; i < resourcePathList.Count; i++)
			{
				var fileName = string.Format("{0}Mon{1}", FXMONSTER_MARK.Replace("_", "/"), resourcePathList[i]);
				
				yield return KSceneSystem.ins.StartCoroutine(LoadFx(fileName));
			}
		}
		
		/// <summary>
		/// fxName is the slash form. The file name turns it back to underscores, e.g.
		/// "FX/Pet/PetDragon" becomes "FX_Pet_PetDragon.unity3d". A name with no entry in fxVerList
		/// is skipped without any message.
		/// </summary>
		public static IEnumerator LoadFx(string fxName)
		{
			if(!assetBundleList.ContainsKey(fxName))
			{
				if(fxVerList.ContainsKey(fxName))
				{
					var fullPath = string.Format("{0}{1}.unity3d", KGlobalData.ASSETBUNDLE_URL, fxName.Replace("/", "_"));
					using(WWW www = WWW.LoadFromCacheOrDownload(fullPath, fxVerList[fxName]))
					{
						yield return www;

						if(string.IsNullOrEmpty(www.error))
						{
							assetBundleList.Add(fxName, www.assetBundle);
							if(!delectBundleList.Contains(fxName))
								delectBundleList.Add(fxName);
						}
						else
						{
							Debug.LogError(www.error + "(LoadMonsters:" + fxName + ")");
						}

						www.Dispose();	//!< 이미지 같은거 대용량은 정리해 줬으면 좋겠다.	** Unload 하면 File IO Erorr 가 발생한다.
					}
				}
			}
		}

		/// <summary>
		/// Tries Resources first and uses a bundle only when that returns null. For
		/// "Prefab/Monsters/Golem/Body" the bundle key is "Prefab/Monsters/Golem" and the asset
		/// name is "Body". The path must contain a slash, or Substring throws.
		/// </summary>
		public static T LoadBundle<T>(string path, bool bResouresPatch = false) where T : Component
		{
			if(Application.isPlaying)
			{

			}

			var asset = default(UnityEngine.Object);
			var folder = path.Substring(0, path.LastIndexOf('/'));
			var names = path.Split('/');
			asset = Resources.Load(path);

			if(asset == null && assetBundleList.ContainsKey(folder))
			{
				asset = assetBundleList[folder].Load(names[names.Length - 1], typeof(T));

				GameObject objGame = asset as GameObject;
				if(objGame != null)
				{
					// Shaders on a loaded prefab are looked up again by name before it is
					// returned.
					SearchObjectRenderers(objGame.transform);
				}
			}

			return asset as T;

		}

		/// <summary>
		/// Untyped form of LoadBundle&lt;T&gt; with the same Resources-then-bundle lookup and
		/// shader pass.
		/// </summary>
		public static UnityEngine.Object LoadBundle(string path, bool bResouresPatch=false, string Ext=".txt")
		{
			if(Application.isPlaying)
			{

			}
			
			var asset = default(UnityEngine.Object);
			var folder = path.Substring(0, path.LastIndexOf('/'));
			var names = path.Split('/');
			asset = Resources.Load(path);
			
			if(asset == null && assetBundleList.ContainsKey(folder))
			{
				asset = assetBundleList[folder].Load(names[names.Length-1]);
				
				GameObject objGame = asset as GameObject;
				if(objGame != null)
					SearchObjectRenderers(objGame.transform);
			}

			return asset;
		}
		
		/// <summary>
		/// The checks run in order, so a path matching several rules gets the first one.
		/// "UI/UIAnimations/Open" returns ".anim", and any path matching none returns ".prefab".
		/// </summary>
		public static string GetExt(string path)
		{
			if(path.Contains("Etc/BatchData") || path.Contains("Etc/WorldmapRoadData") || path.Contains("Tables/"))
			{
				return ".txt";
			}
			else if(path.Contains("UI/1."))
			{
				return ".ttf";
			}
			else if(path.Contains("UI/UIAnimations/"))
			{
				return ".anim";
			}

			return ".prefab";
		}

		/// <summary>
		/// Frees every bundle on the delete list with Unload(false), which leaves
		/// already-instantiated objects in place, and drops each from both collections.
		/// </summary>
		public static void UnloadAssetBundle()
		{
			for(int i = delectBundleList.Count - 1; i >= 0; --i)
			{
				AssetBundle a;
				if(assetBundleList.TryGetValue(delectBundleList[i], out a))
				{
					a.Unload(false);
					a = null;
					assetBundleList.Remove(delectBundleList[i]);
					delectBundleList.Remove(delectBundleList[i]);
				}
			}
			
			GC.Collect();
		}

		/// <summary>
		/// Walks the transform hierarchy depth-first, applying SetShader to the UIWidgets on each
		/// node.
		/// </summary>
		private static void SearchObjectSprite(Transform prantTransform)
		{
			UIWidget[] widgets = prantTransform.GetComponents<UIWidget>();
			SetShader(widgets);

			for(int i = 0; i < prantTransform.childCount; i++)
			{
				Transform childTransform = prantTransform.GetChild(i);
				SearchObjectSprite(childTransform);
			}
		}

		/// <summary>
		/// Same depth-first walk as SearchObjectSprite, applied to Renderers. LoadBundle uses it on
		/// prefab roots.
		/// </summary>
		private static void SearchObjectRenderers(Transform prantTransform)
		{
			Renderer[] renderers = prantTransform.GetComponents<Renderer>();
			SetShader(renderers);

			for(int i = 0; i < prantTransform.childCount; i++)
			{
				Transform childTransform = prantTransform.GetChild(i);
				SearchObjectRenderers(childTransform);
			}
		}

		public void SetShader(Renderer renderer)
		{
			Renderer[] renderers = renderer.gameObject.GetComponents<Renderer>();
			SetShader(renderers);
		}

		/// <summary>
		/// Widgets without a material are skipped.
		/// </summary>
		private static void SetShader(UIWidget[] widgets)
		{
			for(int i = 0; i < widgets.Length; i++)
			{
				if(!widgets[i].material)
					continue;

				Shader shader = Shader.Find(widgets[i].material.shader.name);
				if (shader != null)
				{
					widgets[i].material.shader = shader;
				}
			}
		}

		/// <summary>
		/// Replaces each material's shader with the one Shader.Find returns for the same name. A
		/// material is left as it is when no shader by that name is found.
		/// </summary>
		private static void SetShader(Renderer[] renderers)
		{
			for(int i = 0; i < renderers.Length; i++)
			{
				for(int j = 0; j < renderers[i].materials.Length; j++)
				{
					Shader shader = Shader.Find(renderers[i].materials[j].shader.name);
					if (shader != null)
					{
						renderers[i].materials[j].shader = shader;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Reads the patch list that sets PatchVersion, ClientVersion and a key-to-version table.
	/// </summary>
	public static class AssetBundleVersionMgr
	{
		public static int PatchVersion = 0;
		public static string ClientVersion = string.Empty;

		/// <summary>
		/// A missing file leaves the table empty instead of failing.
		/// </summary>
		public static void LoadVersion(string fileName, ref Dictionary<string, VersionData> versionList)
		{
			if(File.Exists(fileName))
			{
				FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				StreamReader sr = new StreamReader(stream);

				VersionListTextParser(ref versionList, sr.ReadToEnd());

				sr.Close();
				stream.Close();
			}
			else
			{
				versionList.Clear();
			}
		}
		
		/// <summary>
		/// Tokens are split on single spaces after newlines become spaces and backslashes become
		/// slashes. The first token is the patch version, the second the clean-cache flag, an
		/// optional third token containing "." is the client version, and the rest are key/version
		/// pairs. E.g. "12 1 1.0.3\nFX\Pet\PetDragon 4" gives PatchVersion 12, ClientVersion
		/// "1.0.3" and FX/Pet/PetDragon → 4. A repeated key makes Dictionary.Add throw.
		/// </summary>
		public static void VersionListTextParser(ref Dictionary<string, VersionData> verDictionary, string textData, bool inGameLoad = false)
		{
			verDictionary.Clear();
			
			string parsePath = textData.Replace("\\", "/");
			string replaceTextTemp = parsePath.Replace("\r\n", " ");
			string replaceText = replaceTextTemp.Replace("\n", " ");
			
			string[] paths = replaceText.Split(' ');
			
			for(int i = 0; i < paths.Length; i += 2)
			{
				if(string.IsNullOrEmpty(paths[i]))
				{
					Debug.Log("IsNullOrEmpty Idx:" + i);
				}
				else if(i == 0)
				{
					// 패치 버젼
					PatchVersion = Convert.ToInt32(paths[i]);
					// Parsed as a byte, so this token must lie between 0 and 255.
					byte cleanChache = Convert.ToByte(paths[i+1]);

					// 클라버전 파싱
					if(paths[i+2].Contains("."))
					{
						ClientVersion = paths[i+2];
						// Shifts i by one so the loop's step of two lands on the first key after
						// the header's third token. Without a client version the first key is at
						// index 2.
						i++;
					}

					// Stored only when the flag is positive, the caller is the in-game load, and
					// no value exists yet for this patch version, since GetInt returns the -1
					// default when nothing is stored.
					if(cleanChache > 0 && inGameLoad &&
					   // 패치과정을 다시 한번 할 경우가 생겨 어쩔수 없이 인게임에서 패치파일을 업데이트 하는 곳에서 저장해서 값이 넘어간다.
					   UnityEngine.PlayerPrefs.GetInt(string.Format("CleanCache{0}", PatchVersion), -1) < 0)
						UnityEngine.PlayerPrefs.SetInt(string.Format("CleanCache{0}", PatchVersion), cleanChache);
				}
				else if(!string.IsNullOrEmpty(paths[i]))
				{
					var key = paths[i];
					var version = Convert.ToInt32(paths[i+1]);
					VersionData data = new VersionData();
					data.key = key;
					data.version = version;
					verDictionary.Add(key, data);
				}
			}
		}

		/// <summary>
		/// Returns a path beside the app data. On iOS it trims five characters from dataPath, moves
		/// up one folder and adds "Documents". On Android it uses the parent of persistentDataPath,
		/// and elsewhere the parent of dataPath, e.g. "C:/Game/App_Data" gives "C:/Game" joined
		/// with fileName.
		/// </summary>
		public static string PathForDocumentsFile(string fileName)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				string path = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
				path = path.Substring (0, path.LastIndexOf ('/'));
				return Path.Combine (Path.Combine (path, "Documents"), fileName);
			} 
			else if (Application.platform == RuntimePlatform.Android) 
			{
				string path = Application.persistentDataPath;
				path = path.Substring (0, path.LastIndexOf ('/'));
				return Path.Combine (path, fileName);
			} 
			else 
			{
				string path = Application.dataPath;
				path = path.Substring (0, path.LastIndexOf ('/'));
				return Path.Combine (path, fileName);
			}
		}
	}
}
