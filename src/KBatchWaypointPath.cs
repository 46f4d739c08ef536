/*
 * One step of a waypoint route. It resolves its target batches from NPC ids, registers itself as
 * their delivery target, and polls until every target is dead, then sets isClear for the owning
 * waypoint. It can also gather the spawned enemies behind its targets, whether single enemy
 * batches or enemy groups, optionally keeping only live ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KBatchWaypointPath : KBatch
{
    public int orderID;
    /// <summary>
    /// Ids of zero or below are ignored.
    /// </summary>
    public int[] targetNpcIDs;

	/// <summary>
	/// Set to true once by DoCheckDeadAll; the owning waypoint reads it to move on.
	/// </summary>
	public bool isClear;
	public bool isTempPoint;

	KBatchWaypoint _batchWaypoint;
    List<KBatch> _targetBatches;

    List<KEnemy> _targetEnemies;
	public List<KEnemy> targetEnemies { get { return _targetEnemies; } }

    
	public KBatchWaypoint batchWaypoint { get { return _batchWaypoint; } }
    
    protected override void OnCreate()
    {
        base.OnCreate();

        // Looked up in OnCreate, so the path must already be under its waypoint in the hierarchy.
        _batchWaypoint = GetComponentInParent<KBatchWaypoint>();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        _targetBatches = new List<KBatch>();
        if (targetNpcIDs != null && targetNpcIDs.Length > 0)
        {
            for (int i = 0; i < targetNpcIDs.Length; i++)
            {
                if (targetNpcIDs[i] > 0)
                {
                    KBatch targetBatch = KBatchMapper.Find<KBatch>(targetNpcIDs[i]);
					targetBatch.deliveryTargets.Add(this);
					
                    _targetBatches.Add(targetBatch);
                }
            }
        }

        // Must be non-null, since ToTargetEnemies returns false on a null list.
        _targetEnemies = new List<KEnemy>();

        StartCoroutine("DoCheckDeadAll");
    }

    /// <summary>
    /// Refreshes the live enemy list, then notifies the local player. DontRequireReceiver avoids an
    /// error when no handler exists.
    /// </summary>
    protected void OnChangeSpawnedEnemy()
    {
        CollectTargetEnemies();

        KSingleton<KPlayerManager>.ins.GetMyCharacter().SendMessage("OnChangeSpawnedEnemy", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Waits for the game to load, then checks every 0.1 seconds. With no targets IsDeadAll stays
    /// false, so polling never ends.
    /// </summary>
    protected IEnumerator DoCheckDeadAll()
    {
        while (!KClientData.isIngameLoaded)
        {
            yield return null;
        }

        while (isClear == false)
        {
			
            if (IsDeadAll())
            {
                isClear = true;
                yield break;
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    public override void DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);

        KBatchWaypointPathData data = (KBatchWaypointPathData)batchData;

        if (data != null)
        {
            orderID = data.orderID;
			isTempPoint = data.isTempPoint;

			// An empty or null source keeps the ids already set.
			if(data.targetNpcIDs != null && data.targetNpcIDs.Length > 0)
			{
	            targetNpcIDs = new int[data.targetNpcIDs.Length];
	            for (int i = 0; i < data.targetNpcIDs.Length; i++) targetNpcIDs[i] = data.targetNpcIDs[i];
			}            
        }
    }

    public void CollectTargetEnemies()
    {
        ToTargetEnemies(ref _targetEnemies, true);
    }

    public bool IsDeadAll()
    {
        // With no targets the path is never clear. Null entries are skipped, so [dead, null]
        // counts as all dead.
        if (_targetBatches.Count > 0)
        {
            for (int i = 0; i < _targetBatches.Count; i++)
            {
                if (_targetBatches[i] != null)
                {
                    if (_targetBatches[i].isDead == false) return false;
                }
                else // spawn trigger not set !!!
				{
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false without clearing when there are no targets or the list is null. Otherwise it
    /// clears and refills the list, and target types other than enemy or group add nothing.
    /// </summary>
    public bool ToTargetEnemies(ref List<KEnemy> enemies, bool aliveOnly)
    {
        if (_targetBatches.Count == 0 || enemies == null) return false;

        enemies.Clear();
        for (int i = 0; i < _targetBatches.Count; i++)
        {
            KBatch targetBatch = _targetBatches[i];
            if (targetBatch != null)
            {
                if (targetBatch is KBatchEnemy)
                {
                    KBatchEnemy batchEnemy = targetBatch as KBatchEnemy;

					if(batchEnemy.spawnedEnemy != null)
					{
						if(aliveOnly)
						{
							if(batchEnemy.spawnedEnemy.isAlive) enemies.Add(batchEnemy.spawnedEnemy);
						}
						else
						{
							enemies.Add(batchEnemy.spawnedEnemy);
						}
					}					
					// Skips the group check below for a single enemy batch.
					continue;
                }
                else if (targetBatch is KBatchEnemyGroup)
                {
                    KBatchEnemyGroup batchEnemyGroup = targetBatch as KBatchEnemyGroup;

                    List<KBatchEnemy> batchEnemies = batchEnemyGroup.GetBatchEnemies();
                    for (int j = 0; j < batchEnemies.Count; j++)
                    {
                        KBatchEnemy batchEnemy = batchEnemies[j];
						if(batchEnemy.spawnedEnemy != null)
						{
							if(aliveOnly)
							{
								if(batchEnemy.spawnedEnemy.isAlive) enemies.Add(batchEnemy.spawnedEnemy);
							}
							else
							{
								enemies.Add(batchEnemy.spawnedEnemy);
							}
						}     
                    }
                }
            }
        }

        return enemies.Count > 0;
    }
}
