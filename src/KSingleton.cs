/*
 * Gives a MonoBehaviour type one registered instance per concrete type, reachable through ins,
 * which finds an existing object in the scene or builds a new one named after the type. Awake
 * registers the first instance and calls OnCreate, and destroys the GameObjects of later
 * duplicates. OnDestroy of the registered instance calls OnFinalize and clears the registration,
 * so the next ins access can make a fresh one.
 */
using UnityEngine;

/// <summary>
/// (Singleton) Component or Behavior. TComponent 타입은 Class 타입만 사용 가능하다..
/// 내부적으로 Create, Find, Destroy가 자동으로 수행된다.
/// </summary>
public class KSingleton<TComponent> : KUnknown where TComponent : KSingleton<TComponent>
{
     protected override void Awake()
    {
        if (_ins == null)
        {
            _ins = (TComponent)this;
            _ins.OnCreate();
        }
        else
        {
            // Reached when Find already stored this object before its Awake ran; it still gets
            // OnCreate.
            if (this == _ins)
            {
                _ins.OnCreate();
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    protected override void OnDestroy()
    {
        if (_ins != null)
        {
            if (this == _ins)
            {
                _ins.OnFinalize();
                _ins = null;
            }
        }
    }
    protected virtual void OnApplicationQuit()
    {
        // Set once quitting begins, so Create stops building new objects from teardown code.
        IsApplicationQuit = true;
    }
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }
    #region ENUM : STATIC METHOD
    public static TComponent Create()
    {
        if (_ins == null)
        {
            if (Application.isPlaying == true && IsApplicationQuit) 
            {
                return default(TComponent);
            }

            GameObject go = new GameObject(string.Format("_{0}", typeof(TComponent).Name));
            // AddComponent runs Awake immediately, which registers the component and calls
            // OnCreate before this assignment.
            _ins = (TComponent)go.AddComponent<TComponent>();
        }
        return _ins;
    }
    public static TComponent Find()
    {
        if (_ins == null)
        {
            return FindObjectOfType<TComponent>();
        }
        else
        {
            return _ins;
        }
    }
    public static void Destroy()
    {
        if (_ins != null)
        {
            GameObject.Destroy(_ins.gameObject);
            _ins.OnFinalize();
            _ins = null;
        }
    }
    #endregion
    #region ENUM : STATIC ACCESSOR
    public static TComponent ins
    {
        get
        {
            if (_ins == null)
            { 
                _ins = KSingleton<TComponent>.Find(); 
            }
            return _ins == null ? Create() : _ins;
        }
    }
    public static bool IsExist
    {
        get
        {
            return _ins != null;
        }
    }
    public static bool IsApplicationQuit { get; private set; }
    #endregion



    static TComponent _ins;
    
}
