using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class KBaseSceneSystem<TComponent> : KImmortalSingleton<TComponent> where TComponent : KBaseSceneSystem<TComponent>
{
    private Dictionary<string, KScene> _scenes;
    public string _prev;
    public string _current;
    public string _next;

    private bool _isSceneEntered;
    private bool _isSceneExited;

    public string current { get { return _current; } }
    public string prev { get { return _prev; } }
    public string next { get { return _next; } }

    public bool isHomeScene 
    {
        get 
        {
            KScene scene = this.FindScene(this.current);

            if ( scene != null && scene is IxroLiaScene )
            {
                return true;
            }

            return false;
        }
    }

	public bool isGameScene
    {
        get
        {
            KScene scene = this.FindScene(this.current);
            
            if ( scene != null && scene is KGameScene )
            {
                return true;
            }
            
            return false;
        }
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        _scenes = new Dictionary<string, KScene>();
        _prev = string.Empty;
        _current = string.Empty;
        _next = string.Empty;
        _isSceneEntered = false;
        _isSceneExited = true;
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        SceneEnter();
    }

    protected override void OnFinalize()
    {
        base.OnFinalize();

        KScene curScene = this.FindScene(this.current);
        if (curScene != null)
        {
            curScene.SceneExit(string.Empty);
        }
    }

    protected override void OnApplicationQuit() 
    {
        base.OnApplicationQuit();

        KScene curScene = this.FindScene( this.current );
        if (curScene != null)
        {
            curScene.SceneExit(string.Empty);
        }
    }

    protected override void OnUpdate( float deltaTime )
    {
        base.OnUpdate( deltaTime );

        this.SceneStay();
    }

    private void OnLogException(string condition, string stackTrace, LogType type)
    {
#if ( ! UNITY_EDITOR && ! NATIVE_DEBUG )
		if ( type == LogType.Exception ) 
		{
            streamWriter.WriteLine("{0}: {1}\n{2}", type, condition, stackTrace);
		}
#endif
    }

    /// <summary>
    /// 예외처리 시스템 초기화
    /// </summary>
    public void InitExceptionCheck()
    {
#if ( ! UNITY_EDITOR && ! NATIVE_DEBUG )
        Application.RegisterLogCallback(OnLogException);
        streamWriter = new StreamWriter(Path.Combine(Application.dataPath, "unityexceptions.txt"));
        streamWriter.AutoFlush = true;
#endif
    }

    protected void SceneEnter()
    {
        if ( string.IsNullOrEmpty( _current ) )
        {
            KScene currScene = this.FindScene( Application.loadedLevelName );
            if ( currScene != null )
            {
                _current = Application.loadedLevelName;
                currScene.SceneEnter( string.Empty );
            }
        }
        else
        {
            KScene currScene = this.FindScene( _current );
            if ( currScene != null )
            {
                currScene.SceneEnter( _prev );
            }
        }
    }
    
    protected void SceneStay()
    {
        if ( string.IsNullOrEmpty( _current ) )
        {
            KScene currScene = this.FindScene( Application.loadedLevelName );
            if ( currScene != null )
            {
                currScene.SceneStay();
            }
        }
        else
        {
            KScene currScene = this.FindScene( _current );
            if ( currScene != null )
            {
                currScene.SceneStay();
            }
        }
    }
    
	protected void SceneExit()
    {
        if ( string.IsNullOrEmpty( _next ) )
        {
            KScene currScene = this.FindScene( Application.loadedLevelName );
            if ( currScene != null )
            {
                currScene.SceneExit( string.Empty );
            }
        }
        else
        {
            KScene currScene = this.FindScene( _current );
            if ( currScene != null )
            {
                currScene.SceneExit( _next );
            }
        }
    }

    public void LoadScene(string sceneName)
    {
        if (this.current == sceneName)
            return;

        this.StopAllCoroutines();

        this.StartCoroutine(this.DoLoadScene(sceneName));
    }

    public void LoadSceneForce(string sceneName)
    {
        KSystemUI.ins.DestroyLoadingUIObject();
        KSystemUI.ins.SetEnableLoadingBar(false, 0f);
        KSystemUI.ins.FadeForImmediate(0f);
        StopAllCoroutines();
        StopCoroutine("DoLoadSceneHomeForce");
        StartCoroutine("DoLoadSceneHomeForce");
    }

    public void LoadSceneAsync(string sceneName, bool isFade )
    {
        if (this.current == sceneName)
            return;

        Time.timeScale = 1f;
        this.StopAllCoroutines();

        this.StartCoroutine(this.DoLoadSceneAsync(sceneName, isFade));
    }

    private IEnumerator DoLoadSceneHomeForce() 
    {
        string SceneName = "Home";
        
        _prev = string.Empty;
        _next = SceneName;
        
        this.SceneExit();

        KScene scene = this.FindScene(SceneName);
        if (scene != null)
        {
            // 씬 로드 전 사전리소스들을 로드한다.
            scene.PreLoadAysnc(SceneName);

            scene.EnvironmentLoadAsync( SceneName, 1f );
        }

        Application.LoadLevel(SceneName);
        
        yield return null;
        
        _prev = _current;
        _current = _next;
        _next = string.Empty;
        
        this.SceneEnter();
    }

    private IEnumerator DoLoadScene(string sceneName)
    {
        _prev = string.Empty;
        _next = sceneName;

        this.SceneExit();

        KScene scene = this.FindScene(sceneName);
        if (scene != null)
        {
            // 씬 로드 전 사전리소스들을 로드한다.
            scene.PreLoadAysnc(sceneName);

            scene.EnvironmentLoadAsync( sceneName, 1f );
        }

        yield return StartCoroutine( ABI.AssetBundleMgr.LoadScene( sceneName ) );

        yield return null;

		_prev = _current;
        _current = _next;
        _next = string.Empty;

		this.SceneEnter();
    }

    private IEnumerator DoLoadSceneAsync(string sceneName, bool isFade )
	{
		_prev = string.Empty;
		_next = sceneName;

        this.SceneExit();

		if ( isFade == true )
		{
		    yield return KSystemUI.ins.FadeForSeconds( 0f, 1f, 0.5f );
		}

        KScene scene = this.FindScene(sceneName);
        if (scene != null)
		{
			if ( isFade == true )
			{
				KSystemUI.ins.ShowRandomLoadingUI();
				KSystemUI.ins.SetEnableLoadingBar( true, 0f );

				yield return new WaitForSeconds(2f);
			}

            // 씬 로드 전 사전리소스들을 로드한다.
            scene.PreLoadAysnc(_next);
		}
        
        yield return StartCoroutine( ABI.AssetBundleMgr.LoadLevelAsync( sceneName, scene, _next ) );

        //LoadScene 후 강제서 리로드
        var sceneObjest = FindObjectsOfType(typeof(Renderer));
        for (int i = 0; i < sceneObjest.Length; i++)
        {
            ABI.AssetBundleMgr.Ins.SetShader(sceneObjest[i] as Renderer);
        }

        if (scene != null)
        {
            var onLoad = scene.DoLoadAsync(_next);
            while (true)
            {
                if (onLoad.MoveNext())
                {
                    yield return onLoad.Current;
                }
                else
                {
                    break;
                }
            }
        }

        _prev = _current;
		_current = _next;
		_next = string.Empty;

		if ( isFade == true )
		{
			KSystemUI.ins.DestroyLoadingUIObject();
			KSystemUI.ins.SetEnableLoadingBar( false, 0f );
			KSystemUI.ins.FadeForSeconds( 1f, 0f, 0.5f );
		}

		this.SceneEnter();
    }

    public void AddScene( string sceneName, KScene scene )
    {
        if ( _scenes.ContainsKey( sceneName ) == false )
        {
            scene.keyName = sceneName;
            _scenes.Add( sceneName, scene );
        }
    }

    public KScene FindScene( string sceneName )
    {
        if ( _scenes.ContainsKey( sceneName ) == true )
        {
            return _scenes[sceneName];
        }

        return null;
    }

#if ( ! UNITY_EDITOR && ! NATIVE_DEBUG )
    StreamWriter streamWriter;
#endif
}
