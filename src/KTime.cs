using ProtocolMessage;
using System.Collections.Generic;
using UnityEngine;

//! 전체적인 Unity 내장 시간 처리에 대한 단일패턴과 글로벌 타임처리 클래스.
/*! 
엔진에서 사용되는 내장 시간 클래스로부터 타임 스케일과 같은 데이터를 출력하며 Set함.
*/
public class KTime : KImmortalSingleton<KTime>
{

    #region - Field
    private static double _globalTime = 0;
    private static double _globalRemainTime;
    private static double _lastEngineTime = 0;
    public static float globalTimeScale
    {
        get
        {
            return _globalTimeScale;
        }
        set
        {
            float prev = _globalTimeScale;

            // Every KUnknown in the scene is told only when the value actually changes; setting
            // the same scale again costs no scene search.
            _globalTimeScale = value;

            if (prev != globalTimeScale)
            {
                // FindObjectsOfType walks the whole scene, so changing the scale every frame would
                // be expensive.
                List<KUnknown> unknown_list = new List<KUnknown>(GameObject.FindObjectsOfType<KUnknown>());
                unknown_list.ForEach(unknown => unknown.ChangeTimeScale());
            }
        }
    }
    private static float _globalTimeScale = 1.0f;
    //! 게임 구동 시간
    public static float globalTime
    {
        get
        {
            // Until OnCreate has seeded the scaled clock, the raw engine time is returned instead.
            if (_globalTime > 0)
            {
                return (float)_globalTime;
            }
            else
            {
                return UnityEngine.Time.time;
            }
        }
    }
    //! 모든 FixedUpdate 함수에서 사용되는 시간 간격
    public static float fixedDeltaTime 
    {
        get
        {
            return UnityEngine.Time.fixedDeltaTime;
        } 
    }

    //! Update() and LateUpdate(), FixedUpdate() coroutines 에 사용되는 시간간격
    public static float deltaTime 
    { 
        get
        {
            return UnityEngine.Time.deltaTime * globalTimeScale;
        } 
    }
    //! Unity 엔진에서 설정해놓은 TimeScale 값 출력 
    public static float engineTimeScale 
    {
        get
        {
            return UnityEngine.Time.timeScale;
        } 
    }
    //! Unity 엔진에 처리된 Update()와 LateUpdate()의 마지막 호출 이후의 시간간격
    public static float engineDeltaTime 
    {
        get
        {
            return UnityEngine.Time.deltaTime;
        } 
    }
    #endregion

    #region - Methods




    protected override void OnCreate()
    {
        base.OnCreate();

        // The singleton keeps its own clock and must not be slowed by the scale it applies.
        this.isIgnoreGlobalTimeScale = true;

        // The scaled clock starts from the engine time so that globalTime does not jump when it
        // takes over.
        _globalTime = UnityEngine.Time.time;
        _lastEngineTime = _globalTime;
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        // The delta is the engine time since the last update; for example, at scale 0.5 a
        // 0.2 s gap adds 0.1 s to the clock.
        double updateTime = UnityEngine.Time.time;
        double updateDelta = updateTime - _lastEngineTime;
        _lastEngineTime = updateTime;
        // The clock advances by the elapsed engine time times the scale.
        _globalTime += updateDelta * globalTimeScale;
    }

    #endregion



}
