/*
 * Runs the player's own character on this client. Stick input becomes movement through a
 * PLAYER_STATE machine, and an optional auto mode walks waypoint paths and fights enemies through
 * a NavMeshAgent. Abnormal statuses become coroutines that push the CharacterController, and
 * skills and potions fire from slot data loaded at start. The PlayerState setter is the hub:
 * setting RUN or AVOID starts MovePosition, and most movement coroutines loop only while the state
 * they began under still holds, so a state change ends them. Each frame OnUpdate pauses or stops
 * auto mode during scripts and results and advances the waypoint guide. Outside the infinity tower
 * and single play, it also sends a throttled transform and the animation state to peers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using ABI;
using Net;
using Table;
using PvPC2S;
using GameC2S;
using ClientC2C;
using Shared;

public class KLocalCharacter :  KPlayerCharacter
{
	/// <summary>
	/// Scripts, scene events and stick input move AUTO to AUTO_PAUSE. The script close handler,
	/// scene end handler, RegenCharacter and stick release move it back to AUTO, while NONE stays
	/// off until SetAutoMode(true).
	/// </summary>
	public enum AUTO_MODE { NONE = 0, AUTO, AUTO_PAUSE, }

	/// <summary>
	/// Control state, kept apart from the animation state; the PlayerState setter maps most values
	/// onto a KPlayerAnimState animation.
	/// </summary>
	public enum PLAYER_STATE {
		IDLE = 0,
		RUN,
		STUN,
		KNOCKBACK,
		PULL,
		FREEZE,
		FLOAT,
		KNOCKDOWN,
		AVOID,
	};

	/// <summary>
	/// SendTransform counts this down by the frame time it is given, sends one transform packet at
	/// or below zero and resets it to BROADCAST_PLAYER_INTERVAL, so sends stay spaced by that
	/// interval whatever the frame rate.
	/// </summary>
	protected float							broadcastCoolTime			= 0.0f;					//패킷 보내는 시간

	protected PLAYER_STATE					playerState					= PLAYER_STATE.IDLE;
	/// <summary>
	/// The setter ignores a repeated value and any change while not alive, so setting RUN twice
	/// never starts a second MovePosition. RegenCharacter and StopState write playerState directly,
	/// which skips the animation change and coroutine start below.
	/// </summary>
	public PLAYER_STATE						PlayerState {
		get { return playerState; }
		set {
			if( playerState == value )
				return;

			if( isAlive == false )
				return;

			playerState = value;
			
			// IDLE and RUN leave the animation alone while a skill move plays, so the skill
			// animation is not cut; STUN, KNOCKBACK and KNOCKDOWN always override it, while PULL
			// and FREEZE set no animation here.
			if( playerState == PLAYER_STATE.IDLE ) {
				if( !playerAnimState.IsSkillMove ) {
					playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.IDLE;
                }
			}
			else if( playerState == PLAYER_STATE.RUN || playerState == PLAYER_STATE.AVOID ) {
				if( !playerAnimState.IsSkillMove ) {
					playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.RUN;
                }

				// Started by name so that StopCoroutine("MovePosition") can reach it; the loop
				// also ends itself once the state leaves RUN or auto mode becomes AUTO.
				StartCoroutine("MovePosition");
			}
			else if( playerState == PLAYER_STATE.STUN ) {
				playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.STUN;
			}
			else if( playerState == PLAYER_STATE.KNOCKBACK ) {
				playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.KNOCKBACK;
			}
			else if( playerState == PLAYER_STATE.KNOCKDOWN || playerState == PLAYER_STATE.FLOAT ) {
				playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.KNOCKDOWN;
			}
		}
	}

	/// <summary>
	/// Written by stick input; MovePosition turns the character toward Euler(0, stickAngle - 90,
	/// 0), so a stick angle of 90 faces world +Z and 0 faces -X.
	/// </summary>
	protected float						stickAngle					= 0.0f;
	public float						StickAngle					{
		set { stickAngle = value; }
	}

	/// <summary>
	/// Shared by manual targeting (SearchTarget, LookAtTarget), auto mode and dashing; each of them
	/// drops it when it is dead, out of range or, in auto mode, behind a wall.
	/// </summary>
	protected KCharacter				attackTarget				= null;						//자동 공격 타겟 적

	//각종 정보(Score 전용 정보들 )
	protected int						accumulateGold				= 0;						//누적 획득 골드
	/// <summary>
	/// Starts at the character's stored Exp in OnInitialize and grows through AddExp; the exp bar
	/// measures it against the current level's PcExpTable row.
	/// </summary>
	protected int						accumulateExp				= 0;						//누적 획득 경험치
	protected int						accumulateScore				= 0;						//누적 스코어

	//자동모드 관련 변수들
	protected AUTO_MODE					autoMode					= AUTO_MODE.NONE;			//자동 모드
    public override AUTO_MODE           AUTOMODE                    => autoMode;                //자동모드 초이스용.
    /// <summary>
    /// Added in OnCreate and enabled only while pathing (auto mode, avoid, forced moves); stick
    /// movement disables it so the agent and CharacterController.Move do not both drive the
    /// transform.
    /// </summary>
    protected NavMeshAgent				navMeshAgent				= null;						//자동모드일경우에 사용될 pathfinding기능
	/// <summary>
	/// Row for the class's first attack; its AutoRange is the distance within which auto mode stops
	/// chasing and attacks.
	/// </summary>
	protected RecAttackTable			autoModeBaseAttackTable		= null;						//오토모드에서 사용할 기본 공격의 attackTable
	/// <summary>
	/// Waypoint batch 0, looked up in OnInitialize and again in ReloadWaypoint; every path change
	/// below goes through its Next and activeBatchWaypointPath.
	/// </summary>
	protected KBatchWaypoint			wayPoint					= null;
	/// <summary>
	/// The path auto mode is walking; ToTargetEnemies on it refills currentEnemyList.
	/// </summary>
	protected KBatchWaypointPath		currentWayPointPath			= null;
	/// <summary>
	/// Candidates for auto targeting, filled by ToTargetEnemies and scanned by
	/// SearchAutoModeTarget.
	/// </summary>
	protected List<KEnemy>				currentEnemyList			= new List<KEnemy>();
	protected KSkill					autoSkill					= null;
	/// <summary>
	/// Seconds left before auto mode may fire another skill; set to a random 3 to 6 after each auto
	/// skill and reduced only when AutoModeAttackAI runs, so it counts down only while a target is
	/// in range.
	/// </summary>
	protected float						autoSkillDelay				= 0.0f;
	/// <summary>
	/// A separate cursor for the on-screen guide, advanced in OnUpdate whether or not auto mode
	/// runs.
	/// </summary>
	protected KBatchWaypointPath		waypointGuidePath			= null;

	/// <summary>
	/// Set when the resurrection popup coroutine starts, so OnUpdate launches it once per death;
	/// only a successful resurrection clears it.
	/// </summary>
	protected bool						isShowRegenQuestionPopup	= false;			//부활할건지 물어보는 팝업이 뜨는지 체크하는 변수
	/// <summary>
	/// Non-zero while a forced move runs; SendTransform reports it in place of moveSpeed so peers
	/// replay the move at its own speed.
	/// </summary>
	protected float						abNormalSpeed				= 0.0f;				// Move관련 이상상태로 바뀌는 speed값
	/// <summary>
	/// Handles to the current knockback, pull or knockdown coroutines, kept so StopAbnormalMove can
	/// cancel them when the same status is applied again.
	/// </summary>
	private Coroutine					abnormalRoutine				= null;
	private Coroutine					abnormalMoveRoutine			= null;

	/// <summary>
	/// Bone found by name in OnInitialize; UpdateControllerCollider follows its height during
	/// skills.
	/// </summary>
	protected Transform					bip001;
	/// <summary>
	/// Collider centre height captured before any skill moves it; UpdateControllerCollider never
	/// sets the centre below this and restores it outside skills.
	/// </summary>
	protected float						controllerColliderOrigineY;
	protected Vector3					controllerColliderPos		= default(Vector3);

	//스킬슬롯에 있는 스킬 데이터들
	protected RecSkillTable[]			skillSlotData				= new RecSkillTable[3];
	/// <summary>
	/// Three slots indexed by EquipPos - 1; a null entry is an empty slot, and the whole array is
	/// null after OnFinalize.
	/// </summary>
	public RecSkillTable[]				SkillSlotList				=> skillSlotData;

	#region // 필수 움직임 관련 체크들.
	/// <summary>
	/// True outside the skill animation, or inside a skill that allows movement.
	/// </summary>
	public bool isCheckSkillMove
	{
		get
		{
			if( playerAnimState.CurrentAnimState != KPlayerAnimState.ANIMATION_STATE.SKILL )
				return true;

			if( playerAnimState.CurrentAnimState == KPlayerAnimState.ANIMATION_STATE.SKILL && playerAnimState.IsSkillMove )
				return true;

			return false;
		}
	}

	//움직일수있는지
	public bool IsMove
	{
		// Tutorial or a missing ingame UI always blocks movement. Otherwise movement needs the
		// animation to allow it, no isNoMove limit, no result screen, and a state other than PULL,
		// FREEZE, FLOAT, KNOCKDOWN or KNOCKBACK. A skill move also allows movement while isNoMove
		// is false, whatever the state.
		get
		{
			if( !isCheckSkillMove ) return false;

			if( KIngameUI.Ins == null || KGlobalData.Ins.isTutorial ) return false;

			if( playerAnimState.IsMove == true &&
				actionLimited.isNoMove == false &&
				!KIngameUI.Ins.IsResult &&
				playerState != KLocalCharacter.PLAYER_STATE.PULL &&
				playerState != KLocalCharacter.PLAYER_STATE.FREEZE &&
				playerState != KLocalCharacter.PLAYER_STATE.FLOAT &&
				playerState != KLocalCharacter.PLAYER_STATE.KNOCKDOWN &&
				playerState != KLocalCharacter.PLAYER_STATE.KNOCKBACK) {
				return true;
            }

			if( playerAnimState.IsSkillMove && actionLimited.isNoMove == false ) return true;

			return false;
		}
	}

	//공격할수있는지
	public bool IsAttack
	{
		get
		{
			if( actionLimited.isNoAttack == false )
				return true;

			return true;
		}
	}

	//오토모드 상태인지
	public bool IsAutoMode		=> AUTOMODE != AUTO_MODE.NONE;
	
	//네비메쉬가 활성화 여부
	public bool IsActiveNavMeshAgent
	{
		// False when the agent is missing or disabled.
		get
		{
			if( navMeshAgent == null || ( navMeshAgent != null && !navMeshAgent.enabled ) )
				return false;
			
			return true;
		}
	}
	#endregion

	#region // 초이스로 빠질 정보들...
	public int AccumulateScore	=> accumulateScore;
	public int AccumulateExp	=> accumulateExp;
	#endregion
	//각종 대표 함수 공간...
	protected override void OnCreate()
	{
		controller							= gameObject.GetComponent<CharacterController>();
		// The agent is added before base.OnCreate runs, so OnInitialize can configure it.
		navMeshAgent						= gameObject.AddComponent<NavMeshAgent>();
		broadcastCoolTime					= KGlobalData.BROADCAST_PLAYER_INTERVAL;
        
		base.OnCreate();
	}

	protected override void OnInitialize()
	{
		// Read before base.OnInitialize and before any skill, so it holds the collider's resting
		// height.
		controllerColliderOrigineY			= controller.center.y;
		bip001								= KUtil.FindChild( gameObject, "Bip001" );

		autoMode							= AUTO_MODE.NONE;
		wayPoint							= KBatchMapper.FindWaypoint( 0 );
		if( wayPoint != null ) {
			currentWayPointPath				= wayPoint.activeBatchWaypointPath;
			waypointGuidePath				= currentWayPointPath;
		}		

		// The class selects an animation row, whose Attack1 selects the attack row used for auto
		// range.
		RecChrAniTable tempChrAttackTable	= SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.GetRecord( (int)displayCharInfo.CharDisplayInfo.Class);
		autoModeBaseAttackTable				= SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord( tempChrAttackTable.Attack1 );

		autoSkill							= gameObject.GetComponentInChildren<KSkillPcLocal>();
		autoSkillDelay						= 0.0f;

		//스킬슬롯 장착된 스킬 데이터 넣기...
		List<LearnSkillInfo> skillSlotList	= KGlobalData.Ins.MyUserData.mySkillList.MySkillList;

		// Only EquipPos 1 to 3 fill slots 0 to 2; other positions are skipped, and two skills with
		// the same position leave the later one in the slot.
		for( int itr = 0; itr < skillSlotList.Count; ++itr ) {
			//장착되어 있는 스킬만 찾아서 넣어준다.
			if( skillSlotList[itr].EquipPos > 0 && skillSlotList[itr].EquipPos < 4 ) {
				RecSkillTable skillSlot				= SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord( (ushort)skillSlotList[itr].SkillTID );
				// Stores a Clone of the table record rather than the record itself.
				skillSlotData[skillSlotList[itr].EquipPos-1]	= skillSlot.Clone();
			}
		}
		
		// Called after slots and auto settings are ready and before the foot board, exp and event
		// hooks are set.
		base.OnInitialize();

		//발밑 풋보드(그림자) 생성
		_footBoardObject				= CreateFootBoard( "Etc/Shadow/FootBoard_Me_EF01" );
		//결과창 전까지 팝업창이 1회만 뜨도록
		isShowRegenQuestionPopup		= false;

		recPcExpTable						= SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord( KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level );
		accumulateExp						= KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp;
		accumulateGold						= 0;
		accumulateScore						= 0;
		// Added with +=, so every OnInitialize adds one more handler. When a script closes while
		// auto is paused, the handler releases the pets and restarts auto mode.
		KSingleton<KScriptSystem>.ins.CloseEventHandler += ( () => {
			if( autoMode == AUTO_MODE.AUTO_PAUSE ) {
				StopPet( false );
				SetAutoMode( true );
			}
		} );
		// Plain assignment replaces any earlier handler. A scene starting stops the character and
		// pauses auto mode, and the end handler below resumes it.
		KBatchMapper.OnEventSceneBegin = ( () => {
			PlayerState				= PLAYER_STATE.IDLE;
			if( autoMode == AUTO_MODE.AUTO )
				autoMode			= AUTO_MODE.AUTO_PAUSE;
		} );
		KBatchMapper.OnEventSceneEnd = ( () => {
			if( autoMode == AUTO_MODE.AUTO_PAUSE )
				SetAutoMode( true );
		} );

		// Speed matches moveSpeed and acceleration is 30 times it; for example, speed 5 gives
		// acceleration 150, reaching full speed in about 1/30 s. With autoBraking off, the agent
		// does not slow near each destination.
		navMeshAgent.baseOffset			= 0.1f;
		navMeshAgent.angularSpeed		= 360.0f;
		navMeshAgent.speed				= baseAbility.moveSpeed;
		navMeshAgent.acceleration		= baseAbility.moveSpeed * 30.0f;
		navMeshAgent.avoidancePriority	= KGlobalData.PLAYER_AVOIDANCEPRIORITY;
		navMeshAgent.autoRepath			= true;
		navMeshAgent.autoBraking		= false;
	}
	public override void CreateHudHP()
	{
		// No HP bar is made when the effect slot is missing.
		if( trEffect_Slot != null ) {
			hudHP			= KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>( "UI/KInGame/CharGUISlider", trEffect_Slot );
			hudHP.isVisibled	= true;
		}
	}
	public override void SetIngameUI()
	{
		// Besides exp and potion buttons, networked modes other than the infinity tower and daily
		// dungeon start SendHPMP once a second from now on, and a positive HP or MP regen rate
		// starts AutoHMRegen.
		base.SetIngameUI();

		// AccrueExp - Exp is the total at the start of this level, so this is exp inside the
		// level; for example, AccrueExp 1500, Exp 500 and accumulateExp 1200 give 200 of 500.
		float deltaExp		= ( accumulateExp - (long)( recPcExpTable.AccrueExp - recPcExpTable.Exp ) );
		KIngameUI.Ins.UpdateExp( this, deltaExp, (float)recPcExpTable.Exp );

		//포션 세팅
		ItemInfo healthPotion			= KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( eEquipType.Potion_Health );
		KIngameUI.Ins.HPPotionButton.InitButton( healthPotion );
		ItemInfo manaPotion				= KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( eEquipType.Potion_Mana );
		KIngameUI.Ins.MPPotionButton.InitButton( manaPotion );

		//나의 체력 패킷 보내주기 싱글만 아니라면 보내준다. 타워에서는 따로 보내주지 않는다. ( 멀티가 아니니까..)
		if( KGlobalData.Ins.isInfinityTower == false && KGlobalData.Ins.isSingle == false &&  KGlobalData.Ins.isDailyDungeon == false )
			InvokeRepeating( "SendHPMP", 0.0f, 1.0f );
		
		//캐릭터 초당 HP,MP 회복
		if( ( baseAbility as KPlayerAbillity ).hpr > 0.0f || ( baseAbility as KPlayerAbillity ).mpr > 0.0f )									
			StartCoroutine( "AutoHMRegen" );
	}
	protected override void OnFinalize()
	{
		// Empties each slot and then drops the array, so SkillSlotList returns null afterwards.
		for( int itr = 0; itr < skillSlotData.Length; ++itr ) {
			if( skillSlotData[itr] != null ) {
				skillSlotData[itr]		= null;
			}
		}
		skillSlotData				= null;

		base.OnFinalize();
	}
	protected override void OnUpdate( float deltaTime )
	{
		// Runs every frame, dead or alive, before any of the mode checks below.
		UpdateHPBar();

		if( isDead == false ) {
			//로컬 캐릭터가 결과창에 올라와있을 경우엔 ANIMATION STATE를 IDLE로 해준다
			if( KIngameUI.Ins && KIngameUI.Ins.IsResult ) {
				// On the result screen the character is forced to IDLE and auto mode is switched
				// fully off, not just paused.
				if( playerAnimState.State != KPlayerAnimState.ANIMATION_STATE.IDLE )
					playerAnimState.State		= KPlayerAnimState.ANIMATION_STATE.IDLE;


				if( autoMode != AUTO_MODE.NONE )
					SetAutoMode( false );
			}
			else if( KSingleton<KScriptSystem>.ins.isPlaying )
			{
                // 스크립트를 실행하는 중이면 캐릭터를 stop
                PlayerState = PLAYER_STATE.IDLE;

				// While a script plays, the character is set to IDLE every frame; AUTO becomes
				// AUTO_PAUSE with pets stopped, and the script close handler resumes both.
				if( autoMode == AUTO_MODE.AUTO ) {
					StopPet(true);
					autoMode	= AUTO_MODE.AUTO_PAUSE;
				}
			}
		}

		// Once the guide path is cleared and waypoints are not on hold, the guide moves to the
		// next path unless this was the last. The ingame UI must be active; it then runs its guide
		// coroutine toward the new path.
		if( waypointGuidePath != null && waypointGuidePath.isClear && KGlobalData.Ins.isWaitWaypoint == false ) {
			if( wayPoint.IsLast( waypointGuidePath ) == false && KIngameUI.Ins.gameObject.activeSelf ) {
				waypointGuidePath				= wayPoint.Next( waypointGuidePath );
				KIngameUI.Ins.StartCoroutine( "StartWayPointGuide", waypointGuidePath.transform.position );
			}
		}

		//서버에서 캐릭터 죽음신호가 늦게와서 클라이언트에서 타이머를 쓸경우 타이머가 돌아버려서 서버네트워크에 의한 Update에서 처리해준다.
		if( KGlobalData.Ins.isPVP == false && KGlobalData.Ins.isInfinityTower == false && isDead && !isShowRegenQuestionPopup ) {
			// The coroutine sets the flag on its first line, so later frames of the same death
			// skip this.
			StartCoroutine( "ShowRegenQuestionPopup" );
		}

		//무한대전탑의 경우엔 시간에 대한 정산을 한다.
		if( KGlobalData.Ins.isInfinityTower && KIngameUI.Ins ) {
			// Advanced by scaled frame time, so a slow-motion effect also slows the tower clock.
			KGlobalData.Ins.gameStopwatch.FrameMove( Time.deltaTime );
			KIngameUI.Ins.InfinityTowerTime( KGlobalData.Ins.gameStopwatch.TimeToString() );
			if( !string.IsNullOrEmpty( KGlobalData.Ins.gameStopwatch.MSTimeToString() ) )
				KIngameUI.Ins.InfinityTowerMSTime( KGlobalData.Ins.gameStopwatch.MSTimeToString() );

			// When the tower stopwatch runs out, the character dies.
			if( KGlobalData.Ins.gameStopwatch.isEnd ) LocalCharacterDie();
		}

		// Multiplayer only; SendTransform throttles itself, while the animation state is checked
		// every frame.
		if( !KGlobalData.Ins.isInfinityTower && !KGlobalData.Ins.isSingle ) {
			SendTransform( KTime.deltaTime );
			SendAnimationState();
		}
	}
	public void UpdateControllerCollider()
	{
		// During a skill, the collider centre follows the bone: height + 0.53, cut to two
		// decimals, and never below the resting height. For example, a bone at 1.2345 gives
		// 1.7645, then int(176.45) = 176, so the centre is 1.76. The cut keeps small bone
		// movements from changing the centre every frame.
		if( playerAnimState.State == KPlayerAnimState.ANIMATION_STATE.SKILL ) {
			controllerColliderPos	= Vector3.zero;			
			controllerColliderPos.y	= bip001.localPosition.y + 0.53f;
			controllerColliderPos.y	= (int)( controllerColliderPos.y * 100.0f ) * 0.01f;		// 캐릭터 떠는 현상 방지
			if( controllerColliderPos.y < controllerColliderOrigineY )
				controllerColliderPos.y = controllerColliderOrigineY;
			// Assigns only when the height differs, and the whole centre is rebuilt, so x and z
			// are set to zero.
			if( controller.center.y != controllerColliderPos.y )
				controller.center		= controllerColliderPos;
		}
		else if( controller.center.y != controllerColliderOrigineY ) {
			// Outside skills the resting height is restored, once, when it differs.
			controllerColliderPos	= Vector3.zero;
			controllerColliderPos.y	= controllerColliderOrigineY;
			controller.center		= controllerColliderPos;
		}
	}
	public override void RegenCharacter()
	{
		base.RegenCharacter();

		//정상 상태로 돌아옴
		playerState					= PLAYER_STATE.IDLE;

		//HUD를 살려준다.
		KIngameUI.Ins.SetActive( true );
		// AUTO or AUTO_PAUSE restarts auto mode. NONE goes through SetAutoMode(false), which sets
		// IDLE through the setter and disables the agent.
		SetAutoMode( autoMode == AUTO_MODE.AUTO || autoMode == AUTO_MODE.AUTO_PAUSE ? true : false );
	}

	//대쉬조건을 체크
	public override bool UseCanDash()
	{
		// A dash needs a target, a dashSpeed above zero in the current attack row, and a target
		// farther away than that row's Range.
		if( attackTarget != null && attackTableData.dashSpeed > 0 ) {
			float distance			= KUtil.GetDistance( transform.position, attackTarget.transform.position );
			if( distance > attackTableData.Range ) return true;
		}

		return false;
	}

	//웨이포인트 재설정
	IEnumerator ReloadWaypoint()
	{
		// Waits one frame so newly created waypoints are linked before batch 0 is looked up.
		yield return null;		//생성된 waypoint들을 연결 시킨 후에 사용 하기위함...

		wayPoint							= KBatchMapper.FindWaypoint( 0 );
		if( wayPoint != null ) {
			currentWayPointPath				= wayPoint.activeBatchWaypointPath;
			waypointGuidePath				= currentWayPointPath;
			currentEnemyList.Clear();
			// The enemy list is cleared and refilled from the newly active path.
			currentWayPointPath.ToTargetEnemies( ref currentEnemyList, true );
		}
	}

	IEnumerator ShowRegenQuestionPopup()
	{
		isShowRegenQuestionPopup			= true;
		// The popup appears two seconds after death.
		yield return new WaitForSeconds(2.0f);

		GameObject resOBJ			= AssetBundleMgr.LoadBundle( "UI/KInGame/InGameUI FailSub" ) as GameObject;
		KRegenQuestion popUp		= ((GameObject)Instantiate( resOBJ )).AddComponent<KRegenQuestion>();
		// The callback runs once with the player's choice; the popup object is destroyed after
		// either branch, before any server reply.
		popUp.InitPopup( (bool ok) => {
			if( ok == true ) {
				// The request goes out first, then the reply handler is assigned, replacing any
				// handler from an earlier death.
				TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.ResurrectionReq(HostID.HostID_Server, RmiContext.ReliableSend);
				TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Stub.ResurrectionRet	= (HostID remote, RmiContext rmiContext, int errorCode) => {
					KErrorCodeMgr.SetErrorCode( errorCode );
					if( errorCode == (int)ErrorCode.Success ) {
						// RegenCharacter also restores auto mode and the HUD.
						RegenCharacter();

						//파티나 레이드일 경우엔 다른 클라들에게 자신이 부활되었다는 정보를 전해준다.
						if( KGlobalData.Ins.isParty || KGlobalData.Ins.isRaid ) {
							// Party and raid peers are told directly that this character is back.
							KSingleton<KClientNetwork>.ins.P2P_SendRegenCharacter( UniqID );
						}

						// Reset only on success; after a failed request the flag stays set and no
						// further popup appears for this death.
						isShowRegenQuestionPopup	= false;

						//캐릭터 초당 HP,MP 회복
						if( ( baseAbility as KPlayerAbillity ).hpr > 0.0f || ( baseAbility as KPlayerAbillity ).mpr > 0.0f )
							StartCoroutine( "AutoHMRegen" );
					}
					else {
						LANLETEC.UIToast.Show( KErrorCodeMgr.ParseMsg() );
					}

					// The handler returns true.
					return true;	//이벤트 핸들러러니까.
				};
			}
			else {
				// Declining ends the run in a mode-specific way: a story end request in single
				// play, quit in party or raid, and a failed result request for the daily dungeon.
				if( KGlobalData.Ins.isSingle ) {
					if( KGlobalData.Ins.gameNetMode == GAMENETMODE.NONET || KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI ) {
						SingletonSD<MissionManager, int, MissionData>.Ins.GenerateMissionData();
					}
	
					TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.EndStoryReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID, false, 0.0f);
				}
				else if( KGlobalData.Ins.isParty ) {
					KIngameUI.Ins.GiveUpQuitGame();
				}
				else if( KGlobalData.Ins.isRaid ) {
					KIngameUI.Ins.GiveUpQuitRaid();
				}
				//일일던전 포기시 결과창 나옴
				else if( KGlobalData.Ins.isDailyDungeon ) {
					TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ResultDailyDungeonReq(HostID.HostID_Server, RmiContext.ReliableSend, false);
				}
			}

			DestroyObject( popUp.gameObject );
		} );
	}

	//업데이트 자동 모드
	public IEnumerator UpdateAutoMode()
	{
		// One pass per frame while AUTO holds and no result is shown; pausing or turning auto off
		// ends the loop at the next check.
		while( autoMode == AUTO_MODE.AUTO && !KIngameUI.Ins.IsResult ) {
			// On death the agent is disabled and the loop ends; RegenCharacter restarts it.
			if( _isDead ) {
				ActiveNavMeshAgent( false );
				break;
			}

			if( IsMove ) {

				//공격 대상 찾기
				SearchAutoModeTarget();

				if( attackTarget != null ) {
					float distance			= KUtil.GetDistance( transform.position, attackTarget.transform.position );
					// In AutoRange the agent stops. The first frame only switches a non-IDLE state
					// to IDLE, so an attack is issued only from IDLE on a later frame.
					if( distance <= autoModeBaseAttackTable.AutoRange ) {
						ActiveNavMeshAgent( false );
						
						if ( IsAttack ) {
							if ( PlayerState != PLAYER_STATE.IDLE )
								PlayerState = PLAYER_STATE.IDLE;
							else
								AutoModeAttackAI();
						}						
					}
					else {
						// Out of range, the agent chases the target's current position, refreshed
						// every frame.
						ActiveNavMeshAgent( true );
						navMeshAgent.destination	= attackTarget.transform.position;
						PlayerState					= PLAYER_STATE.RUN;
					}
				}
				else {
					// With no target, waypoint progress is on hold while isWaitWaypoint is set.
					if ( KGlobalData.Ins.isWaitWaypoint == false ) {
						if( currentWayPointPath != null ) {
							// A cleared path advances to the next one, if any, and its enemies
							// become the new candidates.
							if ( currentWayPointPath.isClear ) {
								KBatchWaypointPath tmpWayPointPath = wayPoint.Next( currentWayPointPath );
								if ( tmpWayPointPath != null ) {
									currentWayPointPath = tmpWayPointPath;
									currentWayPointPath.ToTargetEnemies( ref currentEnemyList, true );
									ActiveNavMeshAgent( true );
									navMeshAgent.destination	= currentWayPointPath.transform.position;
								}
							}
							else if( currentWayPointPath.isTempPoint ) {
								float distance;
								distance		= KUtil.GetDistance( navMeshAgent.destination, gameObject.transform.position );
								if( distance <= WAYPOINT_STOP_DIS ) {
									currentWayPointPath.isClear = true;
								}
								else {
									ActiveNavMeshAgent( true );
								}
							}
							else {
								// Otherwise the character runs to the path until within
								// WAYPOINT_STOP_DIS.
								float distance;
								distance	= KUtil.GetDistance( transform.position, currentWayPointPath.transform.position );
								if( distance > WAYPOINT_STOP_DIS ) {
									ActiveNavMeshAgent( true );
									navMeshAgent.destination	= currentWayPointPath.transform.position;
									PlayerState					= PLAYER_STATE.RUN;
								}
							}
						}
					}

				}
			}
			//적들이 다 사라진 경우에 다시 자동모드 갱신
			else {
				// When movement is blocked, the agent is turned off; an in-range target is
				// attacked in place, and an out-of-range one is dropped.
				ActiveNavMeshAgent( false );

				if ( attackTarget != null ) {
					float distance			= KUtil.GetDistance( transform.position, attackTarget.transform.position );
					if( distance > autoModeBaseAttackTable.AutoRange ) {
						attackTarget		= null;
					} else {
						AutoModeAttackAI();
					}
				}
			}

			yield return null;
		}

		// Reached after the loop ends; a pause also disables the agent here.
		if ( autoMode == AUTO_MODE.AUTO_PAUSE ) {
			ActiveNavMeshAgent( false );
		}
	}

	//오토모드의 경우 대상이 있는 경우 기본 공격or스킬 사용
	public virtual void AutoModeAttackAI()
	{
		// A dead or walled target is dropped and nothing is done this call.
		if( attackTarget == null || attackTarget != null && ( attackTarget.isDead || CheckWall(attackTarget as KEnemy) ) ) {			
			attackTarget		= null;
			return;
		}

		//대기상태에서는 아무것도 하지 않는다.
		if ( playerAnimState.IsSkillMove ) {
			// Nothing is done while a skill move is playing.
			return;
		}

		int attackCnt			= 0;
		int skillSlotIndex		= -1;

		// Reduced only on calls that get this far.
		if( autoSkillDelay > 0.0f ) autoSkillDelay -= KTime.deltaTime;

		// Skills are considered only when allowed by the animation, the delay is over and the
		// ingame UI exists.
		if( playerAnimState.IsUseSkill && IsAttack && autoSkillDelay <= 0.0f && KIngameUI.Ins ) {
			for ( int itr = 0; itr < skillSlotData.Length; ++itr ) {
				// 스킬쓰는 조건 들을 체크
				if ( skillSlotData[itr] != null && baseAbility.mp >= skillSlotData[itr].CostVal && KIngameUI.Ins.GetEndSkillCoolTime(itr) ) {
					if( skillSlotData[itr].BulletTID > 0 && attackTarget == null ) {
						continue;
					}
					else {
						int tmpCnt		= 0;
						tmpCnt			= autoSkill.EstimateTargetCount( skillSlotData[itr].TID );

						// Keeps the slot whose skill EstimateTargetCount rates highest. The
						// comparison is strict, so on a tie the lower slot wins, and an estimate
						// of zero never selects a slot.
						if( attackCnt < tmpCnt ) {
							attackCnt		= tmpCnt;
							skillSlotIndex	= itr;
						}
					}
				}
			}
		}

		// 엘리트/보스 몬스터가 있으경우  또는 3마리 이상.
		if( ( attackTarget != null && attackTarget is KEnemy && ( attackTarget as KEnemy ).isElite == true ) || attackCnt >= 3 ) {
			// A skill is fired only against an elite target or when at least three targets would
			// be hit, and only if a slot was selected; otherwise a normal attack follows.
			if( skillSlotIndex >= 0 ) {
				autoSkillDelay			= UnityEngine.Random.Range( 3.0f, 6.0f );

				stringBuilder.Remove(0, stringBuilder.Length );
				// Builds the same name a skill button carries, e.g. index 1 gives "btn_skill2", so
				// the auto skill goes through the same path as a button press.
				stringBuilder.AppendFormat( "btn_skill{0}", skillSlotIndex + 1 );
				SendSkillEvent( stringBuilder.ToString() );
				return;
			}
		}

		ClickNormalAttack();
	}

	//자동모드의 경우 타겟 찾는 방법
	public virtual void SearchAutoModeTarget()
	{
		// A negative distance means no distance to beat, so the first living, unwalled enemy is
		// taken. Further down, with no target left, a path that is not cleared refills the list
		// and drives movement. In a raid a bot falls back to the boss.
		bool isSearch				= false;
		float distance				= -1.0f;

		#region // 현재 타겟이 없음 or 현재타겟이 죽은 경우
		// With no target, or a dead one, the target is cleared and a search runs only if
		// candidates exist.
		if( attackTarget == null || ( attackTarget != null && attackTarget.isDead ) ) {
			if( currentEnemyList.Count > 0 )
				isSearch				= true;

			attackTarget					= null;
		}
		//적이 2마리 이상이고 자기 타겟이 있는 경우에만 체크
		else if(currentEnemyList.Count > 1) {
			// With a living target and more than one candidate, the search starts from the current
			// distance, so only an enemy at the same or a closer distance replaces it.
			distance					= KUtil.GetDistance( transform.position, attackTarget.transform.position );
			isSearch					= true;
		}
		#endregion

		if ( isSearch ) {
			for ( int itr = 0; itr < currentEnemyList.Count; ++itr ) {
				KEnemy enemy			= currentEnemyList[itr];
				if ( enemy.isDead == false ) {
					float tmpDis		= KUtil.GetDistance( transform.position, enemy.transform.position );
					if ( distance >= tmpDis || distance < 0.0f ) {
						// Enemies behind a wall are passed over even when closer.
						if( !CheckWall( enemy ) ) {
							attackTarget	= enemy;
							distance		= tmpDis;
						}						
					}
				}
			}
		}

		//waypoint를 이동중이였지만 자기가 돌릴건 다 돌렸다면(플레이어가 홀로 웨이포인트를 돌릴 경우..)
		if( currentWayPointPath != null && currentWayPointPath.isClear == false && attackTarget == null ) {
			// The list is refilled from the path that is not yet cleared; the target is still
			// null, so the next call searches it.
			currentWayPointPath.ToTargetEnemies( ref currentEnemyList, true );

			//추가로 target 할 몬스터가 없는 경우 멈춰야함.
			distance				= KUtil.GetDistance( transform.position, currentWayPointPath.transform.position );
			// Within WAYPOINT_STOP_DIS of the path, the character stops and waits; otherwise the
			// agent runs there.
			if ( distance <= WAYPOINT_STOP_DIS ) {
				PlayerState			= PLAYER_STATE.IDLE;
				ActiveNavMeshAgent( false );
			}
			//새로운 타겟이 있으면 navmesh navigation을 탄다.
			else {
				ActiveNavMeshAgent( true );
				navMeshAgent.destination	= currentWayPointPath.transform.position;
				PlayerState					= PLAYER_STATE.RUN;
			}
		}

		// 레이드모드에서 아군 중에 보스를 공격중인 플레이어가 있는 경우에 자동으로 보스공격.
		if ( KGlobalData.Ins.isRaid && subCharacterType == SUB_CHARACTER_TYPE.PLAYER_Bot && attackTarget == null  && !CheckWall(KSingleton<KCharacterManager>.ins.GetBoss()))
			attackTarget = KSingleton<KCharacterManager>.ins.GetBoss();
	}

	//벽돌임을 체크해준다.
	public bool CheckWall(KEnemy enemy)
	{
		// A null enemy, no attack row, or an assassin or warrior class never counts as walled.
		if( enemy == null || AttackTableData == null || charClassType == CHARCLASS.CLASS_ASSISSIN || charClassType == CHARCLASS.CLASS_WARRIOR )
			return false;
		
		RaycastHit rayHit;
		Vector3 direction		= enemy.transform.position - transform.position;
		// First ray: straight at the enemy, as far as the attack range; a first hit tagged "Wall"
		// blocks.
		if( Physics.Raycast( trStruck_Slot.position, direction.normalized, out rayHit, AttackTableData.range ) ) {
			if( rayHit.collider.tag == "Wall" )
				return true;			//벽돌임을 체크!
		}

		// The two side rays reach 30% of the range, e.g. 3 units for range 10.
		float tmpDis			= AttackTableData.range * 0.3f;

		// The side rays are turned 50 degrees to each side about the vertical axis from the enemy
		// direction.
		Quaternion dirRot		= Quaternion.Euler( new Vector3( 0, 50, 0 ) );
		if( Physics.Raycast( trStruck_Slot.position, Vector3.Normalize( dirRot*direction.normalized ), out rayHit, tmpDis ) ) {
			if( rayHit.collider.tag == "Wall" )
				return true;			//벽돌임을 체크!
		}

		dirRot					= Quaternion.Euler( new Vector3( 0, -50, 0 ) );
		if( Physics.Raycast( trStruck_Slot.position, Vector3.Normalize( dirRot*direction.normalized ), out rayHit, tmpDis ) ) {
			if( rayHit.collider.tag == "Wall" )
				return true;			//벽돌임을 체크!
		}

		return false;
	}

	//자동모드 off. 끄면서 멈출때 대시 밟는 경우를 방지하기 위함. 기존에 SetAutoMode에서 Off는 따로 뺌.
	public void AutoModeOff()
	{
		// The coroutine is stopped by name as well, so it ends now rather than at its next loop
		// check.
		SetAutoMode( false );
		StopCoroutine( "UpdateAutoMode" );
	}

	//오토모드 on/off
	public virtual void SetAutoMode( bool active )
	{
		// Turning on stops any running loop before starting a new one, so only one UpdateAutoMode
		// runs.
		if ( active ) {
			ActiveNavMeshAgent( true );
			autoMode			= AUTO_MODE.AUTO;
			StopCoroutine( "UpdateAutoMode" );
			StartCoroutine( "UpdateAutoMode" );
		}
		else {
			//죽었을 때 IDLE로 가지 않도록 한다.
			if( isDead == false )
				PlayerState		= PLAYER_STATE.IDLE;

			autoMode			= AUTO_MODE.NONE;
			ActiveNavMeshAgent( false );
		}
	}

	//네비메쉬 기능 켜기
	public void ActiveNavMeshAgent( bool bActive )
	{
		// A missing agent makes this do nothing.
		if ( navMeshAgent != null ) {
			// Stop is called before disabling, and only when the agent is enabled.
			if( bActive == false && navMeshAgent.enabled == true )
				navMeshAgent.Stop();
			
			navMeshAgent.enabled		= bActive;
		}
	}

	#region // 조이스틱 or 특정 조작키 입력시 자동모드에서 빠질지 말지, 마지막 클리어한 waypoint 체크도 겸용해서 사용 하는중.
	public void CheckAutoModeKeyPressed( bool bPressed )
	{
		// Nothing happens in a map without waypoint batch 0.
		if ( wayPoint != null ) {
			// Input during AUTO pauses it and hands control to the stick.
			if ( autoMode == AUTO_MODE.AUTO && bPressed ) {
				autoMode			= AUTO_MODE.AUTO_PAUSE;
				ActiveNavMeshAgent( false );

				// MovePosition exits while AUTO holds, so a RUN state restarts it to resume stick
				// movement.
				if ( PlayerState == PLAYER_STATE.RUN ) {
					StopCoroutine("MovePosition");
					StartCoroutine("MovePosition");
				}
			}
			else if ( autoMode == AUTO_MODE.AUTO_PAUSE && !bPressed ) {
				// Releasing input resumes AUTO: a cleared current path jumps to the batch's active
				// path, its enemies are reloaded and the loop restarts.
				autoMode			= AUTO_MODE.AUTO;
				navMeshAgent.enabled		= true;

				if( currentWayPointPath.isClear )
					currentWayPointPath		= wayPoint.activeBatchWaypointPath;
				currentWayPointPath.ToTargetEnemies( ref currentEnemyList, true );
				StartCoroutine( "UpdateAutoMode" );
			}
		}
	}
	#endregion

	//공격할 타겟을 찾는 방법 : 적과 가장 가까운 적중에서 각도에 상관없이 원으로 가장 가까운 적을 공격한다.
	public void SearchTarget()
	{
		//1. 주시공격 방식
		if( attackTarget ) {
			// The current target is kept only while alive, with HP above zero and within
			// AutoTargetRange.
			float distance		= KUtil.GetDistance( transform.position, attackTarget.transform.position );
			if( distance > attackTableData.AutoTargetRange || attackTarget.isDead || attackTarget.BaseAbility.hp <= 0.0f )
				attackTarget	= null;
		}

		//2. 정면 쨜 방식
		KCharacter target		= SearchForwardTarget();
		// A hit straight ahead overrides the kept target.
		if( target != null ) 
			attackTarget		= target;

		//3. 원으로 가장 가까운 적
		if( !attackTarget ) {
			// Only with no target left does the circular search of the base class run, using
			// AutoTargetRange and HitAngle.
			attackTarget		= SearchTarget( this, (float)attackTableData.AutoTargetRange, attackTableData.HitAngle );
		}
	}

	//캐리터 정면으로. 정면 쨜 방식
	public KCharacter SearchForwardTarget()
	{
		// 레이캐스트 방식
		RaycastHit	hit;

		// Three rays from the strike slot: straight ahead, and 3 degrees to each side.
		Quaternion rotate	= Quaternion.AngleAxis(3.0f, Vector3.up);
		Vector3 dir			= rotate * transform.forward;

		rotate				= Quaternion.AngleAxis(-3.0f, Vector3.up);
		Vector3 dir2		= rotate * transform.forward;

		// The rays are tried in order and the first that hits anything decides. If that hit is a
		// wall or an ally, the method returns null even if another ray would reach an enemy.
		if(Physics.Raycast( trStruck_Slot.position, transform.forward, out hit, (float)attackTableData.AutoTargetRange ) ||
			Physics.Raycast( trStruck_Slot.position, dir, out hit, (float)attackTableData.AutoTargetRange ) ||
			Physics.Raycast( trStruck_Slot.position, dir2, out hit, (float)attackTableData.AutoTargetRange ) ) {
			KCharacter character = hit.collider.gameObject.GetComponent<KCharacter>();
			if( character != null && !character.isDead && character.BaseAbility.hp > 0.0f ) {
				// Enemies always qualify; other characters qualify only in PvP and on another
				// team.
				if( ( ( KGlobalData.Ins.isPVP && teamID != character.teamID ) || character is KEnemy )) {
					return character;
				}
			}

		}

		return null;
	}

	//바라보는 방향 찾기
	public void LookAtTarget()
	{
		//타겟이 없거나 자동모드인 경우... 고정형 대전 탑 이나 레이드 모드는 자동모드 상관하지 않고 IDLE 상태다?
		if( autoMode != AUTO_MODE.AUTO ) {
			// Outside AUTO the target is searched again first; in AUTO the auto mode target is
			// used as it is.
			SearchTarget();
		}

		if( attackTarget ) {
			if( attackTarget.isDead == false && attackTarget.BaseAbility.hp > 0.0f )
			{
				Vector3 lookVec, myPos;					//봐라봐야하는 방향 벡터값, 내자신의 좌표값
				myPos		= transform.position;
				// Heights are zeroed so the character turns only about the vertical axis.
				myPos.y		= 0.0f;

				Vector3 targetPos	= attackTarget.transform.position;
				targetPos.y			= 0.0f;

				lookVec		= targetPos - myPos;
				lookVec.Normalize();

				transform.rotation	= Quaternion.LookRotation( lookVec );
			}
			else {
				// A dead target or one with zero HP is dropped, and the facing is left as it is.
				attackTarget			= null;
			}
		}
	}
	public void StopState()
	{
		// Only IDLE or RUN become IDLE. The field is written directly, so the animation is not
		// changed, but a running MovePosition loop ends on its next check.
		if ( PlayerState != PLAYER_STATE.KNOCKBACK &&
			PlayerState != PLAYER_STATE.STUN &&
			PlayerState != PLAYER_STATE.PULL &&
			PlayerState != PLAYER_STATE.FLOAT &&
			PlayerState != PLAYER_STATE.FREEZE &&
			PlayerState != PLAYER_STATE.KNOCKDOWN &&
			PlayerState != PLAYER_STATE.AVOID ) {
			playerState					= PLAYER_STATE.IDLE;
		}
	}

	#region // 경험치 획득 관련 UI세팅 + 획득 골드 셋팅
	public void AddExp( int exp )
	{
		accumulateExp				+= (int)exp;
		// Same measure as SetIngameUI: exp inside the current level against the level's Exp.
		float deltaExp				= ( accumulateExp - (long)( recPcExpTable.AccrueExp - recPcExpTable.Exp ) );

		KIngameUI.Ins.UpdateExp( this, deltaExp, (float)recPcExpTable.Exp );
		// Floating exp text appears at the strike slot.
		KIngameUI.Ins.CreateTextHUD( KIngameUI.TEXTHUDTYPE.EXP, exp, trStruck_Slot.transform.position, new Color( 0.97f, 0.85f, 0.47f ) );
	}
	public void AddGold( int gold )
	{
		accumulateGold				+= (int)gold;

		// The UI shows the total, not the amount just gained.
		KIngameUI.Ins.UpdateGold( accumulateGold );
	}
	public void AddScore( int socre )
	{
		accumulateScore				+= (int)socre;

		// The running score goes to the infinity tower score display.
		KIngameUI.Ins.InfinityTowerScore( accumulateScore );
	}
	#endregion

	#region // 로컬캐릭터로 플레이를 하는경우에만 사용하는 모듈들.
	//공격했을 때 약간 앞으로 나갔다가 제자리로 돌아옴
	public override void AttackMove( ActionParam param )
	{
		// The lunge follows the current forward under the current state; any state change ends it
		// early.
		StartCoroutine( ActionMove( param, transform.forward, PlayerState ) );
	}
	/// <summary>
	/// Left empty, so this feedback has no effect on the local character.
	/// </summary>
	public override void OnTriggerEnter_FeedBackToAttacker( KBulletCollideInfo kCollideInfo )
	{
	}

	//이상상테 이동 해줌
	public override IEnumerator SetActionMove( ActionParam param )
	{
		// Zero or negative distance does nothing; abNormalSpeed holds param.speed for the whole
		// move.
		if( param.distance > 0.0f ) {
			abNormalSpeed		= param.speed;
			yield return StartCoroutine( ActionMove( param, transform.forward, PlayerState, false ) );

			abNormalSpeed		= 0.0f;
		}
	}
	//이상상테 이동 해줌
	public override IEnumerator SetActionBackMove( ActionParam param )
	{
		if( param.distance > 0.0f ) {
			abNormalSpeed		= param.speed;

			// Forward is flattened before reversing, so the push stays horizontal.
			Vector3 newDir	= transform.forward;
			newDir.y		= 0.0f;
			newDir.Normalize();

			yield return StartCoroutine( ActionMove( param, -newDir, PlayerState, false ) );

			abNormalSpeed		= 0.0f;
		}
	}
	#endregion

	#region // 캐릭터 상태변경방식 액션들(이동, 대시, 점프, 넉백, 풀...)
	//움직이기 시작
	IEnumerator MovePosition()
	{
		// Stick movement runs only while RUN holds and auto is not AUTO; frames where IsMove is
		// false move nothing but keep the loop alive.
		while( PlayerState == PLAYER_STATE.RUN && autoMode != AUTO_MODE.AUTO ) {
			if( IsMove ) {
				//들어온 각도로 회전
				if( IsActiveNavMeshAgent ) ActiveNavMeshAgent( false );

				//계산된 위치와 각도에따라 움직이기
				Vector3 pos			= Vector3.zero;

				// The turn covers 20 × deltaTime of the remaining angle per frame, e.g. 0.32 at a
				// 0.016 s frame, so turning eases in rather than snapping.
				Quaternion qt1			= Quaternion.Euler( new Vector3( 0, stickAngle-90, 0 ) );
				transform.rotation		= Quaternion.Slerp( transform.rotation, qt1, KTime.deltaTime * 20 );

				pos						= (transform.rotation) * Vector3.forward;

				// When not grounded, 30 × deltaTime is taken off y before scaling, so the fall is
				// also scaled by moveSpeed and deltaTime.
				if(controller.isGrounded == false) {
					pos						.y -= 30 * KTime.deltaTime;
				}

				controller.Move( pos * KTime.deltaTime * baseAbility.moveSpeed );
			}

			yield return null;
		}
	}

	//갑자기 회피로 인한 AVOID상태 될때사용
	IEnumerator AVoidMovePosition( Vector3 targetPos, float stopDistance )
	{
		//목표 위치를 네비게이션을 통해 이동..
		float distance		= 0.0f;

		// The agent is not enabled until the character can move.
		while( !IsMove ) {
			yield return null;
		}

		ActiveNavMeshAgent( true );
		navMeshAgent.destination			= targetPos;

		while( PlayerState == PLAYER_STATE.AVOID ) {
			distance		= KUtil.GetDistance( transform.position, targetPos );
			if( distance <= stopDistance  ) {
				// Arrival sets IDLE, which ends this loop on its next check; if auto mode is on,
				// its loop is restarted.
				PlayerState		= PLAYER_STATE.IDLE;
				if ( IsAutoMode ) {
					StartCoroutine( "UpdateAutoMode" );
				}
			}
			yield return null;
		}

		yield break;
	}

	//대시 기능
	IEnumerator ActionDash()
	{
		// Without a target the dash does nothing.
		if( attackTarget != null ) {
			Vector3 cPos		= transform.position;
			cPos.y				= 0.0f;
			Vector3 tPos		= attackTarget.transform.position;
			tPos.y				= 0.0f;

			Vector3 targetDir	= tPos - cPos;
			targetDir.Normalize();

			abNormalSpeed		= attackTableData.dashSpeed;

			// The dash covers the flat distance to the target at dashSpeed, ending early if the
			// state changes.
			float distance		= Vector3.Distance( tPos, cPos );

			AnimationState.PlayAnimation( AnimationState.AniTable.Dash );

			yield return StartCoroutine( ActionMove( new ActionParam( distance, attackTableData.dashSpeed ), targetDir, PlayerState ) );

			abNormalSpeed		= 0.0f;
		}
	}

	//Action Move
	IEnumerator ActionMove( ActionParam param, Vector3 dir, PLAYER_STATE state, bool gravity = true )
	{
		// The move ends when the travelled distance reaches param.distance or playerState leaves
		// the captured state. For example, distance 3 at speed 6 takes about 0.5 s, and the last
		// step can overshoot by up to one frame's travel.
		float accDistance		= 0.0f;
		abNormalSpeed			= param.speed;

		while( accDistance < param.distance && playerState == state ) {
			ActiveNavMeshAgent( true );
			// Each frame, enemies within 4 units get avoidance priority 99; the agent is enabled
			// here too.
			KSingleton<KCharacterManager>.ins.DetectRadiusActionFST<KEnemy>( this, 4.0f, ( KEnemy Enemy) => {
				Enemy.SetAvoidancePriority( 99 );
			} );

			accDistance		+= param.speed * KTime.deltaTime;
			float pos		= KTime.deltaTime * param.speed;

			Vector3 movePos	= dir * pos;

			controller.Move( movePos );
			// Called every frame with Time.deltaTime, but still sends only when broadcastCoolTime
			// runs out.
			SendTransform( Time.deltaTime );
			yield return null;
		}


		// Afterwards the agent is left on only in auto mode, and enemies now within 4 units get
		// ENEMY_AVOIDANCEPRIORITY back.
		ActiveNavMeshAgent( IsAutoMode );
		KSingleton<KCharacterManager>.ins.DetectRadiusActionFST<KEnemy>( this, 4.0f, ( KEnemy Enemy ) => {
			Enemy.SetAvoidancePriority( KGlobalData.ENEMY_AVOIDANCEPRIORITY );
		} );
		abNormalSpeed			= 0.0f;
	}

	//Action Jump
	IEnumerator ActionJump( ActionJumpParam param, PLAYER_STATE state )
	{
		// Each frame the vertical part grows by gravit, which then falls by speed × deltaTime. The
		// jump ends when the controller lands or the state changes.
		float jumpSpeed		= param.speed;
		float gravit		= param.gravity;

		while( playerState == state ) {
			float pos		= KTime.deltaTime * param.speed;
			Vector3 movePos	= param.dir * pos;
			movePos.y		+= gravit;
			gravit			-= param.speed * KTime.deltaTime;

			//Ground에 닿게 되면 멈춰준다.
			controller.Move( movePos );
			if( controller.isGrounded ) {
				break;
			}

			yield return null;
		}
	}

	//내려옴
	IEnumerator ActionMoveDown( ActionParam param, Vector3 dir, PLAYER_STATE state )
	{
		abNormalSpeed		= param.speed;

		// The loop has no state check and ends only on landing. SimpleMove ignores the y of its
		// vector and applies gravity itself, so the downward direction adds no horizontal motion.
		while( !controller.isGrounded	 ) {
			//Ground에 닿게 되면 멈춰준다.
			controller.SimpleMove( param.speed * dir );
			SendTransform( Time.deltaTime );

			yield return null;
		}

		abNormalSpeed		= 0.0f;
	}

	//Action Key Back
	IEnumerator ActionKnockBack( ActionKnockbackParam param )
	{
		float durationTime		= 0.0f;

		// The character turns to face back toward the attacker while being pushed away.
		transform.rotation = Quaternion.LookRotation( -param.direction );
		abnormalMoveRoutine	= StartCoroutine( ActionMove( new ActionParam( param.distance, param.speed), param.direction, PlayerState ) );
		yield return abnormalMoveRoutine;

		// After the push, the wait lasts the status duration minus the animation time; for
		// example, 1.5 − 0.5 gives another 1.0 s.
		float newDuration	= param.duration - playerAnimState.AnimationTime;

		while( durationTime < newDuration ) {
			durationTime	+= KTime.deltaTime;
			yield return null;
		}
	}

	//Action Key Pull
	IEnumerator ActionPull( ActionPullParam param )
	{
		// The character faces the pull centre and moves toward it at the status speed.
		transform.rotation	= Quaternion.LookRotation( param.direction );
		abnormalMoveRoutine	= StartCoroutine( ActionMove( new ActionParam( param.distance, param.speed), param.direction, PlayerState ) );
		yield return abnormalMoveRoutine;
	}

	IEnumerator ActiveFloat( KFloatInfoEx floatInfo, PLAYER_STATE state )
	{
		float distance		= 0.0f;
		
		// The rise reads the clone, leaving the passed info for the descent loop.
		KFloatInfoEx tmpFloatInfo		= floatInfo.Clone();
		while( tmpFloatInfo.CanIUp() ) {
			float speed				= tmpFloatInfo.currentSpeed;

			// Each rise step is one frame of travel at the current speed, so each ActionMove lasts
			// about a frame.
			distance				= ( speed ) * KTime.deltaTime;
			yield return StartCoroutine( ActionMove( new ActionParam( distance, speed ), Vector3.up, state, false ) );
		}

		// Descent continues while floatInfo allows it; each step is an ActionMoveDown that lasts
		// until the character lands.
		while( floatInfo.CanIDown() ) {
			float speed				= tmpFloatInfo.currentSpeed;

			distance					= ( speed ) * KTime.deltaTime;
			yield return StartCoroutine( ActionMoveDown( new ActionParam( distance , speed ), Vector3.down, state ) );
		}
	}

    //넉다운 기능
    IEnumerator ActionKnockDown( KAParamAbnormal anParam )
    {
        // The knock-back animation length goes into GetKnockdownInfo, which supplies distance,
        // speed and stand-up time.
        float aniTime = GetAnimationLength(AnimationState.AniTable.Knockdown_back);
        KKnockdownInfo kInfo = anParam.GetKnockdownInfo(aniTime);

        Vector3 newDir = gameObject.transform.position - anParam.attacker.transform.position;
        newDir.Normalize();
        transform.rotation = Quaternion.LookRotation( -newDir );

        AnimationState.PlayAnimation( AnimationState.AniTable.Knockdown );
        // The push runs as its own coroutine, so the wait below does not depend on it finishing.
        abnormalMoveRoutine = StartCoroutine( ActionMove( new ActionParam( kInfo.Distance, kInfo.MoveSpeed), newDir, PlayerState ) );

        yield return new WaitForSeconds( kInfo.StartTimeStandUp );
    }
	#endregion

	#region // 기술별 AbnormalStruck 설정
	private void StopAbnormalMove()
	{
		// Stops both coroutines and clears the handles, so a repeat status does not run alongside
		// the old one.
		if( abnormalRoutine != null )
			StopCoroutine( abnormalRoutine );
		if( abnormalMoveRoutine != null )
			StopCoroutine( abnormalMoveRoutine );
		abnormalRoutine			= null;
		abnormalMoveRoutine		= null;
	}
	//캐릭터 멈추기
	public override void SetAbnormalStruck( KAParamAbnormal anParam )
	{
		// Statuses are ignored on a dead character.
		if( isDead )
			return;
		EAbnormalKind kind		= (EAbnormalKind)anParam.recAbnormal.Kind;
		if( kind == EAbnormalKind.Stun ) {
			PlayerState			= PLAYER_STATE.STUN;
		}
		else if( kind == EAbnormalKind.KnockBack ) {
			// A repeat knockback cancels the running one first, since the setter ignores the
			// unchanged state.
			if( PlayerState == PLAYER_STATE.KNOCKBACK )
				StopAbnormalMove();
			PlayerState			= PLAYER_STATE.KNOCKBACK;

			ActionKnockbackParam info		= new ActionKnockbackParam();
			info.duration					= anParam.recAbnormal.AffectDuration;
			info.distance					= anParam.recAbnormal.distance;
			info.speed						= anParam.recAbnormal.moveSpeed;
			Vector3 dir						= gameObject.transform.position - anParam.attacker.transform.position;
			dir.Normalize();
			info.direction					= dir;

			abnormalRoutine		= StartCoroutine( ActionKnockBack( info ) );
		}
		else if( kind == EAbnormalKind.MoveSpeedUD ) {							//속도 업 다운? 일단 비율일 경우만 체크
			// Adds a flat speed change to moveSpeed; ReleaseAbnormalStruck subtracts the same
			// computed amount.
			float valueF				= GetValueByPercent( levelTable.RSf, anParam.recAbnormal.moveSpeedRatio );				// 15t + 2000 * 비율
			baseAbility.moveSpeed				+= valueF;

			float ratio				= PercentToRatio( anParam.recAbnormal.moveSpeedRatio );
			// The run animation speed becomes 1 + ratio, e.g. 0.7 for −30%; anything below zero is
			// clamped to 0.01.
			ratio					= 1.0f + ratio;
			if( ratio < 0.0f )
				ratio = 0.01f;
			SetAnimationSpeed( "Run", ratio );
		}
		else if( kind == EAbnormalKind.Pull ) {
			// A repeat pull cancels the running one first.
			if( PlayerState == PLAYER_STATE.PULL )
				StopAbnormalMove();
			PlayerState			= PLAYER_STATE.PULL;

			ActionPullParam info			= new ActionPullParam();
			// The pull covers the full distance to the hit centre.
			info.distance					= KUtil.GetDistance( transform.position, anParam.vHitCenterPos );
			info.speed						= anParam.recAbnormal.moveSpeed;
			Vector3 dir						= anParam.vHitCenterPos - gameObject.transform.position;
			dir.Normalize();
			info.direction					= dir;

			abnormalRoutine		= StartCoroutine( ActionPull( info ) );
		}
		else if( kind == EAbnormalKind.Freeze ) {
			//액션 무브를 방해하지 않기 위함...
			PlayerState		= PLAYER_STATE.FREEZE;
			// The animation freezes; the state change stops other coroutines that check it.
			SetAnimationSpeed( 0.0f );
		}
		else if( kind == EAbnormalKind.Float ) {
			PlayerState		= PLAYER_STATE.FLOAT;
			// Not stored in a handle, so StopAbnormalMove does not cancel it.
			StartCoroutine( ActiveFloat( anParam.GetFloatInfoEx(), PlayerState ) );
		}
		else if( kind == EAbnormalKind.KnockDown) {
			// A repeat knockdown cancels the running one first.
			if( PlayerState == PLAYER_STATE.KNOCKDOWN )
				StopAbnormalMove();
			PlayerState			= PLAYER_STATE.KNOCKDOWN;
			abnormalRoutine		= StartCoroutine( ActionKnockDown( anParam) );
		}
	}
	//캐릭터 회복
	public override void ReleaseAbnormalStruck( KAParamAbnormal anParam )
	{
		EAbnormalKind kind		= (EAbnormalKind)anParam.recAbnormal.Kind;
		if( kind == EAbnormalKind.Stun || kind == EAbnormalKind.KnockBack ) {
			// Stun and knockback go straight back to IDLE.
			PlayerState			= PLAYER_STATE.IDLE;
		}
		else if( kind == EAbnormalKind.KnockDown || kind == EAbnormalKind.Float ) {
			// Knockdown and float play the stand-up animation; PlayerState is not changed here.
			AnimationState.State = KPlayerAnimState.ANIMATION_STATE.KNOCKDOWNBACK;
		}
		else if( kind == EAbnormalKind.MoveSpeedUD ) {							//속도 업 다운? 일단 비율일 경우만 체크
			float valueF				= GetValueByPercent( levelTable.RSf, anParam.recAbnormal.moveSpeedRatio );				// 15t + 2000 * 비율
			// The amount is computed again from the current level row.
			baseAbility.moveSpeed		+= -valueF;

			SetAnimationSpeed( "Run", 1.0f );
		}
		else if( kind == EAbnormalKind.Pull ) {
			// A pull goes back to IDLE.
			PlayerState			= PLAYER_STATE.IDLE;
		}
		else if( kind == EAbnormalKind.Freeze) {
			//액션 무브를 방해하지 않기 위함...
			SetAnimationSpeed( 1.0f );
		}
	}
	#endregion

	//스킬 버튼을 눌러서 스킬을 발동시킴
	public virtual void SendSkillEvent( string skillName )
	{
		// Nothing is spent when the animation blocks skills or key input is off.
		if( playerAnimState.IsUseSkill == false || isInputKey == false )
			return;

		bool isLackMP	= false;

		// The button name picks the slot; MP is taken locally before the skill event is raised. An
		// unknown name or empty slot does nothing but refresh the MP bar.
		if( string.Compare( "btn_skill1", skillName ) == 0 && skillSlotData[0] != null ) {
			if( baseAbility.mp >= skillSlotData[0].CostVal ) {
				baseAbility.mp	-= skillSlotData[0].CostVal;				//코스트 적용~

				KEventManager.Ins.Notify( characterType, UniqID, KEventType.UseSkill, skillSlotData[0].TID );
				KIngameUI.Ins.UseSkill( 0 );
			}
			else {
				isLackMP	= true;
			}
		}
		else if( string.Compare( "btn_skill2", skillName ) == 0 &&skillSlotData[1] != null ) {
			if( baseAbility.mp >= skillSlotData[1].CostVal ) {
				baseAbility.mp	-= skillSlotData[1].CostVal;				//코스트 적용~

				KEventManager.Ins.Notify( characterType, UniqID, KEventType.UseSkill, skillSlotData[1].TID );
				KIngameUI.Ins.UseSkill( 1 );
			}
			else {
				isLackMP	= true;
			}
		}
		else if( string.Compare( "btn_skill3", skillName ) == 0 && skillSlotData[2] != null ) {
			if( baseAbility.mp >= skillSlotData[2].CostVal ) {
				baseAbility.mp	-= skillSlotData[2].CostVal;				//코스트 적용~

				KEventManager.Ins.Notify( characterType, UniqID, KEventType.UseSkill, skillSlotData[2].TID );
				KIngameUI.Ins.UseSkill( 2 );
			}
			else {
				isLackMP	= true;
			}
		}

		if( isLackMP ) {
			//MP가 모자람 - 사용되지 않음
			LANLETEC.UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_Localcharacter_MP"));
		}

		// The MP bar is refreshed on every call that gets past the first check.
		KIngameUI.Ins.UpdateMP( this );
	}

	//펫을 멈추게함
	public void StopPet( bool active )
	{
		// The casts assume both pets are KLocalPet.
		if( myPet != null && myPet.isAlive == true ) {
			( myPet as KLocalPet ).IsStop		= active;
		}
		if( mySubPet != null && mySubPet.isAlive == true ) {
			( mySubPet as KLocalPet ).IsStop		= active;
		}
	}

	//기본공격 버튼을 누름
	public void ClickNormalAttack()
	{
		if( IsAttack == false )
			return;

		// Each press advances the combo through the animation state.
		playerAnimState.SetComboAttack();
	}

	//스킬버튼 누름
	public void ClickSkill( GameObject obj )
	{
		if( IsAttack == false )
			return;

		// The button's GameObject name is passed as the skill name, so buttons must be named
		// btn_skill1 to btn_skill3.
		SendSkillEvent( obj.name );
	}

	//펫스킬 버튼 누름
	public void ClickPetSkill( GameObject obj )
	{
		// "btn_petskill" uses the main pet's skill 0; any other name uses the sub pet's skill 1.
		if( string.Compare( obj.name, "btn_petskill" ) == 0 ) {
			if( myPet != null && myPet.isDead == false ) {                                // 펫이 생성안되어 없는 상황 혹은 사망한 상태
				myPet.UseSkill( 0 );                                // 펫이 갖고 있는 스킬 1이 사용됨.
			}
		}
		else {
			if( mySubPet != null && mySubPet.isDead == false ) {                                // 펫이 생성안되어 없는 상황 혹은 사망한 상태
				mySubPet.UseSkill( 1 );
			}
		}
	}

	//피포션 버튼 누름
	public void ClickHPItem()
	{
		// Blocked when dead, when the button is not usable, or under either action limit.
		if( isDead || KIngameUI.Ins.HPPotionButton.isUsed == false || actionLimited.isNoAttack || actionLimited.isNoMove )
			return;

		ItemInfo healthPotion		= KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( eEquipType.Potion_Health ); 
		RecItemTable sdItem		= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( (int)healthPotion.ItemTID );

		// The flag lets OnSkillRecovery tell a potion heal apart from others and start the button
		// cooldown.
		isClickedHPItem			= true;
		// A potion is used by raising the item's UseSkill as a skill event.
		KEventManager.Ins.Notify( CHARACTER_TYPE.PLAYER, UniqID, KEventType.UseSkill, (int)sdItem.UseSkill );
	}

	//마포션 버튼 누름
	public void ClickMPItem()
	{
		// Mirrors ClickHPItem for the mana potion.
		if( isDead || KIngameUI.Ins.MPPotionButton.isUsed == false || actionLimited.isNoAttack || actionLimited.isNoMove )
			return;

		ItemInfo manaPotion	= KGlobalData.Ins.MyUserData.MyCharInfo.GetEquipItemInfo( eEquipType.Potion_Mana );
		RecItemTable sdItem		= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( (int)manaPotion.ItemTID );

		isClickedMPItem			= true;
		KEventManager.Ins.Notify( CHARACTER_TYPE.PLAYER, UniqID, KEventType.UseSkill, (int)sdItem.UseSkill );
	}

	#region // PvP 또는 펫간의 타겟팅 관계
	public override void AttackStruck( int sendType, int sendUniqueID, int attackTID, float damage, float magicDamage, bool isCritical )
	{
		base.AttackStruck( sendType, sendUniqueID, attackTID, damage, magicDamage, isCritical );

		//pvp이고 펫을 가지고 있는 사람일 경우에 공격이 가해지는 대상을 펫이 따라감 , 몬스터일때도 마찬.
		if( KGlobalData.Ins.isPVP ) {
			float doubleRange				= 0.0f;
			// In PvP, an attacking player or pet becomes the pets' target.
			if( sendType == (int)CHARACTER_TYPE.PLAYER ) {
				KPlayerCharacter playerChr	= KSingleton<KPlayerManager>.ins.GetCharacter( sendUniqueID );
				//1.Pet AI에서 타겟이 있을 때 최우선 값에 해당함.
				//2.너무 약한지 펫의 Attack음을 깔아줌
				if( playerChr != null ) {
					doubleRange				= 2.5f * playerChr.LevelTable.Level;
					SetPetAttackTarget( playerChr );
				}
			}
			else if(sendType == (int)CHARACTER_TYPE.PET)
			{
				KPetBase petBase = KSingleton<KPetManager>.ins.GetPetData(sendUniqueID);
				if (petBase != null)
				{
					doubleRange = 2.5f * petBase.LevelTable.Level;
					SetPetAttackTarget(petBase);
				}
			}
		}
		else {
			//pvp가 아닌 경우에 몬스터를 공격할 경우 펫은 몬스터를 공격함.
			if( sendType == (int)CHARACTER_TYPE.MOB ) {
				// Outside PvP, only a monster attacker is passed to the pets.
				KEnemy enemy			= KSingleton<KCharacterManager>.ins.Find<KEnemy>( sendUniqueID );
				//몬스터 찾고... 몬스터를 찾았으면 펫이 몬스터를 때림..

				//AI에서 타겟이 있을 때 최우선 값에 해당함.
				if( enemy != null ) {
					SetPetAttackTarget( enemy );
				}
			}
		}
	}

	public override void SkillStruck( int sendType, int sendUniqueID, int skillTID, StatDamage statDamage )
	{
		base.SkillStruck( sendType, sendUniqueID, skillTID, statDamage );

		//펫입장에서 pvp 또는 몹의 공격을 한 경우 타겟팅을 함.
		if( (int)CHARACTER_TYPE.MOB == sendType ) {
			// A monster or player skill retargets the pets; a failed lookup passes null on.
			KEnemy enemy			= KSingleton<KCharacterManager>.ins.Find<KEnemy>( sendUniqueID );
			SetPetAttackTarget( enemy );
		}
		else if( (int)CHARACTER_TYPE.PLAYER == sendType ) {
			KPlayerCharacter playerChr		= KSingleton<KPlayerManager>.ins.GetCharacter( sendUniqueID );
			SetPetAttackTarget( playerChr );
		}
	}

	//펫에 타겟을 지정해줌
	public void SetPetAttackTarget( KCharacter targetChar )
	{
		//펫 A
		if( myPet != null && myPet.isDead == false ) {
			// Each living pet gets the same target.
			myPet.SetAttackTarget( targetChar );
		}
		if( mySubPet != null && mySubPet.isDead == false ) {
			mySubPet.SetAttackTarget( targetChar );
		}
	}
	#endregion

	#region // 기본공격과 피회복에 대한 부분
	protected override bool OnSkillRecovery( int attackerType, int attackerUID, int skillTID, ref float healValue )
	{
		CHARACTER_TYPE AttackCharType = (CHARACTER_TYPE)attackerType;
		
		bool ret		= base.OnSkillRecovery( attackerType, attackerUID, skillTID, ref healValue );
		RecSkillTable sd	= SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord( skillTID );
		// Only recovery skills show floating text and may start a potion cooldown.
		if( sd.Type == (int)ESkillType.Recovery ) {
			switch( (ESRecoveryKind)sd.Kind ) {
				case ESRecoveryKind.HP:
					if( healValue > 0 )
						KIngameUI.Ins.CreateTextHUD( KIngameUI.TEXTHUDTYPE.HP_MP, healValue, trStruck_Slot.transform.position, colorHpPlus  );

					//포션 버튼에 쿨타임 적용시켜줌
					if( AttackCharType == CHARACTER_TYPE.PLAYER && KGlobalData.Ins.MyCharUID == attackerUID && isClickedHPItem ) {
						KIngameUI.Ins.HPPotionButton.UsePotion( sd.CoolTime );
						isClickedHPItem	= false;
					}
					break;
				case ESRecoveryKind.MP:
					if( healValue > 0 )
						KIngameUI.Ins.CreateTextHUD( KIngameUI.TEXTHUDTYPE.HP_MP, healValue, trStruck_Slot.transform.position, colorMpPlus );

					//포션 버튼에 쿨타임 적용시켜줌
					if( AttackCharType == CHARACTER_TYPE.PLAYER && KGlobalData.Ins.MyCharUID == attackerUID && isClickedMPItem ) {
						KIngameUI.Ins.MPPotionButton.UsePotion( sd.CoolTime );
						isClickedMPItem	= false;
					}
					break;
			}
		}

		return ret;
	}
	#endregion

	#region // 캐릭터의 동기화 정보들
	public void SendTransform( float deletaTime )
	{
		// For example, with a 0.1 interval and 0.033 s frames, the fourth frame takes the timer to
		// −0.032 and sends; it then resets to the full interval and drops the overshoot.
		broadcastCoolTime		-= deletaTime;
		if( broadcastCoolTime <= 0.0f ) {
			float sendSpeed			= 0.0f;
			// abNormalSpeed wins while a forced move runs.
			if ( abNormalSpeed <= 0.0f ) {
				sendSpeed			= baseAbility.moveSpeed;
			}
			else {
				sendSpeed			= abNormalSpeed;
			}

			KSingleton<KClientNetwork>.ins.P2P_SendPlayerTransform( uniqueID, gameObject.transform, sendSpeed );

			broadcastCoolTime	= KGlobalData.BROADCAST_PLAYER_INTERVAL;
		}
	}

	public void SendAnimationState()
	{
		// Sent only when the animation state reports a change worth sending.
		if( playerAnimState.IsP2PSendState() ) {
			KSingleton<KClientNetwork>.ins.P2P_SendPlayerAnimationState( uniqueID, (int)playerAnimState.State );
		}
	}

	//hp, mp 알림 패킷만들기
	public void SendHPMP()
	{
		//패킷을 뿌려줌
		TemplateServerEvent<BattleServerClientEvent, ClientC2C.Stub, ClientC2C.Proxy>.Ins.Proxy.P2P_RemoteUserHPMP( KGlobalData.Ins.groupID, RmiContext.ReliableSend,
			UniqID, baseAbility.hp, baseAbility.mp, Pet.isAlive ? Pet.BaseAbility.hp : 0.0f );
	}

	//스팬된 몹 정보가 바뀌었을 경우 체크하기 위함.
	public void OnChangeSpawnedEnemy()
	{
		// Enemies are refreshed only in auto mode with a path in use.
		if( IsAutoMode && wayPoint != null && currentWayPointPath != null ) {
			currentWayPointPath.ToTargetEnemies( ref currentEnemyList, true );
		}
	}
	
	#endregion

	//펫 소환 및 복귀 알림
	public void SetMyPetCall( bool isCall )
	{
		//펫
		if( myPet != null && myPet.isAlive ) {
			// Each living pet gets the same call flag.
			myPet.SetCall( isCall );
		}
		if( mySubPet != null && mySubPet.isAlive ) {
			mySubPet.SetCall( isCall );
		}
	}

	//TimeScale에 Time을 부여해서 연출을 펼쳐줌
	public void StartSlowTime( float slowTime )
	{
		StartCoroutine( SlowTime( slowTime ) );
	}
	public IEnumerator SlowTime( float slowTime )
	{
		// Real time is used, so the slowdown does not stretch its own duration; for example,
		// slowTime 1 lasts one real second, about 0.1 game seconds.
		float lastTime			= Time.realtimeSinceStartup;
		Time.timeScale			= 0.10f;

		while( slowTime > 0.0f ) {
			float deltaTime		= Time.realtimeSinceStartup - lastTime;
			slowTime			-= deltaTime;
			lastTime			= Time.realtimeSinceStartup;

			yield return null;
		}
		// The time scale is set back to 1.0 afterwards, whatever it was before.
		Time.timeScale			= 1.0f;
	}

	//결과창이 뜰 때까지 2초에 한번씩 호출해줌..
	IEnumerator P2P_Alive()
	{
		while( KIngameUI.Ins.IsResult == false ) {
			KSingleton<KClientNetwork>.ins.P2P_RemoteAlive();

			// The wait is in scaled time, so slow motion spaces these calls out.
			yield return new WaitForSeconds( 2.0f );
		}
	}

	//캐릭터가 살아있는 동안 회복하도록 함.
	IEnumerator AutoHMRegen()
	{
		// Every three scaled seconds, each positive rate is added and clamped to its maximum. The
		// loop ends at the result screen, on death or at zero HP, and ShowRegenQuestionPopup
		// restarts it after a resurrection.
		KPlayerAbillity playerAbillity	= baseAbility as KPlayerAbillity;
		while( KIngameUI.Ins.IsResult == false && isAlive && baseAbility.hp > 0.0f ) {

			//체력 회복
			if( playerAbillity.hpr > 0 ) {
				baseAbility.hp	+= playerAbillity.hpr;
				if( baseAbility.hp > playerAbillity.maxHP )
					baseAbility.hp = playerAbillity.maxHP;

				KIngameUI.Ins.UpDateHP( this );
			}
			//마나 회복
			if( playerAbillity.mpr > 0 ) {
				baseAbility.mp += playerAbillity.mpr;
				if( baseAbility.mp > playerAbillity.maxMP )
					baseAbility.mp = playerAbillity.maxMP;
				
				KIngameUI.Ins.UpdateMP( this );				
			}

			yield return new WaitForSeconds( 3.0f );
		}
	}
}
