/*
 * Decides whether a skill with a target byte may apply to a given target, picking a rule set from
 * the global PVP and pet-PVP flags. Each rule set first lets a caster affect itself when the ME
 * flag is set. It then switches on the target's character type and returns true when a
 * relationship test passes and the matching bit of the byte is set: the 2 bit for hostile pairs,
 * the 4 bit for allied pairs, and, in the normal mode only, the 8 bit for a pet and its owner. The
 * PVP modes judge relationships by teamID, while the normal mode judges them by character and
 * parent types.
 */
using ProtocolMessage;

//! 스킬 사용처 판정 체크
public class KBitFlagCheck
{
    /// <summary>
    /// isPVP is tested before isPetPVP, so when both are set the PVP rules win. The normal rules
    /// run only when neither flag is set.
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

    //! PVP용 스킬 사용처 판정.
    public static bool IsApplyTarget_PVP(byte byBitField, KCharacter attacker, KCharacter target)
    {
        int comparisonResult = 0;

        //! attacker가 타겟 자신이고, 대상에 자신에게도 사용해야 하는 경우
        if (attacker.characterType == target.characterType && attacker.UniqID == target.UniqID && HasThisFlag(byBitField, KTargetBitFlag.ME))
        {
            // The self-match needs equal characterType as well as equal UniqID, so a pet and a
            // player that share a UniqID are not treated as the same character.
            return true;
        }

        switch (target.characterType)
        {
            case CHARACTER_TYPE.PLAYER:

                //! attacker와 target이 같은 팀 && 대상에 아군 유저가 포함되어 있으면
                if (target is KRemoteCharacter && attacker.teamID == target.teamID)
                {
                    // A teammate player counts as an ally only when it is a KRemoteCharacter; any
                    // other same-team player target is not matched here. Example: byBitField 6
                    // against a remote teammate gives 6 & 4 = 4, which is above 0, so the result
                    // is true.
                    comparisonResult = byBitField & 4;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                //! attacker와 target이 다른 팀 && 대상에 적군 유저가 포함되어 있으면
                if (attacker.teamID != target.teamID)
                {
                    // Players on different teams need the 2 bit. Example: byBitField 4 gives 4 & 2
                    // = 0, so an enemy player falls through to break and the result is false.
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                break;

            case CHARACTER_TYPE.PET:

                //! attacker와 target이 같은 팀 && 대상에 펫이 포함되어 있으면
                if (attacker.teamID == target.teamID)
                {
                    // Pet targets skip the KRemoteCharacter test, so any pet on the caster's team
                    // is accepted when the 4 bit is set.
                    comparisonResult = byBitField & 4;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                //! attacker와 target이 다른 팀 && 대상에 적군이 포함되어 있으면
                if (attacker.teamID != target.teamID)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                break;

            case CHARACTER_TYPE.SUMMON:

                if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_PoisonCircle)
                {
                    // These three summon subtypes are never valid PVP targets, whatever the bits
                    // or teams.
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectArea)
                {
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectAct)
                {
                    return false;
                }

                if (attacker.teamID != target.teamID)
                {
                    // Other summons are accepted only as enemies. A summon on the caster's own
                    // team has no allied branch, so it yields false.
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }
                break;
        }
        // Targets of any other type, such as MOB, end here, as do all cases where a test failed or
        // its bit was clear.
        return false;

    }

    /// <summary>
    /// Same rules as PVP without the PLAYER case, so in pet PVP a player target is accepted only
    /// through the self-match.
    /// </summary>
    public static bool IsApplyTarget_PetPVP(byte byBitField, KCharacter attacker, KCharacter target)
    {
        int comparisonResult = 0;

        //! attacker가 타겟 자신이고, 대상에 자신에게도 사용해야 하는 경우
        if (attacker.characterType == target.characterType && attacker.UniqID == target.UniqID && HasThisFlag(byBitField, KTargetBitFlag.ME))
        {
            return true;
        }

        switch (target.characterType)
        {
            case CHARACTER_TYPE.PET:

                //! attacker와 target이 같은 팀 && 대상에 펫이 포함되어 있으면
                if (attacker.teamID == target.teamID)
                {
                    comparisonResult = byBitField & 4;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                //! attacker와 target이 다른 팀 && 대상에 적군이 포함되어 있으면
                if (attacker.teamID != target.teamID)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                break;

            case CHARACTER_TYPE.SUMMON:

                if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_PoisonCircle)
                {
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectArea)
                {
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectAct)
                {
                    return false;
                }

                if (attacker.teamID != target.teamID)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    public static bool IsApplyTarget_Normal(byte byBitField, KCharacter attacker, KCharacter target)
    {
        int comparisonResult = 0;

        //! attacker가 타겟 자신이고, 대상에 자신에게도 사용해야 하는 경우
        if (attacker.characterType == target.characterType && attacker.UniqID == target.UniqID && HasThisFlag(byBitField, KTargetBitFlag.ME))
        {
            return true;
        }

        // Reused for each relationship test below. Each test is checked in turn, and the first one
        // whose bit is set returns true.
        bool isValideAttacker = false;

        switch (target.characterType)
        {
            case CHARACTER_TYPE.PLAYER:
                //! 타겟이 유저일 때의 몬스터나 소환집의 예외처리
                isValideAttacker = IsValideAttacker_Normal(attacker, target);
                // A player target counts as hostile only to a mob or a mob-owned summon; for those
                // pairs the 2 bit decides.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }


                //! attacker와 target이 같은 팀 && 유저나 펫일 때
                isValideAttacker = IsValide_SameParty(attacker, target);
                // The ally test reads types only, so any player or pet caster passes it against a
                // player target, and the 4 bit decides.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 4;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }


                //! attacker == 자신이 소유한 펫 && target == 펫의 소유자
                isValideAttacker = IsValide_MyPet(attacker, target);
                // The 8 bit is checked only here, for player targets, and only when the caster is
                // a pet whose parent is this player.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 8;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }
                break;

            case CHARACTER_TYPE.PET:

                //! 타겟이 펫일 때의 몬스터나 소환집의 예외처리
                isValideAttacker = IsValideAttacker_Normal(attacker, target);
                // Pet targets get the same hostile and ally tests as players but no 8 bit branch.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                //! attacker와 target이 같은 팀 && 유저나 펫일 때
                isValideAttacker = IsValide_SameParty(attacker, target);
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 4;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                break;

            case CHARACTER_TYPE.MOB:

                //! 타겟이 몬스터일 때의 몬스터나 소환집의 예외처리
                isValideAttacker = IsValideAttacker_Normal(attacker, target);
                // Mob targets are tested only for hostility, so the 4 and 8 bits never apply to a
                // mob.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }
                break;

            case CHARACTER_TYPE.SUMMON:

                //! 타겟이 몬스터일 때의 몬스터나 소환집의 예외처리
                isValideAttacker = IsValideAttacker_Normal(attacker, target);
                // For a summon target, hostility depends on the summon's own parentType and
                // subtype, as handled in IsValideAttacker_Normal.
                if (isValideAttacker == true)
                {
                    comparisonResult = byBitField & 2;
                    if (comparisonResult > 0)
                    {
                        return true;
                    }
                }

                break;
        }

        // Reached by every failed test. It is also reached by any target type not listed above,
        // unless the self-match already returned true.
        return false;
    }


    #region - estimation_func

    //! attacker와 target이 같은 팀 && 유저나 펫일 때
    public static bool IsValide_SameParty(KCharacter attacker, KCharacter target)
    {
        // Only characterType is compared and teamID is never read, so two players on different
        // teams also pass.
        bool result = false;
        //! attacker와 target이 같은 팀 && 유저나 펫일 때
        if (attacker.characterType == CHARACTER_TYPE.PLAYER || attacker.characterType == CHARACTER_TYPE.PET)
        {
            if (target.characterType == CHARACTER_TYPE.PLAYER || target.characterType == CHARACTER_TYPE.PET)
            {
                result = true;
                return result;
            }
        }

        return result;
    }


    //! attacker == 자신이 소유한 펫 && target == 펫의 소유자
    public static bool IsValide_MyPet(KCharacter attacker, KCharacter target)
    {
        bool result = false;

        // The && short-circuits, so attacker.parent is read only when the attacker is a pet. The
        // parent must then match the target in both characterType and UniqID.
        if (attacker.characterType == CHARACTER_TYPE.PET && attacker.parent.characterType == target.characterType)
        {
            if (attacker.parent.UniqID == target.UniqID)
            {
                result = true;
            }
        }

        return result;
    }

    public static bool IsValideAttacker_Normal(KCharacter attacker, KCharacter target)
    {
        // Splits characters into two sides: players, pets and their summons on one side, mobs and
        // mob-owned summons on the other. It returns true only for a caster from the opposite
        // side. A same-side pair, or a caster type not listed for the target, leaves result false.
        bool result = false;

        switch (target.characterType)
        {
            //! if target is player
            case CHARACTER_TYPE.PLAYER:
                switch (attacker.characterType)
                {
                    case CHARACTER_TYPE.MOB:
                        result = true;
                        break;

                    case CHARACTER_TYPE.SUMMON:
                        // A summon counts as part of its parentType's side, so only a summon owned
                        // by a mob is hostile to a player.
                        if (attacker.parentType == CHARACTER_TYPE.MOB)
                        {
                            result = true;
                        }
                        break;
                }
                break;

            //! if target is pet
            case CHARACTER_TYPE.PET:
                switch (attacker.characterType)
                {
                    case CHARACTER_TYPE.MOB:
                        result = true;
                        break;

                    case CHARACTER_TYPE.SUMMON:
                        if (attacker.parentType == CHARACTER_TYPE.MOB)
                        {
                            result = true;
                        }
                        break;
                }
                break;

            //! if target is mob
            case CHARACTER_TYPE.MOB:
                switch (attacker.characterType)
                {
                    case CHARACTER_TYPE.PLAYER:
                        return true;

                    case CHARACTER_TYPE.PET:
                        return true;

                    case CHARACTER_TYPE.SUMMON:
                        // Summons owned by a player or pet are hostile to mobs, while a mob-owned
                        // summon is not.
                        if (attacker.parentType == CHARACTER_TYPE.PLAYER || attacker.parentType == CHARACTER_TYPE.PET)
                        {
                            return true;
                        }
                        break;
                }
                break;

            //! if target is summoned thing
            case CHARACTER_TYPE.SUMMON:

                // The same three summon subtypes are refused here as in the PVP rules.
                if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_PoisonCircle)
                {
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectArea)
                {
                    return false;
                }
                else if (target.subCharacterType == SUB_CHARACTER_TYPE.SUMMON_EffectAct)
                {
                    return false;
                }

                // A mob-owned summon is treated like a mob. Any other summon is treated like a
                // player, so only mobs and mob-owned summons are hostile to it.
                if (target.parentType == CHARACTER_TYPE.MOB)
                {
                    switch (attacker.characterType)
                    {
                        case CHARACTER_TYPE.PLAYER:
                            return true;

                        case CHARACTER_TYPE.PET:
                            return true;

                        case CHARACTER_TYPE.SUMMON:
                            if (attacker.parentType == CHARACTER_TYPE.PLAYER || attacker.parentType == CHARACTER_TYPE.PET)
                            {
                                return true;
                            }
                            break;
                    }
                }
                else
                {
                    switch (attacker.characterType)
                    {
                        case CHARACTER_TYPE.MOB:
                            return true;

                        case CHARACTER_TYPE.SUMMON:
                            if (attacker.parentType == CHARACTER_TYPE.MOB)
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
        }

        return result;
    }

    #endregion

    //! return false : Not Included / return true : Included
    public static bool HasThisFlag(byte byBitField, KTargetBitFlag bitFlag)
    {
        // Any overlap counts: if the flag value holds several bits, one of them set in byBitField
        // is enough. Both operands are widened to int, so the result is never negative, and > 0
        // means a match.
        int result = byBitField & (int)bitFlag;
        if (result > 0)
        {
            return true;
        }

        return false;
    }

    //! return false : Not Included / return true : Included
    public static bool HasThisFlag(byte byBitField, KFBTargetBitFlag bitFlag)
    {
        // The same test for KFBTargetBitFlag values. Within this class, only the KTargetBitFlag
        // overload is called.
        int result = byBitField & (int)bitFlag;
        if (result > 0)
        {
            return true;
        }

        return false;
    }

}
