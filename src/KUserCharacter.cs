/*
 * Picks attack targets for a player-controlled character. SearchTarget gathers characters in a
 * cone in front of searchOwner and strips the local player and its pet. If nothing is left, it
 * gathers everything within range of this character instead. SelectTarget then returns the first
 * list entry that passes the mode rules, and IsSummonBaseTarget keeps area-effect summons out.
 * SearchBoss finds the first bossable enemy near an owner, and CheckForwardWall raycasts sideways
 * and back for an open direction.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>캐릭터 중에 플레이어가 직접 제어하는 캐릭터</para>
/// <para>KUserCharacter 파생 캐릭터 목록</para>
/// <para>KLocalCharacter(KLocalPlayer, KPlayerCharacter  : 본인</para>
/// <para>KOtherCharacter(KOtherPlayer, KPlayerCharacter : 타인</para>
/// </summary>
public class KUserCharacter : KCharacter
{
	/// <summary>
	/// 소환수에게 공격가능한 타겟인지 리턴한다. // 소멸패스 (FX/AreaFX/PoisonCirce...)
	/// </summary>
	public bool IsSummonBaseTarget(KCharacter target)
	{
		// Only these three area or effect summon subtypes are refused; every other subtype counts
		// as targetable.
		switch (target.subCharacterType)
		{
		case SUB_CHARACTER_TYPE.SUMMON_PoisonCircle:
		case SUB_CHARACTER_TYPE.SUMMON_EffectAct:
		case SUB_CHARACTER_TYPE.SUMMON_EffectArea:	return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// (몬스터/플레이어)타겟을 기준으로 일정범위에 보스몬스터가 있는지 확인한다. 가장 먼저 검출된 보스몬스터 객체를 리턴한다.
	/// </summary>
	public KCharacter SearchBoss(KCharacter searchOwner, float range)
	{
		List<KEnemy> targetList = searchOwner.DetectObjectAll<KEnemy>(range, true);

		KCharacter boss = null;

		// Returns the first bossable entry in the order DetectObjectAll produced.
		foreach (var target in targetList)
		{
			if (target.isBossable == false)
				continue;

			boss = target;
			break;
		}

		targetList.Clear();
		targetList = null;

		return boss;
	}


	/// <summary>
	/// <para>(몬스터/플레이어)타겟을 찾는 함수.. </para>
	/// <para>우선순위 플레이어 -> 몬스터</para>
	/// <para>몬스터일 경우 우선순위 BOSS 몬스터 -> NORMAL 몬스터</para>
	/// </summary>
	public KCharacter SearchTarget(KCharacter searchOwner, float range, float angle)
	{
		List<KCharacter> targetList = null;
		KCharacter target = null;

		targetList = searchOwner.DetectObjectFromSectorAll<KCharacter>(range, angle, true);
		if (targetList != null)
		{
			// Walks backwards so RemoveAt does not shift an unvisited element into the current
			// index.
			for (int i = targetList.Count -1; i >= 0; --i)
			{
				if (targetList[i] is KLocalCharacter ||
					targetList[i] is KLocalPet)
				{
					targetList.RemoveAt(i);
				}
			}
		}

		if (targetList == null || (targetList != null && targetList.Count <= 0))
		{
			// This fallback searches around this character rather than searchOwner, with no angle
			// limit, and the local-entry filter above is not applied to it.
			targetList = DetectObjectAll<KCharacter>(range, true);
		}

		if (targetList != null && targetList.Count > 0)
		{
			target = SelectTarget(targetList);

			targetList.Clear();
			targetList = null;
		}

		return target;
	}
	
	/// <summary>
	/// 캐릭터 타입에 따른 선택 함수.. 우선순위 playercharacter -> 몬스터(boss상관없이 객체 우선..일반몹도 여기서 처리되면 좋을듯.) -> 소환수
	/// </summary>
	public KCharacter SelectTarget(List<KCharacter> targetList)
	{
		if (targetList != null && targetList.Count > 0)
		{
			for (int i = 0; i < targetList.Count; ++i)
			{
				// An entry is skipped only when it is dead and out of hp together; one flagged
				// dead with hp 5 is still considered.
				if (targetList[i].isDead && targetList[i].BaseAbility.hp <= 0.0f)
					continue;

				if(KGlobalData.Ins.isPVP)
				{
					//몬스터 외의 적용은 Summon을 항시 체크하여 타겟으로 선정한다.
					//PVP는 아바타 소환으로 인해 몹이 우선적으로 타겟팅되는 문제 발생. 해당 문제 수정
					if( teamID != targetList[i].teamID && IsSummonBaseTarget(targetList[i]) )
						return targetList[i];
				}				
				else
				{
					if (targetList[i] is KEnemy && (targetList[i] as KEnemy).isEntity == false)
						return targetList[i];

					if (targetList[i] is KSummonBase && targetList[i].parentType == CHARACTER_TYPE.MOB && IsSummonBaseTarget(targetList[i]))
						return targetList[i];
				}				
			}
		}

		return null;
	}

	/// <summary>
	/// 앞으로 가로막는 벽을 체크한다.
	/// </summary>
	public Vector3 CheckForwardWall(float distance)
	{
		RaycastHit hit;

		// Tries right, then left, then back from trStruck_Slot; the first direction with no hit
		// within distance is returned, and Vector3.zero means all three are blocked.
		if(Physics.Raycast(trStruck_Slot.position, transform.right, out hit, distance))
		{
			if(Physics.Raycast(trStruck_Slot.position, -transform.right, out hit, distance))
			{
				if(Physics.Raycast(trStruck_Slot.position, -transform.forward, out hit, distance))
				{
					return(Vector3.zero);
				}
				else{
					return(-transform.forward);
				}
			}
			else{
				return(-transform.right);
			}
		}
		else{
			return(transform.right);
		}
	}
}
