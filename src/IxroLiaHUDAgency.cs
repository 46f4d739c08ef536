using UnityEngine;

/// <summary>
/// Holds the UI camera and view that IxroLiaHUD overlays are parented under; in viewport mode its
/// camera renders into the screen rectangle between TopLeft and BottomRight.
/// </summary>
public class IxroLiaHUDAgency : MonoBehaviour
{
    public bool AutoDestroy { get; set; }
    public Camera SourceCamera;
    public Transform TopLeft;
    public Transform BottomRight;
    public Transform ParentView;

    public bool ViewportMode = false;

    public int CameraDepth = 1;

    // 대행사 생성
    public static IxroLiaHUDAgency CommonHUDAgency = null;
    /// <summary>
    /// Returns the shared agency if one exists, so repeated calls reuse one instance; the shared
    /// one never uses viewport mode.
    /// </summary>
    public static IxroLiaHUDAgency CreateCommonHomeHUDAgency()
    {
        if (CommonHUDAgency != null)
            return CommonHUDAgency;

        // Create asset
        var objAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/HUD/HomeHUDAgency");

        // Create gameobject
        var go = Instantiate(objAsset) as GameObject;

        // Create HudAgency
        var agency = go.GetComponent<IxroLiaHUDAgency>();
        agency.ViewportMode = false;
        agency.AutoDestroy = true;

        // Once the shared agency destroys itself, this field is not cleared here, so callers may
        // get back a destroyed object.
        CommonHUDAgency = agency;

        return agency;
    } 
    /// <summary>
    /// Each call instantiates a new agency; nothing is cached, so the caller owns its lifetime.
    /// </summary>
    public static IxroLiaHUDAgency CreateHomeHUDAgency(Camera SourceCamera, Transform TopLeft, Transform BottomRight, Vector3 Position, int CameraDepth)
    {
        // Create asset
        var objAsset = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/HUD/HomeHUDAgency");

        // Create gameobject
        var go = Instantiate(objAsset, Position, Quaternion.identity) as GameObject;

        // Create HudAgency
        var agency = go.GetComponent<IxroLiaHUDAgency>();
        agency.SourceCamera = SourceCamera;
        agency.TopLeft = TopLeft;
        agency.BottomRight = BottomRight;
        agency.ViewportMode = true;
        agency.CameraDepth = CameraDepth;
        agency.AutoDestroy = true;

        return agency;
    }

    /// <summary>
    /// Runs before Start and before CreateHUD can be called, so ParentView is set by the time HUDs
    /// are parented to it.
    /// </summary>
    void Awake()
    {
        ParentView = transform.Find("View");
    }
    // Use this for initialization
    void Start()
    {
        // Viewport settings are applied in Start rather than in the factory methods because the
        // factories set fields after Instantiate, and Start runs after them.
        UIViewport viewport = GetComponentInChildren<UIViewport>();
        if (ViewportMode)
        {
            viewport.enabled = true;

            viewport.sourceCamera = SourceCamera;
            viewport.bottomRight = BottomRight;
            viewport.topLeft = TopLeft;
            
            Camera camera = viewport.GetComponent<Camera>();
            camera.depth = CameraDepth;
        }
        else
        { 
            viewport.enabled = false;
        }
    }


    void Update()
    {
        // With AutoDestroy, the agency removes itself on the first frame that it holds no
        // IxroLiaHUD, including the frame right after creation if no HUD was added yet.
        if (AutoDestroy)
        {
            if (GetComponentInChildren<IxroLiaHUD>() == null)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Returns null without creating anything when Target is null. The HUD takes the first child
    /// camera as its UI camera.
    /// </summary>
    public THomeHUD CreateHUD<THomeHUD>(string PrefabName, Transform Target, Vector3 Offset, Camera TargetCamera) where THomeHUD : IxroLiaHUD
    {
        if (Target == null)
            return (THomeHUD)null;

        // Create HUD
        var hud = KObject.CreateObject<THomeHUD>(PrefabName);
        hud.Target = Target;
        hud.Offset = Offset;
        hud.IsVisibled = true;
        hud.CameraOfUI = GetComponentInChildren<Camera>();
        hud.CameraOfGame = TargetCamera;
        hud.Agency = this;

        // Parenting happens before local values are reset so the HUD sits at the view origin with
        // unit scale and no rotation.
        hud.transform.parent = this.ParentView;
        hud.transform.localPosition = Vector3.zero;
        hud.transform.localScale = Vector3.one;
        hud.transform.localEulerAngles = Vector3.zero;

        return hud;
    }
    public void DestroyHUD(IxroLiaHUD HomeHUD)
    {
        if (HomeHUD != null)
        {
            Destroy(HomeHUD.gameObject);
        }
    }
}
