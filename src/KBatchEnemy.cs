/*
 * Places one enemy in a stage layout and spawns it when triggered. On initialize the NPC's prefab
 * is instantiated inactive under a shared EnemyRoot object. A Spawn action starts DoSpawn, which
 * waits spawnDelayTime, activates the instance, attaches a KEnemy, copies this marker's position
 * and rotation, and reports spawned one frame later. When the owning KBatchEnemyGroup uses a
 * shared attack target, the first enemy to pick a target passes it through the group to the
 * others.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KBatchEnemy : KBatch
{
	public int npcID;
	public bool isBoss;
	public float spawnDelayTime;

	/// <summary>
	/// Static, so every KBatchEnemy parents its instance to one EnemyRoot object, which the first
	/// Create call makes.
	/// </summary>
	private static GameObject _enemyRootObj;
	public Object _asset;
	public GameObject _createdGameObject;
	public KEnemy _spawnedEnemy;
	private int _spawnCount;

	public KBatchEnemyGroup enemyGroup { get; set; }
	
	public KBatchEnemy()
	{}

	protected override void OnCreate()
	{
		base.OnCreate();

		// Removes the child named Dummy at creation; DestroyDummy does the same on demand.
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

		KBatchEnemyData batchEnemyData = (KBatchEnemyData)batchData;
		if (batchEnemyData != null)
		{
			npcID = batchEnemyData.npcID;
			isBoss = batchEnemyData.isBoss;
			// The saved delay is a double and is narrowed to float here.
			spawnDelayTime = (float)batchEnemyData.spawnDelayTime;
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

	protected override void OnDeliveryMessage(KBatch sender, string functionName)
	{
		base.OnDeliveryMessage(sender, functionName);
	}

	/// <summary>
	/// Once a KEnemy exists, its own state decides. Before that, a batch that was struck and has
	/// spawned at least once counts as dead; otherwise the base rule applies.
	/// </summary>
	public override bool isDead
	{
		get
		{
			if (_spawnedEnemy != null)
				return _spawnedEnemy.isDead;

			if (isStrucked && spawnCount > 0)
				return true;

			return base.isDead;
		}
	}
	
	public override bool isStrucked
	{
		get
		{ 
			if (_spawnedEnemy != null)
				return _spawnedEnemy.struckCount > 0;

			return base.isStrucked;
		}
	}

	/// <summary>
	/// Asks the group to adopt target only while the group has no shared target yet. The group in
	/// turn ignores every request after its first.
	/// </summary>
	public void RequestAttackTargetByEnemyGroup(KCharacter target)
	{
		if (enemyGroup != null && enemyGroup.useSharedAttackTarget && enemyGroup.sharedAttackTarget == null)
		{
			enemyGroup.RequestAttackTarget(this, target);
		}
	}

	/// <summary>
	/// Takes the group's shared target only if this enemy has spawned and has no target of its own,
	/// so an enemy that already has a target keeps it.
	/// </summary>
	public void OnResponseAttackTarget(KCharacter target)
	{
		if (enemyGroup != null && enemyGroup.useSharedAttackTarget && spawnedEnemy != null && spawnedEnemy.attackTarget == null)
		{
			spawnedEnemy.SetAttackTarget(enemyGroup.sharedAttackTarget);
		}
	}

	public int spawnCount
	{
		get { return _spawnCount; }
	}

	public KEnemy spawnedEnemy
	{
		get { return _spawnedEnemy; }
		set { _spawnedEnemy = value; }
	}

	public Object LoadAsset()
	{
		RecNpcTable record = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcID);
		if (record == null)
			return null;
		
		return KSingleton<KEnemyResourceLoader>.ins.LoadAsset(record.PrefabFolder, record.NpcPrefab);
	}

	public GameObject Create()
	{
		RecNpcTable record = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcID);
		if (record == null)
			return null;

		// Any earlier instance is destroyed first, so repeated Create calls leave at most one
		// inactive instance per batch.
		if (_createdGameObject != null)
		{
			Destroy(_createdGameObject);
			_createdGameObject = null;
		}
		
		if (_enemyRootObj == null)
		{
			_enemyRootObj = new GameObject("EnemyRoot");
		}

		_createdGameObject = (GameObject)Instantiate(KSingleton<KEnemyResourceLoader>.ins.LoadAsset(record.PrefabFolder, record.NpcPrefab));
		_createdGameObject.transform.parent = _enemyRootObj.transform;
		_createdGameObject.SetActive(false);

		return _createdGameObject;
	}

	public void Spawn()
	{
		// The coroutine is started by name, so the method must keep the exact name DoSpawn.
		StartCoroutine("DoSpawn");
	}

	protected IEnumerator DoSpawn()
	{
		if (spawnDelayTime > 0.0f)
		{
			yield return new WaitForSeconds(spawnDelayTime);
		}

		RecNpcTable record = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcID);
		if (record != null)
		{
			// The count grows only when the NPC record is found; a missing record spawns nothing
			// and leaves spawnCount and IsSpawned unchanged.
			_spawnCount ++;

			_createdGameObject.SetActive(true);
			_spawnedEnemy = _createdGameObject.AddComponent<KEnemy>();			
			_spawnedEnemy.transform.position = transform.position;
			_spawnedEnemy.transform.localEulerAngles = transform.localEulerAngles;
			_spawnedEnemy.spawner = this;
			_spawnedEnemy.SetEnemy(record, isBoss);
			_spawnedEnemy.NextAI(KEnemy.AI.Awake, false);

			// IsSpawned and the shared target are applied only one frame after the KEnemy was set
			// up and sent into its Awake AI state.
			yield return null;

			IsSpawned = true;

			if (enemyGroup != null && enemyGroup.useSharedAttackTarget && enemyGroup.sharedAttackTarget != null)
			{
				_spawnedEnemy.SetAttackTarget(enemyGroup.sharedAttackTarget);
			}

			// The boss HP bar is shown for boss enemies in every mode except the infinity tower.
			if (isBoss && !KGlobalData.Ins.isInfinityTower)
			{
				KIngameUI.Ins.ActiveBossHPBar(record);
			}
		}
	}
	
	public void Dead()
	{
		if (_spawnedEnemy != null && _spawnedEnemy.isDead == false)
			_spawnedEnemy.Dead();
	}

	public void OnEnemyChanged(string dd)
	{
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
