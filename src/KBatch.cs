/*
 * Base for objects placed on level maps. They register their batchID with KBatchMapper on
 * creation, relay named messages along a chain of delivery targets, restore their name, tag,
 * transform and ID from KBatchData, and can snap down onto Ground-tagged colliders. Subclasses
 * handle trigger actions through OnAction: a camera walks its ordered path children, a camera
 * center holds an FOV range, and a daily-dungeon marker tells the server, once and only on the
 * host, that the dungeon is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KBatch : KObject
{
	protected override void OnCreate()
	{
		tag = "Batch";
		base.OnCreate();

		AddBatchID();

		// The target list exists only after OnCreate, so delivery before creation has no list to
		// walk.
		_deliveryTargets = new List<KBatch>();

		isAwaked = true;
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();
		
		AddBatchID();
	}

	protected override void OnUpdate(float deltaTime)
	{

	}

	/// <summary>
	/// Starts a relay with this object as the sender. Each target handles the message and then
	/// forwards it to its own targets.
	/// </summary>
	public void SendDeliveryMessage(string functionName)
	{
		for(int i = 0 ; i < _deliveryTargets.Count ; i++){
			_deliveryTargets[i].DeliveryMessage(this, functionName);
		}
	}

	public void SendDeliveryMessage(KBatch sender, string functionName)
	{
		for(int i = 0 ; i < _deliveryTargets.Count ; i++){
			_deliveryTargets[i].DeliveryMessage(sender, functionName);
		}
	}

	/// <summary>
	/// The original sender travels with the message through every hop. Targets must not form a
	/// loop, since each hop forwards again with no visited check.
	/// </summary>
	public void DeliveryMessage(KBatch sender, string functionName)
	{
		OnDeliveryMessage(sender, functionName);

		SendDeliveryMessage(sender, functionName);
	}

	protected virtual void OnAction(KBatchTrigger.ActionType actionType)
	{

	}

	protected virtual void OnDeliveryMessage(KBatch sender, string functionName)
	{
		// Calls the named method with the sender on any component of this GameObject. A missing
		// receiver is ignored.
		SendMessage(functionName, sender, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Mirrors KBatchData.SerializeField. The stored local position, scale and rotation are
	/// converted from the data's doubles back to Vector3.
	/// </summary>
	public virtual void DeserializeField(KBatchData batchData)
	{
		name = batchData.name;
		tag = batchData.tag;
		transform.localPosition = batchData.localPosition;
		transform.localScale = batchData.localScale;
		transform.localEulerAngles = batchData.localEulerAngles;
		batchID = batchData.batchID;
	}

	/// <summary>
	/// Only positive IDs are registered, and the batches list is filled only in play mode.
	/// </summary>
	void AddBatchID()
	{
		if(batchID > 0){
			KBatchMapper.batchIDGenerator.Add(batchID);

			if(Application.isPlaying){
				KBatchMapper.batches.Add(this);
			}
		}
	}

	/// <summary>
	/// Casts down from y = 100 up to 200 units and uses the first Ground collider hit, keeping x
	/// and z. E.g. from (3,5,7) with a hit at y = 2 and offset (0,0.5,0) the result is (3,2.5,7).
	/// Without a hit the object stays where it is.
	/// </summary>
	public void RepositionOnGround(Vector3 groundOffset)
	{
		GameObject[] grounds = GameObject.FindGameObjectsWithTag("Ground");

		Vector3 transformPosition = transform.position;
		transformPosition.y = 100.0f;

		Ray ray = new Ray(transformPosition, Vector3.down);

		RaycastHit raycastHit;
		for(int i = 0 ; i < grounds.Length ; i++){
			GameObject ground = grounds[i];

			if(ground == null){
				continue;
			}

			if(ground.collider == null){
				continue;
			}
			
			if(grounds[i].collider.Raycast(ray, out raycastHit, 200.0f)) {
				transform.position = new Vector3(transformPosition.x, raycastHit.point.y, transformPosition.z) + groundOffset;
				break;
			}
		}
	}

	public int batchID;

	#region Action&Delivery

	public List<KBatch> deliveryTargets{
		get { return _deliveryTargets; }
	}

	List<KBatch> _deliveryTargets;

	#endregion


	#region flags

	public virtual bool isAwaked
	{
		get {return _isAwaked;}
		protected set { _isAwaked = value; }
	}
	bool _isAwaked;

	public virtual bool isDead
	{
		get {return _isDead;}
		protected set { _isDead = value; }
	}
	bool _isDead;

	public virtual bool isStrucked
	{
		get {return _isStrucked;}
		protected set { _isStrucked = value; }
	}
	bool _isStrucked;

	public virtual bool isExcuted
	{
		get {return _isExcuted;}
		protected set { _isExcuted = value; }
	}
	bool _isExcuted;
	
    public virtual bool IsSpawned
    {
        get { return mSpawned; }
        protected set { mSpawned = value; }
    }
    bool mSpawned;

	#endregion
}

public class KBatchCamera : KBatch
{
	protected override void OnCreate()
	{
		base.OnCreate();
	}

	public override void DeserializeField(KBatchData batchData)
	{
		if(batchData == null){
			return;
		}

		base.DeserializeField(batchData);
		KBatchCameraData batchCameraData = (KBatchCameraData)batchData;
		if(batchCameraData != null)
		{

		}
	}

	protected override void OnAction(KBatchTrigger.ActionType actionType)
	{
		base.OnAction(actionType);

		switch(actionType)
		{
		case KBatchTrigger.ActionType.Watch:
			OnWatch();
			break;
		}
	}

	/// <summary>
	/// Started by its string name, so StopCoroutine("DoWatchCamera") can stop it.
	/// </summary>
	public void OnWatch()
	{
		StartCoroutine("DoWatchCamera");
	}

	protected IEnumerator DoWatchCamera()
	{
		List<KBatchCameraPath> pathes = GetBatchCameraPathes();
		for(int i=0; i<pathes.Count; i++)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Sorts child path points by orderID, then renumbers them in steps of two and writes the
	/// numbers back. IDs 5, 1, 9 become 0, 2, 4 in that order.
	/// </summary>
	public List<KBatchCameraPath> GetBatchCameraPathes()
	{
		List<KBatchCameraPath> pathes = new List<KBatchCameraPath>(GetComponentsInChildren<KBatchCameraPath>());
		pathes.Sort(delegate (KBatchCameraPath left, KBatchCameraPath right)
		{
			if (left.orderID == right.orderID) return 0;
			if (left.orderID < right.orderID) return -1;
			return 1;
		});
		int round = 0;
		for (int i = 0; i < pathes.Count; i++)
		{
			pathes[i].orderID = round;
			round += 2;
		}

		return pathes;
	}
}

public class KBatchCameraCenter : KBatch
{
	

	public float MinFOV;
	public float MaxFOV;


	public override void DeserializeField(KBatchData BatchData)
	{
		if (BatchData == null)
		{
			return;
		}

		base.DeserializeField(BatchData);
		KBatchCameraCenterData batchCameraData = (KBatchCameraCenterData)BatchData;
		if (batchCameraData != null)
		{
			// Stored as double in the data and narrowed to float here.
			MinFOV = (float)batchCameraData.minFOV;
			MaxFOV = (float)batchCameraData.maxFOV;
		}
	}
}

public class KBatchCameraPath : KBatch
{
	public int	orderID;
	
	public override void DeserializeField(KBatchData batchData)
	{
		base.DeserializeField(batchData);
	}
}

public class KBatchDailyDungeonClear : KBatch
{
	protected override void OnAction(KBatchTrigger.ActionType actionType)
	{
		base.OnAction(actionType);
		switch(actionType)
		{
		case KBatchTrigger.ActionType.Excute:
			Excute();
			break;
		}
	}

	/// <summary>
	/// Runs only on the host and only once per object, since isExcuted blocks later calls.
	/// </summary>
	public void Excute()
	{
		if(KGlobalData.Ins.isHost && !isExcuted)
		{
			isExcuted = true;
			StartCoroutine(DoExcute());
		}
	}
	
	/// <summary>
	/// Waits one frame, then sends the clear result reliably to the server and marks the object
	/// executed.
	/// </summary>
	IEnumerator DoExcute()
	{
		yield return null;
		Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ResultDailyDungeonReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, true);
		
		isExcuted = true;
	}

}
