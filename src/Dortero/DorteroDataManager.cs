/*
 * Groups several small data types. A notice holder exposes a notice result and a one-frame
 * coroutine. The UI bone classes turn stored asset paths into bare file names or loadable paths by
 * trimming a fixed extension length. An extract object indexes a list of bone entries by their UI
 * prefab path and collects the distinct loadable paths. A runtime singleton looks up UI paths in
 * that index.
 */
using UnityEngine;
using System.Collections;
using Dortero;

public class DorteroDataManager : KSingleton<DorteroDataManager>
{
	/// <summary>
	/// Only this class can assign the result; outside code reads it.
	/// </summary>
	public NoticeDataResult NoticeDataResult { get; private set; }
    
    /// <summary>
    /// Yields null once, so a caller running it with StartCoroutine resumes on the next frame.
    /// </summary>
    public IEnumerator ProcessNotice()
    {
        yield return null;
    }
}

///-------------
/// DorteroData
///-------------
namespace Dortero
{
    public class NoticeDataResult
    {
        /// <summary>
        /// Kept as a separate field from data; nothing here ties it to data.Length.
        /// </summary>
        public int count;
        public NoticeDataResultData[] data;
    }

    public class NoticeDataResultData
    {
        public string title;
        public string description;
        public string link;
    }

}
///-------------
/// UIBone
///-------------
public class UIBoneData
{
	/// <summary>
	/// Subclass constructors run after this one, so they overwrite None with their own bone type.
	/// </summary>
	public UIBoneData()
	{
		UIBoneType = EUIBoneType.None;
	}

	public EUIBoneType UIBoneType;
	public string UIFileFullPath;
	public string UIObjectPath;

	public string GetUIFileName()
	{
		// Example: "Assets/UI/Main.prefab" gives the last segment "Main.prefab", then drops 7
		// characters to leave "Main".
		return GetFileName(UIFileFullPath, 7);		// ".prefab".length = 7
	}
	/// <summary>
	/// Example: "Assets/UI/Main.prefab" becomes "UI/Main.prefab", then loses its last 7 characters
	/// to give "UI/Main".
	/// </summary>
	public string GetLoadableUIFileFullPath()
	{
		// Built from UIFileFullPath.
		return GetLoadableFilePath(UIFileFullPath, "Assets/", 7);	// ".prefab".length = 7
	}
	public string GetUIObjectName()
	{
		// A RemoveCount of 0 keeps the last segment whole, e.g. "Root/Panel/Button" gives
		// "Button".
		return GetFileName(UIObjectPath, 0);
	}
	/// <summary>
	/// Replace strips every occurrence of RemoveString, not only a leading one:
	/// "Assets/Sub/Assets/x.prefab" with count 7 gives "Sub/x". A null FileFullPath throws at
	/// Replace.
	/// </summary>
	public static string GetLoadableFilePath(string FileFullPath, string RemoveString, int RemoveCount)
	{
		string RemovedString=FileFullPath.Replace(RemoveString, string.Empty);
		// A string shorter than RemoveCount is returned untrimmed instead of letting String.Remove
		// throw.
		if (RemoveCount>0 && RemovedString.Length>=RemoveCount)
		{
			RemovedString=RemovedString.Remove(RemovedString.Length-RemoveCount, RemoveCount);
		}
		return RemovedString;
	}
	/// <summary>
	/// Null or empty input gives an empty string. A path ending in '/' yields an empty last
	/// segment. With RemoveCount above zero, a last segment shorter than RemoveCount makes
	/// String.Remove throw ArgumentOutOfRangeException.
	/// </summary>
	public static string GetFileName(string FileFullPath, int RemoveCount)
	{
		if (string.IsNullOrEmpty(FileFullPath))
		{
			return string.Empty;
		}

		string[] SplitedStrings=FileFullPath.Split(new char[]{'/'});
		string LastName=SplitedStrings[SplitedStrings.Length-1];

		if (RemoveCount>0)
		{
			return LastName.Remove(LastName.Length-RemoveCount, RemoveCount);
		}
		// Same value as LastName, returned untrimmed when RemoveCount is zero or negative.
		return SplitedStrings[SplitedStrings.Length-1];
	}
}


