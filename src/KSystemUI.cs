//==============
//	KSystemUI.cs
//	게임에서 전체적으로 보여지는 UI(로딩화면, 알림)
//==============
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KSystemUI : KUnknown {
	
	/// <summary>
	/// The prefab is cached after the first Resources.Load, so recreating the instance does not
	/// load it again.
	/// </summary>
	private static UnityEngine.Object _uiAsset = null;
	static KSystemUI _ins = null;
	private StringBuilder _stringBuilder = new StringBuilder();
	
	UISprite _fadeSprite = null;

	UILabel _debugLabel = null;
	/// <summary>
	/// Loading screens keyed by prefab name; the first ShowRandomLoadingUI fills this and the
	/// instances are kept, with at most one active at a time.
	/// </summary>
	Dictionary<string, GameObject> mLoadingUIList;
#region UnityFunction
	protected override void OnCreate() {
		// Survives scene loads, so one overlay serves every scene.
		DontDestroyOnLoad(gameObject);
		base.OnCreate();
		
		_fadeSprite = transform.Find("View/Stretch_Back").GetComponent<UISprite>();
		_debugLabel = transform.Find("DebugView/Anchor_TopLeft/Text").GetComponent<UILabel>();

		loadingView = transform.Find("LoadingView").gameObject;
		
		debugView = transform.Find("DebugView").GetComponent<UIPanel>();
		tutorialView = transform.Find("TutorialView").GetComponent<UIPanel>();
		
		ToastView = transform.Find("ToastView").GetComponent<UIPanel>();
		ToastAnchor = ToastView.transform.Find("Anchor_Bottom");
		
		mLoadingUIList = new Dictionary<string, GameObject>();
		
		IndicatorView = transform.Find("IndicatorView").GetComponent<UIPanel>();
		// Must follow the IndicatorView assignment, because HideIndicator reads that property.
		HideIndicator();
		
		//--------------------
		// 화면 유저 터치 막기
		//--------------------
		mBoxCollider = gameObject.AddComponent<BoxCollider>();
		// Full-screen touch blocker that is active only while enabled. Its width is three times
		// the UIRoot manual height, so a height of 640 gives 1920 by 640.
		mBoxCollider.center = Vector3.zero;
		
		float manualHeight = GetComponent<UIRoot>().manualHeight;
		mBoxCollider.size = new Vector3(manualHeight * 3f, manualHeight, 0f);
		UnlockTouch();
		debugView.alpha = 0;
	}
	BoxCollider mBoxCollider = null;
	public void LockTouch() {
		mBoxCollider.enabled = true;
	}
	
	public void UnlockTouch() {
		mBoxCollider.enabled = false;
	}
	

	protected override void OnUpdate(float deltaTime) {
		// Ctrl+1 toggles the touch lock, and Alt+1 toggles KSystemInfo.IsSystemUILog.
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Alpha1)) {
			if (mBoxCollider.enabled == true) {
				UnlockTouch();
			} else {
				LockTouch();
			}
		}
		if(Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.Alpha1))
		{
			KSystemInfo.IsSystemUILog = !KSystemInfo.IsSystemUILog;
		}
		base.OnUpdate(deltaTime);
	}
#endregion
#region PrivateFunction
	protected void OnSubmit() {
		
	}

	protected void OnConsoleCommandExcute(string format) {
		
	}
