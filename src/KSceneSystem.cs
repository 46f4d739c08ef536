/*
 * Scene system singleton. On creation it keeps the screen awake, computes screen info, creates the
 * tune manager and a billing listener object, and registers each scene name with the scene object
 * that handles it. OnInitialize hooks push registration and keeps the received id in the static
 * _registrationId. Each OnUpdate counts a frame and writes a debug overlay of frame rate, timing
 * and network statistics, while a call repeated every second turns that count into _fps.
 * MoveToHomeLobby waits one frame, then sets the lobby home state and loads Home.
 */
using UnityEngine;
using System.Collections;

using Prime31;

public class KSceneSystem : KBaseSceneSystem<KSceneSystem>
{
	public int virtualScreenHeight = 480;
	
	protected override void OnCreate ()
	{
		Debug.Log ("SceneSystem Start.");

		// 화면 Auto-Off 방지
		PlayerPrefs.SetInt("SCREEN OPTION", Screen.sleepTimeout);
		// NeverSleep replaces the timeout only after the previous value was written to PlayerPrefs
		// under SCREEN OPTION; in the other order NeverSleep itself would be saved.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		base.OnCreate ();

		// 화면 정보 계산
		ScreenInfo.CalculateScreenInfo ();

		KSingleton<KTuneManager>.Create ();

		GameObject googleBillingObj = new GameObject() { name = "GoogleBillingListner" };
		googleBillingObj.AddComponent<IAB.GoogleBillingListner> ();

		#region Scene 등록
		// Each name maps to the scene object whose enter, load and exit hooks run for it. The
		// stage, tower, arena and other in-game maps all use KGameScene behaviour, each with its
		// own instance.
		AddScene ("Initialize", new KInitializeScene());
		AddScene ("Logo", new KLogoScene());
		AddScene ("Download", new KDownloadScene ());
		AddScene ("Home", new IxroLiaScene ());
		AddScene ("P01S01", new KGameScene ());
		AddScene ("P01S02", new KGameScene ());
		AddScene ("P01S03", new KGameScene ());
		AddScene ("P01S04_Boss", new KGameScene ());
		AddScene ("P01S05", new KGameScene ());
		AddScene ("P01S06", new KGameScene ());
		AddScene ("P01S07_Boss", new KGameScene ());
		AddScene ("P01S08", new KGameScene ());
		AddScene ("P01S09", new KGameScene ());
		AddScene ("P01S10_Boss", new KGameScene ());
		AddScene ("P01S11", new KGameScene ());
		AddScene ("P01S12", new KGameScene ());
		AddScene ("P01S13", new KGameScene ());
		//scene 추가
		AddScene ("P02S01", new KGameScene ());
		AddScene ("P02S01", new KGameScene ());
		AddScene ("P02S02", new KGameScene ());
		AddScene ("P02S03", new KGameScene ());
		AddScene ("P02S04_Boss", new KGameScene ());
		AddScene ("P02S05", new KGameScene ());
		AddScene ("P02S06", new KGameScene ());
		AddScene ("P02S07", new KGameScene ());
		AddScene ("P02S08_Boss", new KGameScene ());
		//scene 추가
		AddScene ("P04S06", new KGameScene ());
		AddScene ("P04S07", new KGameScene ());
		AddScene ("P04S08", new KGameScene ());
		AddScene ("P04S09_Boss", new KGameScene ());
		//scene 추가 
		AddScene ("P05S03", new KGameScene ());
		AddScene ("P05S04", new KGameScene ());
		AddScene ("P05S05", new KGameScene ());
		AddScene ("P05S06_Boss", new KGameScene ());
		AddScene ("InfinityTower", new KGameScene ());
		AddScene ("Colosseum", new KGameScene()); // V.X [2016.11.16] 콜로세움 씬 등록
		AddScene("SkyLand", new KGameScene());
		AddScene("Themepark", new KGameScene());
		AddScene("Pet_PVP", new KGameScene());
        #endregion Scene 등록

		#region CAE - 2016.07.01
		// OnClearFPS runs at once and then every second, so _fps holds the frames counted in the
		// previous second; for example, 58 OnUpdate calls since the last run give _fps = 58.
		InvokeRepeating ("OnClearFPS", 0, 1.0f);
		#endregion
	}

	protected override void OnInitialize ()
	{
		base.OnInitialize ();

		// On success the id is only kept in the static _registrationId, where other code can read
		// it.
		GoogleCloudMessagingManager.registrationSucceededEvent += regId =>
		{
			_registrationId = regId;
		};
		
		// First up we check this apps' Activities for .extras that we might have gotten as an Intent when the app
		// was started/resumed by tapping a notification in the notification panel
		GoogleCloudMessaging.checkForNotifications();

		// Register with our servers
		GoogleCloudMessaging.register( "YOUR_GCM_SENDER_ID" );
	}
	
