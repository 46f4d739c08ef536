/*
 * Keeps a HUD element over a world-space Target and shows it only when it should be seen. Each
 * update projects the target through the game camera into viewport coordinates, then back out
 * through the UI camera. It snaps the result to whole local units plus Offset. Visibility is set
 * by writing alpha to the child UIWidgets. The HUD is hidden while the target is inactive, while
 * IsVisibled is false, or while the target is off screen. When Target is gone, the HUD asks Agency
 * to remove it.
 */
using UnityEngine;

public class IxroLiaHUD : KObject
{
    public IxroLiaHUDAgency Agency;
    public Transform Target;
    public Camera CameraOfGame;
    public Camera CameraOfUI;
    public Vector3 Offset = Vector3.zero;
    public bool IsVisibled;

    /// <summary>
    /// Cached in OnCreate, so it is ready before OnUpdate first writes the position.
    /// </summary>
    Transform mTransform;

    protected override void OnCreate()
    {
        base.OnCreate();

        mTransform = base.transform;
        // Starts hidden: until IsVisibled is set true, every update keeps alpha at 0 and leaves
        // the position unchanged.
        IsVisibled = false;
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        // Runs one update right away, so alpha and position are set at initialization and not only
        // on the next tick.
        this.OnUpdate(0.0f);
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        if (Agency == null)
            return;

        // Unity's == null is also true for a destroyed Target, so a removed target makes the
        // agency dispose of this HUD.
        if (Target == null)
        {
            this.Agency.DestroyHUD(this);
            return;
        }

        if (CameraOfUI == null)
        {
            // The UI camera is looked up under the agency's hierarchy; if none is found, the
            // update stops here and tries again next time.
            CameraOfUI = this.Agency.GetComponentInChildren<Camera>();
            if (CameraOfUI == null)
                return;
        }

        if (CameraOfGame == null)
        {
            CameraOfGame = Camera.main;
            if (CameraOfGame == null)
                return;
        }

        if (!this.Target.gameObject.activeSelf || !this.Target.gameObject.activeInHierarchy)
        {
            SetAlpha(0.0f);
            return;
        }

        if (IsVisibled)
        {
            SetAlpha(1.0f);
        }
        else
        {
            SetAlpha(0.0f);
            return;
        }

        Vector3 pos = CameraOfGame.WorldToViewportPoint(Target.position);
        // An orthographic camera ignores z; a perspective one needs z > 0, because a negative z
        // means the point is behind the camera. Points exactly on the viewport edge (0 or 1) count
        // as off screen; e.g. (0.5, 0.5, -3) on a perspective camera is hidden.
        bool isOnScreen = ( CameraOfGame.isOrthoGraphic || pos.z > 0.0f ) && 
                          (pos.x > 0.0f && pos.x < 1.0f && pos.y > 0.0f && pos.y < 1.0f);

        if (isOnScreen)
            SetAlpha(1.0f);
        else
        {
            SetAlpha(0.0f);
            return;
        }

        // Feeding the same viewport point to the UI camera puts the HUD at the target's screen
        // spot; the z carried over is cleared below.
        mTransform.position = CameraOfUI.ViewportToWorldPoint(pos);
        pos = mTransform.localPosition;
        // Floored after adding Offset, e.g. local x 12.7 with Offset.x 3 becomes 15.
        pos.x = Mathf.FloorToInt(pos.x + Offset.x);
        pos.y = Mathf.FloorToInt(pos.y + Offset.y);
        pos.z = 0.0f;
        mTransform.localPosition = pos;
    }

    protected void SetAlpha(float alpha)
    {
        // Fetched on every call; widgets under inactive children are not returned, so their alpha
        // is left as it was.
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        if (widgets == null || widgets.Length == 0)
            return;

        for (int i = 0; i < widgets.Length; ++i)
        {
            widgets[i].alpha = alpha;
        }
    }

    /// <summary>
    /// Does nothing when no agency is set.
    /// </summary>
    public void DestroyHUD()
    {
        if( this.Agency != null )
        {
            this.Agency.DestroyHUD(this);
        }
    }
}