#endregion
#region PublicFunction
	public void FadeForImmediate(float toAlpha) {
		_fadeSprite.alpha = toAlpha;
	}

	public Coroutine FadeForSeconds(float fromAlpha, float toAlpha, float durationTime) {
		return StartCoroutine(DoFadeForSeconds(fromAlpha, toAlpha, durationTime));
	}

	/// <summary>
	/// Lerp clamps its factor, so an overshooting last frame still ends on toAlpha. The assignment
	/// after the loop covers a duration of 0 or less, where the loop never runs. For example, 0 to
	/// 1 over 0.5 s at 0.1 s per frame gives 0.2, 0.4 and so on.
	/// </summary>
	public IEnumerator DoFadeForSeconds(float fromAlpha, float toAlpha, float durationTime) {
		_fadeSprite.alpha = fromAlpha;

		float deltaTime = 0;
		while (deltaTime < durationTime) {
			deltaTime += KTime.engineDeltaTime;
			_fadeSprite.alpha = Mathf.Lerp(fromAlpha, toAlpha, deltaTime / durationTime);
			yield return null;
		}

		_fadeSprite.alpha = toAlpha;
	}
	
	/// <summary>
	/// On the first call only, instantiates every prefab in GetRecordList(1) under loadingView and
	/// skips duplicate names; later table changes are not picked up. Each call then hides all
	/// instances and activates one record's prefab, chosen at random, with that record's tip text.
	/// </summary>
	public void ShowRandomLoadingUI() {
		List<RecLoadingTable> loadingList = SingletonSD<LoadingTable, int, RecLoadingTable>.Ins.GetRecordList(1);
		if(mLoadingUIList.Count == 0) {
			for(int i = 0; i < loadingList.Count; i++) {
				if(!mLoadingUIList.ContainsKey(loadingList[i].Prefab)) {
					UnityEngine.Object obj = ABI.AssetBundleMgr.LoadBundle(string.Format("UI/Loading/{0}", loadingList[i].Prefab), false, ".txt");
					GameObject go = (GameObject)Instantiate(obj);
					go.transform.parent = loadingView.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					go.transform.localRotation = Quaternion.identity;
					mLoadingUIList.Add(loadingList[i].Prefab, go);
				}
			}
		}
		
		DestroyLoadingUIObject();
		if(loadingList.Count > 0) {
			// The integer Range excludes its upper bound, so the index stays within the list.
			int indexNum = UnityEngine.Random.Range(0, loadingList.Count);
			string loadingUI = loadingList[indexNum].Prefab;
			// Records that share a prefab share one instance, so the tip shown comes from the
			// chosen record.
			mLoadingUIList[loadingUI].SetActive(true);
			UILabel TextLabel = mLoadingUIList[loadingUI].transform.Find("Tip_Label").GetComponent<UILabel>();
			TextLabel.text = loadingList[indexNum].Text;
		}
	}

	/// <summary>
	/// Percent is a 0 to 1 fraction, clamped to at least 0.05 so the bar never looks empty; 0.02
	/// shows 5% and 0.456 shows 46%.
	/// </summary>
	public void SetEnableLoadingBar(bool Enable, float Percent) {
		Transform loadingBarView = transform.Find("LoadingBarView");
		loadingBarView.gameObject.SetActive(Enable);
		if(!Enable){
			return;
		}
		UISlider Bar_Progress = loadingBarView.Find("Anchor_BottomLeft/Bar").GetComponent<UISlider>();
		UILabel Text_Progress = loadingBarView.Find("Anchor_BottomLeft/Bar/Text").GetComponent<UILabel>();
		Percent = Mathf.Clamp(Percent, 0.05f, 1.0f);
		
		Bar_Progress.value = Percent;
		Text_Progress.text = string.Format("{0:F0}%", (Percent*100));
	}
	
	/// <summary>
	/// Only hides the instances; they stay in mLoadingUIList for reuse.
	/// </summary>
	public void DestroyLoadingUIObject() {
		foreach(KeyValuePair<string,GameObject> pair in mLoadingUIList) {
			if(pair.Value.activeSelf) {
				pair.Value.SetActive(false);
			}
		}
	}
	
	public delegate string OnConsoleCallback(string[] args);

	public void Log(string text) {
		
	}

	public void ShowLog() {
		
	}

	public void ClearLog() {
		
	}

	public void ShowConsole() {
		
	}

	public void HideConsole() {
		
	}

	public void ClearConsole() {
		
	}

	public void SetCommand(string command, OnConsoleCallback onConsoleSubmit) {
		
	}

#endregion
#region PublicProperty
	public GameObject loadingView {
		get;
		private set;
	}
	
	public UIPanel debugView {
		get;
		private set;
	}

	public UIPanel tutorialView {
		get;
		private set;
	}

	public UIPanel ToastView {
		get;
		private set;
	}
	
	public Transform ToastAnchor {
		get;
		private set;
	}
	
	public UIPanel IndicatorView
	{
		get;
		private set;
	}

	public float fadeAlpha {
		get {
			// Returns 0 until OnCreate has found the sprite.
			if (_fadeSprite == null) {
				return 0;
			}

			return _fadeSprite.alpha;
		}
	}

	public bool isConsoleBuild {
		get {
			return false;
		}
	}


	public bool isShowConsole {
		get {
			return false;
		}
	}

	public void ShowIndicator()
	{
		IndicatorView.gameObject.SetActive(true);
		IndicatorView.alpha = 1.0f;
		// Puts a collider behind the indicator so touches are blocked while it shows.
		UIUtils.AttachBackBoxCollider(IndicatorView.transform.Find("Background").gameObject);
	}
	
	public void HideIndicator()
	{
		IndicatorView.gameObject.SetActive(false);
		IndicatorView.alpha = 0.0f;
	}
	#endregion
	
	/// <summary>
	/// Returns the cached instance, or else one found in the scene, or else instantiates the
	/// SystemUI prefab and adds this component; the result is cached, so later calls skip the
	/// search.
	/// </summary>
	public static KSystemUI ins {
		get {
			if (_ins == null) {
				_ins = FindObjectOfType(typeof(KSystemUI)) as KSystemUI;
				if (_ins == null) {
					if (_uiAsset == null) {
						_uiAsset = Resources.Load("UI/SystemUI/SystemUI");
					}
					GameObject go = (GameObject)Instantiate(_uiAsset);
					go.name = "_KSystemUI";
					_ins = go.AddComponent<KSystemUI>();
				}
			}

			return _ins;
		}
	}
}
