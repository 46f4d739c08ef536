/*
 * Keeps the list of live characters in a match and answers queries over it. Characters enter
 * through Add and leave through Remove, and OnUpdate also drops entries whose GameObject has been
 * destroyed. The Find methods scan that list by type and CHARACTER_TYPE. The Detect methods
 * instead ask physics for colliders in a sphere, keep those carrying the wanted component, and
 * optionally sort them by distance. The fan-shape search narrows a sphere result to a horizontal
 * cone. On console builds, commands for spawning test enemies and setting local hp are registered,
 * and X and C lock and unlock enemies.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>게임 내 캐릭터(KPlayer or KEnemy를 관리하는 클래스</para>
/// <para>KGame : KObject 일종의 씬 클래스</para>
/// </summary>
public class KCharacterManager : KSingleton<KCharacterManager>
{	
	public delegate bool OnDetectCondition(KCharacter character);

	/// <summary>
	/// Add refuses duplicates, but a destroyed object can stay here until the next OnUpdate, which
	/// is why the scans below still check for null.
	/// </summary>
	private List<KCharacter> _characters								= new List<KCharacter>();

	/// <summary>
	/// Three independent serial ID generators, each started from its own base value.
	/// </summary>
	private KSerialIDGenerator _enemyIDGenerator						= new KSerialIDGenerator(1000);
	private KSerialIDGenerator _dynamicEnemyIDGenerator					= new KSerialIDGenerator(10000);
	private KSerialIDGenerator _entityIDGenerator						= new KSerialIDGenerator(100000);

	/// <summary>
	/// Scratch list reused by every DetectRadius call, so its contents hold only until the next
	/// call.
	/// </summary>
	private List<KCharacter> _tempDetectTargets							= new List<KCharacter>();

	public List<KCharacter> characters									{ get { return _characters; } }
	public KSerialIDGenerator enemyIDGenerator							{ get { return _enemyIDGenerator; } }
	public KSerialIDGenerator dynamicEnemyIDGenerator					{ get { return _dynamicEnemyIDGenerator; } }
	public KSerialIDGenerator entityIDGenerator							{ get { return _entityIDGenerator; } }

	/// <summary>
	/// <para>============================================================</para>
	/// <para>				클래스 메모리 할당 시 호출</para>
	/// <para>============================================================</para>
	/// </summary>
	protected override void OnCreate()
	{
		base.OnCreate();

		// Commands are registered only on console builds, and each handler repeats the check
		// before acting.
		if (KSystemUI.ins.isConsoleBuild)
		{
			KSystemUI.ins.SetCommand("SpawnEnemy", CCB_CreateDyanmicEnemy);
			KSystemUI.ins.SetCommand("SetLocalHP", SetLocalHP);
		}
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);

		// Gameobject가 제거된 객체 삭제
		for (int i = 0; i < _characters.Count; ++i)
		{
			#region Delete
			// Unity's null comparison is true for destroyed objects, so this catches characters
			// whose GameObject is gone; i-- keeps the element shifted into this index from being
			// skipped.
			if (_characters[i] == null)
			{
				_characters.RemoveAt(i);
				i--;
			}
			#endregion
		}

		#region Console Test
		// Debug keys, on console builds only: X locks every MOB enemy, and C unlocks those whose AI
		// is in the Lock state.
		if( KSystemUI.ins.isConsoleBuild && Input.GetKeyDown(KeyCode.X) )
		{
			//주위에 몹이 있으면 다 잠깐 멈추게 하기
			EnemyLockAll();
		}
		if( KSystemUI.ins.isConsoleBuild && Input.GetKeyDown(KeyCode.C) )
		{
			//멈췄던 몹 진행시키기
			EnemyUnlockAll();
		}
		#endregion
	}

	#region Console XCommand
	/// <summary>
	/// Console Commander : 다이나믹 몬스터를 생성한다.
	/// </summary>
	public string CCB_CreateDyanmicEnemy(string[] args)
	{
		#region Check ConsoleMode
		if (KSystemUI.ins.isConsoleBuild == false)
			return "Error : 현재 프로그램은 콘솔모드를 허용하지 않고 있다.";
		#endregion

		#region Check GameMode
		if (KGlobalData.Ins.isHost == false)
		{
			return "Error : Host만 생성가능.";
		}
		#endregion

		#region Parse Arg
		// args[0] is taken as the command name, args[1] as the NPC TID and args[2] as the count.
		if (args.Length < 3)
			return "Error : 필요한 인자가 부족하다.";

		// Empty arguments get a default, but only one per call because of the else; int.Parse
		// throws on non-numeric text.
		if (string.IsNullOrEmpty(args[1]))
			args[1] = "10623";
		else if (string.IsNullOrEmpty(args[2]))
			args[2] = "1";

		int npcTID = int.Parse(args[1]);
		int count = int.Parse(args[2]);
		#endregion

		#region Check NpcTID
		RecNpcTable record = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcTID);
		if (record == null)
		{
			return "Error : Not Find NpcTID.";
		}
		#endregion

		// Mathf.Max makes a count of zero or less still spawn one enemy.
		for (int i = 0; i < Mathf.Max(1, count); ++i)
		{
			KPlayerCharacter localCharacter = KSingleton<KPlayerManager>.ins.GetMyCharacter();

			// Normalizing the random point makes it a unit direction, so the spawn lies 2 to 3
			// units away before jitter; for example, (0.3, 0.4) becomes (0.6, 0.8), and scaling by
			// 2.5 gives an offset of 1.5 on x and 2.0 on z.
			Vector2 posOffset = Random.insideUnitCircle;
			posOffset.Normalize();
			posOffset *= Random.Range(2.0f, 3.0f);

			Vector3 position = localCharacter.transform.position + new Vector3(posOffset.x, 0f, posOffset.y);
			Vector3 pos = position;

			pos.x = position.x + Random.Range(-2f, 2f);
			pos.y = position.y + Random.Range(-2f, 2f);
			// The facing direction points from the local character to the final spawn point.
			Vector3 direction = (pos - localCharacter.transform.position).normalized;

			KEnemy.CreateDynamicEnemy(npcTID, pos, direction, false);
		}

		return "Success.";
	}

	/// <summary>
	/// 디버그용 HP 세팅
	/// </summary>
	public string SetLocalHP(string[] args)
	{
		#region Check ConsoleMode
		if (KSystemUI.ins.isConsoleBuild == false)
			return "Error : 현재 프로그램은 콘솔모드를 허용하지 않고 있다.";
		#endregion

		// Convert.ToSingle throws on non-numeric text, and a call with only the command name
		// throws when args[1] is read.
		if (string.IsNullOrEmpty(args[1]) == false)
		{
			float hp = System.Convert.ToSingle(args[1]);

			// If no local character with that UID is registered, hp is left unchanged and
			// "Success." is still returned.
			KLocalCharacter localCharacter = Find<KLocalCharacter>(KGlobalData.Ins.MyCharUID);
			if (localCharacter != null)
			{
				localCharacter.BaseAbility.hp = hp;
			}
		}

		return "Success.";
	}
	#endregion

	/// <summary>
	/// <para>============================================================</para>
	/// <para>캐릭터 객체 Add/Remove Methods : KCharacter.Initialize/KCharacter.OnDestroy 차례로 호출</para>
	/// <para>============================================================</para>
	/// </summary>
	public void Add(KCharacter character)
	{
		if (!_characters.Contains(character))
		{
			_characters.Add(character);
		}
	}

	/// <summary>
	/// Returns false when the character was never registered.
	/// </summary>
	public bool Remove(KCharacter character)
	{
		if (_characters.Contains(character))
		{
			return _characters.Remove(character);
		}
		return false;
	}


	/// <summary>
	/// 모든 몬스터 멈추기
	/// </summary>
	public void EnemyLockAll()
	{
		List<KEnemy> targets = new List<KEnemy>();
		FindAll<KEnemy>(CHARACTER_TYPE.MOB, ref targets);

		for(int i=0; i<targets.Count; ++i)
		{
			targets[i].Lock();
		}
	}

	/// <summary>
	/// 모든 몬스터 멈춘거 다시 풀기
	/// </summary>
	public void EnemyUnlockAll()
	{
		List<KEnemy> targets = new List<KEnemy>();
		// Only enemies whose AI is currently Lock are unlocked, so enemies in other states are
		// left alone.
		FindEnemies(ref targets, (Enemy) =>
			{
				return Enemy.enemyAI == KEnemy.AI.Lock;
			});

		for(int i=0; i<targets.Count; ++i)
		{
			targets[i].Unlock();
		}
	}

	/// <summary>
	/// <para>============================================================</para>
	/// <para>Detect to KCharacter Methods:</para>
	/// <para>한 캐릭터가 다른 캐릭터를 감지하는 함수로 작동한다.</para>
	/// <para>============================================================</para>
	/// </summary>

	/// <summary>
	/// 범위안에 타겟 캐릭터 유무를 확인후 액션 이벤트 핸들러 호출 : Fast
	/// </summary>
	public void DetectRadiusActionFST<TCharacter>(KCharacter Self, float Radius, System.Action<TCharacter> ActionEventHandler)
		where TCharacter : KCharacter
	{
		// Walks the registry in order instead of using physics, skipping Self, and calls the
		// handler once for each TCharacter within Radius (inclusive).
		Vector3 a = Self.transform.position;
		a.y = 0f;
		Vector3 b = Vector3.zero;

		for (int i = 0; i < _characters.Count; i++)
		{
			KCharacter character = _characters[i];
			if (character is TCharacter)
			{
				if (Self == character)
					continue;

				b = character.transform.position;
				b.y = 0f;
				if (Vector3.Distance(a, b) <= Radius)
				{					
					ActionEventHandler((TCharacter)character);
				}
			}
		}
	}

	/// <summary>
	/// 반경내 타겟만 리턴한다. OverlapSphere
	/// </summary>
	public TCharacter DetectRadius<TCharacter>(Vector3 pos, float radius, bool sort, OnDetectCondition onDetectCondition)
		where TCharacter : KCharacter
	{
		// Only colliders whose own GameObject has a TCharacter component count, so a character
		// with several colliders on that object can be added more than once.
		Collider[] detectTargets = Physics.OverlapSphere(pos, radius);
		if (detectTargets == null || detectTargets.Length == 0)
		{
			return null;
		}

		_tempDetectTargets.Clear();

		for (int i = 0; i < detectTargets.Length; ++i)
		{
			TCharacter target = detectTargets[i].gameObject.GetComponent<TCharacter>();
			if (target != null)
			{
				// A null condition accepts every hit.
				if (onDetectCondition == null ||
					onDetectCondition(target))
				{
					_tempDetectTargets.Add(target);
				}
			}
		}

		if(_tempDetectTargets.Count > 0)
		{
			if( sort )
			{				
				// Sorts ascending by distance from pos so index 0 is the nearest; without sort,
				// the first entry is whatever physics returned first.
				_tempDetectTargets.Sort((KCharacter lhs, KCharacter rhs) =>
					{
						if (lhs == rhs) return 0;
						float lhsDist = Vector3.Distance(pos, lhs.transform.position);
						float rhsDist = Vector3.Distance(pos, rhs.transform.position);
						return lhsDist == rhsDist ? 0 : lhsDist > rhsDist ? 1 : -1;
					});
			}

			return (TCharacter)_tempDetectTargets[0];
		}

		return null;
	}
	
	/// <summary>
	/// 반경내 타겟만 리턴한다. OverlapSphere
	/// </summary>
	public bool DetectRadiusAll<TCharacter>(ref List<TCharacter> result, Vector3 pos, float radius, bool sort, OnDetectCondition onDetectCondition)
		where TCharacter : KCharacter
	{
		// The caller owns result; it is cleared and refilled, and a null list returns false
		// without any search.
		if (result == null)
			return false;

		Collider[] detectTargets = Physics.OverlapSphere(pos, radius);
		if (detectTargets == null || detectTargets.Length == 0)
		{
			result.Clear();
			return false;
		}

		result.Clear();

		for(int i = 0; i < detectTargets.Length; ++i)
		{
			TCharacter target = detectTargets[i].gameObject.GetComponent<TCharacter>();
			if(target != null)
			{
				if(onDetectCondition == null ||
					onDetectCondition(target))
				{
					result.Add(target);
				}
			}
		}

		if(sort)
		{
			result.Sort((lhs, rhs) =>
				{
					if (lhs == rhs) return 0;
					float lhsDist = Vector3.Distance(pos, lhs.transform.position);
					float rhsDist = Vector3.Distance(pos, rhs.transform.position);
					return lhsDist == rhsDist ? 0 : lhsDist > rhsDist ? 1 : -1;
				});
		}

		if (result.Count > 0)
			return true;

		return false;
	}

	/// <summary>
	/// 면적갯수에 따른 close 타겟...
	/// </summary>
	public bool DetectFanShapeAll<TCharacter>(ref List<TCharacter> result, Vector3 pos, Vector3 dir, float angle, float distance, bool sort, OnDetectCondition onDetectCondition)
		where TCharacter : KCharacter
	{
		if (result == null)
			return false;		

		// The radius pass uses full 3D distance and the caller's sort choice; the cone test below
		// then works on flattened positions.
		if(DetectRadiusAll(ref result, pos, distance, sort, onDetectCondition) == false)
		{
			result.Clear();
			return false;
		}

		if (result.Count == 0)
			return false;

		// Zeroing y makes the cone a horizontal fan; for example, angle 90 keeps targets within 45
		// degrees on either side of dir.
		pos.y = 0f;
		dir.y = 0f;
		System.Predicate<TCharacter> match = (target) =>
		{
			Vector3 p = target.transform.position;
			p.y = 0f;

			return KGameUtil.IsInSector(pos, p, dir, distance, angle);
		};

		// FindAll builds a new list in the sorted order, and because result is by ref, the
		// caller's variable now points to it.
		result = result.FindAll(match);
		
		
		if (result.Count > 0)
			return true;

		return false;
	}

	#region
	public bool IsBossDead()
	{
		KEnemy boss = GetBoss();
		if(boss != null)
		{
			// With no boss present this reports false, not dead.
			return boss.isDead || boss.enemyHP <= 0f;
		}
		return false;
	}

	public KEnemy GetBoss()
	{
		for (int i = 0; i < _characters.Count; ++i)
		{
			// Returns the first bossable MOB in registry order; the cast expects every MOB entry
			// to be a KEnemy.
			if (_characters[i].characterType == CHARACTER_TYPE.MOB)
			{
				KEnemy boss = (KEnemy)_characters[i];
				if (boss != null && boss.isBossable)
					return boss;
			}
		}

		return null;
	}

	public KCharacter Find(CHARACTER_TYPE characterType, int uniqueID)
	{
		for (int i = 0; i < _characters.Count; ++i)
		{
			if (_characters[i] != null &&
				_characters[i].characterType == characterType &&
				_characters[i].UniqID == uniqueID)
				return _characters[i];
		}

		return null;
	}

	#region Find
	public TCharacter Find<TCharacter>(int uniqueID)
		where TCharacter : KCharacter
	{
		for (int i = 0; i < _characters.Count; ++i)
		{
			// The as-cast matches by runtime type, so a query for a base class also returns
			// derived characters.
			if (_characters[i] != null &&
				(_characters[i] as TCharacter) != null &&
				_characters[i].UniqID == uniqueID)
				return _characters[i] as TCharacter;
		}

		return null;
	}

	public TCharacter Find<TCharacter>(CHARACTER_TYPE characterType, int uniqueID)
		where TCharacter : KCharacter
	{
		for (int i = 0; i < _characters.Count; ++i)
		{
			if (_characters[i] != null &&
				(_characters[i] as TCharacter) != null &&
				_characters[i].characterType == characterType &&
				_characters[i].UniqID == uniqueID)
				return _characters[i] as TCharacter;
		}

		return null;
	}
	#endregion
	
	#region FindAll
	public List<KCharacter> FindAll(CHARACTER_TYPE characterType)
	{
		// Unlike the ref overloads, these allocate a new list on every call.
		return _characters.FindAll(character => character != null && character.characterType == characterType);
	}

	public List<TCharacter> FindAll<TCharacter>()
		where TCharacter : KCharacter
	{
		List<TCharacter> findResult = new List<TCharacter>();

		for (int i = 0; i < _characters.Count; ++i)
		{
			if (_characters[i] != null &&
				_characters[i] as TCharacter != null)
				findResult.Add(_characters[i] as TCharacter);
		}

		return findResult;
	}

	public List<TCharacter> FindAll<TCharacter>(CHARACTER_TYPE characterType)
		where TCharacter : KCharacter
	{
		List<TCharacter> findResult = new List<TCharacter>();

		for (int i = 0; i < _characters.Count; ++i)
		{
			if (_characters[i] != null &&
				_characters[i] as TCharacter != null)
			{
				TCharacter character = _characters[i] as TCharacter;
				if (character.characterType == characterType)
					findResult.Add(character);
			}
		}

		return findResult;
	}

	public void FindAll<TCharacter>(ref List<TCharacter> result)
		where TCharacter : KCharacter
	{
		if (result == null)
			return;

		result.Clear();

		for (int i = 0; i < characters.Count; ++i)
		{
			if (characters[i] != null &&
				characters[i] as TCharacter != null)
				result.Add(characters[i] as TCharacter);
		}
	}

	public void FindAll(CHARACTER_TYPE characterType, ref List<KCharacter> result)
	{
		if (result == null)
			return;

		result.Clear();

		for (int i = 0; i < characters.Count; ++i)
		{
			if (characters[i] != null && characters[i].characterType == characterType)
				result.Add(characters[i]);
		}
	}

	public void FindAll<TCharacter>(CHARACTER_TYPE characterType, ref List<TCharacter> result)
		where TCharacter : KCharacter
	{
		if (result == null)
			return;

		result.Clear();

		for (int i = 0; i < characters.Count; ++i)
		{
			if(characters[i] != null &&
				characters[i].characterType == characterType &&
				characters[i] as TCharacter != null)
				result.Add(characters[i] as TCharacter);
		}
	}

	public void FindPlayers(ref List<KPlayerCharacter> result)
	{
		FindAll<KPlayerCharacter>(CHARACTER_TYPE.PLAYER, ref result);
	}

	public void FindEnemies(ref List<KEnemy> result, System.Predicate<KEnemy> match)
	{
		FindAll<KEnemy>(CHARACTER_TYPE.MOB, ref result);

		// With a predicate, result is replaced by a new filtered list rather than filtered in
		// place.
		if (match != null)
			result = result.FindAll(match);
	}

	public void FindPets(ref List<KPetBase> result)
	{
		FindAll<KPetBase>(CHARACTER_TYPE.PET, ref result);
	}

	public void FindEntities(ref List<KEntity> result)
	{
		FindAll<KEntity>(CHARACTER_TYPE.ENTITY, ref result);
	}

	#endregion

	#region Match Enemy
	/// <summary>
	/// Predicates meant for FindEnemies; for example, FindEnemies(ref list, Match_Enemy_Where_Boss)
	/// keeps only bosses.
	/// </summary>
	public static bool Match_Enemy_Where_Alive(KEnemy enemy)
	{
		return enemy.isDead == false;
	}

	public static bool Match_Enemy_Where_Enemy(KEnemy enemy)
	{
		return enemy.isEntity == false;
	}

	public static bool Match_Enemy_Where_Entity(KEnemy enemy)
	{
		return enemy.isEntity == true;
	}

	public static bool Match_Enemy_Where_Boss(KEnemy enemy)
	{
		return enemy.isBossable == true;
	}
	#endregion
	#endregion
}
