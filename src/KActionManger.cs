/*
 * Routes action parameters to the host that handles them: bullets to KBulletHost, abnormal effects
 * to KAbnormalHost, buffs to KSkillBuffHost and summons to KSummonHost. Attack parameters are
 * checked for a special movement, dash or back dash, and if one applies they are announced to the
 * attacker through the event manager.
 */
using UnityEngine;

public class KActionManger : Singleton<KActionManger>
{
   public KActionManger()
   {
   }

   /// <summary>
   /// With a bullet present, all three parameters go to KBulletHost together; the abnormal effect
   /// and the buff are processed right away only when there is no bullet.
   /// </summary>
   public void Process(KAParamBullet paramBullet, KAParamAbnormal paramAbnormal = null, KAParamSkillBuff paramSkillBuff = null)
   {
      if (paramBullet != null)
      {
         KBulletHost.Ins.Process(paramBullet, paramAbnormal, paramSkillBuff);
      }
      else
      {
         if (paramAbnormal != null)
            KAbnormalHost.ins.Process(paramAbnormal);

         if (paramSkillBuff != null)
            KSkillBuffHost.ins.Process(paramSkillBuff);
      }
   }


   /// <summary>
   /// Returns silently unless the attack resolves to a special action; otherwise it fills the
   /// record for its system type, the action kind and the local group ID, then sends
   /// ApplyActionAttack to the attacker.
   /// </summary>
   public void Process(KAParamAttack kParam = null)
   {
      if (kParam == null)
         return;

      EActionAttack eActionAttack = AnalyzeAbnormalAttack(kParam.eAttackSystemType, kParam.TID);
      if (eActionAttack == EActionAttack.None)
         return;

      if (kParam.eAttackSystemType == EAttackSystemType.Skill)
      {
         kParam.recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(kParam.TID);
      }

      if (kParam.eAttackSystemType == EAttackSystemType.Attack)
      {
         kParam.recAttack = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(kParam.TID);
      }

      kParam.eActionAttack = eActionAttack;
      kParam.attackerGroupID = KGlobalData.Ins.groupID;


      KEventManager.Ins.Notify(kParam.attackerType, kParam.attackerUID, KEventType.ApplyActionAttack, new object[] { kParam });
   }

   public bool IsExistAbnormalAttack(EAttackSystemType eAttackSystemType, int TID)
   {
      EActionAttack eActionAttack = AnalyzeAbnormalAttack(eAttackSystemType, TID);
      if (eActionAttack == EActionAttack.None)
         return false;

      return true;
   }

   /// <summary>
   /// Only skills can yield an action: any other system type leaves recSkill null and returns None.
   /// SpecialAct 1 gives Dash, 2 gives BackDash, any other value None; a skill whose record has
   /// SpecialAct 2 returns BackDash.
   /// </summary>
   public EActionAttack AnalyzeAbnormalAttack(EAttackSystemType eAttackSystemType, int TID)
   {
      RecSkillTable recSkill = null;
      if (eAttackSystemType == EAttackSystemType.Skill)
      {
         recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(TID);
         if (recSkill == null)
            return EActionAttack.None;
      }

      if (recSkill == null)
         return EActionAttack.None;

      if (recSkill.SpecialAct == 1)
      {
         return EActionAttack.Dash;
      }
      else if (recSkill.SpecialAct == 2)
      {
         return EActionAttack.BackDash;
      }

      return EActionAttack.None;
   }

   public void Process(KAParamSummon param)
   {
      if (param != null)
      {
         KSummonHost.ins.Process(param);
      }
   }
}
