/*
 * Defines the plain data classes written to and read from a stage batch file. Each SerializeField
 * first lets KBatchData store the shared fields, then casts the given KBatch to its matching
 * component type and copies that component's settings into public fields. KBatchFileData is the
 * root object, with one array per kind of batch. Under LitJson's mapping the public field names
 * become JSON keys, such as enemyGroups, which KBatchDataConverter reads back.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Saved form of a KBatchTrigger: its event check time, repeat and auto-dead flags, the IDs it
/// watches and acts on, and an optional box collider.
/// </summary>
public class KBatchTriggerData : KBatchData
{
	public int editableOrderID;
	public double eventCheckTime;
	public bool autoTriggerDead;
	public bool eventValidAll;
	public int repeatCount;
	public int[] eventTargetID;
	public int eventType;
	public int[] actionTargetID;
	public int actionType;
	
	public KBatchBoxColliderData collider;

	public KBatchTriggerData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchTrigger batchTrigger = (KBatchTrigger)batch;
		if (batchTrigger != null)
		{
			eventCheckTime = batchTrigger.eventCheckTime;
			autoTriggerDead = batchTrigger.isTriggerAutoDead;
			eventValidAll = batchTrigger.isEventValidAll;
			repeatCount = batchTrigger.triggerRepeatCount;
			eventTargetID = batchTrigger.eventTargetID;
			// eventType and actionType are stored as the enums' integer values, so renumbering
			// either enum changes what existing files mean.
			eventType = (int)batchTrigger.eventType;
			actionTargetID = batchTrigger.actionTargetID;
			actionType = (int)batchTrigger.actionType;

			// Collider data is written only when the batch has a BoxCollider; otherwise the
			// collider field stays null. Center and size pass through KBatchVector3Data's explicit
			// conversion from Vector3.
			BoxCollider collider = batch.GetComponent<BoxCollider>();
			if (collider != null)
			{
				KBatchBoxColliderData colliderData = new KBatchBoxColliderData();
				colliderData.isTrigger = collider.isTrigger;
				colliderData.center = (KBatchVector3Data)collider.center;
				colliderData.size = (KBatchVector3Data)collider.size;
				colliderData.colliderType = KBatchColliderType.Box;

				this.collider = colliderData;			
			}
		}
	}
}

public class KBatchWaypointData : KBatchData
{
	public int waypointID;
	
	public KBatchWaypointPathData[] pathes;

	public KBatchWaypointData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchWaypoint batchWaypoint = (KBatchWaypoint)batch;
		if (batchWaypoint != null)
		{
			waypointID = batchWaypoint.waypointID;

			// Paths are collected with GetEditableBatchWaypointPathes(false). When none are found,
			// pathes stays null rather than an empty array.
			List<KBatchWaypointPath> batchWaypointPathes = batchWaypoint.GetEditableBatchWaypointPathes(false);
			if (batchWaypointPathes.Count > 0)
			{
				pathes = new KBatchWaypointPathData[batchWaypointPathes.Count];
				for (int i = 0; i < batchWaypointPathes.Count; i++)
				{
					// Each path writes itself through its own SerializeField, so nested entries
					// also carry the base fields.
					pathes[i] = new KBatchWaypointPathData();
					pathes[i].SerializeField(batchWaypointPathes[i]);
				}
			}
		}
	}
}

public class KBatchWaypointPathData : KBatchData
{
	public int orderID;
	public int[] targetNpcIDs;
	public bool isTempPoint;

	public KBatchWaypointPathData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchWaypointPath batchWaypointPath = (KBatchWaypointPath)batch;
		if (batchWaypointPath != null)
		{
			orderID = batchWaypointPath.orderID;
			isTempPoint = batchWaypointPath.isTempPoint;

			// The NPC IDs are copied element by element into a new array. A null or empty source
			// leaves targetNpcIDs null.
			if (batchWaypointPath.targetNpcIDs != null && batchWaypointPath.targetNpcIDs.Length > 0)
			{
				targetNpcIDs = new int[batchWaypointPath.targetNpcIDs.Length];
				for (int i = 0; i < batchWaypointPath.targetNpcIDs.Length; i++)
				{
					targetNpcIDs[i] = batchWaypointPath.targetNpcIDs[i];
				}
			}
		}
	}
}

public partial class KBatchCameraData : KBatchData
{
	public KBatchCameraPathData[] pathes;

	public KBatchCameraData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchCamera batchCamera = (KBatchCamera)batch;
		if (batchCamera != null)
		{
		}
	}
}

public class KBatchCameraPathData : KBatchData
{
	public int orderID;

	public KBatchCameraPathData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchCameraPath batchCameraPath = (KBatchCameraPath)batch;
		if (batchCameraPath != null)
		{
			orderID = batchCameraPath.orderID;
		}
	}
}

public class KBatchEventSceneLinkerData : KBatchData
{
	public int eventSceneID;

	public KBatchEventSceneLinkerData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchEventSceneLinker batchEventSceneLinker = (KBatchEventSceneLinker)batch;

		if (batchEventSceneLinker != null)
		{
			eventSceneID = batchEventSceneLinker.eventSceneID;
		}
	}
}

/// <summary>
/// Saved form of a script linker, with its script ID, play delay and delivery flags.
/// </summary>
public class KBatchScriptLinkerData : KBatchData
{
	public int scriptID;
	public double playDelayTime;
	public bool useDeliveryOpeningEvent;
	public bool useDeliveryEndiingEvent;
	/// <summary>
	/// Starts as true, so an instance that never goes through SerializeField keeps clear-to-dead
	/// on.
	/// </summary>
	public bool useClearToDead = true;

	public KBatchScriptLinkerData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchScriptLinker batchScriptLinker = (KBatchScriptLinker)batch;
		
		if (batchScriptLinker != null)
		{
			scriptID = batchScriptLinker.scriptID;
			playDelayTime = batchScriptLinker.playDelayTime;
			useDeliveryOpeningEvent = batchScriptLinker.useDeliveryOpeningEvent;
			useDeliveryEndiingEvent = batchScriptLinker.useDeliveryEndiingEvent;
			useClearToDead = batchScriptLinker.useClearToDead;
		}
	}
}

public class KBatchTutorialLinkerData : KBatchData
{
	public int tutorialID;
	public double playDelayTime;
	
	public KBatchTutorialLinkerData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchTutorialLinker batchTutorialLinker = (KBatchTutorialLinker)batch;
		
		if (batchTutorialLinker != null)
		{
			tutorialID = batchTutorialLinker.tutorialID;
			playDelayTime = batchTutorialLinker.playDelayTime;
		}
	}
}

/// <summary>
/// Holds only what KBatchData.SerializeField writes; the same holds for KBatchDailyDungeonClearData
/// below.
/// </summary>
public class KBatchGameClearData : KBatchData
{
	
	public KBatchGameClearData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchGameClear batchGameClear = (KBatchGameClear)batch;
		
		if (batchGameClear != null)
		{
		}
	}
}

public class KBatchDailyDungeonClearData : KBatchData
{
	
	public KBatchDailyDungeonClearData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchDailyDungeonClear batchDailyDungeonClear = (KBatchDailyDungeonClear)batch;
		
		if (batchDailyDungeonClear != null)
		{
		}
	}
}

/// <summary>
/// Saved form of an infinity tower start batch: the stage number to begin at and the delay that
/// follows.
/// </summary>
public class KBatchInfinityTowerStartData : KBatchData
{
	public int startStageNo;
	public double afterDelayTime;
	
	public KBatchInfinityTowerStartData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchInfinityTowerStart batchInfinityTowerStart = (KBatchInfinityTowerStart)batch;
		
		if (batchInfinityTowerStart != null)
		{
			startStageNo = batchInfinityTowerStart.startStageNo;
			afterDelayTime = batchInfinityTowerStart.afterDelayTime;
		}
	}
}

/// <summary>
/// Saved form of an infinity tower clear batch: whether the tower is finished, the stage cleared
/// and the delay afterwards.
/// </summary>
public class KBatchInfinityTowerClearData : KBatchData
{
	public bool isFinished;
	public int clearStageNo;
	public double afterDelayTime;
	
	public KBatchInfinityTowerClearData()
	{}

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchInfinityTowerClear batchInfinityTowerClear = (KBatchInfinityTowerClear)batch;
		
		if (batchInfinityTowerClear != null)
		{
			isFinished = batchInfinityTowerClear.isFinished;
			clearStageNo = batchInfinityTowerClear.clearStageNo;
			afterDelayTime = batchInfinityTowerClear.afterDelayTime;
		}
	}
}

/// <summary>
/// Saved form of an infinity tower reload batch: the tower record ID to reload and the delay before
/// it.
/// </summary>
public class KBatchInfinityTowerReloadData : KBatchData
{
	public int reloadInfinityTowerTID;
	public double beforeDelayTime;
	
	public KBatchInfinityTowerReloadData()
	{}
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		KBatchInfinityTowerReload batchInfinityTowerReload = (KBatchInfinityTowerReload)batch;
		
		if (batchInfinityTowerReload != null)
		{
			reloadInfinityTowerTID = batchInfinityTowerReload.reloadInfinityTowerTID;
			beforeDelayTime = batchInfinityTowerReload.beforeDelayTime;
		}
	}
}

/// <summary>
/// Root of a batch file. Arrays for kinds with no batches may be null, and KBatchDataConverter
/// checks enemyGroups for a null or empty value before reading it.
/// </summary>
public class KBatchFileData
{
	public KBatchPlayerData[] players;
	public KBatchPlayerTransferData[] playerTransfers;
	public KBatchPetData[] pets;
	public KBatchEnemyGroupData[] enemyGroups;
	public KBatchEntityData[] entities;
	public KBatchTriggerData[] triggers;
	public KBatchWaypointData[] waypoints;
	
	public KBatchCameraCenterData[] cameraCenters;
	public KBatchCameraData[] cameras;
	
	public KBatchEventSceneLinkerData[] eventSceneLinkers;
	public KBatchScriptLinkerData[] scriptLinkers;
	public KBatchTutorialLinkerData[] tutorialLinkers;

	public KBatchGameClearData[] gameClears;
	public KBatchInfinityTowerStartData[] infinityTowerStarts;
	public KBatchInfinityTowerClearData[] infinityTowerClears;
	public KBatchInfinityTowerReloadData[] infinityTowerReloads;
	public KBatchDailyDungeonClearData[] dailyDungeonClears;

	public KBatchFileData()
	{}
}
