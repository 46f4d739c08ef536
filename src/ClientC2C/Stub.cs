/*
 * Turns incoming peer-to-peer RMI messages into calls on replaceable handlers.
 * ProcessReceivedMessage reads the RMI ID, picks the case for that ID, reads that message's
 * arguments in a fixed order and invokes the public delegate field named after the message. Around
 * each call it can build a comma-joined argument string for NotifyCallFromStub and raise
 * before/after profiling summaries with the elapsed milliseconds, each behind an inherited flag.
 * Handlers are set by assigning the delegate fields; every field starts as a method returning
 * false, which makes the stub warn that the RMI is not implemented. Unreadable or unknown IDs
 * rewind the message's read offset and return false, and every recognised ID returns true.
 */
namespace ClientC2C
{

/// <summary>
/// The class declares none of core, enableNotifyCallFromStub, enableStubProfiling,
/// NotifyCallFromStub or ShowUnknownHostIDWarning, so all of them come from the RmiStub base. Its
/// own members are the per-message delegate types, the name constants and the handler fields below,
/// and it keeps no other state between calls.
/// </summary>
public class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// Runs once per received message. The result says whether this stub recognised the RMI ID, not
	/// whether the handler did anything. It is true for every case in the switch and false only for
	/// an unreadable or unmatched ID; in those two paths the message's ReadOffset is put back to
	/// its entry value. hostTag is never interpreted here and is only copied into the RmiContext
	/// and the profiling summaries.
	/// </summary>
	public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage __pa,object hostTag)
	{
		// This is the sender's host ID. Handlers receive it as their remote argument, and the
		// profiling summaries record it as hostID. It always equals rmiContext.sentFrom, since
		// both are read from RemoteHostID.
		Nettention.Proud.HostID __adapter = __pa.RemoteHostID;

		// A sender of HostID_None only raises a warning. Decoding and dispatch carry on, and the
		// handler then receives HostID_None as its remote argument.
		if(__adapter == Nettention.Proud.HostID.HostID_None)
			ShowUnknownHostIDWarning(__adapter);
		
		// Every Read below advances this message's ReadOffset, so the sequence of reads is what
		// walks through the payload. The offset only moves backwards at the two rewinds.
		Nettention.Proud.Message __msg=__pa.ReadOnlyMessage;
		
		// The offset is captured before the ID is read so the two rejection paths can rewind.
		// Without it, a false return would hand back a message whose ID was already consumed.
		int readOffset = __msg.ReadOffset;
		
		// Starts as RmiID_None. The value only matters when Read fails, and in that case the
		// method returns before using it.
		Nettention.Proud.RmiID __rmiID=Nettention.Proud.RmiID.RmiID_None;
		if ( !__msg.Read(out __rmiID) )
		{
			// Rewinds to the entry offset, so the message comes back unconsumed together with the
			// false result.
			__msg.ReadOffset = readOffset;
			return false;
		}

		// Every case sits in its own braces, which lets each one declare locals with the same
		// names (__rmiContext, __summary, __timeBefore, __fn_ret) without clashing. All cases
		// follow one sequence: build the context, read the arguments, post-check, optionally log,
		// optionally raise the before summary, make the timed handler call, and optionally raise
		// the after summary.
		switch(__rmiID)
		{
		#region P2P_RemoteRandomSeed
		// Carries a single int. As the first case, its steps are the template that the remaining
		// cases repeat with their own argument lists.
		case Common.P2P_RemoteRandomSeed:
		{
			// A new RmiContext per message records how this copy arrived: the sender, whether it
			// was relayed, the host tag, and its encryption and compression modes. Handlers
			// receive it as their second argument.
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// Arguments must be read in exactly the order and with exactly the types the sender
			// wrote them. Each Read advances the offset, so one wrong type or one swapped pair
			// misplaces every later value. Here seed is the only argument.
			int seed;
			Nettention.Proud.Marshaler.Read( __msg, out seed ); //1
			
			// Runs after the last argument read and before anything is logged or dispatched, and
			// receives the message and the RMI name. Any new argument read belongs above this
			// call, not after it.
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteRandomSeed);

			// The string is built only when logging is on, so the conversions and concatenations
			// are skipped otherwise.
			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// Every argument is appended with a trailing comma, so a seed of 12345 yields
				// "12345,". NotifyCallFromStub receives the ID, the name constant and this string.
				__strbuf += seed.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteRandomSeed,__strbuf);
			}

			// The before summary is raised ahead of the timestamp below, so time spent in
			// BeforeRmiInvocation subscribers is not counted in elapsedTime.
			if(enableStubProfiling)
			{
				// A fresh summary object is created each time. It names the RMI by both ID and
				// string and carries the sender and host tag, but not the arguments.
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteRandomSeed;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			// The timestamp is taken whether or not profiling is on; only the after block reads
			// it.
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler's bool means "handled", not success of the game action. With the default
			// field in place it returns false, which leads to the not-implemented warning below;
			// the method still returns true for this ID.
			bool __fn_ret = P2P_RemoteRandomSeed(__adapter ,__rmiContext ,seed );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteRandomSeed);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteRandomSeed;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				// elapsedTime covers the handler call and, when the handler returned false, the
				// warning call as well. A start of 5000 ms and an end of 5004 ms give 4. Both
				// values are whole milliseconds, so a handler that finishes within the same
				// millisecond reports 0.
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			// break leads to the shared return true at the end of the method.
			break;
		}
		#endregion
		#region P2P_RemotePlayerAnimState
		// Two ints, charUID then animState. The layout is identical to P2P_RemotePetAnimState, and
		// only the RMI ID decides which handler receives the values.
		case Common.P2P_RemotePlayerAnimState:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// charUID is read before animState. Both are ints, so a sender that swapped them would
			// not make either read fail; the two values would simply trade places.
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			int animState;
			Nettention.Proud.Marshaler.Read( __msg, out animState ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePlayerAnimState);

			if(enableNotifyCallFromStub)
			{
				// With charUID 7 and animState 3, the log string is "7,3,".
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				__strbuf += animState.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePlayerAnimState,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePlayerAnimState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Both ints are passed straight through, and this stub does not interpret animState.
			bool __fn_ret = P2P_RemotePlayerAnimState(__adapter ,__rmiContext ,charUID ,animState );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePlayerAnimState);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePlayerAnimState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteKillMonsterRetNotify
		// Four ints in the order ServerErrCode, roomID, charUID, trgMonsterTID. All four are
		// handed on as read, so interpreting the error code is up to the handler.
		case Common.P2P_RemoteKillMonsterRetNotify:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// ServerErrCode comes first on the wire. A sender that wrote roomID first would have
			// its room number delivered as the error code, because both are ints.
			int ServerErrCode;
			Nettention.Proud.Marshaler.Read( __msg, out ServerErrCode ); //1
			int roomID;
			Nettention.Proud.Marshaler.Read( __msg, out roomID ); //1
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			int trgMonsterTID;
			Nettention.Proud.Marshaler.Read( __msg, out trgMonsterTID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteKillMonsterRetNotify);

			if(enableNotifyCallFromStub)
			{
				// With ServerErrCode 0, roomID 12, charUID 7 and trgMonsterTID 3001, the log
				// string is "0,12,7,3001,".
				string __strbuf = string.Empty;
				__strbuf += ServerErrCode.ToString() +",";
				__strbuf += roomID.ToString() +",";
				__strbuf += charUID.ToString() +",";
				__strbuf += trgMonsterTID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteKillMonsterRetNotify,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteKillMonsterRetNotify;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler receives all four values in wire order, after the sender and the
			// context.
			bool __fn_ret = P2P_RemoteKillMonsterRetNotify(__adapter ,__rmiContext ,ServerErrCode ,roomID ,charUID ,trgMonsterTID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteKillMonsterRetNotify);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteKillMonsterRetNotify;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteUserHPMP
		// One int followed by three floats: charUID, hp, mp, petHP. The floats are delivered
		// exactly as read.
		case Common.P2P_RemoteUserHPMP:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// charUID must be read before the floats. Reading hp first would misread every value
			// after it.
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			float hp;
			Nettention.Proud.Marshaler.Read( __msg, out hp ); //1
			float mp;
			Nettention.Proud.Marshaler.Read( __msg, out mp ); //1
			float petHP;
			Nettention.Proud.Marshaler.Read( __msg, out petHP ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteUserHPMP);

			if(enableNotifyCallFromStub)
			{
				// With charUID 7, hp 80, mp 25 and petHP 0, the log string is "7,80,25,0,",
				// because whole-valued floats print without a decimal part.
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				__strbuf += hp.ToString() +",";
				__strbuf += mp.ToString() +",";
				__strbuf += petHP.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteUserHPMP,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUserHPMP;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// petHP arrives in the same message as hp and mp, so the handler receives all three
			// figures from a single call.
			bool __fn_ret = P2P_RemoteUserHPMP(__adapter ,__rmiContext ,charUID ,hp ,mp ,petHP );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteUserHPMP);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUserHPMP;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteCreateBulletEx
		// Mixes the two marshalers. The ints and the long attackerOID go through
		// Nettention.Proud.Marshaler, while the two Vector3 values go through the
		// Shared.DataMarshaler overloads.
		case Common.P2P_RemoteCreateBulletEx:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int eAttackSystemType;
			Nettention.Proud.Marshaler.Read( __msg, out eAttackSystemType ); //1
			int TID;
			Nettention.Proud.Marshaler.Read( __msg, out TID ); //1
			// attackerOID is a long, while TID and bulletSeqNo are ints. The sender has to write
			// the same widths, or every later field, including both vectors, is misread.
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			int bulletSeqNo;
			Nettention.Proud.Marshaler.Read( __msg, out bulletSeqNo ); //1
			// position is read before direction. Both are Vector3, so swapped writes on the
			// sending side would not fail; they would just exchange the two values.
			UnityEngine.Vector3 position;
			Shared.DataMarshaler.Read( __msg, out position ); //5
			UnityEngine.Vector3 direction;
			Shared.DataMarshaler.Read( __msg, out direction ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteCreateBulletEx);

			if(enableNotifyCallFromStub)
			{
				// With eAttackSystemType 1, TID 500, attackerOID 90001 and bulletSeqNo 4, the
				// string starts "1,500,90001,4," before the text of the two vectors is appended.
				string __strbuf = string.Empty;
				__strbuf += eAttackSystemType.ToString() +",";
				__strbuf += TID.ToString() +",";
				__strbuf += attackerOID.ToString() +",";
				__strbuf += bulletSeqNo.ToString() +",";
				__strbuf += position.ToString() +",";
				__strbuf += direction.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteCreateBulletEx,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateBulletEx;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// bulletSeqNo is passed through as read. This stub keeps no record of earlier bullets,
			// so every value reaches the handler unchanged.
			bool __fn_ret = P2P_RemoteCreateBulletEx(__adapter ,__rmiContext ,eAttackSystemType ,TID ,attackerOID ,bulletSeqNo ,position ,direction );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteCreateBulletEx);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateBulletEx;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteExplodeBullet
		// Reads the long targetOID before the int bulletTID, and the handler receives them in that
		// order.
		case Common.P2P_RemoteExplodeBullet:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// targetOID is a long here, like the OID values in the bullet, buff and abnormal
			// messages, while the enemy and character IDs elsewhere are ints.
			long targetOID;
			Nettention.Proud.Marshaler.Read( __msg, out targetOID ); //1
			int bulletTID;
			Nettention.Proud.Marshaler.Read( __msg, out bulletTID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteExplodeBullet);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With targetOID 90001 and bulletTID 7, the log string is "90001,7,".
				__strbuf += targetOID.ToString() +",";
				__strbuf += bulletTID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteExplodeBullet,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteExplodeBullet;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Passed on unchanged. The stub holds no list of created bullets, so every explode
			// message reaches the handler regardless of earlier messages.
			bool __fn_ret = P2P_RemoteExplodeBullet(__adapter ,__rmiContext ,targetOID ,bulletTID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteExplodeBullet);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteExplodeBullet;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteTransformFast
		// Two ints, a Vector3, then two floats: type, id, position, direction, speed. Unlike
		// P2P_RemotePlayerMove, the object is identified by a type and id pair, while direction is
		// still a single float.
		case Common.P2P_RemoteTransformFast:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int type;
			Nettention.Proud.Marshaler.Read( __msg, out type ); //1
			int id;
			Nettention.Proud.Marshaler.Read( __msg, out id ); //1
			// position is the only value here that goes through Shared.DataMarshaler; the scalars
			// around it use the Nettention marshaler.
			UnityEngine.Vector3 position;
			Shared.DataMarshaler.Read( __msg, out position ); //5
			float direction;
			Nettention.Proud.Marshaler.Read( __msg, out direction ); //1
			float speed;
			Nettention.Proud.Marshaler.Read( __msg, out speed ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteTransformFast);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += type.ToString() +",";
				__strbuf += id.ToString() +",";
				__strbuf += position.ToString() +",";
				// direction and speed are floats written back to back, so their order on the wire
				// has to match exactly; a swap would deliver each as the other.
				__strbuf += direction.ToString() +",";
				__strbuf += speed.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteTransformFast,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteTransformFast;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler gets a single object's values. P2P_RemoteTransform reads the same five
			// field types, each as a list.
			bool __fn_ret = P2P_RemoteTransformFast(__adapter ,__rmiContext ,type ,id ,position ,direction ,speed );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteTransformFast);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteTransformFast;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteSkillStruck
		// A long attackerOID followed by five values, four of them lists read through
		// Shared.DataMarshaler: targetOIDList, skillTID, physicsDamage, magicDamage and
		// isCritical.
		case Common.P2P_RemoteSkillStruck:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			// The lists come from the out parameters of the reads and go straight to the handler.
			// The stub keeps no reference to them after the handler returns.
			System.Collections.Generic.List<long> targetOIDList;
			Shared.DataMarshaler.Read( __msg, out targetOIDList ); //5
			int skillTID;
			Nettention.Proud.Marshaler.Read( __msg, out skillTID ); //1
			// physicsDamage, magicDamage and isCritical are read as separate lists, and nothing
			// here compares their counts with targetOIDList. A handler that pairs them by index
			// has to cope with lengths that differ.
			System.Collections.Generic.List<float> physicsDamage;
			Shared.DataMarshaler.Read( __msg, out physicsDamage ); //5
			System.Collections.Generic.List<float> magicDamage;
			Shared.DataMarshaler.Read( __msg, out magicDamage ); //5
			System.Collections.Generic.List<bool> isCritical;
			Shared.DataMarshaler.Read( __msg, out isCritical ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteSkillStruck);

			if(enableNotifyCallFromStub)
			{
				// List<T>.ToString returns the type name rather than the elements. The four list
				// arguments therefore show up in the log as entries such as
				// "System.Collections.Generic.List`1[System.Int64],".
				string __strbuf = string.Empty;
				__strbuf += attackerOID.ToString() +",";
				__strbuf += targetOIDList.ToString() +",";
				__strbuf += skillTID.ToString() +",";
				__strbuf += physicsDamage.ToString() +",";
				__strbuf += magicDamage.ToString() +",";
				__strbuf += isCritical.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteSkillStruck,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteSkillStruck;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// skillTID sits between the target list and the damage lists, both in the message and
			// in the handler's parameter list.
			bool __fn_ret = P2P_RemoteSkillStruck(__adapter ,__rmiContext ,attackerOID ,targetOIDList ,skillTID ,physicsDamage ,magicDamage ,isCritical );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteSkillStruck);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteSkillStruck;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteCreateSkillBuff
		// Eight values: two ints, then attackerOID and targetOID as longs, then actionSeqNo and
		// skillbuffTID as ints, a bool bFeedBack and a float totalBullets.
		case Common.P2P_RemoteCreateSkillBuff:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int eAttackSystemType;
			Nettention.Proud.Marshaler.Read( __msg, out eAttackSystemType ); //1
			int TID;
			Nettention.Proud.Marshaler.Read( __msg, out TID ); //1
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			// attackerOID and targetOID are both longs. If the sending side swapped them, the
			// reads would still succeed and the two values would simply be exchanged.
			long targetOID;
			Nettention.Proud.Marshaler.Read( __msg, out targetOID ); //1
			int actionSeqNo;
			Nettention.Proud.Marshaler.Read( __msg, out actionSeqNo ); //1
			int skillbuffTID;
			Nettention.Proud.Marshaler.Read( __msg, out skillbuffTID ); //1
			// bFeedBack is the only bool in this message and sits between the ints and the final
			// float. Its position must match the sender's, or totalBullets is misread.
			bool bFeedBack;
			Nettention.Proud.Marshaler.Read( __msg, out bFeedBack ); //1
			float totalBullets;
			Nettention.Proud.Marshaler.Read( __msg, out totalBullets ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteCreateSkillBuff);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += eAttackSystemType.ToString() +",";
				__strbuf += TID.ToString() +",";
				__strbuf += attackerOID.ToString() +",";
				__strbuf += targetOID.ToString() +",";
				__strbuf += actionSeqNo.ToString() +",";
				__strbuf += skillbuffTID.ToString() +",";
				// bool.ToString prints "True" or "False", so the tail of the log string for
				// bFeedBack true and totalBullets 3 is "True,3,".
				__strbuf += bFeedBack.ToString() +",";
				__strbuf += totalBullets.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteCreateSkillBuff,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateSkillBuff;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All eight values reach the handler in wire order after the context.
			bool __fn_ret = P2P_RemoteCreateSkillBuff(__adapter ,__rmiContext ,eAttackSystemType ,TID ,attackerOID ,targetOID ,actionSeqNo ,skillbuffTID ,bFeedBack ,totalBullets );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteCreateSkillBuff);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateSkillBuff;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemotePetUseSkill
		// An int charUID followed by a float durationTime.
		case Common.P2P_RemotePetUseSkill:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			// durationTime is the float read after the int, and it is passed to the handler as
			// read.
			float durationTime;
			Nettention.Proud.Marshaler.Read( __msg, out durationTime ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePetUseSkill);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				// With charUID 7 and durationTime 3, the log string is "7,3,".
				__strbuf += durationTime.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePetUseSkill,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetUseSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Only charUID and durationTime are forwarded. P2P_RemotePetFreeSkill carries the same
			// charUID without a duration.
			bool __fn_ret = P2P_RemotePetUseSkill(__adapter ,__rmiContext ,charUID ,durationTime );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePetUseSkill);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetUseSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteCreateSummon
		// Two ints, a long, an int, a Vector3 and a float: eAttackSystemType, TID, attackerOID,
		// summonUID, spawnPos, fRadius. The first three values follow the same order as in
		// P2P_RemoteCreateBulletEx, P2P_RemoteCreateSkillBuff and P2P_RemoteCreateAbnormal.
		case Common.P2P_RemoteCreateSummon:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int eAttackSystemType;
			Nettention.Proud.Marshaler.Read( __msg, out eAttackSystemType ); //1
			int TID;
			Nettention.Proud.Marshaler.Read( __msg, out TID ); //1
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			// summonUID is an int, while attackerOID is a long. P2P_RemoteSyncSummon also reads
			// summonUID as an int.
			int summonUID;
			Nettention.Proud.Marshaler.Read( __msg, out summonUID ); //1
			UnityEngine.Vector3 spawnPos;
			// spawnPos is the only value decoded by Shared.DataMarshaler here; fRadius after it
			// goes back to the Nettention marshaler.
			Shared.DataMarshaler.Read( __msg, out spawnPos ); //5
			float fRadius;
			Nettention.Proud.Marshaler.Read( __msg, out fRadius ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteCreateSummon);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += eAttackSystemType.ToString() +",";
				__strbuf += TID.ToString() +",";
				__strbuf += attackerOID.ToString() +",";
				__strbuf += summonUID.ToString() +",";
				__strbuf += spawnPos.ToString() +",";
				__strbuf += fRadius.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteCreateSummon,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All six values are forwarded in wire order, and fRadius arrives exactly as read.
			bool __fn_ret = P2P_RemoteCreateSummon(__adapter ,__rmiContext ,eAttackSystemType ,TID ,attackerOID ,summonUID ,spawnPos ,fRadius );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteCreateSummon);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteDeleteSummon
		// A single int, pcID. The handler receives only pcID, the sender and the context.
		case Common.P2P_RemoteDeleteSummon:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int pcID;
			Nettention.Proud.Marshaler.Read( __msg, out pcID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteDeleteSummon);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With pcID 7, the log string is "7,".
				__strbuf += pcID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteDeleteSummon,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			bool __fn_ret = P2P_RemoteDeleteSummon(__adapter ,__rmiContext ,pcID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteDeleteSummon);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEmoticon
		// Two ints, CharUID then EmotionTID. The capitalised parameter names carry over into the
		// delegate signature.
		case Common.P2P_RemoteEmoticon:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int CharUID;
			Nettention.Proud.Marshaler.Read( __msg, out CharUID ); //1
			int EmotionTID;
			Nettention.Proud.Marshaler.Read( __msg, out EmotionTID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEmoticon);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += CharUID.ToString() +",";
				// With CharUID 7 and EmotionTID 12, the log string is "7,12,".
				__strbuf += EmotionTID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEmoticon,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEmoticon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// EmotionTID is passed on as a raw int, and any lookup of it is left to the handler.
			bool __fn_ret = P2P_RemoteEmoticon(__adapter ,__rmiContext ,CharUID ,EmotionTID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEmoticon);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEmoticon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemotePetAnimState
		// Same two-int layout as P2P_RemotePlayerAnimState. Separate RMI IDs let player and pet
		// animation updates go to different handlers.
		case Common.P2P_RemotePetAnimState:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			int animState;
			Nettention.Proud.Marshaler.Read( __msg, out animState ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePetAnimState);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				__strbuf += animState.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePetAnimState,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetAnimState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// charUID is forwarded exactly as in the player variant. The stub tells the two apart
			// only by the RMI ID.
			bool __fn_ret = P2P_RemotePetAnimState(__adapter ,__rmiContext ,charUID ,animState );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePetAnimState);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetAnimState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEnemyNextAI
		// Two ints and a bool: enemyID, enemyAI, isImmediately.
		case Common.P2P_RemoteEnemyNextAI:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int enemyID;
			Nettention.Proud.Marshaler.Read( __msg, out enemyID ); //1
			int enemyAI;
			Nettention.Proud.Marshaler.Read( __msg, out enemyAI ); //1
			// isImmediately is the last value in the message, read after both ints.
			bool isImmediately;
			Nettention.Proud.Marshaler.Read( __msg, out isImmediately ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEnemyNextAI);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += enemyID.ToString() +",";
				__strbuf += enemyAI.ToString() +",";
				// With enemyID 3, enemyAI 2 and isImmediately true, the log string is "3,2,True,".
				__strbuf += isImmediately.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEnemyNextAI,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyNextAI;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The stub does not act on isImmediately itself; it only forwards it.
			bool __fn_ret = P2P_RemoteEnemyNextAI(__adapter ,__rmiContext ,enemyID ,enemyAI ,isImmediately );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEnemyNextAI);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyNextAI;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteIngameLoaded
		// One int, clientID.
		case Common.P2P_RemoteIngameLoaded:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int clientID;
			Nettention.Proud.Marshaler.Read( __msg, out clientID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteIngameLoaded);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += clientID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteIngameLoaded,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteIngameLoaded;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// clientID comes from the payload, while remote and rmiContext.sentFrom come from the
			// transport. The handler receives both, and the stub never compares them.
			bool __fn_ret = P2P_RemoteIngameLoaded(__adapter ,__rmiContext ,clientID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteIngameLoaded);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteIngameLoaded;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemotePlayerMove
		// An int, a Vector3 and two floats: charUID, position, direction, speed. The layout is the
		// same as P2P_RemotePetMove's.
		case Common.P2P_RemotePlayerMove:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			UnityEngine.Vector3 position;
			// position is decoded by Shared.DataMarshaler between the Nettention-marshaled charUID
			// and the two floats.
			Shared.DataMarshaler.Read( __msg, out position ); //5
			float direction;
			Nettention.Proud.Marshaler.Read( __msg, out direction ); //1
			float speed;
			Nettention.Proud.Marshaler.Read( __msg, out speed ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePlayerMove);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				__strbuf += position.ToString() +",";
				__strbuf += direction.ToString() +",";
				// With charUID 7, direction 90 and speed 5, the string has the shape
				// "7,<position>,90,5,", with the Vector3's own text in the middle.
				__strbuf += speed.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePlayerMove,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePlayerMove;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Each move message goes to the handler as it arrives. The stub does no smoothing,
			// reordering or dropping of older positions.
			bool __fn_ret = P2P_RemotePlayerMove(__adapter ,__rmiContext ,charUID ,position ,direction ,speed );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePlayerMove);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePlayerMove;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteUserLevelUp
		// Two ints, charUID then level.
		case Common.P2P_RemoteUserLevelUp:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			int level;
			Nettention.Proud.Marshaler.Read( __msg, out level ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteUserLevelUp);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				// With charUID 7 and level 10, the log string is "7,10,".
				__strbuf += level.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteUserLevelUp,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUserLevelUp;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// level is forwarded as read, with no comparison against any earlier value.
			bool __fn_ret = P2P_RemoteUserLevelUp(__adapter ,__rmiContext ,charUID ,level );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteUserLevelUp);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUserLevelUp;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteDeleteBullet
		// A string, a bool, a Vector3 and another string, in the order bulletInstanceID, bHitObj,
		// hitObjPos, hitObjFxName. This bullet message identifies the bullet by a string rather
		// than by an int.
		case Common.P2P_RemoteDeleteBullet:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// bulletInstanceID and hitObjFxName are strings read through the Nettention marshaler,
			// and the vector between them uses Shared.DataMarshaler.
			string bulletInstanceID;
			Nettention.Proud.Marshaler.Read( __msg, out bulletInstanceID ); //1
			bool bHitObj;
			Nettention.Proud.Marshaler.Read( __msg, out bHitObj ); //1
			UnityEngine.Vector3 hitObjPos;
			// hitObjPos is always read, whatever bHitObj holds, because the wire always carries
			// the vector.
			Shared.DataMarshaler.Read( __msg, out hitObjPos ); //5
			string hitObjFxName;
			Nettention.Proud.Marshaler.Read( __msg, out hitObjFxName ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteDeleteBullet);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// The two strings are logged through ToString, so their text goes into the log as
				// is, each followed by a comma.
				__strbuf += bulletInstanceID.ToString() +",";
				__strbuf += bHitObj.ToString() +",";
				__strbuf += hitObjPos.ToString() +",";
				__strbuf += hitObjFxName.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteDeleteBullet,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteBullet;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler receives hitObjPos even when bHitObj is false and decides itself whether
			// to use it.
			bool __fn_ret = P2P_RemoteDeleteBullet(__adapter ,__rmiContext ,bulletInstanceID ,bHitObj ,hitObjPos ,hitObjFxName );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteDeleteBullet);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteBullet;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteUseSkill
		// A long attackerOID, then an int skillTID.
		case Common.P2P_RemoteUseSkill:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			int skillTID;
			Nettention.Proud.Marshaler.Read( __msg, out skillTID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteUseSkill);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += attackerOID.ToString() +",";
				// With attackerOID 90001 and skillTID 200, the log string is "90001,200,".
				__strbuf += skillTID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteUseSkill,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUseSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Only attackerOID and skillTID are forwarded. P2P_RemoteSkillStruck starts with the
			// same long attackerOID and also carries a skillTID, together with target and damage
			// lists.
			bool __fn_ret = P2P_RemoteUseSkill(__adapter ,__rmiContext ,attackerOID ,skillTID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteUseSkill);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteUseSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteCreateAbnormal
		// Two ints, two longs, two ints, two floats and a Vector3: nine values that must be read
		// in this exact order.
		case Common.P2P_RemoteCreateAbnormal:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int eAttackSystemType;
			Nettention.Proud.Marshaler.Read( __msg, out eAttackSystemType ); //1
			int TID;
			Nettention.Proud.Marshaler.Read( __msg, out TID ); //1
			long attackerOID;
			Nettention.Proud.Marshaler.Read( __msg, out attackerOID ); //1
			// targetOID follows attackerOID, both longs, as in P2P_RemoteCreateSkillBuff; the two
			// messages share the layout of their first five values.
			long targetOID;
			Nettention.Proud.Marshaler.Read( __msg, out targetOID ); //1
			int actionSeqNo;
			Nettention.Proud.Marshaler.Read( __msg, out actionSeqNo ); //1
			int abnormalTID;
			Nettention.Proud.Marshaler.Read( __msg, out abnormalTID ); //1
			// physicsDotDamage and magicDotDamage are adjacent floats, so their order must match
			// the sender exactly. Swapping them would move the values between the two parameters
			// without any read failing.
			float physicsDotDamage;
			Nettention.Proud.Marshaler.Read( __msg, out physicsDotDamage ); //1
			float magicDotDamage;
			Nettention.Proud.Marshaler.Read( __msg, out magicDotDamage ); //1
			// HitPos closes the message and is the only value here decoded by
			// Shared.DataMarshaler.
			UnityEngine.Vector3 HitPos;
			Shared.DataMarshaler.Read( __msg, out HitPos ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteCreateAbnormal);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += eAttackSystemType.ToString() +",";
				__strbuf += TID.ToString() +",";
				__strbuf += attackerOID.ToString() +",";
				__strbuf += targetOID.ToString() +",";
				__strbuf += actionSeqNo.ToString() +",";
				__strbuf += abnormalTID.ToString() +",";
				__strbuf += physicsDotDamage.ToString() +",";
				__strbuf += magicDotDamage.ToString() +",";
				__strbuf += HitPos.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteCreateAbnormal,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateAbnormal;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All nine values reach the handler in wire order, and the damage floats are passed as
			// read.
			bool __fn_ret = P2P_RemoteCreateAbnormal(__adapter ,__rmiContext ,eAttackSystemType ,TID ,attackerOID ,targetOID ,actionSeqNo ,abnormalTID ,physicsDotDamage ,magicDotDamage ,HitPos );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteCreateAbnormal);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteCreateAbnormal;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteSyncSummon
		// An int, a string and a Vector3: summonUID, rotSlotName, eulerAngles.
		case Common.P2P_RemoteSyncSummon:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int summonUID;
			Nettention.Proud.Marshaler.Read( __msg, out summonUID ); //1
			// rotSlotName is read as a string between the int and the vector. Its content is
			// passed on without being matched against anything here.
			string rotSlotName;
			Nettention.Proud.Marshaler.Read( __msg, out rotSlotName ); //1
			UnityEngine.Vector3 eulerAngles;
			Shared.DataMarshaler.Read( __msg, out eulerAngles ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteSyncSummon);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += summonUID.ToString() +",";
				// With summonUID 5 and rotSlotName "Head", the log string starts "5,Head,",
				// followed by the vector's text and a comma.
				__strbuf += rotSlotName.ToString() +",";
				__strbuf += eulerAngles.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteSyncSummon,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteSyncSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// summonUID is the same int type that P2P_RemoteCreateSummon reads, so a handler can
			// match the two messages by that value.
			bool __fn_ret = P2P_RemoteSyncSummon(__adapter ,__rmiContext ,summonUID ,rotSlotName ,eulerAngles );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteSyncSummon);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteSyncSummon;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteDeleteHostData
		// Four bools in the order bAbnormalHost, bBulletHost, bSkillBuffHost, bSummonHost. All
		// four share one type, so only their order on the wire tells them apart.
		case Common.P2P_RemoteDeleteHostData:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			bool bAbnormalHost;
			Nettention.Proud.Marshaler.Read( __msg, out bAbnormalHost ); //1
			bool bBulletHost;
			Nettention.Proud.Marshaler.Read( __msg, out bBulletHost ); //1
			bool bSkillBuffHost;
			Nettention.Proud.Marshaler.Read( __msg, out bSkillBuffHost ); //1
			bool bSummonHost;
			Nettention.Proud.Marshaler.Read( __msg, out bSummonHost ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteDeleteHostData);

			if(enableNotifyCallFromStub)
			{
				// With true, false, false, true, the log string is "True,False,False,True,".
				string __strbuf = string.Empty;
				__strbuf += bAbnormalHost.ToString() +",";
				__strbuf += bBulletHost.ToString() +",";
				__strbuf += bSkillBuffHost.ToString() +",";
				__strbuf += bSummonHost.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteDeleteHostData,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteHostData;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler gets the four flags individually. The stub calls it even when all four
			// are false.
			bool __fn_ret = P2P_RemoteDeleteHostData(__adapter ,__rmiContext ,bAbnormalHost ,bBulletHost ,bSkillBuffHost ,bSummonHost );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteDeleteHostData);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteDeleteHostData;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemotePetMove
		// Same int, Vector3, float, float layout as P2P_RemotePlayerMove; the RMI ID alone decides
		// which handler receives it.
		case Common.P2P_RemotePetMove:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			UnityEngine.Vector3 position;
			Shared.DataMarshaler.Read( __msg, out position ); //5
			float direction;
			Nettention.Proud.Marshaler.Read( __msg, out direction ); //1
			float speed;
			Nettention.Proud.Marshaler.Read( __msg, out speed ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePetMove);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += charUID.ToString() +",";
				__strbuf += position.ToString() +",";
				__strbuf += direction.ToString() +",";
				__strbuf += speed.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePetMove,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetMove;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Forwarded once per message, exactly like the player move.
			bool __fn_ret = P2P_RemotePetMove(__adapter ,__rmiContext ,charUID ,position ,direction ,speed );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePetMove);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetMove;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteTransform
		// Five lists, each read by Shared.DataMarshaler: receiverTypes, receiverUniqueIDs,
		// positions, directions, speeds. Their element types match the five fields of
		// P2P_RemoteTransformFast.
		case Common.P2P_RemoteTransform:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// The lists are read one after another, each on its own, so a message can carry lists
			// of different sizes. Nothing here checks that they line up.
			System.Collections.Generic.List<int> receiverTypes;
			Shared.DataMarshaler.Read( __msg, out receiverTypes ); //5
			System.Collections.Generic.List<int> receiverUniqueIDs;
			Shared.DataMarshaler.Read( __msg, out receiverUniqueIDs ); //5
			System.Collections.Generic.List<UnityEngine.Vector3> positions;
			Shared.DataMarshaler.Read( __msg, out positions ); //5
			System.Collections.Generic.List<float> directions;
			Shared.DataMarshaler.Read( __msg, out directions ); //5
			System.Collections.Generic.List<float> speeds;
			Shared.DataMarshaler.Read( __msg, out speeds ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteTransform);

			if(enableNotifyCallFromStub)
			{
				// Each list appears in the log under its type name, because List<T>.ToString does
				// not print elements, for example
				// "System.Collections.Generic.List`1[System.Int32],".
				string __strbuf = string.Empty;
				__strbuf += receiverTypes.ToString() +",";
				__strbuf += receiverUniqueIDs.ToString() +",";
				__strbuf += positions.ToString() +",";
				__strbuf += directions.ToString() +",";
				__strbuf += speeds.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteTransform,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteTransform;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All five lists go to the handler in one call, which lets a single message update
			// several receivers if the handler pairs the entries by index.
			bool __fn_ret = P2P_RemoteTransform(__adapter ,__rmiContext ,receiverTypes ,receiverUniqueIDs ,positions ,directions ,speeds );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteTransform);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteTransform;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemotePetFreeSkill
		// A single int, charUID.
		case Common.P2P_RemotePetFreeSkill:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemotePetFreeSkill);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With charUID 7, the log string is "7,".
				__strbuf += charUID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemotePetFreeSkill,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetFreeSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Pairs with P2P_RemotePetUseSkill, which carries a durationTime in addition to the
			// same charUID.
			bool __fn_ret = P2P_RemotePetFreeSkill(__adapter ,__rmiContext ,charUID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemotePetFreeSkill);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemotePetFreeSkill;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEnemyDynamicCreate
		// Two ints and two Vector3 values: enemyID, npcID, position, eulerAngles.
		case Common.P2P_RemoteEnemyDynamicCreate:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int enemyID;
			Nettention.Proud.Marshaler.Read( __msg, out enemyID ); //1
			int npcID;
			Nettention.Proud.Marshaler.Read( __msg, out npcID ); //1
			UnityEngine.Vector3 position;
			Shared.DataMarshaler.Read( __msg, out position ); //5
			// position and eulerAngles are both Vector3, so their order on the wire must match.
			// Swapped writes would go unnoticed and exchange the two vectors.
			UnityEngine.Vector3 eulerAngles;
			Shared.DataMarshaler.Read( __msg, out eulerAngles ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEnemyDynamicCreate);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += enemyID.ToString() +",";
				__strbuf += npcID.ToString() +",";
				__strbuf += position.ToString() +",";
				__strbuf += eulerAngles.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEnemyDynamicCreate,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyDynamicCreate;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// enemyID and npcID are forwarded as separate ints, and the stub does not look either
			// of them up.
			bool __fn_ret = P2P_RemoteEnemyDynamicCreate(__adapter ,__rmiContext ,enemyID ,npcID ,position ,eulerAngles );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEnemyDynamicCreate);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyDynamicCreate;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEnemyDecideNextAttack
		// Three ints, a float and a bool: enemyID, enemyAttackType, attackTID, attackCoolTime,
		// isEnableStruckAttackTarget.
		case Common.P2P_RemoteEnemyDecideNextAttack:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int enemyID;
			Nettention.Proud.Marshaler.Read( __msg, out enemyID ); //1
			int enemyAttackType;
			Nettention.Proud.Marshaler.Read( __msg, out enemyAttackType ); //1
			int attackTID;
			Nettention.Proud.Marshaler.Read( __msg, out attackTID ); //1
			// attackCoolTime is the only float, read between the ints and the final bool.
			float attackCoolTime;
			Nettention.Proud.Marshaler.Read( __msg, out attackCoolTime ); //1
			bool isEnableStruckAttackTarget;
			Nettention.Proud.Marshaler.Read( __msg, out isEnableStruckAttackTarget ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEnemyDecideNextAttack);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += enemyID.ToString() +",";
				__strbuf += enemyAttackType.ToString() +",";
				__strbuf += attackTID.ToString() +",";
				__strbuf += attackCoolTime.ToString() +",";
				// With enemyID 3, enemyAttackType 1, attackTID 400, attackCoolTime 2 and the bool
				// false, the log string is "3,1,400,2,False,".
				__strbuf += isEnableStruckAttackTarget.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEnemyDecideNextAttack,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyDecideNextAttack;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All five values go to the handler in wire order after the context.
			bool __fn_ret = P2P_RemoteEnemyDecideNextAttack(__adapter ,__rmiContext ,enemyID ,enemyAttackType ,attackTID ,attackCoolTime ,isEnableStruckAttackTarget );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEnemyDecideNextAttack);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyDecideNextAttack;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEnemyAttackTarget
		// Three ints: enemyID, then the target as a targetType and targetUniqueID pair. This is
		// the same type-plus-ID shape as SenderType and SenderUniqueID in P2P_RemoteAttackStruck.
		case Common.P2P_RemoteEnemyAttackTarget:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int enemyID;
			Nettention.Proud.Marshaler.Read( __msg, out enemyID ); //1
			int targetType;
			Nettention.Proud.Marshaler.Read( __msg, out targetType ); //1
			int targetUniqueID;
			Nettention.Proud.Marshaler.Read( __msg, out targetUniqueID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEnemyAttackTarget);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += enemyID.ToString() +",";
				__strbuf += targetType.ToString() +",";
				// With enemyID 3, targetType 1 and targetUniqueID 7, the log string is "3,1,7,".
				__strbuf += targetUniqueID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEnemyAttackTarget,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyAttackTarget;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// targetType and targetUniqueID are forwarded as two separate ints; resolving them to
			// an object is up to the handler.
			bool __fn_ret = P2P_RemoteEnemyAttackTarget(__adapter ,__rmiContext ,enemyID ,targetType ,targetUniqueID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEnemyAttackTarget);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEnemyAttackTarget;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteEntityNextState
		// Two ints, entityID and state.
		case Common.P2P_RemoteEntityNextState:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int entityID;
			Nettention.Proud.Marshaler.Read( __msg, out entityID ); //1
			int state;
			Nettention.Proud.Marshaler.Read( __msg, out state ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteEntityNextState);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += entityID.ToString() +",";
				// With entityID 20 and state 2, the log string is "20,2,".
				__strbuf += state.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteEntityNextState,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEntityNextState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// state is passed as a raw int, with no enum conversion here.
			bool __fn_ret = P2P_RemoteEntityNextState(__adapter ,__rmiContext ,entityID ,state );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteEntityNextState);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteEntityNextState;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteBatchTriggerAction
		// A single int, batchID.
		case Common.P2P_RemoteBatchTriggerAction:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int batchID;
			Nettention.Proud.Marshaler.Read( __msg, out batchID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteBatchTriggerAction);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With batchID 42, the log string is "42,".
				__strbuf += batchID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteBatchTriggerAction,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteBatchTriggerAction;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Only batchID is forwarded, along with the sender and the context.
			bool __fn_ret = P2P_RemoteBatchTriggerAction(__adapter ,__rmiContext ,batchID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteBatchTriggerAction);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteBatchTriggerAction;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteIngameStart
		// Carries no arguments, so nothing is read between the RMI ID and the post-check.
		case Common.P2P_RemoteIngameStart:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			
			// The post-check runs directly after the ID read, since there are no arguments before
			// it.
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteIngameStart);

			if(enableNotifyCallFromStub)
			{
				// With no arguments the log string stays empty, and NotifyCallFromStub is still
				// called with it.
				string __strbuf = string.Empty;
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteIngameStart,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteIngameStart;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// The handler receives only the sender and the context.
			bool __fn_ret = P2P_RemoteIngameStart(__adapter ,__rmiContext );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteIngameStart);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteIngameStart;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteAttackStruck
		// Two ints, two int lists, an int, two float lists and a bool list: SenderType,
		// SenderUniqueID, ReceiverTypeList, ReceiverUniqueIDList, AttackTID, DamageList,
		// MagicDamageList, IsCriticalList.
		case Common.P2P_RemoteAttackStruck:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			// The sender is identified by a type and ID pair of plain ints, while the receivers
			// use a matching pair of lists.
			int SenderType;
			Nettention.Proud.Marshaler.Read( __msg, out SenderType ); //1
			int SenderUniqueID;
			Nettention.Proud.Marshaler.Read( __msg, out SenderUniqueID ); //1
			System.Collections.Generic.List<int> ReceiverTypeList;
			Shared.DataMarshaler.Read( __msg, out ReceiverTypeList ); //5
			System.Collections.Generic.List<int> ReceiverUniqueIDList;
			Shared.DataMarshaler.Read( __msg, out ReceiverUniqueIDList ); //5
			int AttackTID;
			Nettention.Proud.Marshaler.Read( __msg, out AttackTID ); //1
			System.Collections.Generic.List<float> DamageList;
			// The three result lists are read independently, like the receiver lists before them.
			// Their counts are not compared with each other or with the receivers.
			Shared.DataMarshaler.Read( __msg, out DamageList ); //5
			System.Collections.Generic.List<float> MagicDamageList;
			Shared.DataMarshaler.Read( __msg, out MagicDamageList ); //5
			System.Collections.Generic.List<bool> IsCriticalList;
			Shared.DataMarshaler.Read( __msg, out IsCriticalList ); //5
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteAttackStruck);

			if(enableNotifyCallFromStub)
			{
				// Scalar arguments appear with their values, while the five lists appear only by
				// type name. For SenderType 1 and SenderUniqueID 7 the string begins "1,7,", and
				// AttackTID appears between the list type names.
				string __strbuf = string.Empty;
				__strbuf += SenderType.ToString() +",";
				__strbuf += SenderUniqueID.ToString() +",";
				__strbuf += ReceiverTypeList.ToString() +",";
				__strbuf += ReceiverUniqueIDList.ToString() +",";
				__strbuf += AttackTID.ToString() +",";
				__strbuf += DamageList.ToString() +",";
				__strbuf += MagicDamageList.ToString() +",";
				__strbuf += IsCriticalList.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteAttackStruck,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteAttackStruck;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// Eight arguments go to the handler in wire order after the context.
			bool __fn_ret = P2P_RemoteAttackStruck(__adapter ,__rmiContext ,SenderType ,SenderUniqueID ,ReceiverTypeList ,ReceiverUniqueIDList ,AttackTID ,DamageList ,MagicDamageList ,IsCriticalList );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteAttackStruck);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteAttackStruck;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_Alive
		// A single int, charUID.
		case Common.P2P_Alive:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int charUID;
			Nettention.Proud.Marshaler.Read( __msg, out charUID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_Alive);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With charUID 7, the log string is "7,".
				__strbuf += charUID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_Alive,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_Alive;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// charUID is not stored anywhere in this class; each call only forwards it.
			bool __fn_ret = P2P_Alive(__adapter ,__rmiContext ,charUID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_Alive);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_Alive;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_NewHost
		// A single int, newHostCharUID.
		case Common.P2P_NewHost:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int newHostCharUID;
			Nettention.Proud.Marshaler.Read( __msg, out newHostCharUID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_NewHost);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				// With newHostCharUID 7, the log string is "7,".
				__strbuf += newHostCharUID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_NewHost,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_NewHost;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// remote identifies the peer that sent the message, which need not be the character
			// named by newHostCharUID. The handler receives both values.
			bool __fn_ret = P2P_NewHost(__adapter ,__rmiContext ,newHostCharUID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_NewHost);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_NewHost;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RegenCharacter
		// A single int, CharUID.
		case Common.P2P_RegenCharacter:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int CharUID;
			Nettention.Proud.Marshaler.Read( __msg, out CharUID ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RegenCharacter);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += CharUID.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RegenCharacter,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RegenCharacter;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// CharUID is forwarded with the sender and the context, and nothing else is read.
			bool __fn_ret = P2P_RegenCharacter(__adapter ,__rmiContext ,CharUID );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RegenCharacter);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RegenCharacter;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		#region P2P_RemoteChat
		// Two ints and a string: CharUID, SubChatType, Msg.
		case Common.P2P_RemoteChat:
		{
			Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
			__rmiContext.sentFrom = __pa.RemoteHostID;
			__rmiContext.relayed = __pa.IsRelayed;
			__rmiContext.hostTag = hostTag;
			__rmiContext.encryptMode = __pa.EncryptMode;
			__rmiContext.compressMode = __pa.CompressMode;
			int CharUID;
			Nettention.Proud.Marshaler.Read( __msg, out CharUID ); //1
			int SubChatType;
			Nettention.Proud.Marshaler.Read( __msg, out SubChatType ); //1
			string Msg;
			// Msg is read as a string and goes to the handler with no length limit or filtering
			// applied here.
			Nettention.Proud.Marshaler.Read( __msg, out Msg ); //1
			
			core.PostCheckReadMessage(__msg,RmiName_P2P_RemoteChat);

			if(enableNotifyCallFromStub)
			{
				string __strbuf = string.Empty;
				__strbuf += CharUID.ToString() +",";
				__strbuf += SubChatType.ToString() +",";
				// Msg is logged as the text itself, so CharUID 7, SubChatType 1 and Msg "hi" give
				// "7,1,hi,".
				__strbuf += Msg.ToString() +",";
				NotifyCallFromStub(__rmiID,RmiName_P2P_RemoteChat,__strbuf);
			}

			if(enableStubProfiling)
			{
				Nettention.Proud.BeforeRmiSummary __summary=new Nettention.Proud.BeforeRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteChat;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				BeforeRmiInvocation.Invoke(__summary);
			}
			long __timeBefore = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

			// All three values go to the handler in wire order.
			bool __fn_ret = P2P_RemoteChat(__adapter ,__rmiContext ,CharUID ,SubChatType ,Msg );
			if(!__fn_ret)
				core.ShowNotImplementedRmiWarning(RmiName_P2P_RemoteChat);

			if(enableStubProfiling)
			{
				Nettention.Proud.AfterRmiSummary __summary=new Nettention.Proud.AfterRmiSummary();
				__summary.rmiID = __rmiID;
				__summary.rmiName = RmiName_P2P_RemoteChat;
				__summary.hostID = __adapter;
				__summary.hostTag = hostTag;
				__summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __timeBefore;
				AfterRmiInvocation.Invoke(__summary);
			}
			break;
		}
		#endregion
		default:
			// An ID that matches none of the cases gets the same rewind and false result as an
			// unreadable header. Only recognised IDs leave the offset past the header.
			__msg.ReadOffset = readOffset;
			return false;
		}
		// Reached through every case's break, so any recognised ID returns true, even when its
		// handler returned false and only the warning was shown.
		return true;
	}

	// delegate definition of each RMI.
	#region P2P_RemoteRandomSeed
	public delegate bool P2P_RemoteRandomSeedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int seed);
	/// <summary>
	/// Each message has a delegate type for its handler signature, with the sender and context
	/// first and then the decoded arguments in wire order, plus a name constant. The name is used
	/// only for logging, the not-implemented warning and the profiling summaries. Dispatch goes by
	/// RmiID, so renaming a constant changes the reports, not the routing.
	/// </summary>
	private const string RmiName_P2P_RemoteRandomSeed="P2P_RemoteRandomSeed";
	#endregion
	#region P2P_RemotePlayerAnimState
	/// <summary>
	/// Player and pet animation delegates have identical signatures but are separate types. A
	/// method with this signature can be assigned to either field, but an instance of one delegate
	/// type can't be stored in the other's field.
	/// </summary>
	public delegate bool P2P_RemotePlayerAnimStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int animState);
	private const string RmiName_P2P_RemotePlayerAnimState="P2P_RemotePlayerAnimState";
	#endregion
	#region P2P_RemoteKillMonsterRetNotify
	public delegate bool P2P_RemoteKillMonsterRetNotifyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ServerErrCode, int roomID, int charUID, int trgMonsterTID);
	private const string RmiName_P2P_RemoteKillMonsterRetNotify="P2P_RemoteKillMonsterRetNotify";
	#endregion
	#region P2P_RemoteUserHPMP
	public delegate bool P2P_RemoteUserHPMPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, float hp, float mp, float petHP);
	private const string RmiName_P2P_RemoteUserHPMP="P2P_RemoteUserHPMP";
	#endregion
	#region P2P_RemoteCreateBulletEx
	/// <summary>
	/// Parameter order mirrors the read order in the matching case. A new argument has to go in the
	/// same position in the read sequence, this signature, the default field and the call.
	/// </summary>
	public delegate bool P2P_RemoteCreateBulletExDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, int bulletSeqNo, UnityEngine.Vector3 position, UnityEngine.Vector3 direction);
	private const string RmiName_P2P_RemoteCreateBulletEx="P2P_RemoteCreateBulletEx";
	#endregion
	#region P2P_RemoteExplodeBullet
	public delegate bool P2P_RemoteExplodeBulletDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long targetOID, int bulletTID);
	private const string RmiName_P2P_RemoteExplodeBullet="P2P_RemoteExplodeBullet";
	#endregion
	#region P2P_RemoteTransformFast
	public delegate bool P2P_RemoteTransformFastDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int type, int id, UnityEngine.Vector3 position, float direction, float speed);
	private const string RmiName_P2P_RemoteTransformFast="P2P_RemoteTransformFast";
	#endregion
	#region P2P_RemoteSkillStruck
	/// <summary>
	/// The list parameters receive the very lists that were read from the message.
	/// </summary>
	public delegate bool P2P_RemoteSkillStruckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long attackerOID, System.Collections.Generic.List<long> targetOIDList, int skillTID, System.Collections.Generic.List<float> physicsDamage, System.Collections.Generic.List<float> magicDamage, System.Collections.Generic.List<bool> isCritical);
	private const string RmiName_P2P_RemoteSkillStruck="P2P_RemoteSkillStruck";
	#endregion
	#region P2P_RemoteCreateSkillBuff
	public delegate bool P2P_RemoteCreateSkillBuffDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, long targetOID, int actionSeqNo, int skillbuffTID, bool bFeedBack, float totalBullets);
	private const string RmiName_P2P_RemoteCreateSkillBuff="P2P_RemoteCreateSkillBuff";
	#endregion
	#region P2P_RemotePetUseSkill
	public delegate bool P2P_RemotePetUseSkillDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, float durationTime);
	private const string RmiName_P2P_RemotePetUseSkill="P2P_RemotePetUseSkill";
	#endregion
	#region P2P_RemoteCreateSummon
	public delegate bool P2P_RemoteCreateSummonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, int summonUID, UnityEngine.Vector3 spawnPos, float fRadius);
	private const string RmiName_P2P_RemoteCreateSummon="P2P_RemoteCreateSummon";
	#endregion
	#region P2P_RemoteDeleteSummon
	public delegate bool P2P_RemoteDeleteSummonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int pcID);
	private const string RmiName_P2P_RemoteDeleteSummon="P2P_RemoteDeleteSummon";
	#endregion
	#region P2P_RemoteEmoticon
	public delegate bool P2P_RemoteEmoticonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID, int EmotionTID);
	private const string RmiName_P2P_RemoteEmoticon="P2P_RemoteEmoticon";
	#endregion
	#region P2P_RemotePetAnimState
	public delegate bool P2P_RemotePetAnimStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int animState);
	private const string RmiName_P2P_RemotePetAnimState="P2P_RemotePetAnimState";
	#endregion
	#region P2P_RemoteEnemyNextAI
	public delegate bool P2P_RemoteEnemyNextAIDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int enemyAI, bool isImmediately);
	private const string RmiName_P2P_RemoteEnemyNextAI="P2P_RemoteEnemyNextAI";
	#endregion
	#region P2P_RemoteIngameLoaded
	public delegate bool P2P_RemoteIngameLoadedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int clientID);
	private const string RmiName_P2P_RemoteIngameLoaded="P2P_RemoteIngameLoaded";
	#endregion
	#region P2P_RemotePlayerMove
	public delegate bool P2P_RemotePlayerMoveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, UnityEngine.Vector3 position, float direction, float speed);
	private const string RmiName_P2P_RemotePlayerMove="P2P_RemotePlayerMove";
	#endregion
	#region P2P_RemoteUserLevelUp
	public delegate bool P2P_RemoteUserLevelUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int level);
	private const string RmiName_P2P_RemoteUserLevelUp="P2P_RemoteUserLevelUp";
	#endregion
	#region P2P_RemoteDeleteBullet
	/// <summary>
	/// The only handler that receives two string arguments.
	/// </summary>
	public delegate bool P2P_RemoteDeleteBulletDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string bulletInstanceID, bool bHitObj, UnityEngine.Vector3 hitObjPos, string hitObjFxName);
	private const string RmiName_P2P_RemoteDeleteBullet="P2P_RemoteDeleteBullet";
	#endregion
	#region P2P_RemoteUseSkill
	public delegate bool P2P_RemoteUseSkillDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long attackerOID, int skillTID);
	private const string RmiName_P2P_RemoteUseSkill="P2P_RemoteUseSkill";
	#endregion
	#region P2P_RemoteCreateAbnormal
	public delegate bool P2P_RemoteCreateAbnormalDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, long targetOID, int actionSeqNo, int abnormalTID, float physicsDotDamage, float magicDotDamage, UnityEngine.Vector3 HitPos);
	private const string RmiName_P2P_RemoteCreateAbnormal="P2P_RemoteCreateAbnormal";
	#endregion
	#region P2P_RemoteSyncSummon
	public delegate bool P2P_RemoteSyncSummonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int summonUID, string rotSlotName, UnityEngine.Vector3 eulerAngles);
	private const string RmiName_P2P_RemoteSyncSummon="P2P_RemoteSyncSummon";
	#endregion
	#region P2P_RemoteDeleteHostData
	public delegate bool P2P_RemoteDeleteHostDataDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, bool bAbnormalHost, bool bBulletHost, bool bSkillBuffHost, bool bSummonHost);
	private const string RmiName_P2P_RemoteDeleteHostData="P2P_RemoteDeleteHostData";
	#endregion
	#region P2P_RemotePetMove
	public delegate bool P2P_RemotePetMoveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, UnityEngine.Vector3 position, float direction, float speed);
	private const string RmiName_P2P_RemotePetMove="P2P_RemotePetMove";
	#endregion
	#region P2P_RemoteTransform
	/// <summary>
	/// Every data parameter is a List, and the signature places no constraint on their lengths.
	/// </summary>
	public delegate bool P2P_RemoteTransformDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> receiverTypes, System.Collections.Generic.List<int> receiverUniqueIDs, System.Collections.Generic.List<UnityEngine.Vector3> positions, System.Collections.Generic.List<float> directions, System.Collections.Generic.List<float> speeds);
	private const string RmiName_P2P_RemoteTransform="P2P_RemoteTransform";
	#endregion
	#region P2P_RemotePetFreeSkill
	public delegate bool P2P_RemotePetFreeSkillDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
	private const string RmiName_P2P_RemotePetFreeSkill="P2P_RemotePetFreeSkill";
	#endregion
	#region P2P_RemoteEnemyDynamicCreate
	public delegate bool P2P_RemoteEnemyDynamicCreateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int npcID, UnityEngine.Vector3 position, UnityEngine.Vector3 eulerAngles);
	private const string RmiName_P2P_RemoteEnemyDynamicCreate="P2P_RemoteEnemyDynamicCreate";
	#endregion
	#region P2P_RemoteEnemyDecideNextAttack
	public delegate bool P2P_RemoteEnemyDecideNextAttackDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int enemyAttackType, int attackTID, float attackCoolTime, bool isEnableStruckAttackTarget);
	private const string RmiName_P2P_RemoteEnemyDecideNextAttack="P2P_RemoteEnemyDecideNextAttack";
	#endregion
	#region P2P_RemoteEnemyAttackTarget
	public delegate bool P2P_RemoteEnemyAttackTargetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int targetType, int targetUniqueID);
	private const string RmiName_P2P_RemoteEnemyAttackTarget="P2P_RemoteEnemyAttackTarget";
	#endregion
	#region P2P_RemoteEntityNextState
	public delegate bool P2P_RemoteEntityNextStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int entityID, int state);
	private const string RmiName_P2P_RemoteEntityNextState="P2P_RemoteEntityNextState";
	#endregion
	#region P2P_RemoteBatchTriggerAction
	public delegate bool P2P_RemoteBatchTriggerActionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int batchID);
	private const string RmiName_P2P_RemoteBatchTriggerAction="P2P_RemoteBatchTriggerAction";
	#endregion
	#region P2P_RemoteIngameStart
	/// <summary>
	/// Only the sender and the context, matching a message with no payload.
	/// </summary>
	public delegate bool P2P_RemoteIngameStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	private const string RmiName_P2P_RemoteIngameStart="P2P_RemoteIngameStart";
	#endregion
	#region P2P_RemoteAttackStruck
	/// <summary>
	/// Ten parameters in total, and the order of the two sender ints and the list pairs follows the
	/// read order exactly.
	/// </summary>
	public delegate bool P2P_RemoteAttackStruckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int SenderType, int SenderUniqueID, System.Collections.Generic.List<int> ReceiverTypeList, System.Collections.Generic.List<int> ReceiverUniqueIDList, int AttackTID, System.Collections.Generic.List<float> DamageList, System.Collections.Generic.List<float> MagicDamageList, System.Collections.Generic.List<bool> IsCriticalList);
	private const string RmiName_P2P_RemoteAttackStruck="P2P_RemoteAttackStruck";
	#endregion
	#region P2P_Alive
	public delegate bool P2P_AliveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID);
	private const string RmiName_P2P_Alive="P2P_Alive";
	#endregion
	#region P2P_NewHost
	public delegate bool P2P_NewHostDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int newHostCharUID);
	private const string RmiName_P2P_NewHost="P2P_NewHost";
	#endregion
	#region P2P_RegenCharacter
	public delegate bool P2P_RegenCharacterDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID);
	private const string RmiName_P2P_RegenCharacter="P2P_RegenCharacter";
	#endregion
	#region P2P_RemoteChat
	public delegate bool P2P_RemoteChatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID, int SubChatType, string Msg);
	private const string RmiName_P2P_RemoteChat="P2P_RemoteChat";
	#endregion

	private const string RmiName_First = RmiName_P2P_RemoteRandomSeed;

	/// <summary>
	/// Both hooks start as empty anonymous methods, so the Invoke calls in the profiling blocks
	/// always have a target. Setting either to null would make those calls throw once
	/// enableStubProfiling is on. Extra subscribers can be added with +=.
	/// </summary>
	public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate (Nettention.Proud.AfterRmiSummary summary){ };
	public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate (Nettention.Proud.BeforeRmiSummary summary){ };

	/// <summary>
	/// Every handler field starts as an anonymous method returning false, so a message type that
	/// nobody has assigned still decodes fully and then triggers ShowNotImplementedRmiWarning.
	/// Assigning with = replaces the default, while += keeps it in the chain, and a multicast bool
	/// delegate returns only the last method's result. The dispatch calls the field without a null
	/// check, so a null field would throw.
	/// </summary>
	public P2P_RemoteRandomSeedDelegate P2P_RemoteRandomSeed = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int seed) {return false;};
	public P2P_RemotePlayerAnimStateDelegate P2P_RemotePlayerAnimState = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int animState) {return false;};
	public P2P_RemoteKillMonsterRetNotifyDelegate P2P_RemoteKillMonsterRetNotify = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int ServerErrCode, int roomID, int charUID, int trgMonsterTID) {return false;};
	public P2P_RemoteUserHPMPDelegate P2P_RemoteUserHPMP = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, float hp, float mp, float petHP) {return false;};
	public P2P_RemoteCreateBulletExDelegate P2P_RemoteCreateBulletEx = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, int bulletSeqNo, UnityEngine.Vector3 position, UnityEngine.Vector3 direction) {return false;};
	public P2P_RemoteExplodeBulletDelegate P2P_RemoteExplodeBullet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long targetOID, int bulletTID) {return false;};
	public P2P_RemoteTransformFastDelegate P2P_RemoteTransformFast = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int type, int id, UnityEngine.Vector3 position, float direction, float speed) {return false;};
	/// <summary>
	/// Like every handler field, this one is public and can be reassigned at any time. The dispatch
	/// reads the field at the moment of the call, so a reassignment takes effect from the next
	/// message.
	/// </summary>
	public P2P_RemoteSkillStruckDelegate P2P_RemoteSkillStruck = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long attackerOID, System.Collections.Generic.List<long> targetOIDList, int skillTID, System.Collections.Generic.List<float> physicsDamage, System.Collections.Generic.List<float> magicDamage, System.Collections.Generic.List<bool> isCritical) {return false;};
	public P2P_RemoteCreateSkillBuffDelegate P2P_RemoteCreateSkillBuff = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, long targetOID, int actionSeqNo, int skillbuffTID, bool bFeedBack, float totalBullets) {return false;};
	public P2P_RemotePetUseSkillDelegate P2P_RemotePetUseSkill = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, float durationTime) {return false;};
	public P2P_RemoteCreateSummonDelegate P2P_RemoteCreateSummon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, int summonUID, UnityEngine.Vector3 spawnPos, float fRadius) {return false;};
	public P2P_RemoteDeleteSummonDelegate P2P_RemoteDeleteSummon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int pcID) {return false;};
	public P2P_RemoteEmoticonDelegate P2P_RemoteEmoticon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID, int EmotionTID) {return false;};
	public P2P_RemotePetAnimStateDelegate P2P_RemotePetAnimState = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int animState) {return false;};
	public P2P_RemoteEnemyNextAIDelegate P2P_RemoteEnemyNextAI = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int enemyAI, bool isImmediately) {return false;};
	public P2P_RemoteIngameLoadedDelegate P2P_RemoteIngameLoaded = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int clientID) {return false;};
	public P2P_RemotePlayerMoveDelegate P2P_RemotePlayerMove = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, UnityEngine.Vector3 position, float direction, float speed) {return false;};
	public P2P_RemoteUserLevelUpDelegate P2P_RemoteUserLevelUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, int level) {return false;};
	public P2P_RemoteDeleteBulletDelegate P2P_RemoteDeleteBullet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string bulletInstanceID, bool bHitObj, UnityEngine.Vector3 hitObjPos, string hitObjFxName) {return false;};
	public P2P_RemoteUseSkillDelegate P2P_RemoteUseSkill = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, long attackerOID, int skillTID) {return false;};
	public P2P_RemoteCreateAbnormalDelegate P2P_RemoteCreateAbnormal = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int eAttackSystemType, int TID, long attackerOID, long targetOID, int actionSeqNo, int abnormalTID, float physicsDotDamage, float magicDotDamage, UnityEngine.Vector3 HitPos) {return false;};
	public P2P_RemoteSyncSummonDelegate P2P_RemoteSyncSummon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int summonUID, string rotSlotName, UnityEngine.Vector3 eulerAngles) {return false;};
	public P2P_RemoteDeleteHostDataDelegate P2P_RemoteDeleteHostData = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, bool bAbnormalHost, bool bBulletHost, bool bSkillBuffHost, bool bSummonHost) {return false;};
	public P2P_RemotePetMoveDelegate P2P_RemotePetMove = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, UnityEngine.Vector3 position, float direction, float speed) {return false;};
	public P2P_RemoteTransformDelegate P2P_RemoteTransform = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> receiverTypes, System.Collections.Generic.List<int> receiverUniqueIDs, System.Collections.Generic.List<UnityEngine.Vector3> positions, System.Collections.Generic.List<float> directions, System.Collections.Generic.List<float> speeds) {return false;};
	public P2P_RemotePetFreeSkillDelegate P2P_RemotePetFreeSkill = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) {return false;};
	public P2P_RemoteEnemyDynamicCreateDelegate P2P_RemoteEnemyDynamicCreate = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int npcID, UnityEngine.Vector3 position, UnityEngine.Vector3 eulerAngles) {return false;};
	public P2P_RemoteEnemyDecideNextAttackDelegate P2P_RemoteEnemyDecideNextAttack = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int enemyAttackType, int attackTID, float attackCoolTime, bool isEnableStruckAttackTarget) {return false;};
	public P2P_RemoteEnemyAttackTargetDelegate P2P_RemoteEnemyAttackTarget = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int enemyID, int targetType, int targetUniqueID) {return false;};
	public P2P_RemoteEntityNextStateDelegate P2P_RemoteEntityNextState = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int entityID, int state) {return false;};
	public P2P_RemoteBatchTriggerActionDelegate P2P_RemoteBatchTriggerAction = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int batchID) {return false;};
	/// <summary>
	/// The parameterless default for the message with no payload.
	/// </summary>
	public P2P_RemoteIngameStartDelegate P2P_RemoteIngameStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) {return false;};
	public P2P_RemoteAttackStruckDelegate P2P_RemoteAttackStruck = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int SenderType, int SenderUniqueID, System.Collections.Generic.List<int> ReceiverTypeList, System.Collections.Generic.List<int> ReceiverUniqueIDList, int AttackTID, System.Collections.Generic.List<float> DamageList, System.Collections.Generic.List<float> MagicDamageList, System.Collections.Generic.List<bool> IsCriticalList) {return false;};
	public P2P_AliveDelegate P2P_Alive = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID) {return false;};
	public P2P_NewHostDelegate P2P_NewHost = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int newHostCharUID) {return false;};
	public P2P_RegenCharacterDelegate P2P_RegenCharacter = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID) {return false;};
	/// <summary>
	/// The last handler field. Each message type needs its own field here with a false-returning
	/// default, along with a delegate type, a name constant and a case above.
	/// </summary>
	public P2P_RemoteChatDelegate P2P_RemoteChat = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int CharUID, int SubChatType, string Msg) {return false;};

	/// <summary>
	/// Returns Common.RmiIDList to the base class as this stub's list of IDs. The switch above is
	/// keyed by constants from the same Common class.
	/// </summary>
	public override Nettention.Proud.RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
}
}//end of namespace
