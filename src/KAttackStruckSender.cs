/*
 * Carries attack hits across a battle group. The local client computes damage for each receiver
 * and applies it to its own characters. It then sends the same data by reliable P2P RMI to the
 * group, and peers apply it through the same AttackStruckAll path. Five parallel lists pair each
 * receiver's type and unique ID with its damage, magic damage and critical flag by index. The
 * generic NotifyAttackStruck fills scratch lists held by the singleton, so their contents hold
 * only until the next call. The constructor binds the RMI stub handler, so it must run before
 * remote hits can be received.
 */
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

public sealed class KAttackStruckSender : Singleton<KAttackStruckSender>
{
	public delegate KAttackDamageValue CalculateAttackDamageEventDelegate(int AttackTID);

	public KAttackStruckSender()
	{
		TempReceiverTypeList = new System.Collections.Generic.List<int>();
		TempReceiverUniqueIDList = new System.Collections.Generic.List<int>();
		TempDamgeList = new System.Collections.Generic.List<float>();
		TempMagicDamageList = new System.Collections.Generic.List<float>();
		TempIsCriticalList = new System.Collections.Generic.List<bool>();

		// Routes incoming remote hits to P2P_RemoteAttackStruck, which passes them on to
		// AttackStruckAll.
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Stub.P2P_RemoteAttackStruck = new ClientC2C.Stub.P2P_RemoteAttackStruckDelegate(P2P_RemoteAttackStruck);
	}

	public List<int> TempReceiverTypeList
	{
		get;
		private set;
	}
	public System.Collections.Generic.List<int> TempReceiverUniqueIDList
	{
		get;
		private set;
	}
	public System.Collections.Generic.List<float> TempDamgeList
	{
		get;
		private set;
	}
	public System.Collections.Generic.List<float> TempMagicDamageList
	{
		get;
		private set;
	}
	public System.Collections.Generic.List<bool> TempIsCriticalList
	{
		get;
		private set;
	}

	public bool IsHost { get { return KGlobalData.Ins.isHost; } }
	public HostID GroupID { get { return KGlobalData.Ins.groupID; } }

	// client -> all
	public void NotifyAttackStruck<TCharacter>(KCharacter Sender, System.Collections.Generic.List<TCharacter> ReceiverList, int AttackTID, CalculateAttackDamageEventDelegate CalculateAttackDamageEvent) where TCharacter : KCharacter
	{
		// A missing argument or an empty receiver list sends nothing, so the local hit is not
		// applied either.
		if(null == Sender || null == ReceiverList || 0 == ReceiverList.Count || null == CalculateAttackDamageEvent )
		{
			return;
		}

		// The scratch lists are reused on every call and handed straight to the RMI send, so they
		// are cleared first to drop the previous hit's entries.
		TempReceiverTypeList.Clear();
		TempReceiverUniqueIDList.Clear();
		TempDamgeList.Clear();
		TempMagicDamageList.Clear();
		TempIsCriticalList.Clear();
		for(int i=0; i<ReceiverList.Count; ++i)
		{
			// The delegate runs once per receiver and gets only AttackTID. It may return a
			// different value each time, but it is not told which receiver the value is for.
			KAttackDamageValue damage = CalculateAttackDamageEvent (AttackTID);
			TempReceiverTypeList.Add( (int)ReceiverList[i].characterType );
			TempReceiverUniqueIDList.Add( ReceiverList[i].UniqID );
			TempDamgeList.Add( damage.dmg );
			TempMagicDamageList.Add( damage.mdmg );
			TempIsCriticalList.Add( damage.isCritical );
		}

		NotifyAttackStruck( (int)Sender.characterType, Sender.UniqID, TempReceiverTypeList, TempReceiverUniqueIDList, AttackTID, TempDamgeList, TempMagicDamageList, TempIsCriticalList );
	}
	
