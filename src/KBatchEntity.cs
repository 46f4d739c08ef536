/*
 * Places one entity in a stage layout and spawns it when triggered, following the same steps as
 * KBatchEnemy. The Dummy child is removed at creation, and the entity's prefab is instantiated
 * inactive under a shared EntityRoot at initialize. A Spawn action runs DoSpawn, which waits
 * spawnDelayTime, activates the instance, attaches a KEntity and copies this marker's position and
 * rotation. A Dead action kills the spawned entity if it is still alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KBatchEntity : KBatch
{
	public int entityID;
	public float spawnDelayTime;
	
	private static GameObject _entityRootObj;
	public Object _asset;
	public GameObject _createdGameObject;
	public KEntity _spawnedEntity;
	private int _spawnCount;
	
	public KBatchEntity()
	{}

	protected override void OnCreate()
	{
		base.OnCreate();

		Transform trDummy = transform.FindChild("Dummy");
		if (trDummy != null)
		{
			Destroy(trDummy.gameObject);
		}
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();

		LoadAsset();
		Create();
	}

	public override void DeserializeField(KBatchData batchData)
	{
		if (batchData == null)
			return;
		
		base.DeserializeField(batchData);
		
		KBatchEntityData batchEntityData = (KBatchEntityData)batchData;
		if (batchEntityData != null)
		{
			entityID = batchEntityData.entityID;
			spawnDelayTime = (float)batchEntityData.spawnDelayTime;
		}
	}

	protected override void OnAction(KBatchTrigger.ActionType actionType)
	{
		base.OnAction(actionType);
		
		switch (actionType)
		{
		case KBatchTrigger.ActionType.Spawn:
			Spawn();
			break;
		case KBatchTrigger.ActionType.Dead:
			Dead();
			break;
		}
	}

	public override bool isDead
	{
		get
		{
			if (_spawnedEntity != null)
				return _spawnedEntity.isDead;
			
			return base.isDead;
		}
	}
	
	/// <summary>
	/// An entity that has spawned never reports being struck; only before spawning does the base
	/// rule apply.
	/// </summary>
	public override bool isStrucked
	{
		get
		{
			if (_spawnedEntity != null)
				return false;
			
			return base.isStrucked;
		}
	}

	public int spawnCount
	{
		get { return _spawnCount; }
	}
	
	public KEntity spawnedEntity
	{
		get { return _spawnedEntity; }
		set { _spawnedEntity = value; }
	}
	
	public Object LoadAsset()
	{
		// entityID is cast to ushort for the table lookup, which keeps only its low 16 bits: 70000
		// would look up record 4464.
		RecEntityTable record = SingletonSD<EntityTable, int, RecEntityTable>.Ins.GetRecord((ushort)entityID);
		if (record == null)
			return null;
		
		return KSingleton<KEnemyResourceLoader>.ins.LoadAsset(record.PrefabFolder, record.EntityPrefab);
	}

	public GameObject Create()
	{
		RecEntityTable record = SingletonSD<EntityTable, int, RecEntityTable>.Ins.GetRecord((ushort)entityID);
		if (record == null)
			return null;
		
		if (_createdGameObject != null)
		{
			Destroy(_createdGameObject);
			_createdGameObject = null;
		}
		
		// The static root is shared by all entity batches and is created by the first Create call.
		if (_entityRootObj == null)
		{
			_entityRootObj = new GameObject("EntityRoot");
		}
		
		_createdGameObject = (GameObject)Instantiate(KSingleton<KEnemyResourceLoader>.ins.LoadAsset(record.PrefabFolder, record.EntityPrefab));
		_createdGameObject.transform.parent = _entityRootObj.transform;
		_createdGameObject.SetActive(false);
		
		return _createdGameObject;
	}

	public void Spawn()
	{
		// Started by name, so the coroutine method must stay named DoSpawn.
		StartCoroutine("DoSpawn");
	}

	protected IEnumerator DoSpawn()
	{
		// With a delay of zero or less, the entity spawns at once inside the StartCoroutine call,
		// with no wait.
		if (spawnDelayTime > 0.0f)
		{
			yield return new WaitForSeconds(spawnDelayTime);
		}
		
		RecEntityTable record = SingletonSD<EntityTable, int, RecEntityTable>.Ins.GetRecord((ushort)entityID);
		if (record != null)
		{
			// The count rises only when the entity record is found, so an unknown entityID spawns
			// nothing.
			_spawnCount ++;
			
			_createdGameObject.SetActive(true);
			_spawnedEntity = _createdGameObject.AddComponent<KEntity>();			
			_spawnedEntity.transform.position = transform.position;
			_spawnedEntity.transform.localEulerAngles = transform.localEulerAngles;
			_spawnedEntity.SetEntity(record);
		}
	}
	
	/// <summary>
	/// Does nothing before spawning or once the entity is already dead.
	/// </summary>
	public void Dead()
	{
		if (_spawnedEntity != null && _spawnedEntity.isDead == false)
			_spawnedEntity.Dead();
	}
	
	public void CreateDummy()
	{
	}
	
	public void DestroyDummy()
	{
		Transform trDummy = transform.FindChild("Dummy");
		if (trDummy != null)
		{
			Destroy(trDummy.gameObject);
		}
	}
}
