/*
 * Sends friend-list and guild-list requests to the game server one at a time from a queue of
 * batches, with one GUID key per batch. Process maps a purpose to one to three entries and sends
 * the head only when the queue was idle. Each reply is reported through Listen with its type.
 * Listen dequeues a matching head, then either requests the batch's next entry or ends the batch,
 * runs its callback and starts the following batch. Clear empties the queue without running
 * callbacks.
 */
using System.Collections.Generic;
using System;

public class KFAGSeqManager : Singleton<KFAGSeqManager>
{
	/// <summary>
	/// The popup purposes queue both requests with no callback, so an ActionEvent passed with them
	/// never runs. The silence purposes attach the caller's callback to the batch's last entry.
	/// </summary>
	public enum EPurposeSeq
	{
		None = 0,
		FriendListPopup,
		GuildListPopup,
		SilenceFriendList,
		SilenceGuildList,
		SilenceFriendAndGuildList,
	}

	/// <summary>
	/// None sends nothing and ends its batch as soon as it reaches the head.
	/// </summary>
	public enum ESeqenceType
	{
		None = 0,
		FriendReq,
		GuildReq,
	}

	public class FAGSeqData
	{
		public string Key;
		public EPurposeSeq PurposeSeq;
		public ESeqenceType SeqenceType;
		public Action<FAGSeqData> ActionEvent;

		public FAGSeqData () { }

		public static FAGSeqData Create(string Key, KFAGSeqManager.EPurposeSeq PurposeSeq, KFAGSeqManager.ESeqenceType SeqenceType, Action<FAGSeqData> ActionEvent )
		{
			return new FAGSeqData() 
			{
				Key = Key,
				PurposeSeq = PurposeSeq,
				SeqenceType = SeqenceType,
				ActionEvent = ActionEvent
			};
		}
	}

	public KFAGSeqManager() 
	{
		SeqDataQueue = new Queue<FAGSeqData>();
	}

	public Queue<FAGSeqData> SeqDataQueue { get; private set; }

	public void Process(EPurposeSeq PurposeSeq, Action<FAGSeqData> ActionEvent = null)
	{
		UnityEngine.Debug.Log(string.Format("KFAGSeqManager::Process({0})", PurposeSeq));

		// All entries of one batch share this key, and Remain and Cancel group on it. Each call
		// gets a new unique key, so two batches never share one.
		var key = Guid.NewGuid().ToString();
		// Read before enqueuing, so a non-empty queue means an earlier batch is still pending and
		// this one must wait.
		bool idle = 0 == SeqDataQueue.Count;

		switch (PurposeSeq)
		{
			case EPurposeSeq.FriendListPopup:
			{
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.FriendReq, null));
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.GuildReq, null));				
			}
			break;
			case EPurposeSeq.GuildListPopup:
			{
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.GuildReq, null));
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.FriendReq, null));
			}
			break;
			case EPurposeSeq.SilenceFriendList:
			{
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.FriendReq, ActionEvent));
			}
			break;
			case EPurposeSeq.SilenceGuildList:
			{
                SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.GuildReq, ActionEvent));
            }
            break;
			case EPurposeSeq.SilenceFriendAndGuildList:
			{
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.FriendReq, null));
				SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.GuildReq, null));
                SeqDataQueue.Enqueue(FAGSeqData.Create(key, PurposeSeq, ESeqenceType.None, ActionEvent));
            }
			break;
        }

		// The head is sent only when no earlier batch was queued. Otherwise the new batch is
		// requested once the earlier one ends.
		if ( idle )
		{
			Request(SeqDataQueue.Peek());
		}
	}

	private void Request(FAGSeqData SeqData)
	{
		UnityEngine.Debug.Log(string.Format("KFAGSeqManager::Next({0}, {1})", SeqData.PurposeSeq, SeqData.SeqenceType));

		// A None entry completes itself: Listen dequeues it and runs the batch end, so
		// SilenceFriendAndGuildList reports only after both replies.
		if ( ESeqenceType.None == SeqData.SeqenceType )
		{
			Listen(ESeqenceType.None);
		}

		if ( ESeqenceType.FriendReq == SeqData.SeqenceType )
		{
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.FriendListReq(Nettention.Proud.HostID.HostID_Server,  Nettention.Proud.RmiContext.ReliableSend);
        }
        else if (ESeqenceType.GuildReq == SeqData.SeqenceType)
		{
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetGuildInfoReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
        }
    }

	public void Clear()
	{
		SeqDataQueue.Clear();
	}

	/// <summary>
	/// Drops head entries while they carry Key and stops at the first entry of another batch,
	/// leaving later batches queued.
	/// </summary>
	private void Cancel(string Key)
	{
		if ( 0 == SeqDataQueue.Count )
		{
			return;
		}

		FAGSeqData SeqData = SeqDataQueue.Peek();
		
		while ( SeqData != null )
		{
			if ( Key == SeqData.Key )
			{
				SeqDataQueue.Dequeue();
			}
			else
			{
				return;
			}

			if ( 0 == SeqDataQueue.Count )
			{
				break;
			}

			SeqData = SeqDataQueue.Peek();
		}
	}

	private bool Remain(string Key)
	{
		// Batches stay adjacent in the queue, so after Listen dequeues the head, a match here
		// means the new head belongs to the same batch.
		var Temp = new List<FAGSeqData>(SeqDataQueue);
		
		for ( int i=0; i<Temp.Count; ++i )
		{
			if ( Temp[i].Key == Key )
			{
				return true;
			}
		}
		
		return false;
	}

	public void Listen(ESeqenceType SeqenceType)
	{
		if ( 0 == SeqDataQueue.Count )
		{
			return;
		}
		
		FAGSeqData SeqData = SeqDataQueue.Peek();
		
		// A reply whose type differs from the head's is ignored and leaves the queue unchanged.
		if ( SeqenceType == SeqData.SeqenceType )
		{
			SeqDataQueue.Dequeue();
			
			if ( Remain(SeqData.Key) )
			{
				SeqData = SeqDataQueue.Peek();
				
				if ( SeqData != null )
				{
					Request(SeqData);
				}
			}
			else
			{
				UnityEngine.Debug.Log(string.Format("KFAGSeqManager::End({0})", SeqData.PurposeSeq));

				// Read before the callback runs. If the queue was empty and the callback calls
				// Process, Process sends the new head itself, and next stays false so it is not
				// sent twice. If the callback calls Clear, the second Count check stops the
				// request.
				bool next = SeqDataQueue.Count > 0;

				if ( SeqData.ActionEvent != null )
				{
					SeqData.ActionEvent(SeqData);
				}

				if ( next && SeqDataQueue.Count > 0 )
				{
					Request(SeqDataQueue.Peek());
				}
			}
		}
	}
}
