/*
 * Builds, finds and removes the scene's batch objects, and moves batch layouts between JSON and
 * the scene. LoadFile or ToBatchFileData parse text into a KBatchFileData. Instantiate then
 * creates a GameObject with the matching KBatch component for each entry it handles, all under one
 * "BatchRoot" object, and SaveFile writes a layout back out through ToJSON. The static batches
 * list and batchIDGenerator are shared state: the typed FindAll, Find and the script-linker
 * getters read the list, the Create methods draw new IDs from the generator when given no data,
 * and both destroy methods clear the two. The script-linker callbacks are raised by
 * KBatchScriptLinker.DoPlay, and ClearDelegate drops every subscriber.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using ABI;
using System.Text;

//*************************************************************************************
//	Date : 2014. 2. 18
//	Desc : Class
//*************************************************************************************
public sealed class KBatchMapper
{
	public delegate void CallbackScriptLinkerOpeningStart(int TID);
	public delegate void CallbackScriptLinkerOpeningEnd(int TID);
	public delegate void CallbackScriptLinkerEndingStart(int TID);
	public delegate void CallbackScriptLinkerEndingEnd(int TID);
	

	public delegate void CallbackEventSceneBegin();
	public delegate void CallbackEventSceneEnd();

	/// <summary>
	/// Static hooks that KBatchScriptLinker.DoPlay raises with the script ID before and after
	/// playback. Because they are static, subscribers stay attached until ClearDelegate or their
	/// own removal.
	/// </summary>
	public static CallbackScriptLinkerOpeningStart OnScriptLinkerOpeningStart;
	public static CallbackScriptLinkerOpeningEnd OnScriptLinkerOpeningEnd;
	public static CallbackScriptLinkerOpeningStart OnScriptLinkerEndingStart;
	public static CallbackScriptLinkerEndingStart OnScriptLinkerEndingEnd;

	public static CallbackEventSceneBegin OnEventSceneBegin;
	public static CallbackEventSceneEnd OnEventSceneEnd;

	/// <summary>
	/// Source of IDs for batches created without data. Both destroy methods reset it together with
	/// the batches list.
	/// </summary>
	public static KNumberIDGenerator batchIDGenerator = new KNumberIDGenerator();
	/// <summary>
	/// Registry searched by FindAll, Find, GetOpeningScript and GetEndingScript instead of scanning
	/// the scene. This class never adds to it; it only reads and clears it.
	/// </summary>
	public static List<KBatch> batches = new List<KBatch>();
		
	/// <summary>
	/// Returns the first registered script linker, in registry order, that is flagged for the
	/// opening event, or null when none is. It reads the batches list, so a linker that is in the
	/// scene but not registered is not found.
	/// </summary>
	public static KBatchScriptLinker GetOpeningScript()
	{
		List<KBatchScriptLinker> scriptLinkers = KBatchMapper.FindAll<KBatchScriptLinker>();
		for ( int i = 0; i < scriptLinkers.Count; ++i ) {
			if ( scriptLinkers[i].useDeliveryOpeningEvent ) {
				return scriptLinkers[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Same search as GetOpeningScript but on the ending flag. A linker with both flags set is
	/// returned by both methods.
	/// </summary>
	public static KBatchScriptLinker GetEndingScript()
	{
		List<KBatchScriptLinker> scriptLinkers = KBatchMapper.FindAll<KBatchScriptLinker>();
		for ( int i = 0; i < scriptLinkers.Count; ++i ) {
			if ( scriptLinkers[i].useDeliveryEndiingEvent ) {
				return scriptLinkers[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Clears all six static callbacks at once, so handlers added before this call no longer
	/// receive any events.
	/// </summary>
	public static void ClearDelegate()
	{
		OnScriptLinkerOpeningStart = null;
		OnScriptLinkerOpeningEnd = null;
		OnScriptLinkerEndingStart = null;
		OnScriptLinkerEndingEnd = null;

		OnEventSceneBegin = null;
		OnEventSceneEnd = null;
	}

	/// <summary>
	/// Play-mode teardown. Destroy is deferred to the end of the frame, so the objects can still be
	/// found during this frame, while the registry and ID generator are emptied immediately. In
	/// edit mode the work goes to EditableDestroyBatchAll, because Destroy cannot be used outside
	/// play mode.
	/// </summary>
	public static void DestroyBatchAll()
	{
		if ( Application.isPlaying == false ) {
			EditableDestroyBatchAll();
			return;
		}
		// Destroying the root removes everything Instantiate parented under it. The loop below
		// also destroys KBatch components found anywhere in the scene; it destroys the components,
		// not their GameObjects.
		GameObject batchRoot = GameObject.Find( "BatchRoot" );
		if ( batchRoot != null ) {
			GameObject.Destroy( batchRoot );
		}
		
		KBatch[] batches = GameObject.FindObjectsOfType<KBatch>();
		if ( batches != null ) {
			for ( int i = 0; i < batches.Length; ++i ) {
				if ( batches[i] != null ) {
					GameObject.Destroy( batches[i] );
				}
			}
		}

		// The generator and registry are cleared even when no batch object was found.
		batchIDGenerator.Clear();
		KBatchMapper.batches.Clear();
	} // Function : DestroyBatchAll
	
	/// <summary>
	/// Edit-mode counterpart that uses DestroyImmediate, so the objects are gone before the call
	/// returns. The two methods forward to each other based on Application.isPlaying, so either one
	/// can be called in any mode.
	/// </summary>
	public static void EditableDestroyBatchAll()
	{
		if ( Application.isPlaying == true ) {
			DestroyBatchAll();
			return;
		}

		GameObject batchRoot = GameObject.Find( "BatchRoot" );
		if ( batchRoot != null ) {
			GameObject.DestroyImmediate( batchRoot );
		}

		KBatch[] batches = GameObject.FindObjectsOfType<KBatch>();
		if ( batches != null ) {
			for ( int i = 0; i < batches.Length; ++i ) {
				if ( batches[i] != null ) {
					GameObject.DestroyImmediate( batches[i] );
				}
			}
		}
		
		KBatchMapper.batchIDGenerator.Clear();
		KBatchMapper.batches.Clear();
	} // Function : EditableDestroyBatchAll

	/// <summary>
	/// Scans the scene, not the registry, for active KBatchPlayer components and returns the first
	/// with the given orderID whose groupID matches. A groupID of 0 acts as a wildcard, so
	/// FindPlayer(0, 2) returns the first orderID-2 player of any group. FindObjectsOfType has no
	/// defined order, so when there are duplicates the pick is arbitrary. Returns null when nothing
	/// matches.
	/// </summary>
	public static KBatchPlayer FindPlayer( int groupID, int orderID )
	{
		List<KBatchPlayer> batches = new List<KBatchPlayer>( UnityEngine.Object.FindObjectsOfType<KBatchPlayer>() );
		
		for ( int i = 0; i < batches.Count; ++i ) {
			if ( batches[i].groupID == groupID || groupID == 0 ) {
				if ( batches[i].orderID == orderID ) {
					return batches[i];
				}
			}
		}

		return null;
	}
	
	/// <summary>
	/// Same matching rule as FindPlayer, applied to KBatchPet, including groupID 0 matching any
	/// group.
	/// </summary>
	public static KBatchPet FindPet( int groupID, int orderID )
	{
		List<KBatchPet> batches = new List<KBatchPet>( UnityEngine.Object.FindObjectsOfType<KBatchPet>() );
		
		for ( int i = 0; i < batches.Count; ++i ) {
			if ( batches[i].groupID == groupID || groupID == 0 ) {
				if ( batches[i].orderID == orderID ) {
					return batches[i];
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the first KBatchCameraCenter the scene scan yields, or null. When the scene holds
	/// several, which one is returned is not defined.
	/// </summary>
	public static KBatchCameraCenter FindCameraCenter()
	{
		List<KBatchCameraCenter> batches = new List<KBatchCameraCenter>( UnityEngine.Object.FindObjectsOfType<KBatchCameraCenter>() );

		for ( int i = 0; i < batches.Count; ++i )
			return batches[i];

		return null;
	}


	/// <summary>
	/// Scene scan by waypointID alone. There is no wildcard value, so 0 matches only waypoints
	/// whose ID is 0.
	/// </summary>
	public static KBatchWaypoint FindWaypoint(int waypointID)
	{
		List<KBatchWaypoint> batches = new List<KBatchWaypoint>(UnityEngine.Object.FindObjectsOfType<KBatchWaypoint>());

		for (int i = 0; i < batches.Count; ++i) {
			if (batches[i].waypointID == waypointID) {
				return batches[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Filters the registry by runtime type with the is check, so subclasses of TBatch are kept
	/// too. Registry order is preserved. Each call returns a new list, which is empty rather than
	/// null when nothing matches.
	/// </summary>
	public static List<TBatch> FindAll<TBatch>() where TBatch : KBatch
	{
		List<TBatch> batchMapper = new List<TBatch>();
		KBatchMapper.batches.ForEach(delegate(KBatch batch) { 
			if ( batch is TBatch ) {
				batchMapper.Add( (TBatch)batch );
			}
			});
		return batchMapper;
	}

	/// <summary>
	/// Returns null for a null or empty ID array, so callers must check for null. Otherwise it
	/// returns a possibly empty list of registered, non-null batches whose batchID is in the array.
	/// Results follow registry order, and an ID repeated in the array does not duplicate a batch.
	/// For example, IDs {7, 3, 7} against registry batches 3, 5, 7 yield batches 3 and 7.
	/// </summary>
	public static List<KBatch> FindAll( int[] batchIDs )
	{
		if ( batchIDs == null || batchIDs.Length == 0 ) {
			return null;
		}

		return KBatchMapper.batches.FindAll(
			delegate(KBatch batch) {
				if ( batch != null ) {
					for ( int i = 0; i < batchIDs.Length; ++i ) {
						if ( batchIDs[i] == batch.batchID ) {
							return true;
						}
					}
				}
				return false;
			}
		);
	}

	/// <summary>
	/// Filters by type through FindAll&lt;TBatch&gt;, then returns the first batch with the given
	/// ID, or null. If two registered batches share an ID, the earlier one wins.
	/// </summary>
	public static TBatch Find<TBatch>( int batchID ) where TBatch : KBatch
	{
		List<TBatch> batches = KBatchMapper.FindAll<TBatch>();

		for ( int i=0; i<batches.Count; ++i )
		{
			if ( batchID == 	batches[i].batchID )
				return batches[i];
		}

		return null;
	}

	/// <summary>
	/// This and every other Create method below that accepts null data share one rule. With data,
	/// the component is filled by DeserializeField. With null, the object is tagged "Batch" and
	/// given a fresh ID from batchIDGenerator. The data path sets no tag and draws no ID in this
	/// method.
	/// </summary>
	public static KBatchPlayer CreateBatchPlayer( KBatchPlayerData data )
	{
		var playerGameObject = new GameObject("KBatchPlayer");
		KBatchPlayer batch = playerGameObject.AddComponent<KBatchPlayer>();
		
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
			playerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}
	
	/// <summary>
	/// Same data-or-fresh-ID rule as CreateBatchPlayer. The resulting object's position and
	/// rotation are where a transfer later places the matching player.
	/// </summary>
	public static KBatchPlayerTransfer CreateBatchPlayerTransfer( KBatchPlayerTransferData data )
	{
		var playerGameObject = new GameObject("KBatchPlayerTransfer");
		KBatchPlayerTransfer batch = playerGameObject.AddComponent<KBatchPlayerTransfer>();
		
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
			playerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}

	/// <summary>
	/// Same data-or-fresh-ID rule. The new pet is not parented here; Instantiate parents it
	/// afterwards.
	/// </summary>
	public static KBatchPet CreateBatchPet( KBatchPetData data )
	{
		var playerGameObject = new GameObject("KBatchPet");
		KBatchPet batch = playerGameObject.AddComponent<KBatchPet>();
		
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
			playerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}
	
	/// <summary>
	/// Same data-or-fresh-ID rule. FindCameraCenter later returns one of these from a scene scan.
	/// </summary>
	public static KBatchCameraCenter CreateBatchCameraCenter( KBatchCameraCenterData BatchCameraCenterData)
	{
		var CameraCenterGameObject = new GameObject("KBatchCameraCenter");
		KBatchCameraCenter batch = CameraCenterGameObject.AddComponent<KBatchCameraCenter>();
		
		if ( BatchCameraCenterData != null )
		{
			batch.DeserializeField( BatchCameraCenterData );
		}
		else
		{
			CameraCenterGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}

	public static KBatchTrigger CreateBatchTrigger( KBatchTriggerData data )
	{
		var playerGameObject = new GameObject("KBatchTrigger");
		KBatchTrigger batch = playerGameObject.AddComponent<KBatchTrigger>();
		
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
			playerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}

	/// <summary>
	/// Same data-or-fresh-ID rule. FindWaypoint locates the result by the waypointID that
	/// DeserializeField supplies.
	/// </summary>
	public static KBatchWaypoint CreatebatchWaypoint( KBatchWaypointData data )
	{
		var playerGameObject = new GameObject("KBatchWaypoint");
		KBatchWaypoint batch = playerGameObject.AddComponent<KBatchWaypoint>();
		
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
			playerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
		
		return batch;
	}
	
	/// <summary>
	/// Creates a path child under the given waypoint with zeroed local position, scale and
	/// rotation, then fills it from data. Unlike the editable variant, it draws no ID and sets no
	/// tag, and it returns null when data is null. batchWaypoint must be non-null because its
	/// transform is read first.
	/// </summary>
	public static KBatchWaypointPath CreateBatchWaypointPath( KBatchWaypointPathData data, KBatchWaypoint batchWaypoint )
	{
		GameObject gameObject = new GameObject( "KBatchWaypointPath" );
		gameObject.transform.parent 		= batchWaypoint.transform;
		gameObject.transform.localPosition 	= Vector3.zero;
		gameObject.transform.localScale 	= Vector3.zero;
		gameObject.transform.localEulerAngles = Vector3.zero;
		
		KBatchWaypointPath batch = gameObject.AddComponent<KBatchWaypointPath>();
		
		if ( data != null ) {
			batch.DeserializeField( data );
		} else {
			return null;
		}
		return batch;
	}
	
	/// <summary>
	/// Data-less path for editing: it is tagged "Batch", gets a fresh ID, and has no parent, unlike
	/// CreateBatchWaypointPath.
	/// </summary>
	public static KBatchWaypointPath CreateEditableBatchWaypointPath()
	{
		var playerGameObject 	= new GameObject("KBatchWaypointPath");
		playerGameObject.tag 	= "Batch";
		KBatchWaypointPath batch 	= playerGameObject.AddComponent<KBatchWaypointPath>();
		batch.batchID 				= KBatchMapper.batchIDGenerator.Generate();

		return batch;
	}

	/// <summary>
	/// Same data-or-fresh-ID rule. Enemies belonging to the group are built separately through
	/// CreateBatchEnemy, which needs the group to parent under.
	/// </summary>
	public static KBatchEnemyGroup CreateBatchEnemyGroup( KBatchEnemyGroupData data )
	{
	    var enemyGroupGameObject = new GameObject("KBatchEnemyGroup");
		KBatchEnemyGroup batch = enemyGroupGameObject.AddComponent<KBatchEnemyGroup>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            enemyGroupGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}
	
	/// <summary>
	/// Creates an enemy parented under the group with zeroed local position, scale and rotation,
	/// then fills it from data, or returns null for null data. The group's transform is read first,
	/// so a group has to be passed.
	/// </summary>
	public static KBatchEnemy CreateBatchEnemy( KBatchEnemyData data, KBatchEnemyGroup batchEnemyGroup = null )
	{
		GameObject gameObject = new GameObject( "KBatchEnemy" );
        gameObject.transform.parent 			= batchEnemyGroup.transform;
		gameObject.transform.localPosition 		= Vector3.zero;
		gameObject.transform.localScale 		= Vector3.zero;
		gameObject.transform.localEulerAngles 	= Vector3.zero;

		KBatchEnemy batch = gameObject.AddComponent<KBatchEnemy>();
		if ( data != null ) {
			batch.DeserializeField( data );
		} else {
			return null;
		}
		return batch;
	}
	
	/// <summary>
	/// Editing creation from an NPC table row. The GameObject is named after the row's NpcPrefab,
	/// gets a fresh ID and the row's TID as npcID, and CreateDummy runs only after npcID is set. A
	/// null row returns null before anything is created.
	/// </summary>
	public static KBatchEnemy CreateEditableBatchEnemy( RecNpcTable recNpcTable )
	{
		if ( recNpcTable == null ) {
			return null;
		}

		GameObject gameObject = new GameObject( recNpcTable.NpcPrefab );
		gameObject.tag = "Batch";

		KBatchEnemy batch = gameObject.AddComponent<KBatchEnemy>();
		batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		batch.npcID = recNpcTable.TID;
		batch.CreateDummy();
		return batch;
	}

	/// <summary>
	/// Unlike the other data-driven creators, this one tags the object "Batch" before deserializing
	/// and uses unit scale. Null data yields null.
	/// </summary>
	public static KBatchEntity CreateBatchEntity( KBatchEntityData data )
	{
		GameObject gameObject = new GameObject( "KBatchEntity" );	
		gameObject.tag 						= "Batch";
		gameObject.transform.localPosition 	= Vector3.zero;
		gameObject.transform.localScale 	= Vector3.one;
		gameObject.transform.localEulerAngles = Vector3.zero;

		KBatchEntity batch = gameObject.AddComponent<KBatchEntity>();
		if ( data != null ) {
			batch.DeserializeField( data );
		} else {
			return null;
		}
		
		return batch;
	}
	
	/// <summary>
	/// Same shape as CreateEditableBatchEnemy: the GameObject is named after EntityPrefab, entityID
	/// takes the row's TID, and CreateDummy runs last.
	/// </summary>
	public static KBatchEntity CreateEditableBatchEntity( RecEntityTable recEntityTable )
	{
		if ( recEntityTable == null ) {
			return null;
		}

		GameObject gameObject = new GameObject( recEntityTable.EntityPrefab );
		gameObject.tag = "Batch";
		KBatchEntity batch = gameObject.AddComponent<KBatchEntity>();
		batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		batch.entityID = recEntityTable.TID;
		batch.CreateDummy();
		return batch;
	}

	public static KBatchEventSceneLinker CreateBatchEventSceneLinker( KBatchEventSceneLinkerData data )
	{
	    var EventSceneLinkerGameObject = new GameObject("KBatchEventSceneLinker");
		KBatchEventSceneLinker batch = EventSceneLinkerGameObject.AddComponent<KBatchEventSceneLinker>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            EventSceneLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}

	/// <summary>
	/// Same data-or-fresh-ID rule. Once registered, linkers with the opening or ending flag are
	/// what GetOpeningScript and GetEndingScript return.
	/// </summary>
	public static KBatchScriptLinker CreateBatchScriptLinker( KBatchScriptLinkerData data )
	{
	    var scriptLinkerGameObject = new GameObject("KBatchScriptLinker");
		KBatchScriptLinker batch = scriptLinkerGameObject.AddComponent<KBatchScriptLinker>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            scriptLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}

	public static KBatchTutorialLinker CreateBatchTutorialLinker(KBatchTutorialLinkerData data)
	{
		var tutorialLinkerGameObject = new GameObject("KBatchTutorialLinker");
		KBatchTutorialLinker batch = tutorialLinkerGameObject.AddComponent<KBatchTutorialLinker>();

		if (data != null)
		{
			batch.DeserializeField(data);
		}
		else
		{
			tutorialLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}

	public static KBatchGameClear CreateBatchGameClear( KBatchGameClearData data )
	{
	    var EventSceneLinkerGameObject = new GameObject("KBatchGameClear");
		KBatchGameClear batch = EventSceneLinkerGameObject.AddComponent<KBatchGameClear>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            EventSceneLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}
	public static KBatchDailyDungeonClear CreateBatchDailyDungeonClear(KBatchDailyDungeonClearData Data)
	{
		var dailyGameObject = new GameObject("KBatchDailyDungeonClear");
		KBatchDailyDungeonClear batch = dailyGameObject.AddComponent<KBatchDailyDungeonClear>();

		if (Data != null)
		{
			batch.DeserializeField(Data);
		}
		else
		{
			dailyGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}


	public static KBatchInfinityTowerStart CreateBatchInfinityTowerStart( KBatchInfinityTowerStartData data )
	{
	    var EventSceneLinkerGameObject = new GameObject("KBatchInfinityTowerStart");
		KBatchInfinityTowerStart batch = EventSceneLinkerGameObject.AddComponent<KBatchInfinityTowerStart>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            EventSceneLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}
	public static KBatchInfinityTowerClear CreateBatchInfinityTowerClear(KBatchInfinityTowerClearData data)
	{
		var EventSceneLinkerGameObject = new GameObject("KBatchInfinityTowerClear");
		KBatchInfinityTowerClear batch = EventSceneLinkerGameObject.AddComponent<KBatchInfinityTowerClear>();

		if (data != null)
		{
			batch.DeserializeField(data);
		}
		else
		{
			EventSceneLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}

		return batch;
	}


	public static KBatchInfinityTowerReload CreateBatchInfinityTowerReload( KBatchInfinityTowerReloadData data )
	{
	    var EventSceneLinkerGameObject = new GameObject("KBatchInfinityTowerReload");
		KBatchInfinityTowerReload batch = EventSceneLinkerGameObject.AddComponent<KBatchInfinityTowerReload>();
	
		if ( data != null )
		{
			batch.DeserializeField( data );
		}
		else
		{
            EventSceneLinkerGameObject.tag = "Batch";
			batch.batchID = KBatchMapper.batchIDGenerator.Generate();
		}
	
		return batch;
	}

	/// <summary>
	/// Builds the scene from a parsed layout. It creates one "BatchRoot" GameObject tagged "Batch"
	/// and, for each category in the fixed order below, one batch per array entry parented to it.
	/// Null or empty arrays are skipped, and null data logs an error and creates nothing. Each call
	/// adds another root and leaves earlier batches in place; DestroyBatchAll removes them.
	/// </summary>
	public static void Instantiate( KBatchFileData data, bool editable = false )
	{
		if ( data == null ) {
			Debug.LogError( "배치데이터가 없어서 하이라키에 배치컴포넌트를 생성할 수 없습니다." );
			return;	
		}
		
		GameObject root = new GameObject( "BatchRoot" );
		root.tag = "Batch";
		
		if ( data.players != null && data.players.Length > 0 )
		{
			for ( int i = 0; i < data.players.Length; ++i )
			{
				// A null element in the array is passed through as null data, so that batch gets a
				// fresh ID instead of deserialized fields.
				KBatch batch = KBatchMapper.CreateBatchPlayer( data.players[i] );
				// Setting transform.parent keeps the world pose, so whatever position
				// DeserializeField gave the batch survives parenting under the root at the origin.
				batch.transform.parent = root.transform;
			}
		} // if ~

		if (data.playerTransfers != null && data.playerTransfers.Length > 0)
		{
			for (int i = 0; i < data.playerTransfers.Length; ++i)
			{
				KBatch batch = KBatchMapper.CreateBatchPlayerTransfer(data.playerTransfers[i]);
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.pets != null && data.pets.Length > 0 )
		{
			for ( int i = 0; i < data.pets.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchPet( data.pets[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.enemyGroups != null && data.enemyGroups.Length > 0 )
		{
			for ( int i = 0; i < data.enemyGroups.Length; ++i )
			{
				KBatchEnemyGroup batchEnemyGroup = KBatchMapper.CreateBatchEnemyGroup( data.enemyGroups[i] );
				
				// In editable mode, each enemy the group returns from GetBatchEnemies gets
				// CreateDummy. This happens after the group has been deserialized, so those
				// enemies exist by then.
				if ( editable == true ) {
					List<KBatchEnemy> batchEnemies = batchEnemyGroup.GetBatchEnemies();
					for ( int j = 0; j < batchEnemies.Count; ++j ) {
						KBatchEnemy batchEnemy = batchEnemies[j];
						batchEnemy.CreateDummy();
					}
				}

				KBatch batch = batchEnemyGroup;
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.entities != null && data.entities.Length > 0 )
		{
			for ( int i = 0; i < data.entities.Length; ++i )
			{
				KBatchEntity batch = KBatchMapper.CreateBatchEntity( data.entities[i] );
				
				// Entities get a dummy only in editable mode; during play they are created without
				// one.
				if ( editable == true ) {
					batch.CreateDummy();
				}

				KBatch baseBatch = batch;
				baseBatch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.triggers != null && data.triggers.Length > 0 )
		{
			for ( int i = 0; i < data.triggers.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchTrigger( data.triggers[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.waypoints != null && data.waypoints.Length > 0 )
		{
			for ( int i = 0; i < data.waypoints.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreatebatchWaypoint( data.waypoints[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.cameraCenters != null && data.cameraCenters.Length > 0 )
		{
			for ( int i = 0; i < data.cameraCenters.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchCameraCenter( data.cameraCenters[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		
		if ( data.cameras != null && data.cameras.Length > 0 )
		{
			for ( int i = 0; i < data.cameras.Length; ++i )
			{
			}
		} // if ~

		if ( data.eventSceneLinkers != null && data.eventSceneLinkers.Length > 0 )
		{
			for ( int i = 0; i < data.eventSceneLinkers.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchEventSceneLinker( data.eventSceneLinkers[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.scriptLinkers != null && data.scriptLinkers.Length > 0 )
		{
			for ( int i = 0; i < data.scriptLinkers.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchScriptLinker( data.scriptLinkers[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if (data.tutorialLinkers != null && data.tutorialLinkers.Length > 0)
		{
			for (int i = 0; i < data.tutorialLinkers.Length; ++i)
			{
				KBatch batch = KBatchMapper.CreateBatchTutorialLinker(data.tutorialLinkers[i]);
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.gameClears != null && data.gameClears.Length > 0 )
		{
			for ( int i = 0; i < data.gameClears.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchGameClear( data.gameClears[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		
		if ( data.infinityTowerStarts != null && data.infinityTowerStarts.Length > 0 )
		{
			for ( int i = 0; i < data.infinityTowerStarts.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchInfinityTowerStart( data.infinityTowerStarts[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.infinityTowerClears != null && data.infinityTowerClears.Length > 0 )
		{
			for ( int i = 0; i < data.infinityTowerClears.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchInfinityTowerClear( data.infinityTowerClears[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if ( data.infinityTowerReloads != null && data.infinityTowerReloads.Length > 0 )
		{
			for ( int i = 0; i < data.infinityTowerReloads.Length; ++i )
			{
				KBatch batch = KBatchMapper.CreateBatchInfinityTowerReload( data.infinityTowerReloads[i] );
				batch.transform.parent = root.transform;
			}
		} // if ~

		if (data.dailyDungeonClears != null && data.dailyDungeonClears.Length > 0)
		{
			for (int i = 0; i < data.dailyDungeonClears.Length; ++i)
			{
				KBatch batch = KBatchMapper.CreateBatchDailyDungeonClear(data.dailyDungeonClears[i]);
				batch.transform.parent = root.transform;
			}
		} // if ~
	}
	
	/// <summary>
	/// With local set to true, filePath is loaded through AssetBundleMgr.LoadBundle with a ".txt"
	/// extension and cast to TextAsset; otherwise it is read from disk as text. Either way,
	/// LitJson's JsonMapper maps the text onto KBatchFileData. A failed load or malformed JSON
	/// surfaces as an exception rather than a null return.
	/// </summary>
	public static KBatchFileData LoadFile( string filePath, bool local )
	{
		string str = string.Empty;
		
		if ( local == true )
		{
			TextAsset textAsset = (TextAsset)AssetBundleMgr.LoadBundle( filePath, false, ".txt" );
			str = textAsset.text;
		}
		else
		{
			str = File.ReadAllText( filePath );
		}
		
	    return JsonMapper.ToObject<KBatchFileData>( str );
	}
	
	/// <summary>
	/// Writes the pretty-printed JSON from ToJSON, replacing any existing file at filePath.
	/// </summary>
	public static void SaveFile( KBatchFileData data, string filePath )
	{
		string str = KBatchMapper.ToJSON( data );
		File.WriteAllText( filePath, str );
	}

	/// <summary>
	/// Same parsing as LoadFile, for JSON text already in memory.
	/// </summary>
	public static KBatchFileData ToBatchFileData( string json )
	{
		return JsonMapper.ToObject<KBatchFileData>( json );
	}

    /// <summary>
    /// Serializes through a JsonWriter with PrettyPrint on, so saved layouts are indented. LoadFile
    /// and ToBatchFileData read this format back.
    /// </summary>
    public static string ToJSON(KBatchFileData data)
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.PrettyPrint = true;
        JsonMapper.ToJson(data, writer);
        return sb.ToString();
    }
}