public class UIBoneSpriteData : UIBoneData
{
	public UIBoneSpriteData()
	{
		UIBoneType = EUIBoneType.UISprite;
	}

	public string AtlasFileFullPath;

	public string GetAtlasFileName()
	{
		// Trims the atlas path the same way as the UI file, e.g. "Assets/Atlas/Common.prefab"
		// gives "Common".
		return UIBoneData.GetFileName(AtlasFileFullPath, 7);		// ".prefab".length = 7
	}
	public string GetLoadableAtlasFullPath()
	{
		return GetLoadableFilePath(AtlasFileFullPath, "Assets/", 7);	// ".prefab".length = 7
	}
}

public class UIBoneTextureData : UIBoneData
{
	public UIBoneTextureData()
	{
		UIBoneType = EUIBoneType.UITexture;
	}
	public string TextureFileFullPath;

	public string GetTextureFileName()
	{
		// Example: "Assets/Tex/bg.tga" gives "bg". GetLoadableTextureFullPath gives "Tex/bg" for
		// the same path.
		return GetFileName(TextureFileFullPath, 4);		// ".tga".length = 4
	}

	public string GetLoadableTextureFullPath()
	{
		return GetLoadableFilePath(TextureFileFullPath, "Assets/", 4);	// ".tga".length = 4
	}
}

public class UIBoneExtractData
{	
	/// <summary>
	/// Keeps the caller's list reference, not a copy. Entries are grouped per UIFileFullPath in
	/// list order, and a null UIFileFullPath makes the dictionary lookup throw.
	/// </summary>
	public UIBoneExtractData(System.Collections.Generic.List<UIBoneData> DataList)
	{
		BoneDataList=DataList;
		BoneDataDictionary=new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UIBoneData>>();
		BoneAtlasFullPathList=new System.Collections.Generic.List<string>();

		foreach (UIBoneData Data in DataList)
		{
			if (BoneDataDictionary.ContainsKey(Data.UIFileFullPath)==false)
			{
				BoneDataDictionary.Add(Data.UIFileFullPath, new System.Collections.Generic.List<UIBoneData>());
			}
			BoneDataDictionary[Data.UIFileFullPath].Add(Data);

			// Despite the local name, this is the entry's loadable UI file path, not an atlas
			// path. List.Contains keeps each path once, in first-seen order.
			string AtlasFullFilePath=Data.GetLoadableUIFileFullPath();
			if (BoneAtlasFullPathList.Contains(AtlasFullFilePath)==false)
			{
				BoneAtlasFullPathList.Add(AtlasFullFilePath);
			}
		}
	}
	public System.Collections.Generic.List<UIBoneData> BoneDataList { get; private set; }
	public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UIBoneData>> BoneDataDictionary { get; private set; }
	public System.Collections.Generic.List<string> BoneAtlasFullPathList { get; private set; }
}

public class UIBoneRuntime : Singleton<UIBoneRuntime>
{
	public UIBoneExtractData BoneExtractData { get; private set; }
	public GameObject ApplyRuntimeUIBone(string UIFullPath)
	{
		// The null check runs first, so the dictionary is not touched while no extract data is
		// set.
		if (BoneExtractData != null && BoneExtractData.BoneDataDictionary.ContainsKey(UIFullPath))
		{
		}
		return null;
	}

	public UnityEngine.Object GetRuntimeAtlas(string AtlasFullPath)
	{
		return null;
	}

	public bool HasBoneData(string UIPrefabRuntimePath)
	{
		return false;
	}

	public string GetSpriteName()
	{
		return string.Empty;
	}
}
