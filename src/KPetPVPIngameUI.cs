/*
 * Runs the in-match screen for a two-team pet battle. OnCreate binds the labels and builds five
 * blue and five red slots from the prefab hierarchy. Each frame, Update advances the shared game
 * stopwatch and copies its text into the timer labels. When the stopwatch ends, Update stops all
 * pets and sends the team's summed HP to the server. A blue-slot click picks a living pet, and a
 * later left-click on the scene makes it walk to the hit point. ShowPVPResultWindow hides this
 * screen and sets isResult, which freezes the timer and blocks further HUD popups.
 */
using System.Collections;
using UnityEngine;

public class KPetPVPIngameUI : LANLETEC.UIBaseRoot
{
	/// <summary>
	/// Set only by ShowPVPResultWindow. Once true, Update no longer ticks the stopwatch or checks
	/// for time-out.
	/// </summary>
	private bool isResult;

	private GameObject criticalLine;

	private TweenAlpha criticalAlpha;

	private KSmoothFollwCamera follwCamera;

	/// <summary>
	/// Found lazily by GetUIScreenPosition. Until that method has run once, the click-to-move
	/// branch in Update is skipped because this is still null.
	/// </summary>
	private Camera mainCamera;

	private Camera uiCamera;

	private UIPanel mainPanel;

	private UISprite myIcon;

	private UILabel myLevel;

	private UILabel myNickName;

	private UISprite otherIcon;

	private UILabel otherLevel;

	private UILabel otherNickName;

	/// <summary>
	/// Index i maps to child "Pet{i+1}", so index 0 is Pet1. Only the blue slots are wired to
	/// OnClickPetSlot; the red slots only display data.
	/// </summary>
	private KPetPVPIngamePetSlot[] blueSlots = new KPetPVPIngamePetSlot[5];

	private KPetPVPIngamePetSlot[] redSlots = new KPetPVPIngamePetSlot[5];

	private KPVPCountDown pvpCountDown;

	private UILabel petPVPTimer;

	private UILabel petPVPMsTimer;

	/// <summary>
	/// Holds the pet chosen in OnClickPetSlot, which Update steers on mouse release. Update clears
	/// it when a click lands while the pet is dead.
	/// </summary>
	private KPetBase selectPackingPet;

	private bool timeUpReported;

	private Coroutine pickingMoveRoutine;

	public KSmoothFollwCamera SmoothFollwCamera
	{
		get
		{
			return follwCamera;
		}
		set
		{
			follwCamera = value;
		}
	}

	public bool IsResult
	{
		get
		{
			return isResult;
		}
	}

	private static KPetPVPIngameUI instance = null;

	public static KPetPVPIngameUI Ins
	{
		get
		{
			return instance;
		}
	}

	protected override void OnCreate()
	{
		// Only the first instance becomes Ins. A later instance still initialises itself but is
		// never reachable through Ins.
		if (instance == null)
		{
			instance = this;
		}
		mainPanel = base.transform.Find("Camera/view").GetComponent<UIPanel>();
		uiCamera = base.transform.Find("Camera").GetComponent<Camera>();
		myIcon = base.transform.Find("Camera/view/Anchor_TopLeft/myInfo/hero/face").GetComponent<UISprite>();
		myNickName = base.transform.Find("Camera/view/Anchor_TopLeft/myInfo/Name_Label").GetComponent<UILabel>();
		myLevel = base.transform.Find("Camera/view/Anchor_TopLeft/myInfo/level/Label").GetComponent<UILabel>();
		otherIcon = base.transform.Find("Camera/view/Anchor_TopRight/enemyInfo/hero/face").GetComponent<UISprite>();
		otherNickName = base.transform.Find("Camera/view/Anchor_TopRight/enemyInfo/Name_Label").GetComponent<UILabel>();
		otherLevel = base.transform.Find("Camera/view/Anchor_TopRight/enemyInfo/level/Label").GetComponent<UILabel>();
		for (int i = 0; i < blueSlots.Length; i++)
		{
			// Find must succeed for every Pet1..Pet5 child. A missing child throws here, and the
			// remaining slots are left unset.
			blueSlots[i] = base.transform.Find(string.Format("Camera/view/Anchor_TopLeft/Pet{0}", i + 1)).gameObject.AddComponent<KPetPVPIngamePetSlot>();
			blueSlots[i].ActiveSelect(false);
			SetChildButtonMessage(string.Format("Camera/view/Anchor_TopLeft/Pet{0}", i + 1), "OnClickPetSlot");
			redSlots[i] = base.transform.Find(string.Format("Camera/view/Anchor_TopRight/Pet{0}", i + 1)).gameObject.AddComponent<KPetPVPIngamePetSlot>();
			redSlots[i].ActiveSelect(false);
		}
		// Rank text comes from the rankings cached in KGlobalData. Player names, levels and icons
		// come later from SetUserInfo.
		SetChildLabel("Camera/view/Anchor_TopLeft/myInfo/Point_Text", KGlobalData.Ins.myPetRanking.TotalPoint.ToString());
		SetChildLabel("Camera/view/Anchor_TopLeft/myInfo/Rank_Text", GetRankingString(KGlobalData.Ins.myPetRanking.Ranking, KGlobalData.Ins.myPetRanking.PercentRanking));
		SetChildLabel("Camera/view/Anchor_TopRight/enemyInfo/Point_Text", KGlobalData.Ins.tarPetRanking.TotalPoint.ToString());
		SetChildLabel("Camera/view/Anchor_TopRight/enemyInfo/Rank_Text", GetRankingString(KGlobalData.Ins.tarPetRanking.Ranking, KGlobalData.Ins.tarPetRanking.PercentRanking));
		petPVPTimer = base.transform.Find("Camera/view/Anchor_TopCenter/PetPvp_Timer").GetComponent<UILabel>();
		petPVPMsTimer = base.transform.Find("Camera/view/Anchor_TopCenter/PetPvP_msTimer").GetComponent<UILabel>();
		selectPackingPet = null;
	}

