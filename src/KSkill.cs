/*
 * Drives a character's skill from animation events. A subclass's OnUseSkill stores the table
 * record in mRecSkill and a per-cast KActionParamSkill in mParamSkill. The AniEvent handlers then
 * read both to show aim markers and effects and to collect targets in a sphere, fan or rectangle.
 * They pass struck packets, abnormal effects, buffs, bullets and summons to the network or
 * KActionManger. Multi-hit skills split the radius into rings and step one ring outward per
 * AniEventSkill1 call, while smart range tries several hit-center distances ahead and keeps the
 * one catching most targets. Shot effects whose colliders appear later are polled each frame for a
 * limited time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class KSkill : KObject {
	/// <summary>
	/// Table record of the skill being cast; AniEventNextSkill replaces it, and several handlers
	/// return early while it is null.
	/// </summary>
	protected RecSkillTable			mRecSkill;
    protected KCharacter 			m_kCharacter;	
	protected KActionParamSkill		mParamSkill;

	protected GameObject			aimGameObject;
	// 임팩트 FX 충돌 처리	
	protected GameObject			goFxCollider;
	/// <summary>
	/// Seconds before the delayed DeleteAimMesh removes an aim marker.
	/// </summary>
	protected float					maxAimDuration = 2f;

	/// <summary>
	/// Seconds an effect stays in RtFxColliders while being polled for colliders.
	/// </summary>
	protected float					rtFxMaxTime	= 5.0f;
	protected List<RealTimeFxCollider>		RtFxColliders = new List<RealTimeFxCollider>();

	/// <summary>
	/// Falls back to ELogID.Skill when there is no character or its type is not one of the five
	/// listed.
	/// </summary>
	public ELogID SkillLogID
	{
		get {
			ELogID eLogId = ELogID.Skill;
			if( m_kCharacter == null) {
				return eLogId;
			}
			
			switch( m_kCharacter.characterType)	{
			case CHARACTER_TYPE.PLAYER:		eLogId = ELogID.Skill_Player;	break;
			case CHARACTER_TYPE.MOB:		eLogId = ELogID.Skill_Mob;		break;
			case CHARACTER_TYPE.PET:		eLogId = ELogID.Skill_Pet;		break;
			case CHARACTER_TYPE.ENTITY:		eLogId = ELogID.Skill_Entity;	break;
			case CHARACTER_TYPE.SUMMON:		eLogId = ELogID.Skill_Summon;	break;
				
			}

			return eLogId;			
		}
	}

	public string GameObjName
	{
		get {
			string strName = string.Empty;
			if( gameObject == null) {
				return strName;
			}
			
			strName = gameObject.name;
			return strName;			
		}
	}

	public KSkill() {
	}

    /// <summary>
    /// Registers OnUseSkill under this character's type and UniqID; RemoveEvent removes it with the
    /// same pair, so the two must stay matched.
    /// </summary>
    protected override void OnInitialize() {
        m_kCharacter = GetComponentInParent<KCharacter>();
		uniqueID = m_kCharacter.UniqID;
		
        if (m_kCharacter) {
            KEventManager.Ins.Add(m_kCharacter.characterType, m_kCharacter.UniqID, KEventType.UseSkill, new EventDele.OnUseSkill(OnUseSkill));

        }
        
		base.OnInitialize();
    }
	
	/// <summary>
	/// Clears the aim marker and unregisters the use-skill handler before the base teardown.
	/// </summary>
	protected override void OnFinalize() {
		ResetData();
		RemoveEvent();

		base.OnFinalize();
	}

	public void ResetData() {

		DeleteAimMesh();
	}

	public void RemoveEvent() {
		if( m_kCharacter) {
			KEventManager.Ins.Remove(m_kCharacter.characterType, m_kCharacter.UniqID, KEventType.UseSkill);
		}
	}

	#region Update Process
    /// <summary>
    /// Expired entries are dropped before the scan, so an effect past rtFxMaxTime is not wired up
    /// that frame.
    /// </summary>
    protected override void OnUpdate(float deltaTime) {
        base.OnUpdate(deltaTime);

		OnUpdate_DeleteFxCollider(deltaTime);
		OnUpdate_DatectFxCollider(deltaTime);
		
    }	

	protected void OnUpdate_DeleteFxCollider(float deltaTime) {
		for( int i=0 ; i<RtFxColliders.Count ; i++)		{
			float fCheckTime = Time.time - RtFxColliders[i].startTime;
			if( fCheckTime > rtFxMaxTime) {
				RtFxColliders.Remove( RtFxColliders[i]);
				// Step back because Remove shifts the next entry into index i. For example,
				// removing index 1 of three moves the old index 2 to 1, which the loop must still
				// check.
				i--;
			}			
		}
	}

	/// <summary>
	/// Each frame looks for colliders that have appeared under pending effects. The component and
	/// Rigidbody are added only when KSkillFxCollider is missing, so repeated scans of one effect
	/// do not stack them. Entries stay in the list until they time out.
	/// </summary>
	protected void OnUpdate_DatectFxCollider(float deltaTime) {
		GameObject goFX = null;

		for( int i=0 ; i<RtFxColliders.Count ; i++) {
			goFX = RtFxColliders[i].goFX;
			if( goFX != null) {
				Collider[] arrCollider = goFX.GetComponentsInChildren<Collider>();
				if( arrCollider.Length > 0) {
					for( int i2=0 ; i2<arrCollider.Length ; i2++)	{
						KSkillFxCollider scp = arrCollider[i2].gameObject.GetComponent<KSkillFxCollider>();
						if( scp == null) {
							scp = arrCollider[i2].gameObject.AddComponent<KSkillFxCollider>();
							scp.SetInitInfo(mRecSkill, m_kCharacter, EAttackSystemType.Skill);
							// Gravity off so the effect does not fall, continuous detection so
							// fast colliders still report contacts.
							Rigidbody rigidbody =arrCollider[i2].gameObject.AddComponent<Rigidbody>();
							rigidbody.useGravity = false;
							rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
						}
					}
				}
			}
		}
		
	}
	
	
	//ani event
	protected virtual void AniEventSkillCamShake() {
		
	}
	
	/// <summary>
	/// Cancels a pending delayed delete first so an Invoke from an earlier cast cannot destroy the
	/// marker created here.
	/// </summary>
	protected virtual void AniEventSkillAimStart()	{
		CancelInvoke("DeleteAimMesh");
		DeleteAimMesh();
		
		if( mRecSkill == null) { 	return; }
		if( mRecSkill.IsAim <= 0) {		return;		}
		if( mParamSkill == null) { 	return; }
		if( m_kCharacter == null) { return; }

		Vector3 vAimPos = mParamSkill.vHitCenterPos;
		vAimPos.y += 0.12f;

		// Sphere and fan markers scale all three axes by Radius; rectangles use Width across and
		// Radius along.
		switch( (ESAreaType)mRecSkill.AreaType) {
		case ESAreaType.Sphere:
		case ESAreaType.FanShape:
			aimGameObject = m_kCharacter.DrawFxAtPosition( GetAimResourceName(), vAimPos, (float)mRecSkill.Radius, (float)mRecSkill.Radius, (float)mRecSkill.Radius );

			break;
		case ESAreaType.Rectangle:
			aimGameObject = m_kCharacter.DrawFxAtPosition( GetAimResourceName(), vAimPos, (float)mRecSkill.Width, 1.0f, (float)mRecSkill.Radius );			
			break;
		}
		// The marker is removed after maxAimDuration even if AniEventSkillAimEnd never fires.
		Invoke("DeleteAimMesh", maxAimDuration);


		// For Dash and BackDash with HitCenterType 0 the marker gets KSkillAim, which keeps it
		// under the moving character at ground height.
		switch( (ESSpecialAct)mRecSkill.SpecialAct) {
		case ESSpecialAct.Dash:
		case ESSpecialAct.BackDash:
			if( mRecSkill.HitCenterType == 0) {
				if( aimGameObject != null) {
					KSkillAim scpSkillAim = aimGameObject.AddComponent<KSkillAim>();
					
					scpSkillAim.parentTransform = m_kCharacter.transform;
					scpSkillAim.groundOffset = new Vector3(0, 0.14f, 0);
				}
			}
			break;
		}
	}

	protected virtual void AniEventSkillAimEnd() {
		if( mRecSkill == null) {
			return;
		}
		if( mRecSkill.IsAim <= 0) {
			return;
		}
		
		DeleteAimMesh();
	}

	protected virtual void DeleteAimMesh() {
		if( aimGameObject != null) {
			Destroy( aimGameObject);
			aimGameObject = null;
		}
	}

	protected virtual void AniEventSkillSummon() {
		if( mRecSkill.SummonTID <= 0) {
			return;
		}

		// A null param ends the call; otherwise the summon is centered where this cast aims.
		KAParamSummon cParamSummon = KUtil.CreateParamSummon(EAttackSystemType.Skill, mRecSkill.TID, m_kCharacter);
		if( cParamSummon == null) {
			return;
		}
		cParamSummon.vHitCenterPos	= mParamSkill.vHitCenterPos;
		cParamSummon.radius			= mRecSkill.radius;
		Singleton<KActionManger>.Ins.Process(cParamSummon);		
	}
	
	/// <summary>
	/// Chains to the record named by NextSkillTID and starts a new cast param for it. mRecSkill is
	/// overwritten before the null check, so a missing next record leaves it null while mParamSkill
	/// keeps the previous cast.
	/// </summary>
	protected virtual void AniEventNextSkill() {		
		if( m_kCharacter == null) {
			return;
		}
		if( m_kCharacter.isDead) {
			return;
		}

		if( mRecSkill == null) {
			return;
		}

		ResetData();
		
		int nextSkillNo = mRecSkill.NextSkillTID;
		mRecSkill = QueryRecordData(nextSkillNo);
		
		if( mRecSkill == null) {
			return;
		}
		mParamSkill = StartSkill(nextSkillNo, mRecSkill);
	}
	
	protected virtual void AniEventSkill1() {
		AniEventSkill1_Core(ref mParamSkill, mRecSkill);
	}

	/// <summary>
	/// Bullet skills return at once; their hits go through AniEventSkillBulletShot.
	/// </summary>
	protected void AniEventSkill1_Core(ref KActionParamSkill cParamSkill, RecSkillTable recSkill) {
		if( recSkill == null) { return; }
		if( recSkill.BulletTID > 0) { return; }
		
		// 이펙트 클라이언트 처리
		if( cParamSkill == null) { 	return;	}
		
		// 연타 판정  Partition Process 
		if( recSkill.PartitionCount > 0) {
			// Clamps AffectCount to PartitionCount on the record object itself, so later reads of
			// that object see the change. PartitionCount 3 with AffectCount 0 or 5 both become 3.
			if( recSkill.AffectCount <= 0) {
				recSkill.AffectCount = recSkill.PartitionCount;
			}
			// 연타 보다 연타회수가 높으면.
			if( recSkill.AffectCount > recSkill.PartitionCount) {
				recSkill.AffectCount = recSkill.PartitionCount;
			}
		}
		
		// Multi-hit splits the radius into rings. Radius 9 with PartitionCount 3 gives a step of
		// 3, so calls hit 0 to 3, then 3 to 6, then 6 to 9, as currentPartition rises after each
		// call. With PartitionCount 0 the step keeps its previous value, 0 on a fresh param.
		if( recSkill.AffectCount >= 2) {
			cParamSkill.bRepeateHit = true;
			
			if( recSkill.PartitionCount > 0) {
				cParamSkill.fPartitionRadius = (float)recSkill.Radius / recSkill.PartitionCount;
			}
			
			cParamSkill.radiusCurrent = cParamSkill.fPartitionRadius * (cParamSkill.currentPartition +1);
			cParamSkill.radiusExcept = cParamSkill.fPartitionRadius * cParamSkill.currentPartition;
			
			MakeRectInfo(ref cParamSkill, recSkill);
			
			cParamSkill.currentPartition++;
		}
		else {
			// Moving skills recompute the hit center from the caster's current position and table
			// range, without smart range.
			if( recSkill.IsMove) {
				cParamSkill.vHitCenterPos = GetHitCenterPos(recSkill, false, 0);
			}
			cParamSkill.bRepeateHit = false;				
			cParamSkill.radiusCurrent = (float)recSkill.Radius;
			cParamSkill.radiusExcept = 0.0f;
			
			// Only AreaType 3 rebuilds the rectangle here; sphere and fan tests use radiusCurrent
			// and radiusExcept.
			if( recSkill.AreaType == 3) {
				MakeRectInfo(ref cParamSkill, recSkill);
			}
			
		}
		
		if( !CollectTarget_Process(recSkill, ref cParamSkill) ) {
			return; 
		}
		
		// The struck packet carries the whole filtered list at once, while abnormal and buff
		// params below are issued per target.
		List<KCharacter> vecTarget = cParamSkill.targetList;		
		if( vecTarget.Count <= 0) {
			return;
		}
		
		//  Struct Packet Send
		KSingleton<KClientNetwork>.ins.P2P_SendSkillStruck(
			m_kCharacter, 
			vecTarget, 
			recSkill.TID, 
			m_kCharacter.CalculateSkillDamage);
		//  Struct Packet Send	
		
		
		// SkillAbnormalRecord
		if( recSkill.AbnormalTID > 0) {
			// One abnormal param per target, each centered on this cast's hit center.
			KAParamAbnormal cParamAbnormal = null;
			for( int i=0 ; i<vecTarget.Count ; i++) {				

				cParamAbnormal = KUtil.CreateParamAbnormal(EAttackSystemType.Skill, recSkill.TID, m_kCharacter, vecTarget[i]);
				cParamAbnormal.vHitCenterPos = cParamSkill.vHitCenterPos;
				Singleton<KActionManger>.Ins.Process(null, cParamAbnormal, null);
			}
		}
		
		// Skill Buff
		KAParamSkillBuff		cParamSkillBuff = null;
		if( recSkill.SkillBuffTID > 0) {			
			for( int i=0 ; i<vecTarget.Count ; i++) {
				cParamSkillBuff = KUtil.CreateParamSkillBuff(EAttackSystemType.Skill, recSkill.TID, m_kCharacter, false, vecTarget[i]);
				Singleton<KActionManger>.Ins.Process(null, null, cParamSkillBuff);
			}
		}
		// SkillBuff
		if( recSkill.SkillBuffTID > 0) {
			// When the buff has a feedback effect, a second list is collected into targetListFB
			// and each member gets the buff with the feedback flag set.
			bool hasFB = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.HasFeedBack(recSkill.SkillBuffTID);
			if( hasFB) {
				KUtil.CollectFBTarget_Process(m_kCharacter, recSkill.SkillBuffTID, ref cParamSkill.targetListFB);
				
				// FeedBack 효과가 있을 경우.
				for( int i=0 ; i<cParamSkill.targetListFB.Count ; i++) {
					cParamSkillBuff = KUtil.CreateParamSkillBuff(EAttackSystemType.Skill, recSkill.TID, m_kCharacter, true, cParamSkill.targetListFB[i]);
					Singleton<KActionManger>.Ins.Process(null, null, cParamSkillBuff);
				}
			}
		}
	}

	protected virtual void AniEventSkill2() {
	}
	
	protected virtual void AniEventSkill3() {
	}
	
	protected virtual void AniEventSkill4() {
	}
	
	protected virtual void AniEventSkill5() {
	}

	// Move Delta, Jump and etc..
	protected virtual void AniEventSkillSpecialAct() {
		ProcessActionAttack();
	}

	
	public virtual bool AniEventSkillFXShot() {
		return AniEventSkillFXShot_Core(mRecSkill, mParamSkill);
	}

	// 원거리 타격식 스킬의 경우, 임팩트 판정 이펙트.
	public bool AniEventSkillFXShot_Core(RecSkillTable recSkill, KActionParamSkill paramSkill) {
		if( recSkill == null) { return false; }
		if( recSkill.FXShot == null) { return false; }			
		if( recSkill.FXShot == string.Empty) { return false; }
		if( paramSkill == null) { return false; }

		// Three placements are possible. With IsFXParent set the effect is attached to a bone or
		// follows the character; with SpecialAct set it is drawn at the caster; otherwise it goes
		// at the hit center. In the bone case goNewFx stays null.
		GameObject goNewFx = null;
		if( recSkill.IsFXParent > 0) {
			if( recSkill.FXShotAttachBone != string.Empty) {
				m_kCharacter.DrawFxAtSlot( recSkill.FXShot, recSkill.FXShotAttachBone);
			}
			else {
				goNewFx = m_kCharacter.DrawFxFollowChar( recSkill.FXShot);
			}
		}
		else if( recSkill.SpecialAct > 0) {
			goNewFx = m_kCharacter.DrawFxAtPosition( recSkill.FXShot );
		}
		else {
			goNewFx =  m_kCharacter.DrawFxAtPosition( recSkill.FXShot, paramSkill.vHitCenterPos);
		}

		// For any Type other than 5 the spawned effect becomes goFxCollider, replacing an earlier
		// one, and AniEventSkillFXShot_Collider reads it afterwards.
		if( recSkill.Type != 5) {
			goFxCollider = goNewFx;		//이펙트 콜라이더.
		}
		
		return true;
	}

	/// <summary>
	/// Turns the shot effect into a hit volume. Each child collider gets KSkillFxCollider set with
	/// this skill and caster, plus a gravity-free, continuous-detection Rigidbody so Unity reports
	/// its contacts. An effect with no colliders yet is queued in RtFxColliders for OnUpdate to
	/// retry.
	/// </summary>
	protected void AniEventSkillFXShot_Collider() {
		if( mRecSkill.IsFXShotCollider && goFxCollider != null) {
			
			Collider[] arrCollider = goFxCollider.GetComponentsInChildren<Collider>();
			if( arrCollider.Length > 0) {
				for( int i=0 ; i<arrCollider.Length ; i++)
				{
					KSkillFxCollider scp = arrCollider[i].gameObject.GetComponent<KSkillFxCollider>();
					if( scp == null) {
						scp = arrCollider[i].gameObject.AddComponent<KSkillFxCollider>();
					}
					scp.SetInitInfo( mRecSkill, m_kCharacter, EAttackSystemType.Skill);

					Rigidbody rigidbody = arrCollider[i].gameObject.GetComponent<Rigidbody>();
					if( rigidbody == null) {
						rigidbody = arrCollider[i].gameObject.AddComponent<Rigidbody>();
					}
					rigidbody.useGravity = false;
					rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
				}
			}
			else {
				RealTimeFxCollider scpRtFx = new RealTimeFxCollider();
				scpRtFx.goFX = goFxCollider;
				scpRtFx.startTime = Time.time;
				RtFxColliders.Add( scpRtFx);
			}
		}
	}

	protected virtual void AniEventSkillFXFire1() {
		if( mRecSkill == null) {		return;		}
		if( mParamSkill == null) {		return;		}
		if( mRecSkill.FXFire1 == null) {		return;		}
		if( mRecSkill.FXFire1 == string.Empty) {		return;		}
		
		// Drawn at the fixed first fire slot rather than at a bone from the record.
		m_kCharacter.DrawFxAtSlot( mRecSkill.FXFire1, KDefine.Fire_Slot1);
		
	}	
	
	protected virtual void AniEventSkillFXFire2() {
		if( mRecSkill == null) {		return;		}
		if( mParamSkill == null) {		return;		}
		if( mRecSkill.FXFire2 == null) {		return;		}
		if( mRecSkill.FXFire2 == string.Empty) {		return;		}

		m_kCharacter.DrawFxAtSlot( mRecSkill.FXFire2, KDefine.Fire_Slot2);
		
	}

	protected virtual void AniEventSkillFXCasting() {		
		if( mRecSkill == null) {		return;		}		
		if( mRecSkill.FXCasting == string.Empty) {		return;		}
		
		if( m_kCharacter == null) { return; }

		if( mRecSkill.FXCastAttachBone != string.Empty) {
			// With a bone name the casting effect is attached there with IsFXParent passed on;
			// otherwise it is drawn at the caster.
			m_kCharacter.DrawFxAtSlot(mRecSkill.FXCasting, mRecSkill.IsFXParent, mRecSkill.FXCastAttachBone);
		}
		else {
			m_kCharacter.DrawFxAtPosition( mRecSkill.FXCasting);
		}
	}

	protected virtual void AniEventSkillBulletShot() {
		if( mRecSkill == null)
			return;

		List<KAParamBullet> listBulletParam = new List<KAParamBullet>();
		// A BulletCount of 0 or 1 builds one bullet param and more builds a list; each param is
		// then handed to KActionManger.
		if( mRecSkill.BulletTID > 0) {
			if( mRecSkill.BulletCount <= 1) {
				KUtil.CreateParamBullet(ref listBulletParam, EAttackSystemType.Skill, mRecSkill.TID, m_kCharacter);
			}
			else {
				KUtil.CreateParamBulletList(ref listBulletParam, EAttackSystemType.Skill, mRecSkill.TID, m_kCharacter);
			}
		}

		if( listBulletParam == null ) { return ; }
		if( listBulletParam.Count <= 0) { return;}
		for( int i=0 ; i<listBulletParam.Count ; i++) {
			Singleton<KActionManger>.Ins.Process(listBulletParam[i], null, null);
		}
	}

	public virtual void OnUseSkill(int skillNo) {
	}

	#endregion	

	#region Extern Process
	public void ProcessActionAttack() {
		// Proceeds only when KActionManger reports an abnormal attack for this skill TID, then
		// sends an attack param naming the caster.
		bool bExistAttack = Singleton<KActionManger>.Ins.IsExistAbnormalAttack( EAttackSystemType.Skill, mRecSkill.TID );
		if( !bExistAttack) {			
			return;
		}
		
		KAParamAttack kParam = new KAParamAttack();
		kParam.eAttackSystemType = EAttackSystemType.Skill;
		kParam.TID = mRecSkill.TID;
		kParam.attackerType = m_kCharacter.characterType;
		kParam.attackerUID = m_kCharacter.UniqID;
		kParam.attacker = m_kCharacter;
		Singleton<KActionManger>.Ins.Process(kParam);
	}
	
	#endregion

	
	
	public RecSkillTable QueryRecordData(int skillNo) {
		return SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillNo);
	}
	
	#region Target & Distance Process	
	
	// Filter
	public bool CollectTarget_Process(RecSkillTable cRecSkill, ref KActionParamSkill cParamSkill) {		
		// Returns false only for null inputs. Targets are gathered by shape, then dead characters
		// are removed, then the bit-flag filter is applied against the caster.
		if( cRecSkill == null) { return false; }
		if( cParamSkill == null) {	return false; }
		
		CollectTarget_ByArea(cRecSkill, ref cParamSkill);

		// 1. 사망자 필터
		KUtil.CollectTarget_FilterByDead(ref cParamSkill.targetList);

		// 2. 비트 연산으로 필터		
		KUtil.CollectTarget_FilterByBitFlag(cRecSkill, m_kCharacter, ref cParamSkill.targetList);
		
		return true;
	}
	
	public void CollectTarget_ByArea(RecSkillTable cRecSkill, ref KActionParamSkill kParamSkill) {		
		Vector3 hitCenterPos = kParamSkill.vHitCenterPos;
		// Subtracting -0.05 raises the center by 0.05 for the sphere and fan tests; the rectangle
		// test uses rectCurrent, built from the unraised center.
		hitCenterPos.y -= -0.05f;
		// A zero or negative Radius or HitAngle returns without touching targetList, which keeps
		// whatever list it held.
		switch( (ESAreaType)cRecSkill.AreaType)
		{
			//Area_Sphere Mesh 필요없음
			case ESAreaType.Sphere:				
				if( cRecSkill.Radius <= 0) { return ; }				
				// radiusExcept is the inner bound, so a multi-hit step only catches the current
				// ring.
				kParamSkill.targetList = KUtil.Sphere_DetectObjectAll<KCharacter>(hitCenterPos, kParamSkill.radiusCurrent, kParamSkill.radiusExcept, false);
				
				break;
			case ESAreaType.FanShape:
				if( cRecSkill.Radius <= 0) { return ; }
				if( cRecSkill.HitAngle <= 0) { return ; }

				// #. Collect LocalCharacter
				kParamSkill.targetList = KUtil.FanShape_DetectObjectAll<KCharacter>(hitCenterPos, kParamSkill.radiusCurrent, kParamSkill.radiusExcept, cRecSkill.HitAngle, m_kCharacter.GetForward(), false);
				break;

			case ESAreaType.Rectangle:
				if( cRecSkill.Radius <= 0) { return ; }

				kParamSkill.targetList = KUtil.Rectangle_DetectObjectAll<KCharacter>(kParamSkill.rectCurrent, false);
				break;
			default:
				kParamSkill.targetList = new List<KCharacter>();
				break;
		}
	}
	#endregion

	/// <summary>
	/// A fresh param per cast means currentPartition starts at 0 and multi-hit begins at the
	/// innermost ring. recSkill is looked up again by skillNo rather than taken from cRecSkill.
	/// </summary>
	public KActionParamSkill StartSkill(int skillNo, RecSkillTable cRecSkill) {
		
		KActionParamSkill kNewParamSkill = new KActionParamSkill();
		kNewParamSkill.vHitCenterPos = GetHitCenterPos_BySamrtRange(cRecSkill);
		kNewParamSkill.recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillNo);
		
		return kNewParamSkill;
	}	
	
	/// <summary>
	/// Me uses the caster's position. Target places the center range units along the caster's
	/// forward, or fSmartRange when bSmartRange is set. Any other type yields Vector3.zero.
	/// </summary>
	public Vector3 GetHitCenterPos(RecSkillTable cRecSkill, bool bSmartRange = false, float fSmartRange = 0.0f) {
		Vector3 vHitCenterPos = Vector3.zero;
		switch( (ESHitCenterType)cRecSkill.HitCenterType) {
		case ESHitCenterType.Me:			
			vHitCenterPos = m_kCharacter.GetPosition();
			
			break;
		case ESHitCenterType.Target:
			float fRange = cRecSkill.range;
			
			if( bSmartRange) {
				fRange = fSmartRange;
			}
			
			vHitCenterPos = m_kCharacter.GetPosition();			
			Vector3 vAddPos = m_kCharacter.GetForward() * fRange;
			vHitCenterPos += vAddPos;
			
			break;
		default:
			break;
		}
		
		return vHitCenterPos;
	}
	
	/// <summary>
	/// Uses smart range only when IsApplySmartRange allows it and EstimateSmartRange succeeds;
	/// otherwise it falls back to the table range.
	/// </summary>
	public Vector3 GetHitCenterPos_BySamrtRange(RecSkillTable cRecSkill) {
		Vector3 vHitCenterPos = Vector3.zero;
		
		//smartRange
		float fSmartRange = 0.0f;
		bool bSamrtRange = false;
		bSamrtRange = IsApplySmartRange(cRecSkill.TID);
		if( bSamrtRange){
			if( !EstimateSmartRange(ref fSmartRange, cRecSkill.TID)) {
				bSamrtRange = false;
			}
		}
		
		if( bSamrtRange) {
			vHitCenterPos = GetHitCenterPos(cRecSkill, true, fSmartRange);
		}
		else {
			vHitCenterPos = GetHitCenterPos(cRecSkill);
		}
		
		return vHitCenterPos;
	}
	
	/// <summary>
	/// Rounds HitAngle up to a multiple of 30 to pick an aim mesh. 100 gives 3 times 30 plus 30 for
	/// the remainder, 120; 90 stays 90; 0 gives 0.
	/// </summary>
	public int SelectHitAngle() {
		int iAngle = 0; //30 45 90 120 180 반환
		
		int iLimit = 30; //스킬 생성 기본 개수
		int iLoop = mRecSkill.HitAngle / iLimit;
		int iRemind = mRecSkill.HitAngle % iLimit;
		
		iAngle = iLoop * iLimit;
		if( iRemind > 0){
			iAngle += iLimit;
		}
		
		return iAngle;
	}
	
	public string GetAimResourceName() {
		string strAimResourceName = string.Empty;
		
		byte charTypeIndex = 0;
		byte areaTypeIndex = 0;
		int angleIndex = 0;
		
		charTypeIndex = (byte)m_kCharacter.characterType;
		areaTypeIndex = mRecSkill.AreaType;
		
		switch( (ESAreaType)mRecSkill.AreaType) {
		case ESAreaType.Sphere:
		case ESAreaType.Rectangle:
			angleIndex = 0;
			break;
		case ESAreaType.FanShape:
			angleIndex = SelectHitAngle();
			break;
		}
		
		// The key joins the character type value, AreaType and angle with underscores, so 2, 1 and
		// 120 give 2_1_120; no record means an empty name.
		string strKey = string.Format("{0}_{1}_{2}", charTypeIndex.ToString(), areaTypeIndex.ToString(), angleIndex.ToString());
		RecAimTable cRecData = SingletonSD<AimTable, string, RecAimTable>.Ins.GetRecord( strKey);
		
		if( cRecData != null) {
			strAimResourceName = cRecData.AimName;
		}
		else {
			
		}
		
		return strAimResourceName;
	}
	
	#region hitCenter
	
	/// <summary>
	/// Vertices need the anchor, facing and half-width from SetBasic, and the radius needs the
	/// center and a vertex, so the order is fixed. Always returns true.
	/// </summary>
	public bool MakeRectInfo(ref KActionParamSkill param, RecSkillTable kRecSkill) {
		bool isOK = false;
		param.MakeRectInfoCurrent_SetBasic(kRecSkill, m_kCharacter);		
		param.MakeRectInfoCurrent_SetVertex(kRecSkill);
		param.MakeRectInfoCurrent_SetRadius();
		isOK = true;
		return isOK;
	}
	
	
	#endregion hitCenter
	
	#region SmartRange
	/// <summary>
	/// Dry run of a single full-radius hit at the estimated center, counting the targets it would
	/// catch. Bullet skills are not tested and get a random count from 1 to 6, since the integer
	/// Range excludes its upper bound.
	/// </summary>
	public int EstimateTargetCount(int skillTID) {
		int targetCount = 0;
		KActionParamSkill param = null;
		RecSkillTable recSkill = null;
		recSkill = QueryRecordData(skillTID);
		if( recSkill == null) {
			return 0;
		}
		
		param = StartSkill( skillTID, recSkill);
		if( param == null) {
			return 0;
		}
		

		if( recSkill.BulletTID <= 0) {
			param.bRepeateHit = false;				
			param.radiusCurrent = (float)recSkill.Radius;
			param.radiusExcept = 0.0f;			
			MakeRectInfo(ref param, recSkill);				
			

			if( !CollectTarget_Process(recSkill, ref param) ) {
				return 0;
			}

			if( param.targetList == null) {
				targetCount = 0;
			}
			else {
				targetCount = param.targetList.Count;
			}
		}
		else
		{
			targetCount = UnityEngine.Random.Range(1, 7);
		}

		return targetCount;
	}
	
	/// <summary>
	/// Needs IsSmartRange and is refused for bullet skills, Dash and BackDash, and skills with
	/// AffectCount 2 or more.
	/// </summary>
	public bool IsApplySmartRange(int skillTID) {
		bool isOk = false;
		RecSkillTable recSkill = null;
		recSkill = QueryRecordData(skillTID);
		if( recSkill == null) {
			return false;
		}
		
		if( recSkill.IsSmartRange){
			isOk = true;
			
			//불릿 형식일 경우
			if( recSkill.BulletTID > 0) {
				isOk = false;
			}
			
			switch( (ESSpecialAct)recSkill.SpecialAct) {
			case ESSpecialAct.Dash:
			case ESSpecialAct.BackDash:
				isOk = false;
				break;
			}

			// 연타형태일 경우
			if( recSkill.AffectCount >= 2) {
				isOk = false;
			}
		}		
		
		return isOk;
	}
	
	public bool EstimateSmartRange(ref float out_smartRange, int skillTID) {
		KActionParamSkill param = new KActionParamSkill();
		RecSkillTable recSkill = null;
		
		recSkill = QueryRecordData(skillTID);
		
		
		if( param == null) {			return false;		}
		if( recSkill == null) {			return false;		}
		
		// 타동 Bullet Type 스킬은 적용 안 함.
		if( recSkill.BulletTID > 0 ) {
			return false;
		}
		
		param.recSkill = recSkill;
		
		float fDefaultRange = recSkill.range;
	
		int iMaxValue = 0 ;	
		
		
		
		//스마트 레이지 영역단위로 쪼개서 테스트함.

		float fUnitValue = recSkill.range / param.smartRangePartition;
		float fTempRange = 0.0f;
		
		
		// Tests smartRangePartition plus one distances from 0 to range inclusive, so range 9 with
		// 3 partitions tries 0, 3, 6 and 9. The strict comparison keeps the nearest of tied
		// distances. If no distance catches anyone, the table range is kept.
		for( int i=0 ; i<= (int)param.smartRangePartition ; i++) {
			fTempRange	= fUnitValue * i;

			param.vHitCenterPos = GetHitCenterPos(recSkill, true, fTempRange);
			
			param.bRepeateHit = false;				
			param.radiusCurrent = (float)recSkill.Radius;
			param.radiusExcept = 0.0f;			
			MakeRectInfo(ref param, recSkill);				
			
			// -- 거리연산. PlayercharacterAll
			CollectTarget_Process(recSkill, ref param);
			// -- 거리연산.
			
			if( param.targetList.Count > iMaxValue) {
				iMaxValue 	= param.targetList.Count;
				fDefaultRange		= fTempRange;
			}			
		}
	
		
		// Reached whenever the record exists and is not a bullet skill, so the result is then
		// always true.
		out_smartRange = fDefaultRange;
		
		return true;
	}
	#endregion SmartRange


	
}
