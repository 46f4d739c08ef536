using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 동적으로 생성되는 모든 오브젝트는 이 클래스를 상속하여 구현해야 한다.
/// </summary>
public class KObject : KUnknown
{
    #region Variables..

    protected int uniqueID = 0;

    protected string defaultColorPropertyName = "_Color";

    #endregion Variables..

    #region Properties..

    public string layer
    {
        get { return LayerMask.LayerToName(gameObject.layer); }
        set { KUtil.SetLayer(gameObject, value); }
    }

    public Color color
    {
        set { KUtil.SetColor(gameObject, defaultColorPropertyName, value); }
    }

    public string UniqueID
    {
        get { return uniqueID.ToString(); }
    }

    #endregion Properties..

    #region Member functions..

    /// <summary>
    /// Time scale drives every animation's speed: 0 stops them, 1 plays at normal speed.
    /// </summary>
    protected override void OnChangeTimeScale(float timeScale) 
    {
        base.OnChangeTimeScale(timeScale);

        SetAnimationSpeed(timeScale);
    }

    /// <summary>
    /// 자식에 들어 있는 모든 에니메이션의 스피드를 설정한다.
    /// 1: 원래 속도  0: 멈춤  
    /// ex)
    ///   0.5: 두배 느리게, 2: 두배 빠르게
    /// </summary>
    public void SetAnimationSpeed(float speed)
    {
        // Every Animation found in the hierarchy under this object is changed.
        Animation[] anis = GetComponentsInChildren<Animation>();
        if (anis == null)
            return;

        foreach (Animation ani in anis)
            foreach (AnimationState state in ani)
                state.speed = speed;
    }

    public float GetAnimationLength(string animName)
    {
        Animation ani = GetComponentInChildren<Animation>();
        if (ani == null)
            return 0;
        // Returns 0 when there is no Animation; an unknown clip name makes the indexer return null
        // and this line throw.
        return ani[animName].length;
    }

    /// <summary>
    /// 이름으로 에니메이션 스피드를 설정한다.
    /// 1: 원래 속도  0: 멈춤  
    /// ex)
    ///   0.5: 두배 느리게, 2: 두배 빠르게
    /// </summary>
	public virtual void SetAnimationSpeed(string animationName, float speed)
    {
        Animation ani = GetComponentInChildren<Animation>();
        if (ani == null)
            return;

        // An unknown animation name throws here, since the indexer returns null.
        ani[animationName].speed = speed;
    }

    static public bool IsInSector(Vector3 source, Vector3 target, Vector3 sourceForward, float distance, float angle)
    {
        if (Vector3.Distance(source, target) <= distance)
        {
            // Angle is the full cone width; Vector3.Angle returns 0..180 degrees, so angle 90
            // accepts targets up to 45 degrees either side of forward, and 360 or more accepts
            // every direction.
            float halfAngle = angle * 0.5f;
            Vector3 targetHeading = target - source;
            return (Vector3.Angle(targetHeading, sourceForward) <= halfAngle);
        }

        return false;
    }

    public List<TObject> DetectObjectFromSectorAll<TObject>(float distance, float angle, bool nearSort) where TObject : KObject
    {
        List<TObject> listObjects = DetectObjectAll<TObject>(distance, nearSort);
        if (listObjects.Count == 0)
            return listObjects;

        // The sector test runs on positions and forward flattened to y = 0, so height differences
        // never exclude a target; the distance check is the flat distance, not the 3D one.
        return listObjects.FindAll(delegate(TObject target)
        {
            Vector3 mySelfPos = transform.position;
            mySelfPos.y = 0;

            Vector3 myForward = transform.forward;
            myForward.y = 0;

            Vector3 targetPos = target.transform.position;
            targetPos.y = 0;

            return IsInSector(mySelfPos, targetPos, myForward, distance, angle);
        });
    }

    /// <summary>
    /// 내 위치에서 radius로 넓이가 정해진 원의 아무 위치를 리턴한다.
    /// </summary>
    public Vector3 ToCircumPosition(float radius)
    {
        // The point lies on the ground (XZ) plane; radius 2 gives an offset up to 2 units in x and
        // z from this position.
        Vector2 circle = UnityEngine.Random.insideUnitCircle;
        Vector3 temp = new Vector3(circle.x, 0f, circle.y);
        return transform.position + temp * radius;
    }

    /// <summary>
    /// 현재 위치에서 범위 내에 있는 타게팅 할 대상 중 처음 검출된 하나를 넘긴다.
    /// </summary>
    public TObject DetectObject<TObject>(float radius) where TObject : KObject
    {
        Collider[] cols = Physics.OverlapSphere(transform.position, radius);

        // Colliders are returned in no particular order, so the first match is not necessarily the
        // nearest.
        if (cols == null || cols.Length == 0) return null;

        for (int i = 0; i < cols.Length; i++)
        {
            // GetComponent looks only on the collider's own GameObject, so a KObject on a parent
            // of a child collider is not found.
            TObject objT = cols[i].gameObject.GetComponent<TObject>();
            if (objT != null)
                return objT;
        }

        return null;
    }

    public GameObject DetectObject(float radius, string tag)
    {
        Collider[] cols = Physics.OverlapSphere(transform.position, radius);

        if (cols == null || cols.Length == 0) return null;

        for (int i = 0; i < cols.Length; i++)
        {
            if (cols[i].CompareTag(tag))
            {
                return cols[i].gameObject;
            }
        }

        return null;
    }

