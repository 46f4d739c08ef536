/*
 * Groups several enemy batches under one object and acts on them as a unit. Deserializing creates
 * one child KBatchEnemy per saved entry, and initialization links each child back to this group
 * when shared targeting is on. Every action received is forwarded to all children by SendMessage.
 * The dead, struck and spawned states are combined from the children's, which are looked up afresh
 * on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class KBatchEnemyGroup : KBatch
{
	public bool useSharedAttackTarget = true;
	public KCharacter sharedAttackTarget { get; private set; }
	public bool isRequestAttackTarget { get; set; }

	public KBatchEnemyGroup()
	{}

	protected override void OnCreate()
	{
		base.OnCreate();

		sharedAttackTarget = null;
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();

		if (useSharedAttackTarget)
		{
			List<KBatchEnemy> batchEnemies = GetBatchEnemies();
			for (int i = 0; i < batchEnemies.Count; i++)
			{
				batchEnemies[i].enemyGroup = this;
			}
		}
	}

	public override void DeserializeField(KBatchData batchData)
	{
		if (batchData == null)
			return;

		base.DeserializeField(batchData);

		KBatchEnemyGroupData batchEnemyGroupData = (KBatchEnemyGroupData)batchData;
		if (batchEnemyGroupData != null)
		{
			if (batchEnemyGroupData.enemies != null)
			{
				for (int i = 0; i < batchEnemyGroupData.enemies.Length; i++)
				{
					KBatchEnemy batchEnemy = KBatchMapper.CreateBatchEnemy(batchEnemyGroupData.enemies[i], this);

					// Only in play mode is the group registered as a delivery target of each
					// created enemy.
					if (Application.isPlaying)
						batchEnemy.deliveryTargets.Add(this);
				}
			}

			useSharedAttackTarget = batchEnemyGroupData.useSharedAttackTarget;
		}
	}

	protected override void OnAction(KBatchTrigger.ActionType actionType)
	{
		base.OnAction(actionType);
		
		switch (actionType)
		{
		case KBatchTrigger.ActionType.Spawn:
			break;
		}
		
		List<KBatchEnemy> batchEnemies = GetBatchEnemies();
		for (int i = 0; i < batchEnemies.Count; i++)
		{
			// SendMessage reaches each child's OnAction by name even though it is protected, so
			// Spawn and Dead run per enemy.
			batchEnemies[i].SendMessage("OnAction", actionType);
		}
	}

	/// <summary>
	/// True only when no child is alive, so a group with no KBatchEnemy children counts as dead.
	/// IsSpawned below uses the same all-children rule; isStrucked needs just one struck child.
	/// </summary>
	public override bool isDead
	{
		get
		{ 
			List<KBatchEnemy> batchEnemies = GetBatchEnemies();
			for (int i = 0; i < batchEnemies.Count; i++)
			{
				if (batchEnemies[i].isDead == false)
					return false;
			}
			
			return true;
		}
	}

	public override bool isStrucked
	{
		get
		{
			List<KBatchEnemy> batchEnemies = GetBatchEnemies();
			for (int i = 0; i < batchEnemies.Count; i++)
			{
				if (batchEnemies[i].isStrucked)
					return true;
			}

			return false;
		}
	}

	public override bool IsSpawned
	{
		get
		{
			List<KBatchEnemy> batchEnemies = GetBatchEnemies();
			for (int i = 0; i < batchEnemies.Count; i++)
			{
				if (batchEnemies[i].IsSpawned == false)
					return false;
			}
			
			return true;
		}
	}

	public void LoadAsset()
	{
		List<KBatchEnemy> batchEnemies = GetBatchEnemies();
		for (int i = 0; i < batchEnemies.Count; i++)
		{
			batchEnemies[i].LoadAsset();
		}
	}
	
	/// <summary>
	/// The first request wins: isRequestAttackTarget latches it, and every other enemy is told,
	/// except the sender, which already holds the target.
	/// </summary>
	public void RequestAttackTarget(KBatchEnemy sender, KCharacter target)
	{
		if (useSharedAttackTarget && isRequestAttackTarget == false)
		{
			sharedAttackTarget = target;
			isRequestAttackTarget = true;
			
			List<KBatchEnemy> batchEnemies = GetBatchEnemies();
			for (int i = 0; i < batchEnemies.Count; i++)
			{
				if (batchEnemies[i] != null && sender != batchEnemies[i])
				{
					batchEnemies[i].OnResponseAttackTarget(target);
				}
			}
		}
	}

	/// <summary>
	/// Builds a new list on each call with Unity's GetComponentsInChildren, which searches this
	/// object and its descendants and skips inactive ones by default.
	/// </summary>
	public List<KBatchEnemy> GetBatchEnemies()
	{
		return new List<KBatchEnemy>(GetComponentsInChildren<KBatchEnemy>());
	}
}
