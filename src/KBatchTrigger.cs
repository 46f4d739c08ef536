/*
 * A map batch that watches other batches for one condition and, when it is met, sends an action to
 * a set of target batches. DeserializeField loads the settings and can add a box collider. On the
 * host only, OnUpdate polls EventCheckAll between cooldowns. A match runs ProcessAction and
 * notifies network peers with this batch's id. ProcessAction uses up one repeat and starts one
 * delayed SendMessage("OnAction") coroutine per target. Trigger enter and exit callbacks keep the
 * set of batch ids inside the collider, which the InCollider condition reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KBatchTrigger : KBatch
{
	/// <summary>
	/// EventCheck maps each value to one flag on the watched batch; values come from an integer
	/// cast of the data.
	/// </summary>
	public enum EventType
	{
		None			= 0,
		Awaked			= 1,
		InCollider		= 2,
		Dead			= 3,
		Strucked		= 4,
		Excuted			= 5,
		Spawned			= 6,
	}

	public enum ActionType
	{
		None			= 0,
		Spawn			= 1,
		Dead			= 2,
		Transfer		= 3,
		Watch			= 4,
		Play			= 5,
		Excute			= 6,
	}
	
	/// <summary>
	/// True needs every target to match; false needs any one.
	/// </summary>
	public bool isEventValidAll;
	public EventType eventType;
	/// <summary>
	/// Cooldown in seconds between firings, restarted after each action.
	/// </summary>
	public float eventCheckTime = 0.01f;
	
	public bool isTriggerAutoDead = true;
	/// <summary>
	/// Zero means exhausted. -1 is never decremented, so it fires without limit.
	/// </summary>
	public int triggerRepeatCount = 1;

	public int[] eventTargetID = new int[1];
	public ActionType actionType;
	public int[] actionTargetID = new int[1];



    /// <summary>
    /// Remaining cooldown; exactly 0.0 means the next check may run.
    /// </summary>
    float _eventCheckDeltaTime = 0.0f;

	/// <summary>
	/// Resolved from eventTargetID on the first EventCheckAll and cached, so later id changes are
	/// not picked up.
	/// </summary>
	List<KBatch> _eventTargets;

	/// <summary>
	/// Batch ids now inside this trigger's collider.
	/// </summary>
	List<int> _inArea = new List<int>();



	// Use this for initialization
	protected override void OnCreate()
    {
        base.OnCreate();
    }

    public override void  DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);

        // A direct cast: a different data type throws InvalidCastException, while null passes
        // through to the check below.
        KBatchTriggerData data = (KBatchTriggerData)batchData;

        if (data != null)
        {
            eventCheckTime = (float)data.eventCheckTime;

			isTriggerAutoDead = data.autoTriggerDead;

			isEventValidAll = data.eventValidAll;

			triggerRepeatCount = data.repeatCount;

			eventType = (EventType)data.eventType;
			// An empty or null source keeps the current array, which by default holds the single
			// id 0.
			if (data.eventTargetID != null && data.eventTargetID.Length > 0)
			{
				eventTargetID = new int[data.eventTargetID.Length];
				for (int i = 0; i < eventTargetID.Length; i++) eventTargetID[i] = data.eventTargetID[i];
			}

			actionType = (ActionType)data.actionType;
			// A null list becomes an empty array; a non-empty one is copied so later edits to the
			// data do not reach this batch.
			actionTargetID = data.actionTargetID ?? new int[0];
			if (data.actionTargetID != null && data.actionTargetID.Length > 0)
			{
				actionTargetID = new int[data.actionTargetID.Length];
				for (int i = 0; i < actionTargetID.Length; i++) actionTargetID[i] = data.actionTargetID[i];
			}

			if (data.collider != null)
			{
				// Only box colliders are handled; an existing BoxCollider is reused before a new
				// one is added.
				if (data.collider.colliderType == KBatchColliderType.Box)
				{
					BoxCollider boxCollider = GetComponent<BoxCollider>();
					if (boxCollider == null) boxCollider = gameObject.AddComponent<BoxCollider>() as BoxCollider;

					// If the data is not box collider data, the 'as' cast yields null and the next
					// line throws.
					KBatchBoxColliderData boxColliderData = data.collider as KBatchBoxColliderData;
					boxCollider.isTrigger = boxColliderData.isTrigger;
					boxCollider.center = boxColliderData.center;
					boxCollider.size = boxColliderData.size;
				}
			}
        }
    }

	protected override void OnUpdate(float deltaTime)
    {
		// Triggers are evaluated only on the host, after the game is loaded, and while this batch
		// is alive.
		if(KGlobalData.Ins.isHost == false)
		{
			return;
		}
		
		if(KClientData.isIngameLoaded == false)
		{
			return;
		}

		if(isDead)
		{
			return;			
		}

		// Once repeats are used up, the batch marks itself dead if auto-dead is set and then stays
		// idle.
		if(triggerRepeatCount == 0)
		{
			if (!isDead && isTriggerAutoDead) isDead = true;

			return;
		}

        // Clamping to zero makes the exact equality test below reachable, e.g. 0.01 minus a frame
        // of 0.016 becomes 0.
        if (_eventCheckDeltaTime > 0.0f)
        {
            _eventCheckDeltaTime -= deltaTime;
            if (_eventCheckDeltaTime < 0.0f) _eventCheckDeltaTime = 0.0f;
        }

        // The && skips EventCheckAll entirely during cooldown. Adding to zero sets the cooldown to
        // eventCheckTime.
        if (_eventCheckDeltaTime == 0.0f && EventCheckAll())
        {
            ProcessAction();
			KSingleton<KClientNetwork>.ins.P2P_RemoteBatchTriggerAction(batchID);
            _eventCheckDeltaTime += eventCheckTime;
        }
    }

    public bool EventCheck(KBatch batch)
    {
        // A null target never counts as matching.
        if (batch == null) return false;

        switch (eventType)
        {
        case EventType.None:
            return false;

        case EventType.Awaked:
            return batch.isAwaked;

        case EventType.InCollider:
            return IsInCollider(batch);

        case EventType.Dead:
            return batch.isDead;

        case EventType.Strucked:
            return batch.isStrucked;

		case EventType.Excuted:
			return batch.isExcuted;

        case EventType.Spawned:
            return batch.IsSpawned;
        }

        return false;
    }

    public bool EventCheckAll()
    {
        // No ids means the trigger can never fire.
        if (eventTargetID == null || eventTargetID.Length == 0) return false;

		if(_eventTargets == null)
		{
        	_eventTargets = KBatchMapper.FindAll(eventTargetID);
		}

        // All-mode returns false at the first failing target; any-mode returns true at the first
        // match.
        for (int i = 0; i < _eventTargets.Count; i++)
        {
            if (isEventValidAll)
            {
                if (!EventCheck(_eventTargets[i]))
                {
                    return false;
                }
            }
            else 
            {
                if (EventCheck(_eventTargets[i]))
                {
                    return true;
                }
            }
        }

        // An empty target list is true in all-mode and false in any-mode.
        if (isEventValidAll) return true;
        return false;
    }

    /// <summary>
    /// Example: a repeat count of 1 drops to 0 here, and the next OnUpdate marks the batch dead
    /// when auto-dead is set.
    /// </summary>
    public void ProcessAction()
    {
		if(triggerRepeatCount == 0)
		{
			return;
		}

		if(triggerRepeatCount > 0 || triggerRepeatCount != -1)
		{
			triggerRepeatCount--;
		}

        for (int i = 0; i < actionTargetID.Length; i++)
			SendAction(actionTargetID[i], 0.0f);
    }

    /// <summary>
    /// One coroutine per target id, with the action type fixed when it starts.
    /// </summary>
    public void SendAction(int id, float delayTime = 0.0f)
    {
        StartCoroutine(DoSendAction(id, actionType, delayTime));
    }

    public void SendActionAll(float delayTime = 0.0f)
    {
        if (actionTargetID == null || actionTargetID.Length == 0) return;
        for (int i = 0; i < actionTargetID.Length; i++)
            SendAction(actionTargetID[i], delayTime);		
    }

    /// <summary>
    /// The target is looked up after the delay, and a missing id is skipped. SendMessage with
    /// default options logs an error if nothing on the target handles OnAction.
    /// </summary>
    IEnumerator DoSendAction(int id, ActionType actionType, float delayTime)
    {
        if (delayTime > 0.0f)
        {
            yield return new WaitForSeconds(delayTime);
        }

        KBatch batch = KBatchMapper.Find<KBatch>(id);
        if (batch != null)
        {
            batch.SendMessage("OnAction", actionType);
        }
    }

    public bool IsInCollider(KBatch batch)
    {
        // With no collider component, no batch counts as inside.
        if (collider == null) return false;
        return _inArea.Contains(batch.batchID);
    }

    /// <summary>
    /// Entries are tracked only while the event type is InCollider. A Batch tag records its own id,
    /// and a Player tag records the id of its linker's target. Ids are never added twice.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (eventType == EventType.InCollider)
        {
            if (collider.CompareTag("Batch"))
            {
                KBatch batch = collider.GetComponent<KBatch>();
                if (batch != null && !_inArea.Contains(batch.batchID)) _inArea.Add(batch.batchID);
            }
            else if (collider.CompareTag("Player"))
            {
                KBatchLinker batchLinker = collider.GetComponent<KBatchLinker>();
                if (batchLinker != null && !_inArea.Contains(batchLinker.target.batchID)) _inArea.Add(batchLinker.target.batchID);
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (eventType == EventType.InCollider)
        {
            if (collider.CompareTag("Batch"))
            {
                KBatch batch = collider.GetComponent<KBatch>();
                if (batch != null) _inArea.Remove(batch.batchID);
            }
            else if (collider.CompareTag("Player"))
            {
                KBatchLinker batchLinker = collider.GetComponent<KBatchLinker>();
                if (batchLinker != null) _inArea.Remove(batchLinker.target.batchID);
            }
        }
    }
}
