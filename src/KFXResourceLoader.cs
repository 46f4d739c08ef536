/*
 * Loads effect prefabs by name once, caches them, and spawns copies under one shared root object
 * while playing a sound keyed by the prefab name. Every static CreateFX goes through ins, which
 * builds the singleton on first use. The singleton's OnCreate makes the FXRoot object that all
 * spawns are parented to, so the root exists before any spawn touches it. LoadFx passes the name
 * through MakeFullPath to Load, which fills the cache from AssetBundleMgr. OnUpdateFX walks a
 * separate list of effects and pauses or resumes their animations to follow the global time scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ABI;


/// <summary>
/// FX프리팹을 미리 로딩해왔다가 Instantiate하는 역할을 합니다. 
/// </summary>
public class KFXResourceLoader : KSingleton<KFXResourceLoader>
{
    /// <summary>
    /// Prefabs already loaded, keyed by the name given to Load. Only successful loads are stored,
    /// so a name that failed is tried again on the next call.
    /// </summary>
    private Dictionary<string, GameObject> objectList = new Dictionary<string, GameObject>();
    /// <summary>
    /// Effects driven by OnUpdateFX. An entry compares as null once Unity destroys its object, and
    /// OnUpdateFX removes it then.
    /// </summary>
    private List<GameObject> _list = new List<GameObject>();
    private StringBuilder stringBuilder = new StringBuilder();
    /// <summary>
    /// Static so the root outlives a single singleton instance; OnCreate makes a new one only when
    /// none exists yet.
    /// </summary>
    static GameObject _fxRootObj = null;

    protected override void OnCreate()
    {
        base.OnCreate();

        if (_fxRootObj == null)
        {
            _fxRootObj = new GameObject ("FXRoot");
        }    
    }
    public static GameObject FxRoot
    {
        get
        {
            return _fxRootObj;
        }
    }
    private GameObject Load(string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return null;
        }

        GameObject go;
        if (objectList.TryGetValue(resName, out go) == false)
        {
            go = AssetBundleMgr.LoadBundle(resName, false, ".txt") as GameObject;
            if (go)
            {
                objectList.Add(resName, go);
            }
        }
        return go;
    }
    protected override void OnFinalize()
    {
        // Keys are copied to a list first because removing from a dictionary while enumerating its
        // own key collection throws. Once the cache drops its references, UnloadUnusedAssets can
        // release prefabs that nothing else holds.
        foreach (var key in new List<string>(objectList.Keys))
        {
            objectList.Remove(key);
        }
        Resources.UnloadUnusedAssets();
    }
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }

    public void OnUpdateFX()
    {
        for (int loop = 0; loop < _list.Count; ++loop)
        {
            // Destroyed objects compare equal to null through Unity's overloaded operator.
            // RemoveAt plus --loop keeps the index on the element that slid into this slot, so
            // none is skipped.
            if (_list[loop] == null)
            {
                _list.RemoveAt(loop);
                --loop;
            }
            else
            {
                NcEffectAniBehaviour ncfx = _list[loop].GetComponent<NcEffectAniBehaviour>();

                if (ncfx != null )
                {
                    // A positive global time scale resumes the animation and applies the scale as
                    // its speed; zero or less pauses it.
                    if (KTime.globalTimeScale > 0){
                        ncfx.ResumeAnimation();
                        ncfx.OnUpdateEffectSpeed(KTime.globalTimeScale, true);
                    }
                    else {
                        ncfx.PauseAnimation();
                    }
                }
            }
        }
    }

    #region FX
    
    public string MakeFullPath(string fxPrefabName)
    {
        // Cleared first so each call starts empty; the result equals the prefab name unchanged.
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("{0}", fxPrefabName);

        return stringBuilder.ToString();
    }
    public GameObject LoadFx(string prefabName)
    {
        string fullPath = MakeFullPath(prefabName);
        return Load(fullPath);
    }


    // FX 크기 조정이 필요한 경우에 사용한다.
    public static GameObject CreateFX(string prefabName, Vector3 position, Quaternion rotation, 
                                                         float fScaleX, float fScaleY, float fScaleZ)
    {
        if (string.IsNullOrEmpty(prefabName)) { return null; }
    
        // Touching ins creates the singleton if needed, which also creates FXRoot before the
        // parenting below uses it.
        Object res = ins.LoadFx(prefabName);
    
        if (res == null) { return null; }
    
        GameObject go = (GameObject)GameObject.Instantiate(res);

        go.transform.parent = _fxRootObj.transform;
        go.transform.position = position;
        go.transform.rotation = rotation;

        // The factors multiply the prefab's own scale: a prefab at (2,2,2) with factors (0.5,1,3)
        // ends at (1,2,6).
        Vector3 scale = go.transform.localScale;
        scale.x *= fScaleX;
        scale.y *= fScaleY;
        scale.z *= fScaleZ;
        go.transform.localScale = scale;

        // Sound Effect
        KSoundManager.ins.Play(SoundTable.SoundType.FX, SoundTable.SoundKind.None, prefabName);

        return ins.AddFX(go);
    }

    public GameObject AddFX(GameObject go)
    {
        return go;
    }
    public void CreateFXNullParent(string PrefabName, Transform TransformPosition, Quaternion Rotation, float DelayTime)
    {
        StartCoroutine(CreateFXWithDelayNullParent(PrefabName, TransformPosition, Rotation, DelayTime));
    }
    public IEnumerator CreateFXWithDelayNullParent(string PrefabName, Transform TransformPosition, Quaternion Rotation, float DelayTime)
    {
        // With no delay the spawn happens in the coroutine's first step, during the StartCoroutine
        // call itself.
        if (DelayTime > 0)
            yield return new WaitForSeconds(DelayTime);

        // The transform's position is read after the wait, so the effect appears under FXRoot
        // where the transform is at that moment.
        CreateFX(PrefabName, TransformPosition.position, Rotation);
    }
    // FX파일명과 생성될 좌표 목표트랜스폼을 넘겨주면 적용한 게임오브젝트를 반환한다. 
    public static GameObject CreateFX(string prefabName, Vector3 position, Quaternion rotation)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }

        Object res = ins.LoadFx(prefabName);

        if (res == null)
        {
            return null;
        }

        // Sound Effect
        KSoundManager.ins.Play(SoundTable.SoundType.FX, SoundTable.SoundKind.None, prefabName);

        GameObject go = (GameObject)GameObject.Instantiate(res);

        go.transform.parent = _fxRootObj.transform;
        go.transform.position = position;
        go.transform.rotation = rotation;

        return ins.AddFX(go);
    }
    // FX파일명과 생성될 좌표 목표트랜스폼을 넘겨주면 적용한 게임오브젝트를 반환한다. 
    public static GameObject CreateFX(string prefabName, Transform target)
    {
        if (string.IsNullOrEmpty(prefabName)) { return null; }
        if(target == null){return null;}

        // Spawned at the origin under FXRoot first, then moved under target. Zero local position
        // and rotation and unit local scale pin it to the target so it follows it.
        GameObject go = CreateFX(prefabName, Vector3.zero, Quaternion.identity);

        if (go == null) { return null; }

        go.transform.parent = target;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale    = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;

        return ins.AddFX(go);
    }

    // FX파일명과 생성될 좌표 목표트랜스폼을 넘겨주면 적용한 게임오브젝트를 반환한다. 
    public static GameObject CreateFX(string prefabName, Vector3 position, Quaternion rotation, Transform target)
    {
        if (string.IsNullOrEmpty(prefabName)) { return null; }
        if (target == null) { return null; }

        // Same as the overload above, except that after reparenting under target the given world
        // position and rotation are applied.
        GameObject go = CreateFX(prefabName, Vector3.zero, Quaternion.identity);

        if (go == null) { return null; }

        go.transform.parent = target;
        go.transform.position = position;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.rotation = rotation;

        return ins.AddFX(go);
    }
    
    #endregion
}
