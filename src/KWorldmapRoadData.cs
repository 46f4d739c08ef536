/*
 * Deserializes world map road layouts from a JSON text asset in an asset bundle. It then builds
 * one sprite object per entry under a container transform, copying size, sprite name, position and
 * rotation.
 */
using UnityEngine;
using LitJson;

public class KWorldmapObjectData
{
	public string spriteName;
	public KBatchVector3Data localPosition;
	
	/// <summary>
	/// Copied to the sprite's width and height.
	/// </summary>
	public int dimensionX;
	public int dimensionY;
	public KBatchVector3Data localEulerAngles;
}

public class KWorldmapRoadData
{
	public KWorldmapObjectData[] objects;
}

/// <summary>
/// WorldmapRoadObject 가 다수 저장되는 파일에 대한 Deserialize 기능을 합니다.
/// </summary>
public sealed class KWorldmapRoadMapper
{
	public static KWorldmapRoadData LoadFile(string fileName)
	{
		if (string.IsNullOrEmpty(fileName))
		{
			Debug.LogError("KWorldmapRoadData.LoadFile() : 파일이름이 잘못되었다 - " + fileName);
			return null;
		}

		// The {0} placeholder is filled with fileName to form the bundle path.
		string fileToLoad = "Etc/WorldmapRoadData/" + "{0}";
		TextAsset textAsset = ABI.AssetBundleMgr.LoadBundle( string.Format(fileToLoad, fileName), false, ".txt" ) as TextAsset;

		// A missing bundle gives a null asset.
		if (textAsset == null)
		{
			Debug.LogError("KWorldmapRoadData.LoadFile() : 파일을 찾을 수 없다 - " + fileName);
			return null;
		}
		string json = textAsset.text;
		return JsonMapper.ToObject<KWorldmapRoadData>(json); // 파일이 잘못되었다면 여기서 Exception 발생할 수 있음
	}

	public static void Instantiate(Transform roadContainerTransform, KWorldmapRoadData data)
	{
		if (data == null)
		{
			Debug.LogError("작업 실패 : KWorldmapRoadData가 잘못되었다.");
			return;
		}

		// Starts as null, so the sprite prefab is loaded on every call.
		Object prefab = null;

		if (prefab == null)
		{
			prefab = ABI.AssetBundleMgr.LoadBundle( "UI/IxroLia/SelectStage/WorldMapSelect_Sprite", false, ".txt" ) as Object;
		}

		// A null objects array throws here.
		for (int i = 0; i < data.objects.Length; i++)
		{
			GameObject go = (GameObject)Object.Instantiate(prefab);

			UISprite sprite = go.GetComponent<UISprite>();
			sprite.width = data.objects[i].dimensionX;
			sprite.height = data.objects[i].dimensionY;
			sprite.spriteName = data.objects[i].spriteName;

			// The parent is set first so the position and rotation below are relative to the
			// container.
			go.transform.parent = roadContainerTransform;
			go.transform.localPosition = data.objects[i].localPosition;
			go.transform.localEulerAngles = data.objects[i].localEulerAngles;
			// Scale is reset after reparenting so the container's scale does not change sprite
			// size.
			go.transform.localScale = Vector3.one;
		}
	}
}