	// client -> all
	public void NotifyAttackStruck(int SenderType, int SenderUniqueID, System.Collections.Generic.List<int> ReceiverTypeList, System.Collections.Generic.List<int> ReceiverUniqueIDList, int AttackTID, System.Collections.Generic.List<float> DamageList, System.Collections.Generic.List<float> MagicDamageList, System.Collections.Generic.List<bool> IsCriticalList )
	{
		// self
		AttackStruckAll(SenderType, SenderUniqueID, ReceiverTypeList, ReceiverUniqueIDList, AttackTID, DamageList, MagicDamageList, IsCriticalList);

		// other
		if( HostID.HostID_None != GroupID )
		{
			// With GroupID equal to HostID_None the hit stays local. Otherwise the same lists go
			// to the group with reliable delivery.
			Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.P2P_RemoteAttackStruck(GroupID, RmiContext.ReliableSend, SenderType, SenderUniqueID, ReceiverTypeList, ReceiverUniqueIDList, AttackTID, DamageList,MagicDamageList, IsCriticalList );
		}
	}

	public void AttackStruckAll(int SenderType, int SenderUniqueID, System.Collections.Generic.List<int> ReceiverTypeList, System.Collections.Generic.List<int> ReceiverUniqueIDList, int AttackTID, System.Collections.Generic.List<float> DamageList, System.Collections.Generic.List<float> MagicDamageList, System.Collections.Generic.List<bool> IsCriticalList )
	{
		// Entries are matched by index, so all five lists must be non-null and have the same
		// nonzero length. Any mismatch drops the whole message without applying anything.
		if(null != ReceiverTypeList && null != ReceiverUniqueIDList &&
			null != DamageList && null != MagicDamageList && null != IsCriticalList &&
			0 < ReceiverTypeList.Count && 0 < ReceiverUniqueIDList.Count &&
			ReceiverTypeList.Count == ReceiverUniqueIDList.Count &&
			ReceiverTypeList.Count == DamageList.Count &&
			ReceiverTypeList.Count == MagicDamageList.Count &&
			ReceiverTypeList.Count == IsCriticalList.Count
		)
		{
			KCharacter unit = null;
			for(int i=0; i<ReceiverTypeList.Count; ++i)
			{
				// A receiver with no match by type and unique ID is skipped, and the remaining
				// receivers are still hit.
				unit = KSingleton<KCharacterManager>.ins.Find( (CHARACTER_TYPE)ReceiverTypeList[i], ReceiverUniqueIDList[i] );
				if(null != unit)
				{
					unit.AttackStruck(SenderType, SenderUniqueID, AttackTID, DamageList[i], MagicDamageList[i], IsCriticalList[i]);
				}
			}
		}
	}

	// p2p
	bool P2P_RemoteAttackStruck(
		HostID RemoteHostID,
		RmiContext RmiContext,
		int SenderType,
		int SenderUniqueID,
		System.Collections.Generic.List<int> ReceiverTypeList,
		System.Collections.Generic.List<int> ReceiverUniqueIDList,
		int AttackTID,
		System.Collections.Generic.List<float> DamageList,
		System.Collections.Generic.List<float> MagicDamageList, 
		System.Collections.Generic.List<bool> IsCriticalList
	)
	{
		// A message from this host's own ID is ignored because NotifyAttackStruck already applied
		// that hit locally. Both paths return true.
		if (Net.ServerSessionTemplate<Net.BattleServerSession>.Ins.LocalHostID == RemoteHostID)
			return true;

		AttackStruckAll(SenderType, SenderUniqueID, ReceiverTypeList, ReceiverUniqueIDList, AttackTID, DamageList, MagicDamageList, IsCriticalList );

		return true;
	}

	/// <summary>
	/// Copies the entries into a new List&lt;KCharacter&gt; in the same order, and a null
	/// CharacterList throws.
	/// </summary>
	public static System.Collections.Generic.List<KCharacter> ToCharacters<TCharacter>(System.Collections.Generic.List<TCharacter> CharacterList) where TCharacter : KCharacter
	{
		System.Collections.Generic.List<KCharacter> list = new System.Collections.Generic.List<KCharacter>();
		for(int i=0; i<CharacterList.Count; ++i)
		{
			list.Add(CharacterList[i]);
		}
		return list;
	}
}