	protected override void OnUpdate (float deltaTime)
	{
		base.OnUpdate (deltaTime);

		#region CAE - 2016.07.01
		// Counts frames for OnClearFPS, which copies this counter into _fps and resets it.
		_fpsCount++;
		#endregion

		OnDebug ();
	}

    public static string _registrationId;
    
    /// <summary>
    /// Shows a two-line test message box and logs whether the user confirmed it.
    /// </summary>
    public void Test_ShowMessageBox()
    {
        KMessageBoxUI.ins.Show("테스트\n하하하하하", (bool okay) =>
            {
                UnityEngine.Debug.Log(okay);
            });
    }

	/// <summary>
	/// Runs every frame: lines are queued with Log, then ShowLog and ClearLog run in that order, so
	/// each frame's overlay is built from scratch.
	/// </summary>
	protected void OnDebug ()
	{
		Vector2 mousePosition = KScreen.ScreenToScreenPoint (Input.mousePosition);
		
		KSystemUI.ins.Log (string.Format (
			"FramePerSecond : {0}",
			_fps
			));
		KSystemUI.ins.Log (string.Format (
			"ServerIP : {0}",
			KSystemInfo.ServerIP
			));
		KSystemUI.ins.Log (string.Format (
			"Engine DeltaTime : {0}",
			KTime.engineDeltaTime
			));
		KSystemUI.ins.Log (string.Format (
			"Global TimeScale : {0}",
			KTime.globalTimeScale
			));
		KSystemUI.ins.Log (string.Format (
			"Client Load Success : {0}",
			KClientData.isRequestIngameReady
			));

		// The host flag is listed only once a player manager exists.
		if (KSingleton<KPlayerManager>.IsExist)
		{
			KSystemUI.ins.Log ("IsHost : " + KGlobalData.Ins.isHost);
		}

		// Network statistics are read only while a game server session exists and reports a
		// connection, and only if GetStats returns a value.
		if (Net.ServerSessionTemplate<Net.GameServerSession>.ExistInstance () && 
		    Net.ServerSessionTemplate<Net.GameServerSession>.Ins.IsConnection)
		{
            Nettention.Proud.NetClientStats stat = Net.ServerSessionTemplate<Net.GameServerSession>.Ins.NetClient.GetStats();
            if (stat != null)
			{
				KSystemUI.ins.Log ("NetClientStats.directP2PEnabledPeerCount : " + stat.directP2PEnabledPeerCount);
				KSystemUI.ins.Log ("NetClientStats.remotePeerCount : " + stat.remotePeerCount);
				KSystemUI.ins.Log ("NetClientStats.serverUdpEnabled : " + stat.serverUdpEnabled);
				KSystemUI.ins.Log ("NetClientStats.totalTcpReceiveBytes : " + stat.totalTcpReceiveBytes);
				KSystemUI.ins.Log ("NetClientStats.totalTcpSendBytes : " + stat.totalTcpSendBytes);
				KSystemUI.ins.Log ("NetClientStats.totalUdpReceiveBytes : " + stat.totalUdpReceiveBytes);
				KSystemUI.ins.Log ("NetClientStats.totalUdpReceiveCount : " + stat.totalUdpReceiveCount);
				KSystemUI.ins.Log ("NetClientStats.totalUdpSendBytes : " + stat.totalUdpSendBytes);
				KSystemUI.ins.Log ("NetClientStats.totalUdpSendCount : " + stat.totalUdpSendCount);
			}
		}

		KSystemUI.ins.ShowLog ();
		KSystemUI.ins.ClearLog ();
	}

	#region CAE - 2016.07.01
	int _fps = 0;
	int _fpsCount = 0;
	protected void OnClearFPS ()
	{
		_fps = _fpsCount;
		_fpsCount = 0;
	}
	#endregion

	/// <summary>
	/// Static entry point that runs the move as a coroutine through CoroutineExecuter, so the
	/// change happens a frame later rather than inside the caller's frame.
	/// </summary>
	public static void MoveToHomeLobby()
	{
		CoroutineExecuter.Execute (MoveToHomeLobbyWaitFrame());
	}
	
	public static IEnumerator MoveToHomeLobbyWaitFrame()
	{
		yield return null;
		// The lobby state is set before Home is loaded, so it is already in place when the Home
		// scene enters.
		KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_LOBBY;
		KSingleton<KSceneSystem>.ins.LoadScene("Home");
	}

}