	public string Timer
	{
		set
		{
			petPVPTimer.text = value;
		}
	}

	public string MsTimer
	{
		set
		{
			petPVPMsTimer.text = value;
		}
	}

	protected override void OnStart()
	{
		isResult = false;
		timeUpReported = false;
		criticalLine = base.transform.Find("Camera/view/Anchor_Center/critical").gameObject;
		criticalAlpha = base.transform.Find("Camera/view/Anchor_Center/critical").GetComponent<TweenAlpha>();
		criticalLine.gameObject.SetActive(false);
	}

	private void Update()
	{
		// The stopwatch only advances while play is not waiting and no result is showing. This
		// freezes the timer during start-up and after the match ends.
		if (!KGlobalData.Ins.IsGamePlayWait && !IsResult)
		{
			KGlobalData.Ins.gameStopwatch.FrameMove(Time.deltaTime);
			petPVPTimer.text = KGlobalData.Ins.gameStopwatch.TimeToString();
			// The millisecond label keeps its last value whenever the stopwatch returns an empty
			// string.
			if (!string.IsNullOrEmpty(KGlobalData.Ins.gameStopwatch.MSTimeToString()))
			{
				petPVPMsTimer.text = KGlobalData.Ins.gameStopwatch.MSTimeToString();
			}
			// The time-out report is sent once, on the first frame that isEnd is true.
			if (KGlobalData.Ins.gameStopwatch.isEnd && !timeUpReported)
			{
				timeUpReported = true;
				KSingleton<KPetManager>.ins.AllStop();
				float teamHP = 0f;
				float maxHP = 0f;
				// GetTeamHP fills both totals by reference. They are cast to int for the request,
				// so 123.9 HP is sent as 123.
				KSingleton<KPetManager>.ins.GetTeamHP(ref teamHP, ref maxHP);
				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyAlivePetHpReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)teamHP, (int)maxHP);
			}
		}
		if (Input.GetMouseButtonUp(0) && selectPackingPet != null && mainCamera != null)
		{
			Vector3 mousePosition = Input.mousePosition;
			// The z component is zeroed before building the ray. The ray then starts from the
			// camera's near plane at that pixel.
			mousePosition.z = 0f;
			RaycastHit hitInfo;
			Ray ray = mainCamera.ScreenPointToRay(mousePosition);
			if (Physics.Raycast(ray, out hitInfo))
			{
				if (selectPackingPet.isAlive)
				{
					KLocalPet kLocalPet = selectPackingPet as KLocalPet;
					// A new PickingMove toward the hit point starts only when the pet reports
					// IsMove. Otherwise the click has no effect.
					if (kLocalPet.IsMove)
					{
						if (pickingMoveRoutine != null)
						{
							StopCoroutine(pickingMoveRoutine);
						}
						pickingMoveRoutine = StartCoroutine(kLocalPet.PickingMove(hitInfo.point));
					}
				}
				else
				{
					selectPackingPet = null;
				}
			}
		}
	}

	/// <summary>
	/// Clears every blue highlight. OnClickPetSlot calls this first so that only one slot appears
	/// selected.
	/// </summary>
	public void BlueTeamNoneSelect()
	{
		for (int i = 0; i < blueSlots.Length; i++)
		{
			blueSlots[i].ActiveSelect(false);
		}
	}

	/// <summary>
	/// A ranking of -1 shows the "nothing" text. Other rankings are zero-based and shown one
	/// higher, so ranking 0 is passed as 1. The percent is passed unchanged as the second format
	/// argument.
	/// </summary>
	public string GetRankingString(int ranking, double percentRanking)
	{
		string result = string.Empty;
		if (ranking == -1)
		{
			result = Singleton<KLangManager>.Ins.GetData("Client_UI_Nothing");
		}
		else
		{
			string data = Singleton<KLangManager>.Ins.GetData("Client_UI_PVPLeague_MyRank");
			result = string.Format(data, ranking + 1, percentRanking);
		}
		return result;
	}

	public void SetActive(bool active)
	{
		base.gameObject.SetActive(active);
	}

	public void SetBlueTeamSlot(int idx, Shared.DbPetData dbPetData)
	{
		blueSlots[idx].SetSlot(dbPetData);
	}

	public void SetRedTeamSlot(int idx, Shared.DbPetData dbPetData)
	{
		redSlots[idx].SetSlot(dbPetData);
	}

	public void SetUserInfo(Shared.PetPvPRanking myRanking, Shared.PetPvPRanking otherRanking)
	{
		RecPcBaseTable record = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(myRanking.jobClass);
		RecPcBaseTable record2 = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(otherRanking.jobClass);
		myIcon.spriteName = record.FaceIcon;
		myNickName.text = myRanking.Nickname;
		myLevel.text = myRanking.Level.ToString();
		otherIcon.spriteName = record2.FaceIcon;
		otherNickName.text = otherRanking.Nickname;
		otherLevel.text = otherRanking.Level.ToString();
	}

	/// <summary>
	/// Finds the first slot of the given team whose pet UID matches and skips empty slots. An
	/// unknown UID changes nothing. The slot method takes maxHP before hp.
	/// </summary>
	public void UpdateHP(int UID, TEAMTYPE teamType, float hp, float maxHP)
	{
		if (teamType == TEAMTYPE.BLUE)
		{
			for (int i = 0; i < blueSlots.Length; i++)
			{
				if (blueSlots[i].DbPetData != null && blueSlots[i].DbPetData.PetUID == UID)
				{
					blueSlots[i].UpdateHP(maxHP, hp);
					break;
				}
			}
		}
		else
		{
			for (int j = 0; j < redSlots.Length; j++)
			{
				if (redSlots[j].DbPetData != null && redSlots[j].DbPetData.PetUID == UID)
				{
					redSlots[j].UpdateHP(maxHP, hp);
					break;
				}
			}
		}
	}

	public void ShowPVPResultWindow(KResultUIProcess.GAMERESULT result, int gainPvPPoint, int totalPvPPoint, byte consecutiveVictory)
	{
		// Hiding this root first also makes the HUD creators below return early from now on.
		SetActive(false);
		GameObject original = ABI.AssetBundleMgr.LoadBundle("UI/KInGame/PVPResult", false, ".txt") as GameObject;
		GameObject gameObject = Object.Instantiate(original) as GameObject;
		KPetPVPResultUIWindow kPetPVPResultUIWindow = gameObject.AddComponent<KPetPVPResultUIWindow>();
		kPetPVPResultUIWindow.InitResult(result, gainPvPPoint, totalPvPPoint);
		// Set after the window is built, so Update stops driving the timer from the next frame.
		isResult = true;
	}

	public void CreateCriticalHUD(Vector3 worldPos)
	{
		// Popups are suppressed while the screen is hidden, such as after the result window opens.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		GameObject original = ABI.AssetBundleMgr.LoadBundle("UI/KInGame/UI_CriticalHUD", false, ".txt") as GameObject;
		GameObject gameObject = NGUITools.AddChild(mainPanel.gameObject, original);
		KCriticalHUD kCriticalHUD = gameObject.AddComponent<KCriticalHUD>();
		kCriticalHUD.transform.position = GetUIScreenPosition(worldPos);
	}

	public void CreateTextHUD(KIngameUI.TEXTHUDTYPE type, float value, Vector3 worldPos, Color color, GameObject targetObj = null)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		// The text popup comes from the memory pool rather than being instantiated. It is
		// reparented under the main panel with its local transform reset, so earlier placement
		// does not carry over.
		KMemoryPoolObject kMemoryPoolObject = KSingleton<KMemoryPoolObjectManager>.ins.CreateObject<KTextHUD>("UI/KInGame/UI_TextHUD");
		KTextHUD kTextHUD = kMemoryPoolObject as KTextHUD;
		kTextHUD.gameObject.transform.parent = mainPanel.gameObject.transform;
		kTextHUD.gameObject.transform.localPosition = Vector3.zero;
		kTextHUD.gameObject.transform.localRotation = Quaternion.identity;
		kTextHUD.gameObject.transform.localScale = Vector3.one;
		string text = string.Empty;
		if (type == KIngameUI.TEXTHUDTYPE.DAMAGE)
		{
			// Values are truncated toward zero, so 12.7 damage shows as "12".
			text = string.Format("{0}", (int)value);
		}
		else if (type == KIngameUI.TEXTHUDTYPE.EXP)
		{
			text = string.Format("Exp +{0}", (int)value);
		}
		else if (type == KIngameUI.TEXTHUDTYPE.HP_MP)
		{
			// A positive value gets a plus sign, so 12.7 shows as "+12". Zero and negative values
			// go through the minus-prefixed format instead.
			text = ((!(0f < value)) ? string.Format("-{0}", (int)Mathf.Abs(value)) : string.Format("+{0}", (int)value));
		}
		kTextHUD.SetDamage(text, color, targetObj);
		kTextHUD.gameObject.transform.position = GetUIScreenPosition(worldPos);
	}

	/// <summary>
	/// Maps a world point to the UI layer in two steps. The point is projected to viewport
	/// coordinates by the main camera, then turned back into world space by the UI camera. It
	/// returns the zero vector if either camera is missing.
	/// </summary>
	public Vector3 GetUIScreenPosition(Vector3 worldPos)
	{
		if (mainCamera == null)
		{
			mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		}
		if (!mainCamera || !uiCamera)
		{
			return Vector3.zero;
		}
		Vector3 vector = mainCamera.WorldToViewportPoint(worldPos);
		Vector3 result = uiCamera.ViewportToWorldPoint(vector);
		// Flattening z keeps the popup on the UI plane, whatever depth the viewport conversion
		// produced.
		result.z = 0f;
		return result;
	}

	/// <summary>
	/// Coroutine that plays the critical overlay once. If the overlay is already showing, the call
	/// does nothing, so overlapping criticals do not restart the fade.
	/// </summary>
	public IEnumerator ActiveCritical()
	{
		if (!criticalLine.gameObject.activeSelf)
		{
			criticalLine.gameObject.SetActive(true);
			criticalAlpha.enabled = true;
			criticalAlpha.ResetToBeginning();
			criticalAlpha.PlayForward();
			// The overlay is hidden again only after the tween component has disabled itself.
			while (criticalAlpha.enabled)
			{
				yield return null;
			}
			criticalLine.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Creates the countdown hidden and waits for the system fade to reach zero. It then waits 1.5
	/// more seconds before showing the countdown and starting it.
	/// </summary>
	private IEnumerator StartCountDown()
	{
		GameObject resourceOBJ = ABI.AssetBundleMgr.LoadBundle("UI/KInGame/PVPCountDown", false, ".txt") as GameObject;
		pvpCountDown = (Object.Instantiate(resourceOBJ, base.gameObject.transform.position, Quaternion.identity) as GameObject).GetComponent<KPVPCountDown>();
		pvpCountDown.gameObject.SetActive(false);
		while (KSystemUI.ins.fadeAlpha > 0f)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1.5f);
		pvpCountDown.gameObject.SetActive(true);
		pvpCountDown.StartCount();
	}

	public void OnClickPetSlot(GameObject obj)
	{
		KPetPVPIngamePetSlot component = obj.GetComponent<KPetPVPIngamePetSlot>();
		// Clicks on empty slots are ignored. So are pets that the pet manager no longer knows or
		// that are dead; these leave the current selection and highlight unchanged.
		if (component != null && component.DbPetData != null)
		{
			KPetBase petData = KSingleton<KPetManager>.ins.GetPetData(component.DbPetData.PetUID);
			if (petData != null && petData.isAlive)
			{
				selectPackingPet = petData;
				BlueTeamNoneSelect();
				component.ActiveSelect(true);
			}
		}
	}
}
