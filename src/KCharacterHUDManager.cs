/*
 * Lazily builds one manager under the in-game UI, finds its "EnemyView" child once, and parents
 * every created HUD there so they show or hide together. Access goes through ins, which must run
 * before CreateHUD so the parent view is set.
 */
using UnityEngine;


using LitJson;
using P31.Task;
using Task;

public class KCharacterHUDManager : KObject
{
    private static KCharacterHUDManager mInstance = null;
    public static KCharacterHUDManager ins
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = CreateObject<KCharacterHUDManager>(KIngameUI.Ins.gameObject);
                // mTargetView is assigned only here, on first access.
                mTargetView = mInstance.transform.Find("EnemyView");
            }
            return mInstance;
        }
    }

    private static Transform mTargetView = null;

    public KCharacterHUDManager()
    {

    }

    protected override void
    OnCreate()
    {
        base.OnCreate();



    }

    public TCharacterHUD
    CreateHUD<TCharacterHUD>(string path, Transform target)
        where TCharacterHUD : KCharacterHUD
    {
        return CreateHUD<TCharacterHUD>(path, target, Vector3.zero);
    }

    public TCharacterHUD
    CreateHUD<TCharacterHUD>(string path, Transform target, Vector3 offset)
        where TCharacterHUD : KCharacterHUD
    {
        // A missing target returns null before anything is created.
        if (target == null)
            return null;

        TCharacterHUD ret = CreateObject<TCharacterHUD>(path);
        ret.target = target;
        ret.offset = offset;

        // Local transform is reset after parenting so each HUD starts at the view's origin; offset
        // is stored on the HUD instead.
        ret.transform.parent = mTargetView;
        ret.transform.localPosition = Vector3.zero;
        ret.transform.localScale = Vector3.one;
        ret.transform.localEulerAngles = Vector3.zero;

        return ret;
    }

    public void
    DestroyHUD(KCharacterHUD hud)
    {
        if (hud != null)
            GameObject.Destroy(hud.gameObject);
    }

    public void
    SetActive(bool isActive)
    {
        // Toggles every HUD parented under this object at once.
        gameObject.SetActive(isActive);
    }
}