    /// <summary>
    /// 현재 위치에서 범위 내에 있는 타게팅 할 대상 중 하나를 넘긴다.
    /// nearSort가 true이면 검출된 오브젝트 중 가장 가까운 오브젝드를 리턴한다.
    /// nearSort가 false이면 검출된 첫 번재 오브젝트를 리턴한다.
    /// </summary>
    public TObject DetectObject<TObject>(float radius, bool nearSort) where TObject : KObject
    {
        if (nearSort == false)
            return DetectObject<TObject>(radius);

        Collider[] cols = Physics.OverlapSphere(transform.position, radius);
        if (cols == null || cols.Length == 0)
            return null;

        TObject nearObj = null;
        float dist = float.MaxValue;

        for (int i = 0; i < cols.Length; i++)
        {
            TObject objT = cols[i].gameObject.GetComponent<TObject>();
            if (objT == null)
                continue;

            // The first match seeds dist; later matches replace it only when strictly closer, so
            // on a tie the earlier collider wins.
            if (nearObj == null)
            {
                nearObj = objT;
                dist = Vector3.Distance(transform.position, nearObj.transform.position);
                continue;
            }

            float newDist = Vector3.Distance(transform.position, objT.transform.position);
            if (newDist >= dist)
                continue;

            nearObj = objT;
            dist = newDist;
        }

        // Colliders from OverlapSphere can reach the sphere while the object's transform position
        // lies outside it, so the nearest match is rejected when its pivot is farther than radius.
        if (nearObj != null &&
            Vector3.Distance(gameObject.transform.position, nearObj.transform.position) > radius)
            return null;

        return nearObj;
    }


    /// <summary>
    /// 현재 위치에서 범위 내에 있는 타게팅 할 대상 모두를 넘긴다
    /// </summary>
    public List<TObject> DetectObjectAll<TObject>(float radius) where TObject : KObject
    {
        List<TObject> returnValue = new List<TObject>();

        Collider[] cols = Physics.OverlapSphere(transform.position, radius);
        if (cols == null || cols.Length == 0)
            return returnValue;

        for (int i = 0; i < cols.Length; i++)
        {
            // An object with several colliders in range is added once per collider, so the list
            // can hold duplicates.
            TObject objT = cols[i].gameObject.GetComponent<TObject>();
            if (objT != null)
                returnValue.Add(objT);
        }

        return returnValue;
    }


    /// <summary>
    /// 현재 위치에서 범위 내에 있는 타게팅 할 대상 모두를 리턴
    /// nearSort가 true이면 가까운 순으로 정렬된 리스트를 반환
    /// false이면 정렬되지 않은 리스트를 반환
    /// </summary>
    public List<TObject> DetectObjectAll<TObject>(float radius, bool nearSort) where TObject : KObject
    {
        List<TObject> listObjects = DetectObjectAll<TObject>(radius);
        if (nearSort)
            listObjects.Sort(NearCompare);

        return listObjects;
    }

    /// <summary>
    /// KUnknown을 상속받은 객체를 생성한다.
    /// 인자로 넘어온 gameobject에 대상 컴포넌트가 들어있지 않으면 추가한다.
    /// </summary>
    public static TObject CreateObject<TObject>(GameObject go) where TObject : KObject
    {
        // A null GameObject yields a fresh, empty one named after the type, so callers always get
        // a component back.
        if (go == null)
            go = new GameObject(typeof(TObject).Name);

        TObject target = go.GetComponent<TObject>();
        if (target == null)
            target = go.AddComponent<TObject>();

        return target;
    }

    /// <summary>
    /// KUnknown을 상속받은 객체를 생성한다.
    /// 새 게임 오브젝트를 만들고 대상 컴포넌트를 추가하여 리턴한다.
    /// </summary>
    public static TObject CreateObject<TObject>() where TObject : KObject
    {
        GameObject go = new GameObject(typeof(TObject).Name);

        TObject target = go.GetComponent<TObject>();
        if (target == null)
            target = go.AddComponent<TObject>();

        return target;
    }


    /// <summary>
    /// KUnknown을 상속받은 객체를 생성한다.
    /// 인자로 넘어온 asset이 있으면 인스턴스화하여 대상 컴포넌트를 붙여 넘겨준다.
    /// </summary>
    public static TObject CreateObject<TObject>(UnityEngine.Object asset) where TObject : KObject
    {
        GameObject go = null;
        // If the asset is null or not a GameObject, the cast gives null and an empty object is
        // created instead.
        if (asset != null)
            go = GameObject.Instantiate(asset) as GameObject;

        return CreateObject<TObject>(go);
    }

    public static TObject CreateObject<TObject>(string ResourcePath) where TObject : KObject
    {
        GameObject go = null;
        if (string.IsNullOrEmpty(ResourcePath) == false)
        {
            // A failed load falls through to an empty GameObject rather than returning null.
            UnityEngine.Object monsterObject = ABI.AssetBundleMgr.LoadBundle(ResourcePath, false, ".txt");
            if (monsterObject != null)
                go = GameObject.Instantiate(monsterObject) as GameObject;
        }

        return CreateObject<TObject>(go);
    }

    /// <summary>
    /// 동적으로 생성된 KUnknown을 상속받은 객체를 해제한다.
    /// </summary>
    public static void DestroyObject(KObject obj)
    {
        // Destroys the whole GameObject, not just the component; Unity carries this out at the end
        // of the frame.
        if (obj != null)
            UnityEngine.GameObject.Destroy(obj.gameObject);
    }
    #endregion Member functions..

    #region Predicate functions..
    /// <summary>
    /// Orders by 3D distance from this object, nearest first; equal distances compare as 0, so
    /// their relative order after sorting is not kept.
    /// </summary>
    int NearCompare<TObject>(TObject left, TObject right) where TObject : KObject
    {
        float distL = Vector3.Distance(transform.position, left.transform.position);
        float distR = Vector3.Distance(transform.position, right.transform.position);

        if (distL == distR)
            return 0;

        return distL > distR ? 1 : -1;
    }

    #endregion Predicate functions..
}
