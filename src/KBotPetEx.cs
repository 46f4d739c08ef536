/*
 * Turns a pet object that was built as a remote pet into a locally controlled bot pet. OnCreate
 * fetches the character controller, adds a nav mesh agent, sets the type fields and makes a
 * shadow, and OnInitialize then tunes the agent. ActivePet runs as a coroutine. It moves the base
 * ability off the KRemotePet, destroys that component and the remote skill component, and links
 * the pet to its owner. After one frame it registers the pet with the managers, adds a local skill
 * component and starts in IDLE.
 */
using UnityEngine;
using System.Collections;
using Shared;

public class KBotPetEx : KLocalPet
{
    protected override void OnCreate()
    {
        controller = gameObject.GetComponent<CharacterController>();
        navMeshAgent = gameObject.AddComponent<NavMeshAgent>();
        AIType = AITYPE.AI_A;
        characterType = CHARACTER_TYPE.PET;
        subCharacterType = SUB_CHARACTER_TYPE.PET_Bot;

        _shadowObject = CreateShadow();

        FindDummy();
    }

    protected override void OnInitialize()
    {
        // Acceleration scales with move speed, so a speed of 4 gives 120.
        navMeshAgent.acceleration = baseAbility.moveSpeed * 30.0f;
        navMeshAgent.angularSpeed = 360.0f;
        navMeshAgent.baseOffset = 0.13f;
        navMeshAgent.avoidancePriority = KGlobalData.PET_AVOIDANCEPRIORITY;
        navMeshAgent.autoRepath = true;
        navMeshAgent.autoBraking = false;
        broadcastCoolTime = 0.0f;
        attackDelayTime = 0.0f;
    }

    public IEnumerator ActivePet(DbPetData petDbData)
    {
        KPlayerCharacter parentChar = KSingleton<KPlayerManager>.ins.GetCharacter(petDbData.CharUID);

        //Pet 공유하던 스킬 이벤트 일단 제거
        KSkillPetRemote skillPetRemote = gameObject.GetComponentInChildren<KSkillPetRemote>();
        skillPetRemote.RemoveEvent();
        Object.DestroyImmediate(skillPetRemote);

        KRemotePet remotePet = gameObject.GetComponent<KRemotePet>();
        // The ability has to be copied here, before the remote pet component is destroyed below.
        baseAbility = remotePet.BaseAbility;

        parent = parentChar;
        parentChar.Pet = this;
        SetPetData(petDbData);

        Object.DestroyImmediate(remotePet);

        animationState = gameObject.GetComponentInChildren<KPetAnimState>();
        animationState.Init(petDbData.PetTID);

        KPetAnimationEvents animEvents = gameObject.GetComponentInChildren<KPetAnimationEvents>();
        animEvents.SetPetBase(this);

        // The pet is registered with the managers one frame after the remote components are
        // destroyed.
        yield return null;

        KSingleton<KCharacterManager>.ins.Add(this);
        KSingleton<KPetManager>.ins.AddPet(parentChar, this, petData);

        autoSkill = animationState.gameObject.AddComponent<KSkillPetLocal>();

        InitializeCommon(); 

        petState = PETSTATE.IDLE;
        NextState();
    }
}
