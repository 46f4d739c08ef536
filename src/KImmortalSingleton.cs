/*
 * Singleton whose object survives scene loads: its OnCreate only marks the GameObject to persist.
 */
using UnityEngine;

/// <summary>
/// 씬이 바뀌어도 파괴되지 않는 Singleton.
/// </summary>
public class KImmortalSingleton<TComponent> : KSingleton<TComponent> where TComponent : KImmortalSingleton<TComponent>
{
    protected override void OnCreate()
    {
        DontDestroyOnLoad(gameObject);
    }
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }
}
