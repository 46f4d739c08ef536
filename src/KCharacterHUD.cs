using UnityEngine;

/// <summary>
/// Screen-space widget that follows a world target by mapping the target's position from the game
/// camera's viewport to the UI camera.
/// </summary>
public class KCharacterHUD : KObject
{
    public ECharacterHUDLocation Location;
    public Transform target;
    public Camera GameCamera;
    public Camera uiCamera;

    public Vector3 offset = Vector3.zero;
    public bool disableIfInvisible = true; // Whether to disable the widget if off-screen

    private Transform _transform;

    public bool _isVisible;
    public bool isVisibled { get { return _isVisible; } set { _isVisible = value; } }

    protected override void OnCreate()
    {
        base.OnCreate();

        _transform = transform;
        _isVisible = false;
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        
        if (target != null)
        {
            if (uiCamera == null)
            {
                uiCamera = KCharacterHUDManager.ins.GetComponentInChildren<Camera>();
            }
        }
        else
        {
            // Without a target the HUD disables itself and never updates.
            enabled = false; // Don't do anything 
        }
        
        OnUpdate(0.0f);
    }

    protected override void OnFixedUpdate(float fixedDeltaTime)
    {
        base.OnFixedUpdate(fixedDeltaTime);

        if (uiCamera == null) return;

        if (target == null)
        {
            return;
        }

        if (GameCamera == null)
        {
            if (Camera.main == null) return;
            GameCamera = Camera.main;
        }

        // A hidden HUD stays in place with alpha 0 and skips repositioning.
        if (isVisibled == true)
        {
            SetAlpha(1.0f);
        }
        else
        {
            SetAlpha(0.0f);
            return;
        }
        

        Vector3 pos = GameCamera.WorldToViewportPoint(target.position); // Determine the target's location relative to the camera's viewport

        // Since both the NGUI's camera and the target's camera can have different perspectives we need to convert the position calculated above back into the world
        // and then re-normalize it based on the centers of the two different screens.
        bool inView = (GameCamera.isOrthoGraphic || pos.z > 0f) && (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f); // Is the target visible?

        if (inView == true)
        {
            SetAlpha(1.0f);
        }
        else
        {
            SetAlpha(0.0f);
            return;
        }

        transform.position = uiCamera.ViewportToWorldPoint(pos);
        UpdateOffset();
    }

    /// <summary>
    /// Offsets are floored to whole units and z is zeroed, so 10.7 plus an offset of 2 becomes 12.
    /// </summary>
    protected virtual void UpdateOffset()
    {
        Vector3 v = _transform.localPosition;

        v.x = Mathf.FloorToInt(v.x + offset.x);
        v.y = Mathf.FloorToInt(v.y + offset.y);
        v.z = 0.0f;
        _transform.localPosition = v;
    }

    protected void SetAlpha(float alpha)
    {
        // Searches the child widgets on every call, which happens every fixed update.
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        if (widgets == null || widgets.Length == 0) return; 

        for (int i = 0; i < widgets.Length; ++i)
        {
            widgets[i].alpha = alpha;
        }
    }
}
