/*
 * Plays a table-defined event scene when triggered with a Play action. LoadAsset picks an asset
 * bundle from the scene record's Type and keeps one inactive instance. DoPlay waits the record's
 * delay, hides the in-game UI, shows the instance, waits the play time, restores the UI, marks
 * this batch dead and destroys the instance, with optional fades between steps. KBatchMapper's
 * begin and end callbacks are raised around the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class KBatchEventSceneLinker : KBatch {
	public int		eventSceneID;

	public Object		asset;
	public GameObject	createdObject;
	public bool			isEnded;

	public KBatchEventSceneLinker() {}

	protected override void OnCreate() {
		base.OnCreate();
	
		asset = null;
		createdObject = null;
		isEnded = false;
	}

	protected override void OnInitialize() {
		base.OnInitialize();

		LoadAsset();
	}

	public override void DeserializeField(KBatchData batchData) {
		base.DeserializeField(batchData);
		
		KBatchEventSceneLinkerData batchEventSceneLinkerData = (KBatchEventSceneLinkerData)batchData;
		if (batchEventSceneLinkerData != null) {
			eventSceneID = batchEventSceneLinkerData.eventSceneID;
		}
	}

	protected override void OnAction(KBatchTrigger.ActionType actionType) {
		base.OnAction(actionType);

		switch (actionType) {
		case KBatchTrigger.ActionType.Play:
			Play();
			break;
		}
	}

	public void LoadAsset() {
		RecEventSceneTable recEventScene = SingletonSD<EventSceneTable, int, RecEventSceneTable>.Ins.GetRecord((ushort)eventSceneID);

		// Types 1 and 2 load the record's own AniPrefab from UI/Intro, and type 3 loads a shared
		// default. The asset is loaded only once per linker.
		if (asset == null) {
			if (recEventScene.Type == 1 || recEventScene.Type == 2) {
				asset = ABI.AssetBundleMgr.LoadBundle(string.Format("UI/Intro/{0}", recEventScene.AniPrefab), false, ".txt");
			}
			else if (recEventScene.Type == 3) {
				asset = ABI.AssetBundleMgr.LoadBundle("UI/Intro/Intro_Mon_Default", false, ".txt");
			}
		}

		// A new instance is made when none exists or the last play has ended. Clearing isEnded
		// lets later calls reuse the current instance.
		if (createdObject == null || isEnded) {
			if (createdObject != null) {
				Destroy(createdObject);
			}
			createdObject = (GameObject)Instantiate(asset);
		}
		isEnded = false;

		createdObject.SetActive(false);
	}

	public void Play() {
		StartCoroutine("DoPlay");
	}

	protected IEnumerator DoPlay() {
		RecEventSceneTable recEvnetScene = SingletonSD<EventSceneTable, int, RecEventSceneTable>.Ins.GetRecord((ushort)eventSceneID);
		if (recEvnetScene == null)
			yield break;

		if (KBatchMapper.OnEventSceneBegin != null)
			KBatchMapper.OnEventSceneBegin();

		// DelayTime and PlayEndTime are stored in milliseconds: a DelayTime of 1500 waits 1.5
		// seconds.
		float playBeginTime = (float)recEvnetScene.DelayTime * 0.001f;

		yield return new WaitForSeconds(playBeginTime);

		if (recEvnetScene.Type == 3) {
			// Type 3 fills the default layout with the record's image and name, found by fixed
			// child paths inside that prefab.
			UITexture texture = createdObject.transform.FindChild("View/Anchor_Center/Background/Sprite/Boss_Img").GetComponent<UITexture>();
			texture.mainTexture = ABI.AssetBundleMgr.LoadBundle(string.Format("UI/1.Textures/{0}", recEvnetScene.Image), false, ".txt") as Texture2D;

			UILabel label = createdObject.transform.FindChild("View/Anchor_Center/Background/Sprite/Boss_Line/Boss_Nm").GetComponent<UILabel>();
			label.text = recEvnetScene.Name;
		}

		if (recEvnetScene.UseFade) {
			yield return KSystemUI.ins.FadeForSeconds(0f, 1f, 0.5f);
		}

		// LoadAsset runs again here because a finished play destroys the instance and sets
		// createdObject to null.
		LoadAsset();
		// DoPrePlay and DoPostPlay are started by name, so their method names must not change.
		yield return StartCoroutine("DoPrePlay");
		createdObject.transform.position = new Vector3(0f, 10000f, 0f);
		createdObject.SetActive(true);
	
		if (recEvnetScene.UseFade) {
			yield return KSystemUI.ins.FadeForSeconds(1f, 0f, 0.5f);
		}

		float playEndTime = (float)recEvnetScene.PlayEndTime * 0.001f;
		yield return new WaitForSeconds(playEndTime);

		if (recEvnetScene.UseFade) {
			yield return KSystemUI.ins.FadeForSeconds(0f, 1f, 0.5f);
		}

		yield return StartCoroutine("DoPostPlay");
		Destroy(createdObject);
		createdObject = null;

		if (recEvnetScene.UseFade) {
			yield return KSystemUI.ins.FadeForSeconds(1f, 0f, 0.5f);
		}
		isEnded = true;

		if (KBatchMapper.OnEventSceneEnd != null)
			KBatchMapper.OnEventSceneEnd();
	}

	protected IEnumerator DoPrePlay() {
		KIngameUI.Ins.SetActive(false);
		yield return null;
	}

	protected IEnumerator DoPostPlay() {
		KIngameUI.Ins.SetActive(true);
		// The linker reports dead before its instance is destroyed and before the end callback
		// fires.
		isDead = true;
		yield return null;
	}
}
