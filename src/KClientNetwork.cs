/*
 * Carries this client's battle peer-to-peer traffic. On creation it binds receive handlers on the
 * ClientC2C stub of the shared battle-server event object. Its send methods call the matching
 * proxy functions with the group ID held in KGlobalData, and most return early when that ID is
 * HostID_None. Receivers split packed character IDs, look the character up in the character or
 * player managers, and drop messages about the local player's own characters or ones echoed from
 * this host, using IsMe or KGlobalData's IsMe check of the sending host. Enemy transforms, enemy
 * AI, entity states and batch triggers go one way, from the host to non-host peers, and OnUpdate
 * drives the periodic enemy transform broadcast once the in-game scene is loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using Nettention.Proud;

/// <summary>
/// The lifecycle hooks OnCreate, OnFinalize and OnUpdate are overrides called through the
/// KSingleton base, and every receive handler in this class returns true.
/// </summary>
public class KClientNetwork : KSingleton<KClientNetwork>
{
    #region KSingleton func

    /// <summary>
    /// Handlers are bound here, so incoming messages reach this class only after the singleton has
    /// been created.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
		// The stub bound here comes from the same TemplateServerEvent instance whose Proxy every
		// send method in this class uses.
		ClientC2C.Stub ts1 = Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Stub;
        ts1.P2P_RemoteTransform            = OnP2P_RemoteTransform;
		ts1.P2P_RemoteTransformFast		   = OnP2P_RemoteTransformFast;
        ts1.P2P_RegenCharacter             = P2P_RecvRegenCharacter;
        ts1.P2P_RemoteKillMonsterRetNotify = P2P_RcvKillMonsterRetNotify;
        ts1.P2P_RemotePlayerMove           = P2P_RecvPlayerTransform;
        ts1.P2P_RemotePlayerAnimState      = P2P_RecvPlayerAnimationState;
        ts1.P2P_RemotePetMove              = P2P_RecvPetTransform;
        ts1.P2P_RemotePetAnimState         = P2P_RecvPetAnimationState;

        ts1.P2P_RemotePetUseSkill		   = P2P_RecvPetUseSkill;
        ts1.P2P_RemotePetFreeSkill		   = P2P_RecvPetFreeSkill;
        ts1.P2P_RemoteUserLevelUp          = P2P_RemoteUserLevelUp;
        ts1.P2P_RemoteEnemyDynamicCreate   = OnP2P_RemoteEnemyDynamicCreate;
        ts1.P2P_RemoteEnemyNextAI		   = OnP2P_RemoteEnemyNextAI;
		ts1.P2P_RemoteEnemyDecideNextAttack = OnP2P_RemoteEnemyDecideNextAttack;
		ts1.P2P_RemoteEnemyAttackTarget	   = OnP2P_RemoteEnemyAttackTarget;
		ts1.P2P_RemoteBatchTriggerAction   = OnP2P_RemoteBatchTriggerAction;
		ts1.P2P_RemoteEntityNextState	   = OnP2P_RemoteEntityNextState;

		ts1.P2P_RemoteUseSkill		       = P2P_Rcv_UseSkill;
		ts1.P2P_RemoteCreateBulletEx       = P2P_RcvCreateBullet;
		ts1.P2P_RemoteDeleteBullet         = P2P_RcvDeleteBullet;
		ts1.P2P_RemoteSkillStruck		   = P2P_RcvSkillStruck;
		ts1.P2P_RemoteCreateSkillBuff      = P2P_RcvCreateSkillBuff;
		ts1.P2P_RemoteCreateAbnormal       = P2P_RcvCreateAbnormal;
		ts1.P2P_RemoteExplodeBullet		   = P2P_RcvExplodeBullet;
		ts1.P2P_RemoteCreateSummon		   = P2P_RcvCreateSummon;
		ts1.P2P_RemoteSyncSummon		   = P2P_RcvSyncSummon;
		ts1.P2P_RemoteDeleteSummon		   = P2P_RcvDeleteSummon;
        ts1.P2P_RemoteEmoticon             = OnP2P_RemoteEmoticon;
        ts1.P2P_RemoteChat                 = OnP2P_RemoteChat;
		ts1.P2P_RemoteDeleteHostData	   = P2P_Rcv_DeleteHostData;
    }

    protected override void OnFinalize()
    {
        base.OnFinalize();
    }

    protected override void OnUpdate(float deltaTime)
    {
        // This returns before base.OnUpdate as well, so neither the base update nor the broadcast
        // timer runs until the in-game scene is loaded.
        if (false == KClientData.isIngameLoaded)
            return;

        base.OnUpdate(deltaTime);

        // Elapsed time accumulates each frame. For example, with an interval of 0.2 and frames of
        // 0.05, the fourth frame reaches 0.2 and triggers a broadcast. The timer is reset to zero
        // rather than reduced by the interval, so any time past the interval is dropped.
        _remoteTransformBroadcastCoolTime += deltaTime;
        if (KGlobalData.BROADCAST_ENEMY_INTERVAL <= _remoteTransformBroadcastCoolTime)
        {
            _remoteTransformBroadcastCoolTime = 0f;
            // P2P_RemoteTransform does its own host and group checks, so on non-host peers this
            // only ticks the timer and returns.
            P2P_RemoteTransform();
        }
    }

    #endregion

	/// <summary>
	/// Sends P2P_Alive reliably to the current group, carrying the local character UID.
	/// </summary>
	public void P2P_RemoteAlive()
	{
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.P2P_Alive(
			KGlobalData.Ins.groupID, RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
	}
	
	#region Real Time Data transmit
	/// <summary>
	/// Seconds since the last enemy transform broadcast; only OnUpdate advances and resets it.
	/// </summary>
	float _remoteTransformBroadcastCoolTime = 0.0f;
	/// <summary>
	/// Scratch lists are cleared and refilled on each broadcast rather than reallocated. The five
	/// per-receiver lists are parallel: index i in each describes the same character.
	/// </summary>
	List<KCharacter> _remoteTransformTargets = new List<KCharacter>();
	List<int> _remoteTransformReceiverTypes = new List<int>();
	List<int> _remoteTransformReceiverIDs = new List<int>();
	List<Vector3> _remoteTransformPositions = new List<Vector3>();
	List<float> _remoteTransformDirections = new List<float>();
	List<float> _remoteTransformSpeeds = new List<float>();
	RmiContext playerRmiContext = RmiContext.UnreliableSend.Clone();
	RmiContext petRmiContext = RmiContext.UnreliableSend.Clone();
	
	/// <summary>
	/// ForEach callback that collects a character only on the host, and only when it is a KEnemy of
	/// type MOB whose isEntity flag is false.
	/// </summary>
	private void Condition_RemoteTransform(KCharacter character)
	{
		if(KGlobalData.Ins.isHost)
		{
			if(character is KEnemy && character.characterType == CHARACTER_TYPE.MOB)
			{
				KEnemy enemy = (KEnemy)character;
				if(false == enemy.isEntity)
					_remoteTransformTargets.Add(character);
			}
		}
	}
	
	/// <summary>
	/// Host-only batch broadcast. It gathers eligible enemies, copies their type, ID, position, yaw
	/// and speed into the parallel lists, and sends them in one unreliable message to the group.
	/// </summary>
	public void P2P_RemoteTransform()
	{
		if(false == KGlobalData.Ins.isHost || KGlobalData.Ins.groupID == HostID.HostID_None)
			return;
			
		// The target list is rebuilt on every call. The receiver lists are cleared only when there
		// is at least one target, so with zero enemies nothing is sent and the old lists stay as
		// they were.
		_remoteTransformTargets.Clear();
        KSingleton<KCharacterManager>.ins.characters.ForEach(Condition_RemoteTransform);

        if (_remoteTransformTargets.Count > 0)
        {
            _remoteTransformReceiverTypes.Clear();
            _remoteTransformReceiverIDs.Clear();
            _remoteTransformPositions.Clear();
            _remoteTransformDirections.Clear();
            _remoteTransformSpeeds.Clear();

            for (int i = 0; i < _remoteTransformTargets.Count; i++)
            {
				// A null entry is skipped before anything is added, which keeps all five receiver
				// lists the same length.
				if(null == _remoteTransformTargets[i])
					continue;
					
                var character = _remoteTransformTargets[i];
                _remoteTransformReceiverTypes.Add((int) character.characterType);
                _remoteTransformReceiverIDs.Add(character.UniqID);
                _remoteTransformPositions.Add(character.transform.position);
                // Yaw goes from degrees to radians. For example, 90 degrees gives 90 * PI / 180,
                // about 1.5708; the player and pet senders use the same conversion.
                _remoteTransformDirections.Add(character.transform.rotation.eulerAngles.y*Mathf.PI/180f);
				// The NavMeshAgent speed is preferred when the component exists; otherwise the
				// base ability move speed is sent.
				NavMeshAgent agent = character.GetComponent<NavMeshAgent>();
				if(null != agent)
					_remoteTransformSpeeds.Add(agent.speed);
				else
					_remoteTransformSpeeds.Add(character.BaseAbility.moveSpeed);
            }

            // This is sent unreliably; a lost packet is followed by the next broadcast after the
            // interval, which carries current values.
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
                P2P_RemoteTransform(
                    KGlobalData.Ins.groupID, RmiContext.UnreliableSend, _remoteTransformReceiverTypes,
                    _remoteTransformReceiverIDs,
                    _remoteTransformPositions, _remoteTransformDirections, _remoteTransformSpeeds );
        }
	}

    /// <summary>
    /// Walks the batch by receiverIDs.Count and reads the other four lists at the same index, so it
    /// relies on the sender building them in parallel. Each entry goes to the setter that matches
    /// its character type.
    /// </summary>
    protected bool OnP2P_RemoteTransform(HostID remote, RmiContext rmiContext, List<int> receiverTypes, List<int> receiverIDs, List<Vector3> positions, List<float> directions, List<float> speeds)
    {
        for (int i = 0; i < receiverIDs.Count; i++)
        {
            // Characters this client does not know are skipped without error.
            var character = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)receiverTypes[i], receiverIDs[i]);
            if (null != character)
            {
                switch ((CHARACTER_TYPE)receiverTypes[i])
                {
                    case CHARACTER_TYPE.PLAYER:
						KRemoteCharacter rchar = character as KRemoteCharacter;
						if(null != rchar)
							rchar.SetRemoteTransform(positions[i], directions[i], speeds[i]);
                        break;
                    case CHARACTER_TYPE.MOB:
                        // The host is the source of enemy transforms, so only non-host peers apply
                        // MOB entries.
                        if (false == KGlobalData.Ins.isHost)
                        {
							var enemy = character as KEnemy;
							if(null != enemy)
								enemy.enemyRemoter.OnReceiveTransform(positions[i], directions[i], speeds[i]);
                        }
                        break;
                    case CHARACTER_TYPE.PET:
						KRemotePet rpet = character as KRemotePet;
						// Types other than PLAYER, MOB and PET fall through the switch and are
						// ignored.
						if(null != rpet)
							rpet.SetTransform(positions[i], directions[i], speeds[i]);
                        break;
                }
            }

        }

        return true;
    }
	
    /// <summary>
    /// Single-character form of the batch handler, with the same type dispatch and the same
    /// non-host rule for MOB.
    /// </summary>
    protected bool OnP2P_RemoteTransformFast(HostID remote, RmiContext rmiContext,
        int type, int id,
        Vector3 position, float direction, float speed)
    {
        var character = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)type, id);
        switch ((CHARACTER_TYPE)type)
        {
            case CHARACTER_TYPE.PLAYER:
				KRemoteCharacter rchar = character as KRemoteCharacter;
				if(null != rchar)
					rchar.SetRemoteTransform(position, direction, speed);
                break;
            case CHARACTER_TYPE.MOB:
                if (false == KGlobalData.Ins.isHost)
                {
					var enemy = (KEnemy)character;
					if(null != enemy)
						enemy.enemyRemoter.OnReceiveTransform(position, direction, speed);
                }
                break;
            case CHARACTER_TYPE.PET:
				KRemotePet rpet = character as KRemotePet;
				if(null != rpet)
					rpet.SetTransform(position, direction, speed);
                break;
        }

        return true;
    }
	
	#endregion

    #region for Player and Pet
    /// <summary>
    /// Sends the local player's position, yaw in radians and speed unreliably; it does nothing
    /// outside a group.
    /// </summary>
    public void P2P_SendPlayerTransform(int playerUniqueID, Transform playerTransform, float playerSpeed)
    {
        if (groupID == HostID.HostID_None)
            return;

        float playerDirection = playerTransform.rotation.eulerAngles.y * Mathf.PI / 180f;
        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePlayerMove(groupID, RmiContext.UnreliableSend, playerUniqueID, playerTransform.position, playerDirection, playerSpeed);
    }

    /// <summary>
    /// Animation states go reliably, while position updates go unreliably.
    /// </summary>
    public void P2P_SendPlayerAnimationState(int playerUniqueID, int animationState)
    {
        if (groupID == HostID.HostID_None)
            return;

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePlayerAnimState(groupID, RmiContext.ReliableSend, playerUniqueID, animationState);
    }

    /// <summary>
    /// Feeds remote player movement into the character's followers instead of setting the transform
    /// directly, so the remote model moves toward the received target over time.
    /// </summary>
    public bool P2P_RecvPlayerTransform(HostID remote, RmiContext rmiContext, int charUID, Vector3 position, float direction, float speed)
    {
        // The echo of the local player's own movement is ignored, so local movement is not
        // overwritten by it.
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID) as KRemoteCharacter;
        if (null != remoteCharacter)
        {
            remoteCharacter.positionFollower.TargetPosition = position;
            remoteCharacter.positionFollower.FollowerVelocity = speed;
            remoteCharacter.angleFollower.TargetAngle = direction;
            // The angular follow speed is a constant 30 on every update; it is not carried in the
            // message.
            remoteCharacter.angleFollower.FollowerAngleVelocity = 30d;
        }

        return true;
    }

    public bool P2P_RecvPlayerAnimationState(HostID remote, RmiContext rmiContext, int charUID, int animState)
    {
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID) as KRemoteCharacter;
        if (null != remoteCharacter)
        {
            // The int is cast straight to ANIMATION_STATE, so sender and receiver must use the
            // same enum numbering.
            remoteCharacter.SetAnimationState((KPlayerAnimState.ANIMATION_STATE)animState);
        }

        return true;
    }

    // Pet
    public void P2P_SendPetTransform(int playerUniqueID, Transform petTransform, float petSpeed)
    {
        // Pet transforms are keyed by the owning player's UID, not by a pet ID; the receiver
        // reaches the pet through that player.
        if (groupID == HostID.HostID_None)
            return;

        float playerDirection = petTransform.rotation.eulerAngles.y * Mathf.PI / 180f;
        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePetMove(groupID, RmiContext.UnreliableSend, playerUniqueID, petTransform.position, playerDirection, petSpeed);
    }

    public void P2P_SendPetAnimationState(int playerUniqueID, int animationState)
    {
        // Unlike the pet transform sender, this method has no group check before calling the
        // proxy.
        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePetAnimState(groupID, RmiContext.ReliableSend, playerUniqueID, animationState);
    }

    public void P2P_SendPetUseSkill(KPetBase petBase)
    {
		if(KGlobalData.Ins.groupID == HostID.HostID_None)
            return;

        // The owning player's UID and the pet's ChangePetTime are sent; receivers write that time
        // back into the remote pet.
        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePetUseSkill(KGlobalData.Ins.groupID, RmiContext.ReliableSend, petBase.ParentCharacter.UniqID, petBase.ChangePetTime);
    }

    public void P2P_SendPetFreeSkill(KPetBase petBase)
    {
		if(KGlobalData.Ins.groupID == HostID.HostID_None)
            return;

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RemotePetFreeSkill(KGlobalData.Ins.groupID, RmiContext.ReliableSend, petBase.ParentCharacter.UniqID);
    }

    /// <summary>
    /// Applies only when the owner is a remote player whose pet is a KRemotePet; otherwise the
    /// message is dropped.
    /// </summary>
    public bool P2P_RecvPetTransform(HostID remote, RmiContext rmiContext, int charUID, Vector3 position, float direction, float speed)
    {
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID);
        // The type test and the following 'as' cast both guard the same thing, so a non-remote pet
        // never reaches the followers.
        if (null != remoteCharacter && remoteCharacter.Pet is KRemotePet)
        {
            var remotePet = remoteCharacter.Pet as KRemotePet;
            if (null != remotePet)
            {
                remotePet.positionFollower.TargetPosition = position;
                remotePet.positionFollower.FollowerVelocity = speed;
                remotePet.angleFollower.TargetAngle = direction;
                remotePet.angleFollower.FollowerAngleVelocity = 30d;
            }
        }

        return true;
    }

    public bool P2P_RecvPetAnimationState(HostID remote, RmiContext rmiContext, int charUID, int animState)
    {
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID);
        if (null != remoteCharacter && remoteCharacter.Pet is KRemotePet)
        {
            var remotePet = remoteCharacter.Pet as KRemotePet;
            if (null != remotePet)
            {
                remotePet.SetAnimationState((KPetAnimState.ANIMATION_STATE)animState);
            }
        }

        return true;
    }

    /// <summary>
    /// Works on any KPetBase held by a remote player, not only KRemotePet.
    /// </summary>
    public bool P2P_RecvPetUseSkill(HostID remote, RmiContext rmiContext, int charUID, float durationTime)
    {
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID);
        if (null != remoteCharacter)
        {
            KPetBase pet = remoteCharacter.Pet;
            if (null != pet)
            {
                // UseSkill(0) runs first and ChangePetTime is assigned afterwards, so any value
                // UseSkill set there is replaced by the sender's duration.
                pet.UseSkill(0);
                pet.ChangePetTime = durationTime;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the remote pet to its BASE form by calling TransformPet.
    /// </summary>
    public bool P2P_RecvPetFreeSkill(HostID remote, RmiContext rmiContext, int charUID)
    {
        if (KSingleton<KPlayerManager>.ins.IsMyPlayer(charUID))
            return true;

        var remoteCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(charUID);
        if (null != remoteCharacter && remoteCharacter.Pet is KRemotePet)
        {
            var remotePet = remoteCharacter.Pet as KRemotePet;
            if (null != remotePet)
            {
                remotePet.TransformPet(KPetBase.CHANGESTATE.BASE);
            }
        }

        return true;
    }

    #endregion

    #region Enemy
    /// <summary>
    /// Host-only sender. A non-host peer, or a host outside any group, sends nothing.
    /// </summary>
    public void P2P_RemoteEnemyDynamicCreate(
		int enemyID, 
		int npcID, 
		Vector3 position, 
		Vector3 eulerAngles)
    {
        if (KGlobalData.Ins.isHost &&
		    KGlobalData.Ins.groupID != HostID.HostID_None)
        {
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteEnemyDynamicCreate(
                    KGlobalData.Ins.groupID, 
					RmiContext.ReliableSend, 
					enemyID, 
					npcID, 
					position, 
					eulerAngles);
        }
    }

    /// <summary>
    /// Non-host peers build a local copy of a dynamically spawned enemy, using the ID the host
    /// assigned to it.
    /// </summary>
    protected bool OnP2P_RemoteEnemyDynamicCreate(
        HostID groupID, 
		RmiContext rmiContext,
		int enemyID, 
		int npcID, 
		Vector3 position, 
		Vector3 eulerAngles)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			// The ID generator is synced with the host's ID before creation, and SetUniqueID then
			// gives the new enemy that same ID, so later messages addressed by enemyID find it.
			KSingleton<KCharacterManager>.ins.dynamicEnemyIDGenerator.Sync(enemyID);
			
			KEnemy kEnemy = KEnemy.CreateDynamicEnemy(
				npcID, 
				position, 
				eulerAngles, 
				false);
			
			kEnemy.SetUniqueID( enemyID );
        }

		return true;
    }

    /// <summary>
    /// Host-only sender, like every enemy message except the entity-state one.
    /// </summary>
    public void P2P_RemoteEnemyNextAI(
		int enemyID,
		int enemyAI,
		bool isImmediately)
    {
        if (KGlobalData.Ins.isHost &&
		    KGlobalData.Ins.groupID != HostID.HostID_None)
        {
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteEnemyNextAI(
                    KGlobalData.Ins.groupID,
					RmiContext.ReliableSend,
					enemyID,
					enemyAI,
					isImmediately);
        }
    }

    /// <summary>
    /// Non-host peers pass the AI choice to the enemy's remoter; an unknown enemyID is ignored.
    /// </summary>
    protected bool OnP2P_RemoteEnemyNextAI(
        HostID groupID,
		RmiContext rmiContext,
		int enemyID,
		int enemyAI,
		bool isImmediately)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			KEnemy kEnemy = KSingleton<KCharacterManager>.ins.Find<KEnemy>(enemyID);
			
			if(null != kEnemy)
			{
				kEnemy.enemyRemoter.OnReceiveNextAI(enemyAI, isImmediately);
			}
        }
		
        return true;
    }
	
    /// <summary>
    /// Sends the host's attack decision so non-host peers can replay it for the same enemy.
    /// </summary>
    public void P2P_RemoteEnemyDecideNextAttack(
		int enemyID,
		int attackType,
		int attackTID,
		float attackCoolTime,
		bool isEnableStruckAttackTarget)
    {
        if (KGlobalData.Ins.isHost &&
		    KGlobalData.Ins.groupID != HostID.HostID_None)
        {
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteEnemyDecideNextAttack(
                    KGlobalData.Ins.groupID,
					RmiContext.ReliableSend,
					enemyID,
					attackType,
					attackTID,
					attackCoolTime,
					isEnableStruckAttackTarget);
        }
    }

    /// <summary>
    /// Forwards all four attack parameters unchanged to the enemy remoter; the host and unknown
    /// enemies do nothing.
    /// </summary>
    protected bool OnP2P_RemoteEnemyDecideNextAttack(
        HostID groupID, 
        RmiContext rmiContext,
		int enemyID,
		int attackType,
		int attackTID,
		float attackCoolTime,
		bool isEnableStruckAttackTarget)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			KEnemy kEnemy = KSingleton<KCharacterManager>.ins.Find<KEnemy>(enemyID);
			
			if(null != kEnemy)
			{
				kEnemy.enemyRemoter.OnReceiveDecideNextAttack(
					attackType, attackTID, attackCoolTime, isEnableStruckAttackTarget);
			}
        }
		
        return true;
    }
	
    /// <summary>
    /// The target is sent as a type and a unique ID, and the receiver passes both on as-is.
    /// </summary>
    public void P2P_RemoteEnemyAttackTarget(
		int enemyID,
		int targetType,
		int targetUniqueID)
    {
        if(KGlobalData.Ins.isHost &&
		   KGlobalData.Ins.groupID != HostID.HostID_None)
        {
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteEnemyAttackTarget(
                    KGlobalData.Ins.groupID,
					RmiContext.ReliableSend,
					enemyID,
					targetType,
					targetUniqueID);
        }
    }

    /// <summary>
    /// Non-host only; a missing enemy is ignored.
    /// </summary>
    protected bool OnP2P_RemoteEnemyAttackTarget(
        HostID groupID, 
        RmiContext rmiContext,
		int enemyID,
		int targetType,
		int targetUniqueID)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			KEnemy kEnemy = KSingleton<KCharacterManager>.ins.Find<KEnemy>(enemyID);
			
			if(null != kEnemy)
			{
				kEnemy.enemyRemoter.OnReceiveAttackTarget(targetType, targetUniqueID);
			}
        }
		
        return true;
    }

	/// <summary>
	/// Host-only: tells peers to run the action of the batch trigger with this ID.
	/// </summary>
	public void P2P_RemoteBatchTriggerAction(int batchID)
	{
		if(KGlobalData.Ins.isHost &&
		   KGlobalData.Ins.groupID != HostID.HostID_None)
        {
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteBatchTriggerAction(
                    KGlobalData.Ins.groupID,
					RmiContext.ReliableSend,
					batchID);
        }
	}
	
    protected bool OnP2P_RemoteBatchTriggerAction(
        HostID groupID, 
        RmiContext rmiContext,
		int batchID)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			// The trigger is looked up through KBatchMapper rather than the character manager; a
			// missing ID does nothing.
			KBatchTrigger kBatch = KBatchMapper.Find<KBatchTrigger>(batchID);
			
			if(null != kBatch)
			{
				kBatch.ProcessAction();
			}
        }
		
        return true;
    }

    /// <summary>
    /// The host sends entity state changes so that non-host peers step the same entity through
    /// KEntity.NextState.
    /// </summary>
    public void P2P_RemoteEntityNextState(
		int entityID,
		int state)
    {
        if (KGlobalData.Ins.isHost)
        {
			// no condition
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteEntityNextState(
                    KGlobalData.Ins.groupID,
					RmiContext.ReliableSend,
					entityID,
					state);
        }
    }

    protected bool OnP2P_RemoteEntityNextState(
        HostID groupID,
        RmiContext rmiContext,
        int entityID,
        int state)
    {
        if (false == KGlobalData.Ins.isHost)
        {
			// Entities are looked up with the ENTITY character type and the entity ID.
			KEntity kEntity = KSingleton<KCharacterManager>.ins.Find<KEntity>( CHARACTER_TYPE.ENTITY, entityID );
			
			if(null != kEntity)
			{
				// The raw int is cast to EntityState, so both sides must share that enum's
				// numbering.
				kEntity.NextState((KEntity.EntityState)state);
			}
        }
		
        return true;
    }
	#endregion

	#region Core Function
	
	/// <summary>
	/// Decides whether this client itself runs the given character: its own player or pets, bot
	/// players and pets when it is host, any mob or entity when it is host, or its own summons.
	/// Receivers use it to drop messages about those characters.
	/// </summary>
	public bool IsMe(CHARACTER_TYPE attackerType, int attackerUID, KCharacter kAttacker = null)
	{
		if (attackerType == CHARACTER_TYPE.PLAYER)
		{
			if(KGlobalData.Ins.MyCharUID == attackerUID)
				return true;
            // On the host, a bot player counts as local, whether it is passed in directly or found
            // by UID in the character manager.
            if (KGlobalData.Ins.isHost && kAttacker != null && kAttacker.subCharacterType == SUB_CHARACTER_TYPE.PLAYER_Bot)
                return true;
            KCharacter kPlayer = KSingleton<KCharacterManager>.ins.Find(CHARACTER_TYPE.PLAYER, attackerUID);
            if (KGlobalData.Ins.isHost && null != kPlayer && kPlayer.subCharacterType == SUB_CHARACTER_TYPE.PLAYER_Bot)
                return true;
        }
        if (attackerType == CHARACTER_TYPE.PET)
		{
			if(KGlobalData.Ins.MyPetUID == attackerUID)
				return true;
			// The sub-pet UID is compared only while a sub-pet exists.
			if(null != KGlobalData.Ins.MySubPet && KGlobalData.Ins.MySubPetUID == attackerUID)
				return true;
            if (KGlobalData.Ins.isHost && kAttacker != null && kAttacker.subCharacterType == SUB_CHARACTER_TYPE.PET_Bot)
                return true;
        }
		// On the host every MOB counts as local, whichever enemy it is.
		if(attackerType == CHARACTER_TYPE.MOB && isHost)
		{
			return true;
		}
		if(attackerType == CHARACTER_TYPE.ENTITY && isHost)
		{
			return true;
		}
		// Summons are judged by KSummonHost's record, not by host status.
		if(attackerType == CHARACTER_TYPE.SUMMON && 
		   KSingleton<KSummonHost>.ins.IsMySummon(attackerUID) )
		   {
			   return true;
		   }
		return false;
	}
	
	/// <summary>
	/// Shortcut to KGlobalData's host flag.
	/// </summary>
	public bool isHost
	{
		get
		{
			return KGlobalData.Ins.isHost;
		}
	}
	
	/// <summary>
	/// Shortcut to KGlobalData's current group ID, used by the send methods to pick receivers.
	/// </summary>
	public HostID groupID
	{
		get
		{
			return KGlobalData.Ins.groupID;
		}
	}
	
	#endregion
	
	#region Use Skill
	/// <summary>
	/// Sends nothing outside a group or in the viewer editor mode.
	/// </summary>
	public void P2P_Send_UseSkill(
			HostID attackerGroupID,
            CHARACTER_TYPE attackerType,
            int attackerUID,
			int skillTID )
	{
		if(attackerGroupID == HostID.HostID_None)
			return;

        if (KGlobalData.IsViewerEditor)
            return;

        // The attacker type and UID are packed into one long; receivers split it again with
        // OID_CharType and OID_UniqueID.
        long attackerOID = KUtil.OID_Combine(attackerType, attackerUID);
		
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
                .P2P_RemoteUseSkill(
                    attackerGroupID, 
					RmiContext.ReliableSend,
					attackerOID,
					skillTID);
	}
	
	/// <summary>
	/// Replays a remote skill use as a UseSkill event after three drops: the attacker cannot be
	/// resolved, the attacker is run by this client, or its UID is 0.
	/// </summary>
	public bool P2P_Rcv_UseSkill(HostID remote, RmiContext rmiContext,
			long attackerOID,
			int skillTID)
	{
		CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
		int attackerUID = KUtil.OID_UniqueID(attackerOID);
		
		KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		if(IsMe(attackerType, attackerUID, kAttacker) == true)
			return true;
			
		if(0 == attackerUID)
			return true;
			
		KEventManager.Ins.Notify(attackerType, attackerUID, KEventType.UseSkill, skillTID);
		
		return true;
	}
	#endregion
	
	#region Create Bullet
	/// <summary>
	/// The bullet's system type, table ID, packed attacker, sequence number, position and direction
	/// are all sent reliably to the attacker's group.
	/// </summary>
	public void P2P_SendCreateBullet(KAParamBullet param)
	{
		if(param.attackerGroupID == HostID.HostID_None)
			return;

		long attackerOID = KUtil.OID_Combine(param.attackerType, param.attackerUID);
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
			 .P2P_RemoteCreateBulletEx(
				 param.attackerGroupID,
				 RmiContext.ReliableSend,
				 (int)param.eAttackSystemType,
				 param.TID,
				 attackerOID,
				 param.actionSeqNo,
				 param.pos,
				 param.dir // dir
			 );
	}
	
	/// <summary>
	/// Rebuilds the bullet parameters from the message and creates a local copy of a bullet another
	/// peer fired.
	/// </summary>
	public bool P2P_RcvCreateBullet(HostID remote, RmiContext rmiContext,
							int eAttackSystemType,
							int TID,
							long attackerOID,
							int bulletSeqNo,
							Vector3 pos,
							Vector3 dir) // normalized
	{
		CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
		int attackerUID = KUtil.OID_UniqueID(attackerOID);
		KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		if(IsMe(attackerType, attackerUID, kAttacker) == true)
			return true;
			
		// 인자값 구성
		KAParamBullet param = KUtil.CreateParamBullet((EAttackSystemType)eAttackSystemType, TID, kAttacker);
		// The group ID is cleared, so if this param reaches P2P_SendCreateBullet that method
		// returns at once and the copy is not sent on again.
		param.attackerGroupID = HostID.HostID_None;
		param.actionSeqNo = bulletSeqNo;
		param.pos = pos;
		param.dir = dir;
			
		// A failed creation is only logged when logging is on, and the handler returns true either
		// way.
		if (false == SingletonSD<KBulletHost, string, KBullet>.Ins.Create(param))
		{
			if(KSystemInfo.IsLog)
			{
				string msg = string.Format ("{0}{1}",
					"Error to create bullet:",
					KUtil.MakeInstanceID(param.attackerType, param.attackerUID, param.actionSeqNo));
				Debug.Log(msg);
			}
			return true;
		}
		return true;
	}
	
	/// <summary>
	/// Bullets are identified across peers by their instance ID string, together with the hit
	/// result.
	/// </summary>
	public void P2P_SendDeleteBullet(KAParamBullet param)
	{
		if(KGlobalData.Ins.groupID == HostID.HostID_None)
			return;
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
			.P2P_RemoteDeleteBullet(
				KGlobalData.Ins.groupID,
				RmiContext.ReliableSend,
				param.actionInstanceID,
				param.bHitObj,
				param.hitObjPos,
				param.hitObjFxName
			 );
	}
	
	/// <summary>
	/// Removes a remote bullet by instance ID, first copying the hit data onto its parameters so
	/// the removal sees them.
	/// </summary>
	public bool P2P_RcvDeleteBullet(HostID remote, RmiContext rmiContext,
									string bulletInstanceID,
						            bool bHitObj,
						            Vector3 hitObjPos,
									string hitObjFxName)
	{
		KBullet kBullet = SingletonSD<KBulletHost, string, KBullet>.Ins.FindBullet(bulletInstanceID);
		if(null != kBullet && null != kBullet.paramBullet)
		{
			kBullet.paramBullet.bHitObj = bHitObj;
			kBullet.paramBullet.hitObjPos = hitObjPos;
			kBullet.paramBullet.hitObjFxName = hitObjFxName;
		}
		
		// RemoveBullet is called even when the bullet was not found or had no parameters.
		SingletonSD<KBulletHost, string, KBullet>.Ins.RemoveBullet(bulletInstanceID);
		return true;
	}
	#endregion
	
	#region Apply Skill Effect (Attack)

    /// <summary>
    /// Called once per target to produce that target's damage.
    /// </summary>
    public delegate StatDamage CalculateSkillDamageDelegate();

    /// <summary>
    /// Converts the attacker and targets to packed IDs and calls the other overload. A null
    /// attacker is sent as OID 0.
    /// </summary>
    public void P2P_SendSkillStruck<TCharacter>(KCharacter attacker, List<TCharacter> targetList, int skillTID, CalculateSkillDamageDelegate calcuSkillDamageDele)
        where TCharacter : KCharacter
    {
        // A null or empty target list sends nothing and applies nothing.
        if (null == targetList || 0 == targetList.Count)
            return;

        List<long> targetOIDList = new List<long>();
        {
            for (int i = 0; i < targetList.Count; i++)
            {
                long targetOID = KUtil.OID_Combine(targetList[i].characterType, targetList[i].UniqID);
                targetOIDList.Add(targetOID);
            }
        }

        long attackerOID = 0;
        if (null != attacker)
        {
            attackerOID = KUtil.OID_Combine(attacker.characterType, attacker.UniqID);
        }
        P2P_SendSkillStruck(attackerOID, targetOIDList, skillTID, calcuSkillDamageDele);
    }

    /// <summary>
    /// Computes damage on this client only, applies it locally, then sends the same numbers so
    /// other peers apply identical values instead of computing their own.
    /// </summary>
    public void P2P_SendSkillStruck(long attackerOID, List<long> targetOIDList, int skillTID, CalculateSkillDamageDelegate calcuSkillDamageDele)
	{
        List<StatDamage> dmgList = new List<StatDamage>();
        List<float> physicsDamages = new List<float>();
        List<float> magicDamages = new List<float>();
        List<bool> isCriticals = new List<bool>();
        for (int i = 0; i < targetOIDList.Count; i++)
        {
            // The delegate runs once per target, so three targets mean three calls and possibly
            // three different results.
            var dmg = calcuSkillDamageDele();
            dmgList.Add(dmg);
            physicsDamages.Add(dmg.Physics);
            magicDamages.Add(dmg.Magic);
            isCriticals.Add(dmg.isCritical);
        }

        // Skill 효과 적용
        SkillStruckAll(attackerOID, targetOIDList, skillTID, dmgList);

        // Network로 Client들에게 뿌림
		if(groupID != HostID.HostID_None)
		{
            // Damage is split into three parallel lists because the receiver rebuilds each
            // StatDamage from them by index.
            Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.
                Proxy.P2P_RemoteSkillStruck(
                    groupID,
                    RmiContext.ReliableSend,
                    attackerOID,
                    targetOIDList,
                    skillTID,
                    physicsDamages,
                    magicDamages,
                    isCriticals
                );
		}
	}
	
	/// <summary>
	/// Applies statDamageList[i] to the character packed in targetOIDList[i]; a target that is not
	/// found is skipped, but the index still advances, so the pairs stay aligned.
	/// </summary>
	public void SkillStruckAll(long attackerOID, List<long> targetOIDList, int skillTID, List<StatDamage> statDamageList)
	{
        CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
        int attackerUID = KUtil.OID_UniqueID(attackerOID);
		CHARACTER_TYPE targetType = CHARACTER_TYPE.NONE;
        int targetUID = 0;

        if (null != targetOIDList && 0 < targetOIDList.Count)
        {
            for (int i = 0; i < targetOIDList.Count; i++)
            {
                targetType = KUtil.OID_CharType(targetOIDList[i]);
                targetUID = KUtil.OID_UniqueID(targetOIDList[i]);

                var targetCharacter = KSingleton<KCharacterManager>.ins.Find(targetType, targetUID);
                if (null != targetCharacter)
                {
                    targetCharacter.SkillStruck((int)attackerType, attackerUID, skillTID, statDamageList[i]);
                }
            }
        }
	}
	
	/// <summary>
	/// Drops messages for attackers this client runs, since the sender already applied them
	/// locally, then rebuilds damage per target and applies it.
	/// </summary>
	bool P2P_RcvSkillStruck(HostID remote, RmiContext rmiContext,
					        long attackerOID,
                            List<long> targetOIDList,
                            // 데미지
                            int skillTID, List<float> physicsDamages, List<float> magicDamages,
					        List<bool> isCriticals)
	{
        CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
        int attackerUID = KUtil.OID_UniqueID(attackerOID);

        KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		if(IsMe(attackerType, attackerUID, kAttacker) == true)
			return true;

        List<StatDamage> dmgList = new List<StatDamage>();
        // Loops by the target count and reads the three damage lists at the same index.
        for (int i = 0; i < targetOIDList.Count; i++)
        {
            StatDamage dmg;
            dmg = new StatDamage();
            dmg.Physics = physicsDamages[i];
            dmg.Magic = magicDamages[i];
            dmg.isCritical = isCriticals[i];

            dmgList.Add(dmg);
        }

        SkillStruckAll(attackerOID, targetOIDList, skillTID, dmgList);
		
		return true;
	}
	
	#endregion
	
	#region SkillBuff
	/// <summary>
	/// Sends attacker and target as packed IDs, together with the buff table ID, the feedback flag
	/// and the bullet total.
	/// </summary>
	public void P2P_SendCreateSkillBuff(KAParamSkillBuff param)
	{
		if(param.attackerGroupID == HostID.HostID_None)
			return;

		long attackerOID = KUtil.OID_Combine(param.attackerType, param.attackerUID);
		long targetOID = KUtil.OID_Combine(param.targetCharType, param.targetUID);

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
             .P2P_RemoteCreateSkillBuff(
                 param.attackerGroupID,
				 RmiContext.ReliableSend,
				 (int)param.eAttackSystemType,
				 param.TID,
				 attackerOID,
				 targetOID,
				 param.actionSeqNo,
                 param.skillbuffTID,
				 param.bFeedBack,
				 param.totalBullets
             );
	}
	
	public bool P2P_RcvCreateSkillBuff(HostID remote, RmiContext rmiContext,
							            int eAttackSystemType,
							            int TID,
							            long attackerOID,
							            long targetOID,
							            int actionSeqNo,
                                        int skillbuffTID,
							            bool bFeedBack,
							            float totalBullets)
	{
		CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
		int attackerUID = KUtil.OID_UniqueID(attackerOID);
		CHARACTER_TYPE targetCharType = KUtil.OID_CharType(targetOID);
		int targetUID = KUtil.OID_UniqueID(targetOID);
		KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		// The message is dropped only when the attacker is local and it also came from this host's
		// own ID. For example, on the host a MOB attacker counts as local, but a buff for it sent
		// from another peer is still applied.
		if(IsMe(attackerType, attackerUID, kAttacker) == true && Net.ServerSessionTemplate<Net.BattleServerSession>.Ins.LocalHostID == remote)
			return true;
			
		// 인자값 구성
		KAParamSkillBuff param = new KAParamSkillBuff();
		// The group ID is cleared on the rebuilt param, marking it as received rather than created
		// here.
		param.attackerGroupID = HostID.HostID_None;
		param.eAttackSystemType = (EAttackSystemType)eAttackSystemType;
		param.TID = TID;
		param.attackerType = attackerType;
		param.attackerUID = attackerUID;
		param.targetCharType = targetCharType;
		param.targetUID = targetUID;
		param.actionSeqNo = actionSeqNo;
		param.skillbuffTID = skillbuffTID;
		param.bFeedBack = bFeedBack;
		param.totalBullets = totalBullets;
			
		// A failed creation is logged only when logging is on.
		if (false == KSingleton<KSkillBuffHost>.ins.Create(param))
		{
			if(KSystemInfo.IsLog)
			{
                string msg = "Error to create skillbuff:" +
					KUtil.MakeInstanceID(param.attackerType, param.attackerUID, param.actionSeqNo);
				Debug.Log(msg);
			}
			return true;
		}
		return true;
	}
	#endregion
	
	#region Abnormal
	/// <summary>
	/// The damage-over-time value is sent as separate physics and magic floats along with the hit
	/// center.
	/// </summary>
	public void P2P_SendCreateAbnormal(KAParamAbnormal param)
	{
		if(param.attackerGroupID == HostID.HostID_None)
			return;

		long attackerOID = KUtil.OID_Combine(param.attackerType, param.attackerUID);
		long targetOID = KUtil.OID_Combine(param.targetCharType, param.targetUID);

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
             .P2P_RemoteCreateAbnormal(
                 param.attackerGroupID,
				 RmiContext.ReliableSend,
				 (int)param.eAttackSystemType,
				 param.TID,
				 attackerOID,
				 targetOID,
				 param.actionSeqNo,
				 param.abnormalTID,
				 param.statDamageDot.Physics,
				 param.statDamageDot.Magic,
				 param.vHitCenterPos
             );
	}
	
	public bool P2P_RcvCreateAbnormal(HostID remote, RmiContext rmiContext,
							            int eAttackSystemType,
							            int TID,
							            long attackerOID,
							            long targetOID,
							            int actionSeqNo,
                                        int abnormalTID,
							            float physicsDotDamage,
							            float magicDotDamage,
							            Vector3 vHitCenterPos)
	{
		CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
		int attackerUID = KUtil.OID_UniqueID(attackerOID);
		CHARACTER_TYPE targetCharType = KUtil.OID_CharType(targetOID);
		int targetUID = KUtil.OID_UniqueID(targetOID);
		KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		// Same two-part drop rule as skill buffs, but the sender check uses KGlobalData's IsMe on
		// the remote host ID.
		if(IsMe(attackerType, attackerUID, kAttacker) == true && KGlobalData.Ins.IsMe(remote))
			return true;
			
		// 인자값 구성
		KAParamAbnormal param = new KAParamAbnormal();
		param.attackerGroupID = HostID.HostID_None;
		param.eAttackSystemType = (EAttackSystemType)eAttackSystemType;
		param.TID = TID;
		param.attackerType = attackerType;
		param.attackerUID = attackerUID;
		param.targetCharType = targetCharType;
		param.targetUID = targetUID;
		param.actionSeqNo = actionSeqNo;
		param.abnormalTID = abnormalTID;
		// The critical flag is not sent, so the rebuilt damage-over-time value is never critical.
		StatDamage statDamageDot = new StatDamage();
		statDamageDot.Physics = physicsDotDamage;	
		statDamageDot.Magic = magicDotDamage;
		statDamageDot.isCritical = false;	// minor
		param.statDamageDot = statDamageDot;
		param.vHitCenterPos = vHitCenterPos;
		
		if (false == KSingleton<KAbnormalHost>.ins.Create(param))
		{
			if(KSystemInfo.IsLog)
			{
                string msg = "Error to create abnormal:" +
					KUtil.MakeInstanceID(param.attackerType, param.attackerUID, param.actionSeqNo);
				Debug.Log(msg);
			}
			return true;
		}
		return true;
	}
	#endregion
	
	#region Summon
	/// <summary>
	/// Sends the summon UID, spawn position and radius with the packed attacker ID.
	/// </summary>
	public void P2P_SendCreateSummon(KAParamSummon param)
	{
		if(param.attackerGroupID == HostID.HostID_None)
			return;

		long attackerOID = KUtil.OID_Combine(param.attackerType, param.attackerUID);
		
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
             .P2P_RemoteCreateSummon(
                 param.attackerGroupID,
				 RmiContext.ReliableSend,
				 (int)param.eAttackSystemType,
				 param.TID,
				 attackerOID,
				 param.summonUID,
				 param.spawnPosition,
				 param.radius
             );
	}
	
	/// <summary>
	/// Creates a local copy of another peer's summon, unless it is this client's own summon echoed
	/// from its own host.
	/// </summary>
	public bool P2P_RcvCreateSummon(HostID remote, RmiContext rmiContext,
							            int eAttackSystemType,
							            int TID,
							            long attackerOID,
							            int summonUID,
							            Vector3 spawnPos,
							            float fRadius)
	{
		CHARACTER_TYPE attackerType = KUtil.OID_CharType(attackerOID);
		int attackerUID = KUtil.OID_UniqueID(attackerOID);
		KCharacter kAttacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
		if(null == kAttacker)
			return true;
			
		if(IsMe(attackerType, attackerUID, kAttacker) == true && KGlobalData.Ins.IsMe(remote))
			return true;
			
		// 인자값 구성
		KAParamSummon param = KUtil.CreateParamSummon((EAttackSystemType)eAttackSystemType, TID, kAttacker);
		param.summonUID = summonUID;
		param.spawnPosition = spawnPos;
		param.radius = fRadius;
		
		// The UID is registered with AddOtherPcID before Create runs, so it stays recorded even if
		// Create fails.
		KSingleton<KSummonHost>.ins.AddOtherPcID(summonUID);
			
		// Create is called with false here; a failure is only logged.
		if (false == KSingleton<KSummonHost>.ins.Create(param, false))
		{
			if(KSystemInfo.IsLog)
			{
                string msg = "Error to create summon:" +
					KUtil.MakeInstanceID(param.attackerType, param.attackerUID, param.actionSeqNo);
				Debug.Log(msg);
			}
			return true;
		}
		return true;
	}
	
	/// <summary>
	/// Sends a rotation for the named slot of a summon to the group.
	/// </summary>
	public void P2P_SendSyncSummon(int summonUID, string rotSlotName, Vector3 eulerAngles)
	{
		if(KGlobalData.Ins.groupID == HostID.HostID_None)
			return;
			
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
             .P2P_RemoteSyncSummon(
                 KGlobalData.Ins.groupID,
				 RmiContext.ReliableSend,
				 summonUID,
				 rotSlotName,
				 eulerAngles
             );
	}
	
	public bool P2P_RcvSyncSummon(HostID remote, RmiContext rmiContext,
							            int summonUID,
							            string rotSlotName,
							            Vector3 eulerAngles)
	{
		// Messages this host sent itself are dropped before the sync event is raised.
		if(KGlobalData.Ins.IsMe(remote))
			return true;
		
		KEventManager.Ins.Notify(CHARACTER_TYPE.SUMMON, summonUID, KEventType.SynchronizeSummon, 
			summonUID,
			rotSlotName,
			eulerAngles);
		return true;
	}
	
	/// <summary>
	/// Asks peers to remove every summon registered under this ID.
	/// </summary>
	public void P2P_SendDeleteSummon(int pcID)
	{
		if(KGlobalData.Ins.groupID == HostID.HostID_None)
			return;
			
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
			.P2P_RemoteDeleteSummon(
				KGlobalData.Ins.groupID,
				RmiContext.ReliableSend,
				pcID
			);
	}
	
	public bool P2P_RcvDeleteSummon(HostID remote, RmiContext rmiContext, int pcID)
	{
		if(KGlobalData.Ins.IsMe(remote))
			return true;
		
		// All summons under the ID are removed in one call.
		KSingleton<KSummonHost>.ins.RemoveAll_ByPcID(pcID);
		return true;
	}
	#endregion
	
	#region Explode
	/// <summary>
	/// Explodes the bullet on the local target first, then tells the group when there is one.
	/// </summary>
	public void P2P_SendExplodeBullet(int targetType, int targetUID, int bulletTID)
	{
		ExplodeBullet(targetType, targetUID, bulletTID);
		
		// 나머지 유저들에게도 보낸다.
		if(KGlobalData.Ins.groupID != HostID.HostID_None)
		{
			// The int type is cast back to CHARACTER_TYPE only so it can be packed with the UID.
			long targetOID = KUtil.OID_Combine((CHARACTER_TYPE)targetType, targetUID);
			Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
				.P2P_RemoteExplodeBullet(
					 KGlobalData.Ins.groupID,
					 RmiContext.ReliableSend,
					 targetOID,
					 bulletTID
				 );
		}
	}
	
	/// <summary>
	/// Shared by the local path and the receive path; an unknown target does nothing.
	/// </summary>
	public void ExplodeBullet(int targetType, int targetUID, int bulletTID)
	{
		KCharacter character = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)targetType, targetUID);
		if(null == character)
			return;
			
		character.ExplodeBullet(bulletTID);
	}
	
	public bool P2P_RcvExplodeBullet(HostID remote, RmiContext rmiContext,
									long targetOID,
							            int bulletTID)
	{
		// The packed ID is split back into type and UID, and ExplodeBullet runs just as it does
		// for a local call.
		int targetType = (int)KUtil.OID_CharType(targetOID);
		int targetUID = KUtil.OID_UniqueID(targetOID);
		ExplodeBullet(targetType, targetUID, bulletTID);
		
		return true;
	}
	#endregion
	
	#region Regen
	public void P2P_SendRegenCharacter(int charUID)
    {
        if (KGlobalData.Ins.groupID == HostID.HostID_None)
            return;

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.
            P2P_RegenCharacter(KGlobalData.Ins.groupID, RmiContext.ReliableSend, charUID);
    }

    /// <summary>
    /// Regenerates the named player on other peers; messages this host sent itself are dropped.
    /// </summary>
    public bool P2P_RecvRegenCharacter(HostID remote, RmiContext rmiContext, int CharUID)
    {
        if (KGlobalData.Ins.IsMe(remote))
            return true;

        KPlayerCharacter kPlayer = KSingleton<KPlayerManager>.ins.GetCharacter(CharUID);
        if (kPlayer != null)
        {
            kPlayer.RegenCharacter();
        }

        return true;
    }
	#endregion

	public void P2P_UserLevelUp(int charUID, int level)
    {
        if (KGlobalData.Ins.groupID == HostID.HostID_None)
            return;

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
            .P2P_RemoteUserLevelUp(KGlobalData.Ins.groupID, RmiContext.ReliableSend, charUID, level);
    }

    /// <summary>
    /// Applies level changes for any player UID through the player manager, with no sender check.
    /// </summary>
    public bool P2P_RemoteUserLevelUp(HostID remote, RmiContext rmiContext, int charUID, int level)
    {
        KSingleton<KPlayerManager>.ins.UpdateUserLevelUp(charUID, level);
        return true;
    }
	
	/// <summary>
    /// 몹 처치시 CS_KILL_MONSTER_RET 의 정보를 다른유저들에게 보내 줌
    /// </summary>
    /// <param name="roomID">룸 ID</param>
    /// <param name="charUID">처치한 유저케릭터 ID</param>
    public void P2P_SendKillMonsterRetNotify(int ServerErrCode, int roomID, int charUID, int trgMonsterTID)
    {
        if (KGlobalData.Ins.groupID == HostID.HostID_None)
            return;

        Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
            .P2P_RemoteKillMonsterRetNotify(KGlobalData.Ins.groupID, RmiContext.ReliableSend, ServerErrCode, roomID, charUID, trgMonsterTID);
    }

    /// <summary>
    /// Only trgMonsterTID is read here; the error code, room and killer UID are not used.
    /// </summary>
    public bool P2P_RcvKillMonsterRetNotify(HostID remote, RmiContext rmiContext, int ServerErrCode, int roomID, int charUID, int trgMonsterTID)
    {
    #region 몹 처치시 골드, 경험치 세팅
        // Exp and gold come from the NPC table row for the monster and are credited to the local
        // player on every receiving peer, whoever made the kill.
        RecNpcTable table = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(trgMonsterTID);

        KLocalCharacter kLocalPlayer = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter;
        kLocalPlayer.AddExp(table.Exp);
        kLocalPlayer.AddGold(table.Gold);
    #endregion 몹 처치시 골드, 경험치 세팅

    #region 퀘스트 및 도전과제 갱신(Mob)
        // Quest and mission progress is reported only in single and multi modes; any other mode
        // skips it.
        switch (KGlobalData.Ins.gameNetMode)
        {
            case GAMENETMODE.MODE_SINGLE:
            case GAMENETMODE.MODE_MULTI:
                {
                    SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim(EQAimCategory.Mob, EQAimSubCategory.Stage_SingleEnter, trgMonsterTID, 0, 0);
                    SingletonSD<MissionManager, int, MissionData>.Ins.Report_MissionAim(Shared.eMissionAimCategory.Monster, trgMonsterTID, 0, 0);
                }
                break;
        }
    #endregion

        return true;
    }

	#region Emoticon
	/// <summary>
	/// Shows the emoticon locally first, then sends it to the group when there is one.
	/// </summary>
	public void UseEmoticon(int CharUID, int EmoticonTID)
	{
		ApplyEmoticon(CharUID, EmoticonTID);
		
		if(groupID != HostID.HostID_None)
		{
			TemplateServerEvent<BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.
				Ins.Proxy.P2P_RemoteEmoticon(groupID, RmiContext.ReliableSend, CharUID, EmoticonTID);
		}
	}
	
	public void ApplyEmoticon(int CharUID, int EmoticonTID)
	{
		KCharacter character = KSingleton<KPlayerManager>.ins.GetCharacter(CharUID);
		if(null != character)
		{
			// An existing emoticon HUD is destroyed before the new one is created, so a character
			// shows at most one at a time.
			if(null != character.EmoticonHUD){
				KCharacterHUDManager.ins.DestroyHUD( character.EmoticonHUD );
				character.EmoticonHUD = null;
			}
			// The HUD is attached to the character's effect slot transform.
			character.EmoticonHUD = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDEmoticon>("UI/KInGame/EmoticonHUD", character.trEffect_Slot);
			character.EmoticonHUD.SetData(EmoticonTID, 2.0f);
			character.EmoticonHUD.offset = new Vector3(0.0f, 25.0f, 0.0f);
			character.EmoticonHUD.isVisibled = true;
		}
	}
	
	/// <summary>
	/// Echoes from this host are dropped, because the sender already showed the emoticon locally.
	/// </summary>
	public bool OnP2P_RemoteEmoticon(HostID remote, RmiContext rmiContext,
		int CharUID,
		int EmoticonTID)
	{
		if(KGlobalData.Ins.IsMe(remote))
			return true;
			
		ApplyEmoticon(CharUID, EmoticonTID);
		return true;
	}
	#endregion
	
	#region Chat
	/// <summary>
	/// Adds the message to local chat, then sends it with a sub-type of 0.
	/// </summary>
	public void UseChat(int CharUID, string Msg)
	{
		ApplyChat(CharUID, Msg);
		
		if(groupID != HostID.HostID_None)
		{
			TemplateServerEvent<BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.
				Ins.Proxy.P2P_RemoteChat(groupID, RmiContext.ReliableSend, CharUID, 0, Msg);
		}
			
	}
	
	/// <summary>
	/// Nothing is added when no display info exists for the UID; the nickname comes from that
	/// display info.
	/// </summary>
	public void ApplyChat(int CharUID, string Msg)
	{
		Shared.DisplayCharInfo kDisplayCharInfo = KGlobalData.Ins.GetDisplayCharInfoFind(CharUID);
		
		if(null != kDisplayCharInfo)
		{
			KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayTable, 
				7, 
				0 ,  
				kDisplayCharInfo.CharDisplayInfo.NickName,
				string.Empty,
				0,  
				Msg);
		}
			
	}
	
	/// <summary>
	/// The sub-type is received but not used; echoes from this host are dropped.
	/// </summary>
	bool OnP2P_RemoteChat(HostID RemoteHostID, RmiContext RmiContext,
		int CharUID,
		int SubChatType,
		string Msg)
	{
		if(KGlobalData.Ins.IsMe(RemoteHostID))
			return true;
			
		ApplyChat(CharUID, Msg);
		return true;
	}
	#endregion
	
	#region DeleteHostData
	
	/// <summary>
	/// 스킬 시전에 필요한 데이타를 지운다.
	/// 예를 들어 맵 이동시 InGame Scene 이 언로드(파괴)되기 때문에 
	/// 매니저 또한 리셋한다.
	/// 다음 Scene에서는 새롭게 초기화됨.
	/// </summary>
	public void P2P_Send_DeleteHostData( 
		HostID groupID,
		bool bAbnormalHost = true,
		bool bBulletHost = true,
		bool bSkillBuffHost = true,
		bool bSummonHost = true  )
	{
		// Nothing is sent without a group. The four flags choose which hosts peers clear.
		if( groupID == HostID.HostID_None )
			return ;
		
		Net.TemplateServerEvent<Net.BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy
			.P2P_RemoteDeleteHostData(
				groupID,
				RmiContext.ReliableSend,
				bAbnormalHost,
				bBulletHost,
				bSkillBuffHost,
				bSummonHost  );
	}
	
	/// <summary>
	/// Other peers clear the chosen hosts through KUtil.DeleteHostData; this host ignores its own
	/// message.
	/// </summary>
	public bool P2P_Rcv_DeleteHostData( HostID remote, RmiContext rmiContext,
		bool bAbnormalHost,
		bool bBulletHost,
		bool bSkillBuffHost,
		bool bSummonHost )
	{
		if( KGlobalData.Ins.IsMe(remote) )
			return true;
		
		KUtil.DeleteHostData(
			bAbnormalHost, 
			bBulletHost, 
			bSkillBuffHost, 
			bSummonHost );
		
		return true;
	}
	
	#endregion
}
