/*
 * Decides whether an attack may hit a target, using the same global mode dispatch as the skill
 * check. In PVP and pet PVP the byte is ignored and only teamID matters. In the normal mode the
 * byte is read as KTargetFlag values and matched against the target's type, its owner's type and,
 * for mobs, the Type of its NPC table record. Poison circle, effect area and effect act summons
 * are refused in every mode.
 */
using ProtocolMessage;
using System;
using System.Collections.Generic;
using System.Linq;

//! 스킬 사용처 판정 체크
public class KBitFlagCheck_Attack
{
    /// <summary>
    /// PVP takes priority over pet PVP when both global flags are set.
    /// </summary>
    public static bool IsApplyTarget(byte byBitField, KCharacter attacker, KCharacter target)
    {
        bool result = false;

        //! PVP 등 특수 게임모드에서 스킬 사용처 판정
        if (KGlobalData.Ins.isPVP)
        {
            result = IsApplyTarget_PVP(byBitField, attacker, target);
        }
        else if (KGlobalData.Ins.isPetPVP)
        {
            result = IsApplyTarget_PetPVP(byBitField, attacker, target);
        }
        //! 일반 게임모드에서 스킬 사용처 판정
        else
        {
            result = IsApplyTarget_Normal(byBitField, attacker, target);
        }

        return result;
    }

    //! 누구인지가 중요한게 아니라 팀 판정이 중요하다.
    public static bool IsApplyTarget_PVP(byte byBitField, KCharacter attacker, KCharacter target)
    {
        // byBitField is unused here. After the three excluded summon kinds are refused, any target
        // on another team is hit. For example, teams 1 and 2 give true, while the same team gives
        // false, even when the target is the attacker itself.
        if (target.characterType == CHARACTER_TYPE.SUMMON)
        {
            switch (target.subCharacterType)
            {
                case SUB_CHARACTER_TYPE.SUMMON_PoisonCircle:
                case SUB_CHARACTER_TYPE.SUMMON_EffectAct:
                case SUB_CHARACTER_TYPE.SUMMON_EffectArea:
                    return false;
            }
        }

        if (attacker.teamID != target.teamID)
        {
            return true;
        }
        return false;
    }

    //! 누구인지가 중요한게 아니라 팀 판정이 중요하다.
    public static bool IsApplyTarget_PetPVP(byte byBitField, KCharacter attacker, KCharacter target)
    {
        // The same rule as IsApplyTarget_PVP.
        if (target.characterType == CHARACTER_TYPE.SUMMON)
        {
            switch (target.subCharacterType)
            {
                case SUB_CHARACTER_TYPE.SUMMON_PoisonCircle:
                case SUB_CHARACTER_TYPE.SUMMON_EffectAct:
                case SUB_CHARACTER_TYPE.SUMMON_EffectArea:
                    return false;
            }
        }

        if (attacker.teamID != target.teamID)
        {
            return true;
        }
        return false;
    }

    //! 타겟 base값인 enum KTargetFlag에 타겟이 포함되었는지를 체크
    //! 단, entity_object는 타겟을 몬스터에 실체화해서 구별하도록 구현. param으로 속성을 구별
    public static bool IsApplyTarget_Normal(byte byBitField, KCharacter attacker, KCharacter target)
    {
        if (target.characterType == CHARACTER_TYPE.SUMMON)
        {
            switch (target.subCharacterType)
            {
                case SUB_CHARACTER_TYPE.SUMMON_PoisonCircle:
                case SUB_CHARACTER_TYPE.SUMMON_EffectAct:
                case SUB_CHARACTER_TYPE.SUMMON_EffectArea:
                    return false;
            }
        }


        // Every test below checks whether single KTargetFlag values are present in the list that
        // ParseFlag returns.
        List<KTargetFlag> unpackedTargetFlag = KEnumBitFlag<KTargetFlag>.ParseFlag((int)byBitField);

        //! 타겟 = 유저인 경우 
        if (unpackedTargetFlag.Contains(KTargetFlag.Player) && target.characterType == CHARACTER_TYPE.PLAYER)
        {
            // Player and pet targets match on the flag alone; neither the attacker nor the teams
            // are checked.
            return true;
        }

        //! 타겟 = 펫인 경우 
        if (unpackedTargetFlag.Contains(KTargetFlag.Pet) && target.characterType == CHARACTER_TYPE.PET)
        {
            return true;
        }

        //! 타겟 = Summon인 경우 (PlayerSummon, ChattingFieldSummon, MobSummon)
        if (unpackedTargetFlag.Contains(KTargetFlag.Summon) && target.characterType == CHARACTER_TYPE.SUMMON)
        {
            // Summons are hit only across sides. A mob or mob-owned caster may hit a summon owned
            // by a player or pet. A player, a pet or their summon may hit a mob-owned summon.
            if (attacker.characterType == CHARACTER_TYPE.MOB || attacker.parentType == CHARACTER_TYPE.MOB)
            {
                if (target.parentType == CHARACTER_TYPE.PLAYER || target.parentType == CHARACTER_TYPE.PET)
                {
                    return true;
                }
            }
            if (attacker.characterType == CHARACTER_TYPE.PLAYER || attacker.characterType == CHARACTER_TYPE.PET 
                || attacker.parentType == CHARACTER_TYPE.PLAYER || attacker.parentType == CHARACTER_TYPE.PET)
            {
                if (target.parentType == CHARACTER_TYPE.MOB)
                {
                    return true;
                }
            }
        }

        //! 타겟 = Mob인 경우
        if (unpackedTargetFlag.Contains(KTargetFlag.Enemy) || unpackedTargetFlag.Contains(KTargetFlag.Entity))
        {
            if (target.characterType == CHARACTER_TYPE.MOB)
            {
                //! filter 1 : enemy
                KEnemy enemy = target as KEnemy;
                // The Enemy and Entity flags both lead to mobs and are split by recNpcTable.Type.
                // Enemy needs Type 1 and Entity needs Type 2, so a mob with any other Type fails
                // both.
                if (unpackedTargetFlag.Contains(KTargetFlag.Enemy))
                {
                    if (enemy.recNpcTable.Type == 1)
                    {
                        return true;
                    }
                }

                //! filter 2 : entity
                if (unpackedTargetFlag.Contains(KTargetFlag.Entity))
                {
                    if (enemy.recNpcTable.Type == 2)
                    {
                        return true;
                    }
                }
            }
        }

        // Any other combination of target type and flags falls through to false.
        return false;
    }
}
