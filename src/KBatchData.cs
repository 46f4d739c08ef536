/*
 * Plain data mirrors of map objects for saving and loading, with positions, colors and sizes held
 * as doubles. Implicit conversions turn Vector3 and Color into these types and back, narrowing to
 * float on the way in. KBatchData.SerializeField copies name, tag, local transform and batchID
 * from a live KBatch, and each subclass adds the fields of its matching KBatch type, which
 * KBatch.DeserializeField and its overrides read back.
 */
using UnityEngine;
using System.Collections.Generic;

public class KBatchVector3Data
{
	public double x;
	public double y;
	public double z;
	
	/// <summary>
	/// Converting a null instance throws, so the transform fields must be set before
	/// KBatch.DeserializeField uses them.
	/// </summary>
	public static implicit operator Vector3(KBatchVector3Data vec)
	{
		return new Vector3((float)vec.x, (float)vec.y, (float)vec.z);
	}
	
	public static implicit operator KBatchVector3Data(Vector3 vec)
	{
		return new KBatchVector3Data()
		{
			x = vec.x,
			y = vec.y,
			z = vec.z
		};
	}
}

public class KBatchColorData
{
	/// <summary>
	/// Every channel defaults to 1, so a color with no stored values is opaque white.
	/// </summary>
	public double r = 1;
	public double g = 1;
	public double b = 1;
	public double a = 1;
	
	public static implicit operator Color(KBatchColorData color)
	{
		return new Color((float)color.r, (float)color.g, (float)color.b, (float)color.a);
	}
	
	public static implicit operator KBatchColorData(Color color)
	{
		return new KBatchColorData()
		{
			r = color.r,
			g = color.g,
			b = color.b,
			a = color.a
		};
	}
}

public class KBatchColliderData
{
	public bool isTrigger;
	public KBatchVector3Data center;
	public KBatchColliderType colliderType;
}
public class KBatchBoxColliderData : KBatchColliderData
{
	public KBatchVector3Data size;
}
public class KBatchSphereColliderData : KBatchColliderData
{
	public double radius;
}

public class KBatchData 
{
	public string name;
	public string tag;
	public string editableComment;
	/// <summary>
	/// Each instance gets its own white color object through the implicit conversion.
	/// </summary>
	public KBatchColorData editableColor = Color.white;
	public KBatchColorData editableTextColor = Color.white;
	
	public KBatchVector3Data localPosition;
	public KBatchVector3Data localScale;
	public KBatchVector3Data localEulerAngles;

	public int batchID;

	public virtual void SerializeField(KBatch batch)
	{
		name = batch.name;
		tag = batch.tag;
		localPosition = batch.transform.localPosition;
		localScale = batch.transform.localScale;
		localEulerAngles = batch.transform.localEulerAngles;
		batchID = batch.batchID;
	}
}

public class KBatchEnemyGroupData : KBatchData
{
	public KBatchEnemyData[] enemies;
	public bool useSharedAttackTarget = true;
	
	/// <summary>
	/// Serializes each child enemy into its own KBatchEnemyData. With no child enemies, enemies
	/// stays null instead of becoming an empty array.
	/// </summary>
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		
		KBatchEnemyGroup enemyGroupWave = (KBatchEnemyGroup)batch;
		if(enemyGroupWave != null){
			List<KBatchEnemy> batchEnemies = enemyGroupWave.GetBatchEnemies();
			if(batchEnemies.Count > 0){
				enemies = new KBatchEnemyData[batchEnemies.Count];
				for(int i = 0 ; i < batchEnemies.Count ; i++){
					enemies[i] = new KBatchEnemyData();
					enemies[i].SerializeField(batchEnemies[i] as KBatchEnemy);
				}
			}
			
			useSharedAttackTarget = enemyGroupWave.useSharedAttackTarget;
		}
	}
}

public class KBatchEnemyData : KBatchData
{
	public int npcID;
	public bool isBoss;
	public double spawnDelayTime;
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		
		KBatchEnemy enemy = (KBatchEnemy)batch;
		if(enemy != null)
		{
			npcID = enemy.npcID;
			isBoss = enemy.isBoss;
			spawnDelayTime = enemy.spawnDelayTime;
		}
	}
}

public class KBatchEntityData : KBatchData
{
	public int entityID;
	public double spawnDelayTime;
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		
		KBatchEntity entity = (KBatchEntity)batch;
		if(entity != null)
		{
			entityID = entity.entityID;
			spawnDelayTime = entity.spawnDelayTime;
		}
	}
}

public class KBatchPlayerData : KBatchData
{
	public int groupID;
	public int orderID;
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		
		KBatchPlayer player = (KBatchPlayer)batch;
		if(player != null)
		{
			groupID = player.groupID;
			orderID = player.orderID;
		}
	}
}

public class KBatchPetData : KBatchData
{
	public int groupID;
	public int orderID;

	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);

		KBatchPet pet = (KBatchPet)batch;
		if(pet != null)
		{
			groupID = pet.groupID;
			orderID = pet.orderID;
		}
	}
}

/// <summary>
/// Adds no fields. KBatchCamera casts its data to this type.
/// </summary>
public partial class KBatchCameraData : KBatchData
{

}


public class KBatchCameraCenterData : KBatchData
{
	public double minFOV;
	public double maxFOV;

	/// <summary>
	/// FOV values widen from float to double here and are narrowed back by
	/// KBatchCameraCenter.DeserializeField.
	/// </summary>
	public override void SerializeField(KBatch Batch)
	{
		base.SerializeField(Batch);

		KBatchCameraCenter Center = (KBatchCameraCenter)Batch;
		if (Center != null)
		{
			minFOV = Center.MinFOV;
			maxFOV = Center.MaxFOV;
		}
	}
}

public class KBatchPlayerTransferData : KBatchData
{
	public int groupID;
	public int orderID;
	public double transferDelayTime;
	
	public override void SerializeField(KBatch batch)
	{
		base.SerializeField(batch);
		
		KBatchPlayerTransfer player = (KBatchPlayerTransfer)batch;
		if(player != null)
		{
			groupID = player.groupID;
			orderID = player.orderID;
			transferDelayTime = player.transferDelayTime;
		}
	}
}
