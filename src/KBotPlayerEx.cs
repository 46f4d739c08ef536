/*
 * Sets up a bot player by converting a remote character in place. OnCreate and OnInitialize
 * replace the parent versions without calling them. They set the controller, a new ability object,
 * character type, zeroed buffs and the first waypoint path, and create a party foot board. The
 * ActiveBotMode coroutine copies ability, display, ID and attack data from the KRemoteCharacter on
 * the same GameObject. It then destroys that component and the remote skill component, registers
 * with the character and player managers, and waits one frame before each of its last two stages.
 * Finally it enables auto mode, and SetAutoMode adds a NavMeshAgent the first time it runs.
 */
using UnityEngine;
using System.Collections;

public class KBotPlayerEx : KBotPlayer
{
    protected override void OnCreate()
    {
        // base.OnCreate is not called, so every field the bot needs, including subCharacterType,
        // is assigned here.
        controller = transform.gameObject.GetComponent<CharacterController>();
        baseAbility = new KPlayerAbillity();
        characterType = CHARACTER_TYPE.PLAYER;
        subCharacterType = SUB_CHARACTER_TYPE.PLAYER_Bot;

        buffAT = 0.0f;
        buffDP = 0.0f;
		buffHP = 0.0f;
		buffMP = 0.0f;
		buffMR = 0.0f;

        //시작 시에는 Auto모드가 아닌 상태....
        autoMode = AUTO_MODE.NONE;

        //webplay에서 패치가 되지 않아 수정 처리..
        wayPoint = KBatchMapper.FindWaypoint(0);

        if (wayPoint != null)
        {
            currentWayPointPath = wayPoint.activeBatchWaypointPath;
            waypointGuidePath = currentWayPointPath;
        }

        //더미 경로 캐쉬.
        FindDummy();
    }

    protected override void OnInitialize()
    {
        // Does not call the base version, so the party board is used whatever the team and the
        // skill slot and attack setup there is skipped.
        _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Party_EF01");
    }

    public override void SetAutoMode(bool active)
    {
        //첫 시작은 패스파인더 계산이 필요하므로 컴포넌트 추가..
        if (navMeshAgent == null)
        {
            // The agent is added once; later calls reuse it with the settings captured here,
            // including speed taken from moveSpeed at this moment.
            navMeshAgent = this.gameObject.AddComponent<NavMeshAgent>();
            navMeshAgent.baseOffset = 0.1f;
            navMeshAgent.angularSpeed = 360;
            navMeshAgent.speed = baseAbility.moveSpeed;
            // Acceleration is 30 times move speed, for example speed 5 gives 150.
            navMeshAgent.acceleration = baseAbility.moveSpeed * 30.0f;
            navMeshAgent.avoidancePriority = KGlobalData.PLAYER_AVOIDANCEPRIORITY;
            // Stopping distance equals the base attack's AutoRange, so the agent halts within
            // auto-attack reach.
            navMeshAgent.stoppingDistance = autoModeBaseAttackTable.AutoRange;
            navMeshAgent.autoRepath = true;
            navMeshAgent.autoBraking = false;
        }

        // The base call comes after the agent exists.
        base.SetAutoMode(active);
    }

    public IEnumerator ActiveBotMode()
    {
        KSkillPcRemote skillPcRemote = this.gameObject.GetComponentInChildren<KSkillPcRemote>();
        // Events are unhooked before DestroyImmediate removes the remote skill component.
        skillPcRemote.RemoveEvent();
        DestroyImmediate(skillPcRemote);

        //삭제..
        KRemoteCharacter remoteCharacter = this.gameObject.GetComponent<KRemoteCharacter>();
        // Restores hit flash and sets the remote character idle before its data is taken over.
        remoteCharacter.RestoreHitFlashImmediate();
        remoteCharacter.SetAnimationState(KPlayerAnimState.ANIMATION_STATE.IDLE);

        // These values are read from the remote component before it is destroyed further down;
        // afterwards they exist only on this object.
        baseAbility = remoteCharacter.BaseAbility;
        displayCharInfo = remoteCharacter.DisplayInfo;
        uniqueID = remoteCharacter.UniqID;
        attackTableData = remoteCharacter.AttackTableData;

        //테이블 데이터..
        levelTable = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(displayCharInfo.CharDisplayInfo.Class, displayCharInfo.CharDisplayInfo.Level);

        //2. 공용 컴포넌트 변경..
        //캐릭터 애니메이션 테이블 획득..
        RecChrAniTable charAniTable = SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.GetRecord(displayCharInfo.CharDisplayInfo.Class);

        // The class animation table's Attack1 ID again selects the auto-mode base attack record.
        autoModeBaseAttackTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(charAniTable.Attack1);

        //Class 별로 설정..
        KPlayerAnimationEvents playerAnimEvent = this.gameObject.GetComponentInChildren<KPlayerAnimationEvents>();
        // Points the animation event handler at this bot.
        playerAnimEvent.SetPlayerCharacter(this);

        //KLocalCharacter인 경우는 로컬에서만 사용하지만... 몹들에게 타겟정보도 넘겨줘야 하기에..always...
        playerAnimState = this.gameObject.GetComponentInChildren<KPlayerAnimState>();
        playerAnimState.SetPlayerCharacter(this);
        // Starts the bot's animation state at IDLE.
        playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.IDLE;

        //스킬 정보 얻기..
        KGlobalData.Ins.GetRoomUserActiveSkill(displayCharInfo.CharDisplayInfo.CharUID, ref skillSlotData);

        //컴포넌트 인스턴스 제거.
        DestroyImmediate(remoteCharacter);

        //KCharacterManager에 추가..
        KSingleton<KCharacterManager>.ins.Add(this);

        //Party 멤버 추가..
        KSingleton<KPlayerManager>.ins.AddPartyCharacter(this);

        //한 프레임 쉬고...
        yield return null;

        //머터리얼 수집.
        CollectMaterial(KPlayerCharacter.CLASS_NAME[(int)Job]);

        //로컬스킬 관리.
        autoSkill = playerAnimState.gameObject.AddComponent<KSkillPcLocal>();
        // The local skill component is added only after one frame wait. A zero delay lets the
        // first AutoModeAttackAI consider skills at once.
        autoSkillDelay = 0.0f;

        //초기화..
        InitializeCommon();

        //한 프레임 쉬고...
        yield return null;

        //오토타게팅 시작..
        SetAutoMode(true);
    }
}
