using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A parent batch owning an ordered list of child path batches sorted by orderID. The first path
/// becomes active, and each path gets this batch as a delivery target. Reading the active path
/// moves past cleared paths one by one through Next, which recollects the next path's enemies, and
/// it stops at the last path. Path children are made from data via the mapper in DeserializeField.
/// </summary>
public class KBatchWaypoint : KBatch
{
    public int waypointID = 0;
    
	/// <summary>
	/// Stays null when there are no child paths.
	/// </summary>
	KBatchWaypointPath _activeBatchWaypointPath;

	List<KBatchWaypointPath> _batchWaypointPathes = new List<KBatchWaypointPath>();
    public List<KBatchWaypointPath> batchWaypointPathes { get { return _batchWaypointPathes; } }
    public int batchWaypointPathCount { get { return batchWaypointPathes.Count; } }

	protected override void OnCreate()
	{
		base.OnCreate();
	}

    protected override void OnInitialize()
    {
        base.OnInitialize();

       // List.Sort is unstable, so paths with equal orderID may come in any order.
       _batchWaypointPathes = new List<KBatchWaypointPath>(GetComponentsInChildren<KBatchWaypointPath>());
       _batchWaypointPathes.Sort(ComapreBatchWaypointPathByOrderID);

       if (_batchWaypointPathes.Count > 0)
       {
            _activeBatchWaypointPath = _batchWaypointPathes[0];
       }

	   for(int i=0; i < _batchWaypointPathes.Count; i++)
	   {
			// Each path gets this waypoint as a delivery target.
			_batchWaypointPathes[i].deliveryTargets.Add(this);
	   }
    }

	protected void OnEnable()
	{
	}
	
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }

	public override void DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);

        KBatchWaypointData data = (KBatchWaypointData)batchData;

        if (data != null)
        {
            waypointID = data.waypointID;

			if(data.pathes != null)
			{
				foreach(var item in data.pathes)
				{
					// Each path entry is built by the mapper with this waypoint as its owner.
					KBatchMapper.CreateBatchWaypointPath( item, this );
				}
			}
        }
    }

    protected override void OnAction(KBatchTrigger.ActionType actionType)
    {
        base.OnAction(actionType);

        switch (actionType)
        {
        case KBatchTrigger.ActionType.Spawn:
            break;

        case KBatchTrigger.ActionType.Dead:
            break;
        }
    }

    /// <summary>
    /// Numbers paths 0, 2, 4 … in their current list order, leaving gaps. Example: three paths get
    /// 0, 2 and 4, so the sort keeps their order. The passed list is changed in place and returned.
    /// </summary>
    public List<KBatchWaypointPath> Reorder(List<KBatchWaypointPath> batchWaypointPathes)
    {
        int index = 0;
        for (int i = 0; i < batchWaypointPathes.Count; i++)
        {
            batchWaypointPathes[i].orderID = index;
            index += 2;
        }

        batchWaypointPathes.Sort(ComapreBatchWaypointPathByOrderID);
        return batchWaypointPathes;
    }

    public List<KBatchWaypointPath> GetEditableBatchWaypointPathes(bool reorder)
    {
        // Reads the children fresh each call instead of using the cached list.
        List<KBatchWaypointPath> pathes = new List<KBatchWaypointPath>(GetComponentsInChildren<KBatchWaypointPath>());

        pathes.Sort(ComapreBatchWaypointPathByOrderID);

        return pathes;
    }

    /// <summary>
    /// Compares by reference and returns -1 if the path is not in the cached list.
    /// </summary>
    public int Find(KBatchWaypointPath batchWaypointPath)
    {
        for (int i = 0; i < batchWaypointPathes.Count; i++)
        {
            if (batchWaypointPathes[i] == batchWaypointPath) return i;
        }
        return -1;
    }

    /// <summary>
    /// With three paths: index 0 returns path 1, index 1 returns path 2, index 2 returns itself,
    /// and an unknown path returns null.
    /// </summary>
    public KBatchWaypointPath Next(KBatchWaypointPath batchWaypointPath)
    {
        int batchWaypointPathIndex = Find(batchWaypointPath);
        if (batchWaypointPathIndex != -1)
        {
            if (batchWaypointPathIndex + 1 <= batchWaypointPathCount - 1)
            {
                KBatchWaypointPath next = batchWaypointPathes[batchWaypointPathIndex + 1];
                next.CollectTargetEnemies();
                return next;
            }
            else if (batchWaypointPathIndex == batchWaypointPathCount - 1)
            {
                return batchWaypointPath;
            }
        }
        return null;
    }

    public bool IsFirst(KBatchWaypointPath batchWaypointPath)
    {
        int batchWaypointPathIndex = Find(batchWaypointPath);
        return batchWaypointPathIndex == 0;
    }

    /// <summary>
    /// With no paths, Find gives -1 and the count minus one is also -1, so this returns true.
    /// </summary>
    public bool IsLast(KBatchWaypointPath batchWaypointPath)
    {
        int batchWaypointPathIndex = Find(batchWaypointPath);
        return batchWaypointPathIndex == batchWaypointPathCount - 1;
    }

    /// <summary>
    /// Reading this property changes state. It moves forward past every cleared path and stays on
    /// the last one even when that path is cleared.
    /// </summary>
    public KBatchWaypointPath activeBatchWaypointPath
    {
        get 
        {
            while (_activeBatchWaypointPath != null && _activeBatchWaypointPath.isClear)
            {
                if (IsLast(_activeBatchWaypointPath)) break;
                _activeBatchWaypointPath = Next(_activeBatchWaypointPath);
            }
            return _activeBatchWaypointPath; 
        }
    }

    public static int ComapreBatchWaypointPathByOrderID(KBatchWaypointPath left, KBatchWaypointPath right)
    {
        // Orders by ascending orderID using comparisons, not subtraction, so extreme values cannot
        // overflow.
        return (left.orderID == right.orderID) ? 0 : ((left.orderID < right.orderID) ? -1 : 1);
    }
}
