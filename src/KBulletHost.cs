/*
 * Numbers each shot, rolls the bullet record's rate to decide whether it fires, builds the bullet
 * through the event manager and stores it under an instance key. Process drives the flow: it
 * numbers the shot, checks the attacker and record, calls Create, and outside the viewer editor
 * sends successful shots to peers over P2P. RemoveBullet destroys a bullet, spawning its hit
 * effect first when needed, and drops its key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class KBulletHost : SingletonSD<KBulletHost, string, KBullet>
{
	#region reuse bulletObj, private field
	private int iLastGenBulletSeqNo = 0;
	private int sirialNumber = 0;
	#endregion
	
	//constructor, destructor
	public KBulletHost() {}

	~KBulletHost() 
	{ 
	}

	//public method
	override public void Init()
	{
		
	}

	/// <summary>
	/// The counter only ever increases and is never reset here, so the first call returns 1.
	/// </summary>
	public int RequestBulletSeqNo()
	{
		iLastGenBulletSeqNo++;
		return iLastGenBulletSeqNo;
	}
	
	public KBullet FindBullet(string bulletInstanceID)
	{
		return GetRecord(bulletInstanceID);
	}

	public void RemoveBullet(string bulletInstanceID)
	{
		KBullet bullet = FindBullet(bulletInstanceID);
		if (bullet != null)
		{
			if (bullet.paramBullet.bHitObj)	//총알이 name이 아닌 type자체가 hit를 해버린경우는 파괴가 되기때문에 hit 이펙트 셋팅을 해줍니다. - maniac 총알 이펙트 끝부분에 렉걸리는 것 해결.
			{				
				KFXResourceLoader.CreateFX(bullet.paramBullet.hitObjFxName, bullet.paramBullet.hitObjPos, Quaternion.identity);							
			}		
			UnityEngine.Object.DestroyObject(bullet.gameObject);
			Remove(bulletInstanceID);	// instanceID에 대한 정보를 관리하는 static map에서의 제거;
			bullet = null;
		}
	}
	
	public void RemoveAll()
	{
		// Each key goes through RemoveBullet, so hit effects are shown for these bullets too.
		List<string> list = GetKeyList();
		for (int i = 0; i < list.Count; i++)
		{
			RemoveBullet(list[i]);			
		}
	}

	public void Process(KAParamBullet paramBullet, KAParamAbnormal paramAbnormal, KAParamSkillBuff paramSkillBuff)
	{
		// The number is taken before any check, so shots that fail the checks or the roll still
		// use one up.
		paramBullet.actionSeqNo = RequestBulletSeqNo();
		
		// Outside the viewer editor, an attacker UID of zero or below drops the shot.
		if (!KGlobalData.IsViewerEditor && paramBullet.attackerUID <= 0)
			return;
		
		RecBulletTable recBullet = BulletTable.Ins.GetRecord(paramBullet.bulletTID);

		if (recBullet == null)
			return;
		
		bool bCanSkiltUsed = KUtil.CanIUseByProbability(recBullet.rate);

		if (!bCanSkiltUsed)
			return;

		// Only a successful Create reaches the P2P send, so peers never hear of shots that failed
		// to build.
		if (Create(paramBullet, paramAbnormal, paramSkillBuff))
		{
			//Bullet의 경우 p2p만으로 처리한다.
			if (!KGlobalData.IsViewerEditor)
				KSingleton<KClientNetwork>.ins.P2P_SendCreateBullet(paramBullet);
		}        
	}
	
	public bool Create(KAParamBullet param, KAParamAbnormal paramAbnormal = null, KAParamSkillBuff paramSkillBuff = null)
	{
		if (param == null)
			return false;

		param.recBullet = BulletTable.Ins.GetRecord(param.bulletTID);

		if (param.recBullet == null)
			return false;

		if (param.recBullet.FXBullet == string.Empty)
			return false;

		if (!KGlobalData.IsViewerEditor && !param.Validate_Attacker())
			return false;		
		
		param.SetRecordByAttackSystemType();
		// Built from attacker type, UID and the sequence number; it is also the storage key.
		param.actionInstanceID = KUtil.MakeInstanceID(param.attackerType, param.attackerUID, param.actionSeqNo);
		
		//recBulletTable에 따라 달리 지정되는 파라미터들의 값을 넣어준다
		param.Speed = param.recBullet.speed;
		param.Scale = param.recBullet.scale;
		param.Pierce = param.recBullet.Pierce;
		
		//1) Skill->Bullet에 의한 경우
		//2) 플레이어 or 몬스터자신에 의한 경우
		//Bullet을 생성한다.
		KBullet bullet = KEventManager.Ins.OnCreateBulletFx(param.attackerType, param.attackerUID, KEventType.CreateBulletFx, param);
		
		if (bullet == null)
			return false;
		
		// Params passed in are used as they are; otherwise defaults are built from the attack
		// system type, TID and attacker.
		if (paramAbnormal != null)
		{
			bullet.paramAbnormal = paramAbnormal;
		}
		else
		{
			bullet.paramAbnormal = KUtil.CreateParamAbnormal(param.eAttackSystemType, param.TID, param.attacker, null);			
		}
		
		if (paramSkillBuff != null)
		{
			bullet.paramSkillBuff = paramSkillBuff;
		}
		else
		{
			// true인 경우는 스킬 버프에 대한 ParamSkillBuff이다.
			bullet.paramSkillBuff = KUtil.CreateParamSkillBuff(param.eAttackSystemType, param.TID, param.attacker, false, null);			
		}		
		
		//총알을 추가한다.
		AddRecord(bullet.paramBullet.actionInstanceID, bullet);
		return true;
	}
	
}
