/*
 * Defines the message identifiers for a set of peer-to-peer remote calls made through the ProudNet
 * library, and gathers them into one array. Each identifier is a constant of the library's RmiID
 * type. The array repeats the same constants in declaration order, so code that needs every
 * identifier can walk it instead of naming each constant. The values form one unbroken block, so
 * adding, removing or renumbering a call means keeping the constants and the array in step.
 */
using UnityEngine;

namespace ClientC2C
{
    /// <summary>
    /// Holds only static members, so instances carry no state.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// The block runs from 8643 here to 8679 on P2P_RemoteChat, one step per constant: 8643 +
        /// 36 = 8679, giving 37 distinct identifiers with no gaps or repeats. These are const, so
        /// their numbers are copied into any code that uses them when that code is compiled. A
        /// change here takes effect elsewhere only after that code is rebuilt too.
        /// </summary>
        public const Nettention.Proud.RmiID P2P_RemoteRandomSeed = (Nettention.Proud.RmiID)8643;
        public const Nettention.Proud.RmiID P2P_RemotePlayerAnimState = (Nettention.Proud.RmiID)8644;
        public const Nettention.Proud.RmiID P2P_RemoteKillMonsterRetNotify = (Nettention.Proud.RmiID)8645;
        public const Nettention.Proud.RmiID P2P_RemoteUserHPMP = (Nettention.Proud.RmiID)8646;
        public const Nettention.Proud.RmiID P2P_RemoteCreateBulletEx = (Nettention.Proud.RmiID)8647;
        public const Nettention.Proud.RmiID P2P_RemoteExplodeBullet = (Nettention.Proud.RmiID)8648;
        public const Nettention.Proud.RmiID P2P_RemoteTransformFast = (Nettention.Proud.RmiID)8649;
        public const Nettention.Proud.RmiID P2P_RemoteSkillStruck = (Nettention.Proud.RmiID)8650;
        public const Nettention.Proud.RmiID P2P_RemoteCreateSkillBuff = (Nettention.Proud.RmiID)8651;
        public const Nettention.Proud.RmiID P2P_RemotePetUseSkill = (Nettention.Proud.RmiID)8652;
        public const Nettention.Proud.RmiID P2P_RemoteCreateSummon = (Nettention.Proud.RmiID)8653;
        public const Nettention.Proud.RmiID P2P_RemoteDeleteSummon = (Nettention.Proud.RmiID)8654;
        public const Nettention.Proud.RmiID P2P_RemoteEmoticon = (Nettention.Proud.RmiID)8655;
        public const Nettention.Proud.RmiID P2P_RemotePetAnimState = (Nettention.Proud.RmiID)8656;
        public const Nettention.Proud.RmiID P2P_RemoteEnemyNextAI = (Nettention.Proud.RmiID)8657;
        public const Nettention.Proud.RmiID P2P_RemoteIngameLoaded = (Nettention.Proud.RmiID)8658;
        /// <summary>
        /// Numbers follow declaration position, not any grouping by name. Appending a new call
        /// after 8679 leaves every existing number unchanged, while inserting one in the middle
        /// would shift the rest.
        /// </summary>
        public const Nettention.Proud.RmiID P2P_RemotePlayerMove = (Nettention.Proud.RmiID)8659;
        public const Nettention.Proud.RmiID P2P_RemoteUserLevelUp = (Nettention.Proud.RmiID)8660;
        public const Nettention.Proud.RmiID P2P_RemoteDeleteBullet = (Nettention.Proud.RmiID)8661;
        public const Nettention.Proud.RmiID P2P_RemoteUseSkill = (Nettention.Proud.RmiID)8662;
        public const Nettention.Proud.RmiID P2P_RemoteCreateAbnormal = (Nettention.Proud.RmiID)8663;
        public const Nettention.Proud.RmiID P2P_RemoteSyncSummon = (Nettention.Proud.RmiID)8664;
        public const Nettention.Proud.RmiID P2P_RemoteDeleteHostData = (Nettention.Proud.RmiID)8665;
        public const Nettention.Proud.RmiID P2P_RemotePetMove = (Nettention.Proud.RmiID)8666;
        public const Nettention.Proud.RmiID P2P_RemoteTransform = (Nettention.Proud.RmiID)8667;
        public const Nettention.Proud.RmiID P2P_RemotePetFreeSkill = (Nettention.Proud.RmiID)8668;
        public const Nettention.Proud.RmiID P2P_RemoteEnemyDynamicCreate = (Nettention.Proud.RmiID)8669;
        public const Nettention.Proud.RmiID P2P_RemoteEnemyDecideNextAttack = (Nettention.Proud.RmiID)8670;
        public const Nettention.Proud.RmiID P2P_RemoteEnemyAttackTarget = (Nettention.Proud.RmiID)8671;
        public const Nettention.Proud.RmiID P2P_RemoteEntityNextState = (Nettention.Proud.RmiID)8672;
        public const Nettention.Proud.RmiID P2P_RemoteBatchTriggerAction = (Nettention.Proud.RmiID)8673;
        public const Nettention.Proud.RmiID P2P_RemoteIngameStart = (Nettention.Proud.RmiID)8674;
        public const Nettention.Proud.RmiID P2P_RemoteAttackStruck = (Nettention.Proud.RmiID)8675;
        /// <summary>
        /// These three constants, 8676 to 8678, lack the Remote part of the name but belong to the
        /// same numbering block and the same array as the rest.
        /// </summary>
        public const Nettention.Proud.RmiID P2P_Alive = (Nettention.Proud.RmiID)8676;
        public const Nettention.Proud.RmiID P2P_NewHost = (Nettention.Proud.RmiID)8677;
        public const Nettention.Proud.RmiID P2P_RegenCharacter = (Nettention.Proud.RmiID)8678;
        public const Nettention.Proud.RmiID P2P_RemoteChat = (Nettention.Proud.RmiID)8679;

