/*
 * Runs a bot-controlled player character on top of the local character logic. On initialization it
 * takes the first waypoint path as its guide and finds its base attack record through the class
 * animation table. It empties every skill slot, then refills slots from the room user's passive
 * skill list, keeping only records whose PassiveTID is zero or less, and creates an enemy or party
 * foot board. Each frame OnUpdate advances the guide path and sends HP, transform and animation
 * state. In auto mode, SearchAutoModeTarget picks the target. AutoModeAttackAI then chooses
 * between a slot skill, sent through SendSkillEvent, and a normal attack.
 */
using UnityEngine;
using System.Collections.Generic;

public class KBotPlayer : KLocalCharacter
{
    /// <summary>
    /// Kept as a field so the same list object is passed by ref to FindAll on every PVP target
    /// search.
    /// </summary>
    private List<KCharacter> targetList = new List<KCharacter>();

    protected override void OnCreate()
    {
        base.OnCreate();

        subCharacterType = SUB_CHARACTER_TYPE.PLAYER_Bot;
    }

    protected override void OnInitialize()
    {
        // Saves the controller's original center height before base initialization runs.
        controllerColliderOrigineY = controller.center.y;

        bip001 = KUtil.FindChild(this.gameObject, "Bip001");

        //시작 시에는 Auto모드가 아닌 상태....
        autoMode = AUTO_MODE.NONE;


        //webplay에서 패치가 되지 않아 수정 처리..
        wayPoint = KBatchMapper.FindWaypoint(0);

        // When no waypoint is found both paths keep their previous values, and OnUpdate skips
        // guide advancement while waypointGuidePath is null.
        if (wayPoint != null)
        {
            currentWayPointPath = wayPoint.activeBatchWaypointPath;
            waypointGuidePath = currentWayPointPath;
        }

        RecChrAniTable aniTable = SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.GetRecord(displayCharInfo.CharDisplayInfo.Class);

        // The class's Attack1 entry is an attack table ID; its record is kept as the base attack
        // used in auto mode.
        autoModeBaseAttackTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(aniTable.Attack1);

        autoSkill = gameObject.GetComponentInChildren<KSkillPcLocal>();
        autoSkillDelay = 0.0f;

        // Base initialization runs before the loop below, so any slot contents present at this
        // point are wiped before the room passive data is applied.
        base.OnInitialize();

        for (int i = 0; i < skillSlotData.Length; i++)
        {
            skillSlotData[i] = null;
        }

        // 룸 접속 인원의 패시브 스킬정보를 가져온다.
        List<Shared.PassiveSkillInfo> passiveList = KGlobalData.Ins.GetRoomUserPassiveSkillInfo(UniqID);
        for (int i = 0; i < passiveList.Count; i++)
        {
            RecSkillTable skillRec = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(passiveList[i].SkillTID);
            if (skillRec != null)
            {
                if (skillRec.PassiveTID <= 0)
                {
                    // EquipPos is treated as 1-based: EquipPos 1 fills skillSlotData[0], EquipPos
                    // 3 fills skillSlotData[2].
                    skillSlotData[passiveList[i].EquipPos - 1] = skillRec.Clone();
                }
            }
        }
        passiveList.Clear();

        passiveList = null;

        // Destroys a foot board left from an earlier initialization so only one board remains
        // attached.
        if (_footBoardObject != null)
        {
            GameObject.DestroyObject(this._footBoardObject);
            this._footBoardObject = null;
        }

        // Only in PVP, and only for a bot on a different team from the local player's character,
        // is the enemy board used; every other case gets the party board.
        if (KGlobalData.Ins.isPVP && this.teamID != KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID)
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Enemy_EF01");
        }
        else
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Party_EF01");
        }
    }

    public override void CreateHudHP()
    {
        // The HP bar is made only when an effect slot exists, and always uses the enemy slider
        // prefab.
        if (trEffect_Slot != null)
        {
            hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_1", (trEffect_Slot));
            hudHP.isVisibled = true;
        }
    }

    public override void AutoModeAttackAI()
    {
        // A missing or dead target clears the reference and ends this tick with no attack; a new
        // target has to come from the target search.
        if (attackTarget == null || (attackTarget != null && attackTarget.isDead == true))
        {
            this.attackTarget = null;
            return;
        }

        if (playerAnimState.IsSkillMove == true)
        {
            return;
        }

        // Tracks the largest estimated target count and the slot that produced it; -1 means no
        // skill was chosen.
        int targetCount = 0;
        int targetSkillIndex = -1;

        // The delay counts down by frame time, and skills are considered only once it reaches zero
        // or below.
        if (autoSkillDelay > 0.0f)
        {
            autoSkillDelay -= KTime.deltaTime;
        }
        //스킬상태가 아니면 공격스킬 계속 사용
        if (playerAnimState.IsUseSkill && IsAttack && autoSkillDelay <= 0.0f)
        {
            for (int i = 0; i < skillSlotData.Length; i++)
            {
                //데이터에 유효한 스킬이 있으고 마나비용이 충분하다면
                if (skillSlotData[i] != null && baseAbility.mp >= skillSlotData[i].CostVal)
                {
                    if (skillSlotData[i].BulletTID > 0 && this.attackTarget == null)
                        continue;
                    int skillArea = 0;
                    skillArea = autoSkill.EstimateTargetCount(skillSlotData[i].TID);
                    // The strict comparison lets the lowest slot win ties: estimates 2, 3, 3 pick
                    // index 1 with targetCount 3.
                    if (targetCount < skillArea)
                    {
                        targetCount = skillArea;
                        targetSkillIndex = i;
                    }
                }
            }
        }

        // Tries a skill when the target is an elite KEnemy or some slot estimated at least one
        // target; an elite with no usable slot falls back to a normal attack.
        if (((attackTarget != null && attackTarget is KEnemy) == true && (attackTarget as KEnemy).isElite == true) ||
            (targetCount > 0))
        {
            if (targetSkillIndex >= 0)
            {
                // A random 3 to 6 second wait is set before sending, so it applies even if
                // SendSkillEvent returns without using the skill.
                autoSkillDelay = UnityEngine.Random.Range(3.0f, 6.0f);
                //몹이 없지만 사정거리내에 몹이 있는 경우 스킬방향 사용.
                stringBuilder.Remove(0, stringBuilder.Length);
                // Slot index i becomes the button name "btn_skill{i+1}", so index 0 sends
                // "btn_skill1".
                stringBuilder.AppendFormat("btn_skill{0}", targetSkillIndex + 1);
                SendSkillEvent(stringBuilder.ToString());
            }
            else
            {
                ClickNormalAttack();
            }
        }
        else
        {
            //일반공격 방향은 타겟 인식은 있지만
            //애니메이션 인식이 반드시 맞아야 한다
            //공격모션 에니메이션이 끝나면 inputhit가 false가되어 한번 공격 후 추격으로 전환된다
            ClickNormalAttack();
        }
    }

    public override void SendSkillEvent(string skillName)
    {
        // Nothing is sent unless the animation state allows skill use and isInputKey is set.
        if (playerAnimState.IsUseSkill == false || isInputKey == false)
        {
            return;
        }
        // Only slots 0 to 2 are handled. MP is deducted only when it covers the cost, for example
        // 50 MP and cost 30 leaves 20. A UseSkill event then carries the slot's skill TID.
        if (string.Compare("btn_skill1", skillName) == 0 && skillSlotData[0] != null)
        {
            if (baseAbility.mp >= skillSlotData[0].CostVal)
            {
                baseAbility.mp -= skillSlotData[0].CostVal;
                KEventManager.Ins.Notify(this.characterType, this.UniqID, KEventType.UseSkill, new object[] {
                    skillSlotData[0].TID,
                });
            }
        }
        else if (string.Compare("btn_skill2", skillName) == 0 && skillSlotData[1] != null)
        {
            if (baseAbility.mp >= skillSlotData[1].CostVal)
            {
                baseAbility.mp -= skillSlotData[1].CostVal;
                KEventManager.Ins.Notify(this.characterType, this.UniqID, KEventType.UseSkill, new object[] {
                    skillSlotData[1].TID,
                });
            }
        }
        else if (string.Compare("btn_skill3", skillName) == 0 && skillSlotData[2] != null)
        {
            if (baseAbility.mp >= skillSlotData[2].CostVal)
            {
                baseAbility.mp -= skillSlotData[2].CostVal;
                KEventManager.Ins.Notify(this.characterType, this.UniqID, KEventType.UseSkill, new object[] {
                    skillSlotData[2].TID,
                });
            }
        }
    }

    protected override void OnUpdate(float deltaTime)
    {
        if (waypointGuidePath != null)
        {
            // Moves the guide to the next path when the current one is clear, no waypoint wait is
            // flagged and it isn't the last path. This happens only while the in-game UI object is
            // active.
            if (waypointGuidePath.isClear && KGlobalData.Ins.isWaitWaypoint == false && wayPoint.IsLast(waypointGuidePath) == false)
            {
                if (KIngameUI.Ins.gameObject.activeSelf == true)
                {
                    waypointGuidePath = wayPoint.Next(waypointGuidePath);
                }
            }
        }

        // UI
        UpdateHPBar();

        //상태 처리...
        SendTransform(KTime.deltaTime);
        SendAnimationState();
    }

    public override void SearchAutoModeTarget()
    {
        // In PVP a living target is kept. Otherwise the first alive character in list order on
        // another team is chosen, and the target stays null if none exists.
        if (KGlobalData.Ins.isPVP)
        {
            if (attackTarget == null || (attackTarget != null && attackTarget.isDead == true))
            {
                attackTarget = null;
                //KCharacter의 경우는 몬스터 몹도 같은 트리에서 참여 중에 있기에 찾기로 해야 한다.
                KSingleton<KCharacterManager>.ins.FindAll<KCharacter>(ref targetList);
                for (int i = 0; i < targetList.Count; i++)
                {
                    if (targetList[i].isAlive == true &&
                        targetList[i].teamID != this.teamID)
                    {
                        attackTarget = targetList[i];
                        break;
                    }
                }
            }
        }
        else
        {
            base.SearchAutoModeTarget();
        }
    }
}
