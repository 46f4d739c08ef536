/*
 * Enemy-side skill driver in which effects play on every client. Hit detection, special acts,
 * bullets, summons and shot colliders run only on the host, which also broadcasts each skill use
 * to the group.
 */
using UnityEngine;

public class KSkillEnemy : KSkill {
	
	protected override void OnInitialize() {
		base.OnInitialize();
	}

	protected override void OnUpdate(float deltaTime) {
		base.OnUpdate(deltaTime);
	}

	#region Ani Event - Skill
	protected override void AniEventSkill1() {
		if( KGlobalData.Ins.isHost) {
			base.AniEventSkill1();
		}
	}

	protected override void AniEventSkillSpecialAct() {
		if( KGlobalData.Ins.isHost) {
			base.AniEventSkillSpecialAct();
		}
	}

	protected override void AniEventSkillBulletShot() {
		if( KGlobalData.Ins.isHost) {
			base.AniEventSkillBulletShot();
		}
	}

	protected override void AniEventSkillSummon() {
		if( KGlobalData.Ins.isHost) {
			base.AniEventSkillSummon();
		}
	}	
	
	/// <summary>
	/// Returns true even when the base shot was skipped.
	/// </summary>
	public override bool AniEventSkillFXShot( ) {
		bool isOk = base.AniEventSkillFXShot();
		
		if( KGlobalData.Ins.isHost) {
			if( isOk) {
				AniEventSkillFXShot_Collider();
			}
		}

		return true;
	}
	#endregion

	#region Use Skill Event
	/// <summary>
	/// Records of Type 5 are ignored. A fresh cast clears the aim marker and builds a new param
	/// before the host sends the use-skill packet.
	/// </summary>
	public override void OnUseSkill(int skillNo) {
		if( m_kCharacter == null) {
			return;
		}
		
		if( m_kCharacter.isDead) {
			return;
		}

		RecSkillTable recSkill = QueryRecordData(skillNo);

		if( recSkill != null && recSkill.Type == 5) {
			return;
		}
		
		// 스킬 초기화.
		ResetData();
		
		// 요청스킬 정보, 인벤토리.		
		mRecSkill = recSkill;
		
		if( mRecSkill == null) {
			return;
		}
		mParamSkill = StartSkill( skillNo, mRecSkill);
		
		// Network Packet 송신.
		if( KGlobalData.Ins.isHost)	{
			KSingleton<KClientNetwork>.ins.P2P_Send_UseSkill( KGlobalData.Ins.groupID, m_kCharacter.characterType, m_kCharacter.UniqID, skillNo );
		}
	}
	#endregion
	
	
}