        /// <summary>
        /// Lists all 37 constants in the order they are declared, so index i holds 8643 + i. For
        /// example, index 33 holds P2P_Alive, which is 8643 + 33 = 8676. The array is built once,
        /// when the class is first used. A constant added above but not here is left out of
        /// anything that walks this array.
        /// </summary>
        public static Nettention.Proud.RmiID[] RmiIDList = {
                Common.P2P_RemoteRandomSeed,
                Common.P2P_RemotePlayerAnimState,
                Common.P2P_RemoteKillMonsterRetNotify,
                Common.P2P_RemoteUserHPMP,
                Common.P2P_RemoteCreateBulletEx,
                Common.P2P_RemoteExplodeBullet,
                Common.P2P_RemoteTransformFast,
                Common.P2P_RemoteSkillStruck,
                Common.P2P_RemoteCreateSkillBuff,
                Common.P2P_RemotePetUseSkill,
                Common.P2P_RemoteCreateSummon,
                Common.P2P_RemoteDeleteSummon,
                Common.P2P_RemoteEmoticon,
                Common.P2P_RemotePetAnimState,
                Common.P2P_RemoteEnemyNextAI,
                Common.P2P_RemoteIngameLoaded,
                Common.P2P_RemotePlayerMove,
                Common.P2P_RemoteUserLevelUp,
                Common.P2P_RemoteDeleteBullet,
                Common.P2P_RemoteUseSkill,
                Common.P2P_RemoteCreateAbnormal,
                Common.P2P_RemoteSyncSummon,
                Common.P2P_RemoteDeleteHostData,
                Common.P2P_RemotePetMove,
                Common.P2P_RemoteTransform,
                Common.P2P_RemotePetFreeSkill,
                Common.P2P_RemoteEnemyDynamicCreate,
                Common.P2P_RemoteEnemyDecideNextAttack,
                Common.P2P_RemoteEnemyAttackTarget,
                Common.P2P_RemoteEntityNextState,
                Common.P2P_RemoteBatchTriggerAction,
                Common.P2P_RemoteIngameStart,
                Common.P2P_RemoteAttackStruck,
                Common.P2P_Alive,
                Common.P2P_NewHost,
                Common.P2P_RegenCharacter,
                Common.P2P_RemoteChat,
            };
    }
}
