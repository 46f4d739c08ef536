/*
 * Tracks active abnormal status effects on characters, each stored in AnContainer under its action
 * instance ID. Process numbers a request, rolls the table rate and, when Create accepts it, sends
 * it to peers. Create validates the parameter, derives its timers, priority and effects, clears
 * weaker or same-kind entries on that target, then stores the new one. OnUpdate ticks every stored
 * entry each frame, applying damage over time and collecting expired keys, which are removed only
 * after the table has been walked. Every removal goes through Remove, which announces the release
 * and destroys the entry's effect objects before dropping the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class KAbnormalHost : KSingleton<KAbnormalHost>
{
   /// <summary>
   /// Last sequence number handed out; it starts at 0, so the first RequestSeqNo returns 1.
   /// </summary>
   int iLastGenSeqNo = 0;
   int sirialNumber = 0;



   public KAbnormalHost()
   {
   }


   protected override void OnCreate()
   {
   }

   protected override void OnInitialize()
   {
   }

   protected override void OnFinalize()
   {
      // Drops every stored entry directly, without the release notifications or effect cleanup
      // that Remove performs.
      AnContainer.Ins.Clear();
   }

   public int RequestSeqNo()
   {
      // Pre-increment means numbers only grow within this instance; each one becomes part of an
      // instance ID, together with the attacker type and UID.
      iLastGenSeqNo++;
      return iLastGenSeqNo;
   }

   public void Remove(string InstanceID)
   {
      // The release event and effect cleanup happen only when a record exists, but the container
      // removal below runs either way, so an unknown ID just falls through.
      KAbnormal cAbnormal = AnContainer.Ins.GetRecord(InstanceID);
      if (cAbnormal != null)
      {
         // Listeners on the target receive the parameter before the record is dropped, so they can
         // still read its kind and timers.
         KEventManager.Ins.Notify(cAbnormal.anParam.targetCharType, cAbnormal.anParam.targetUID, KEventType.ReleaseAbnormalStruck, new object[] { cAbnormal.anParam });

         // Effect objects are destroyed only when their flag is set; Create clears bHeadUpFx when
         // no head-up effect was wanted, so the flag matches what was requested.
         if (cAbnormal.anParam.anFlag.bHeadUpFx)
         {
            if (cAbnormal.anCompHeadUp != null)
            {
               GameObject.Destroy(cAbnormal.anCompHeadUp.gameObject);
               cAbnormal.anCompHeadUp = null;
            }
         }

         if (cAbnormal.anParam.anFlag.bFootFx)
         {
            if (cAbnormal.anCompFootFx != null)
            {
               GameObject.Destroy(cAbnormal.anCompFootFx.gameObject);
               cAbnormal.anCompFootFx = null;
            }
         }
      }
      cAbnormal = null;

      AnContainer.Ins.Remove(InstanceID);
   }

   public void RemoveAll()
   {
      // Fetches the key list once up front and removes one entry per key, so Remove can change the
      // container while this loop runs.
      List<string> kAnKeyList = AnContainer.Ins.GetKeyList();

      for (int i = 0; i < kAnKeyList.Count; ++i)
         Remove(kAnKeyList[i]);
   }
   /// <summary>
   /// Returns true when the new effect must be refused: some entry on the same target (same type
   /// and UID) has a non-None priority above the new one, or both are Float. The comparison uses
   /// the enum's underlying values, so reordering EAbnormalPriority changes which effects win.
   /// </summary>
   public bool CanIReject(KAParamAbnormal newParam)
   {
      SortedDictionary<string, KAbnormal> kAbTable = AnContainer.Ins.GetTable();

      KAParamAbnormal sameTargetParam = null;
      KAbnormal kRegedAbnomal = null;
      List<string> deleteList = new List<string>();
      foreach (KeyValuePair<string, KAbnormal> item in kAbTable)
      {
         sameTargetParam = item.Value.anParam;
         if (sameTargetParam.targetCharType == newParam.targetCharType &&
            sameTargetParam.targetUID == newParam.targetUID)
         {
            // None-priority entries, such as damage over time, never block a new effect and are
            // never displaced by priority.
            if (sameTargetParam.ePriority == EAbnormalPriority.None)
               continue;

            if (newParam.ePriority < sameTargetParam.ePriority)
            {
               return true;
            }

            // Float is the only equal-priority case that rejects; other equal priorities pass
            // here, and only a same-kind duplicate is replaced later by DeleteByDuplicated.
            if (newParam.ePriority == EAbnormalPriority.Float && sameTargetParam.ePriority == EAbnormalPriority.Float)
            {
               return true;
            }
         }
      }
      return false;
   }

   /// <summary>
   /// Removes every entry on the new effect's target whose priority is strictly lower than the new
   /// one's, the counterpart of CanIReject. IDs are collected first and removed after the loop, so
   /// the table is not changed while it is being enumerated.
   /// </summary>
   public void DeleteByPriority(KAParamAbnormal newParam)
   {
      SortedDictionary<string, KAbnormal> kAbTable = AnContainer.Ins.GetTable();

      KAParamAbnormal sameTargetParam = null;
      KAbnormal kRegedAbnomal = null;
      List<string> deleteList = new List<string>();
      foreach (KeyValuePair<string, KAbnormal> item in kAbTable)
      {
         sameTargetParam = item.Value.anParam;
         if (sameTargetParam.targetCharType == newParam.targetCharType &&
            sameTargetParam.targetUID == newParam.targetUID)
         {
            if (sameTargetParam.ePriority == EAbnormalPriority.None)
               continue;

            if (newParam.ePriority > sameTargetParam.ePriority)
            {
               deleteList.Add(sameTargetParam.actionInstanceID);
            }
         }
      }
      kAbTable = null;
      sameTargetParam = null;

      if (deleteList.Count <= 0)
         return;

      for (int iCnt = 0; iCnt < deleteList.Count; ++iCnt)
      {
         // Skips IDs that are already gone from the container.
         kRegedAbnomal = AnContainer.Ins.GetRecord(deleteList[iCnt]);
         if (kRegedAbnomal == null)
            continue;

         kRegedAbnomal = null;

         Remove(deleteList[iCnt]);
      }
   }

   /// <summary>
   /// Replaces at most one entry: the first, in the table's key order, that is on the same target
   /// and has the same abnormal kind. It is marked bDeleteDuplicated before Remove, so the
   /// parameter sent with the release event carries that mark.
   /// </summary>
   public void DeleteByDuplicated(KAParamAbnormal inParam)
   {
      SortedDictionary<string, KAbnormal> kAbTable = AnContainer.Ins.GetTable();

      KAParamAbnormal sameTargetParam = null;
      string sTemp = string.Empty;

      KAbnormal tempAbnormal = null;

      foreach (KeyValuePair<string, KAbnormal> item in kAbTable)
      {
         sameTargetParam = item.Value.anParam;
         if (sameTargetParam.targetCharType == inParam.targetCharType &&
            sameTargetParam.targetUID == inParam.targetUID &&
            sameTargetParam.recAbnormal.Kind == inParam.recAbnormal.Kind)
         {
            tempAbnormal = item.Value;
            sTemp = sameTargetParam.actionInstanceID;

            break;
         }
      }
      kAbTable = null;

      // sTemp stays empty when no matching entry was found, so nothing is removed.
      if (sTemp != string.Empty)
      {
         tempAbnormal.anParam.bDeleteDuplicated = true;
         tempAbnormal = null;
         sameTargetParam = null;

         Remove(sTemp);
      }
   }

   public void Process(KAParamAbnormal anParam)
   {
      // The sequence number is used up before any check, so requests that later fail still advance
      // the counter.
      anParam.actionSeqNo = RequestSeqNo();

      RecAbnormalTable recAbnormal = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(anParam.abnormalTID);
      if (recAbnormal == null)
         return;

      // A failed probability roll returns without creating or sending anything.
      bool bApply = KUtil.CanIUseByProbability(recAbnormal.rate);

      if (bApply == false)
      {
         return;
      }

      if (Create(anParam))
      {
         // Only effects that Create accepted are sent to peers.
         KClientNetwork.ins.P2P_SendCreateAbnormal(anParam);
      }
   }

   /// <summary>
   /// Rejects a null parameter, an unresolvable target or attacker, a dead target, or a mob target
   /// whose abnormalRegist list contains this abnormal kind.
   /// </summary>
   public bool Create(KAParamAbnormal anParam = null)
   {
      if (anParam == null)
         return false;

      if (anParam.Validate_Target() == false)
         return false;

      if (anParam.Validate_Attacker() == false)
         return false;

      if (anParam.target.isDead)
      {
         return false;
      }

      if (anParam.targetCharType == CHARACTER_TYPE.MOB)
      {
         KEnemy EnemyInfo = (KEnemy)anParam.target;

         int iAbnormalKind = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(anParam.abnormalTID).Kind;

         if (EnemyInfo.abnormalRegist.Contains(iAbnormalKind))
            return false;
      }

      // After validation the rest of the parameter is derived from the tables in this order:
      // attack or skill record, abnormal record, flags, duration, instance ID, dot interval,
      // priority.
      anParam.SetRecordByAttackSystemType();

      anParam.recAbnormal = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(anParam.abnormalTID);

      anParam.anFlag = new KAbnormalFlag(anParam.abnormalTID);

      if (anParam.anFlag.bDuration)
         anParam.durationTimeRemain = (float)anParam.recAbnormal.AffectDuration;

      // Kind 16 uses the same formula as KFloatInfoEx.Calculate and replaces any table duration;
      // moveSpeed 10, gravity 20 and afterDelay 0.5 give 2*10/20 + 0.5 = 1.5 seconds.
      if (anParam.recAbnormal.Kind == 16)
      {
         anParam.durationTimeRemain = (2.0f * anParam.recAbnormal.moveSpeed) / anParam.recAbnormal.gravity;
         anParam.durationTimeRemain += anParam.recAbnormal.afterDelay;
      }

      // Built from attacker type, attacker UID and the sequence number from Process; it becomes
      // the container key used by Remove and the expiry path.
      anParam.actionInstanceID = KUtil.MakeInstanceID(anParam.attackerType, anParam.attackerUID, anParam.actionSeqNo);

      // AffectDuration 6 over AffectCount 3 gives one tick every 2 seconds.
      if (anParam.anFlag.bDot)
         anParam.dotIntervalTime = (float)anParam.recAbnormal.AffectDuration / (float)anParam.recAbnormal.AffectCount;

      // set Priority
      anParam.ePriority = GetPriority(anParam.recAbnormal);

      // check can I rejected?
      bool bReject = CanIReject(anParam);
      if (bReject)
         return false;

      KAbnormal anEntry = null;
      KAnCompHeadUp anHeadUp = null;
      // The head-up effect is shown only when the flag allows it, the target does not ignore
      // struck messages and the record names an FX; the outcome is written back to the flag so
      // Remove sees the same decision.
      bool bHeadUpFx = true;
      if (anParam.anFlag.bHeadUpFx == false)
         bHeadUpFx = false;

      if (anParam.target.ignoreStruckMessage)
         bHeadUpFx = false;

      if (anParam.recAbnormal.FX == string.Empty)
         bHeadUpFx = false;

      if (bHeadUpFx == false)
         anParam.anFlag.bHeadUpFx = false;

      if (bHeadUpFx)
      {
         anHeadUp = KEventManager.Ins.OnCreateHeadUpFx(anParam.targetCharType, anParam.targetUID, KEventType.CreateHeadUpFx, anParam);
         // A failed creation is only logged; the entry is still stored with a null head-up
         // component, which Remove tolerates.
         if (anHeadUp == null)
         {
            if (KSystemInfo.IsLog)
               Debug.LogError("Error!! fail to create HeadUpFx (KAnCompHeadUp is null)");
         }
      }

      KAnCompFootFx anFootFx = null;
      // A non-empty FXFoot name turns the foot effect on even if the flag was off.
      if (anParam.recAbnormal.FXFoot != string.Empty)
         anParam.anFlag.bFootFx = true;

      if (anParam.anFlag.bFootFx)
      {
         anFootFx = KEventManager.Ins.OnCreateFootFx(anParam.targetCharType, anParam.targetUID, KEventType.CreateFootFx, anParam);
         if (anFootFx == null)
         {
            if (KSystemInfo.IsLog)
               Debug.LogError("Error!! fail to create FootFx (KAnCompFootFx is null)");
         }
      }

      anEntry = new KAbnormal();
      anEntry.anParam = anParam;
      anEntry.anCompHeadUp = anHeadUp;
      anEntry.anCompFootFx = anFootFx;

      if (anEntry == null)
         return false;

      // Cleanup runs before AddRecord so the new entry is not among the candidates; otherwise
      // DeleteByDuplicated would match the effect being added, since it has its own target and
      // kind.
      DeleteByPriority(anParam);
      DeleteByDuplicated(anParam);

      // notify apply struck abnormal
      KEventManager.Ins.Notify(anParam.targetCharType, anParam.targetUID, KEventType.ApplyAbnormalStruck, new object[] { anParam });

      // Stored only after listeners have been told the effect applied.
      AnContainer.Ins.AddRecord(anParam.actionInstanceID, anEntry);

      if (anParam.anFlag.bAnimation)
      {
      }

      return true;
   }

   /// <summary>
   /// Debug aid that logs every entry whose stored instance ID differs from its table key.
   /// </summary>
   protected void DebugKeyInstanceID()
   {
      SortedDictionary<string, KAbnormal> kAbTable = AnContainer.Ins.GetTable();
      foreach (KeyValuePair<string, KAbnormal> item in kAbTable)
      {
         if (item.Value.anParam.actionInstanceID != item.Key)
         {
            Debug.LogError(string.Format("{0}과 {1}이 다르다.", item.Value.anParam.actionInstanceID, item.Key));
         }
      }
   }

   protected override void OnUpdate(float deltaTime)
   {
      if (AnContainer.Ins.GetCount() <= 0)
         return;

      SortedDictionary<string, KAbnormal> kAbTable = AnContainer.Ins.GetTable();
      if (kAbTable != null)
      {
         if (kAbTable.Count > 0)
         {
            List<string> kKeyList = new List<string>();
            foreach (KeyValuePair<string, KAbnormal> item in kAbTable)
            {
               // Remaining time clamps at zero so it never goes negative, and OnUpdate_Delete
               // treats zero as expired.
               item.Value.anParam.durationTimeRemain -= deltaTime;
               if (item.Value.anParam.durationTimeRemain < 0.0f)
                  item.Value.anParam.durationTimeRemain = 0.0f;

               // update Dot
               OnUpdate_Dot(deltaTime, ref item.Value.anParam);

               // Expired keys are only collected here; removal waits until the loop ends because
               // Remove changes the container being enumerated.
               OnUpdate_Delete(ref kKeyList, item.Value.anParam, item.Key);
            }

            kAbTable = null;

            if (kKeyList.Count > 0)
            {
               RemoveAbnormalByList(kKeyList);
            }
         }
      }
   }

   /// <summary>
   /// The timer accumulates even for non-dot effects but ticks only when bDot is set, at most once
   /// per frame. The interval is subtracted rather than reset, so the remainder carries over:
   /// interval 1.0, accumulated 0.9 and delta 0.3 give 1.2, one tick, 0.2 left. A backlog of
   /// several intervals is worked off one tick per later frame.
   /// </summary>
   protected void OnUpdate_Dot(float deltaTime, ref KAParamAbnormal anParam)
   {
      anParam.dotAccumTime += deltaTime;

      if (anParam.anFlag.bDot == false)
         return;

      if (anParam.dotAccumTime < anParam.dotIntervalTime)
         return;

      if (anParam.eAttackSystemType == EAttackSystemType.Skill)
      {
         if (anParam.target != null)
         {
            anParam.target.DotStruck((int)anParam.attackerType, anParam.attackerUID, anParam.eAttackSystemType, anParam.TID, anParam.abnormalTID, anParam.statDamageDot);
            // dotAffectAccum counts delivered ticks and grows only when a target reference exists.
            anParam.dotAffectAccum += 1;
         }
      }
      else
      {
         if (anParam.target != null)
         {
            anParam.target.DotStruck((int)anParam.attackerType, anParam.attackerUID, anParam.eAttackSystemType, anParam.TID, anParam.abnormalTID, anParam.statDamageDot);
            anParam.dotAffectAccum += 1;
         }
      }
      anParam.dotAccumTime -= anParam.dotIntervalTime;
   }

   /// <summary>
   /// Marks an entry for removal when its time has run out, its target is dead or its target
   /// reference is null. It queues the stored instance ID rather than the table key, logging when
   /// the two differ.
   /// </summary>
   protected void OnUpdate_Delete(ref List<string> kDeleteList, KAParamAbnormal anParam, string keyID)
   {
      bool bDeleteFlag = false;
      if (anParam.durationTimeRemain <= 0.0f)
         bDeleteFlag = true;

      if (anParam.target != null)
      {
         if (anParam.target.isDead)
            bDeleteFlag = true;
      }
      else
         bDeleteFlag = true;

      if (bDeleteFlag)
      {
         if (anParam.actionInstanceID != keyID)
         {
            if (KSystemInfo.IsLog)
               Debug.LogError(string.Format("Key/data Error:  {0}과 {1}이 다르다.", anParam.actionInstanceID, keyID));
         }
         kDeleteList.Add(anParam.actionInstanceID);
      }
   }

   /// <summary>
   /// Keys already missing from the container are logged and skipped instead of being passed to
   /// Remove.
   /// </summary>
   public void RemoveAbnormalByList(List<string> kList)
   {
      foreach (string key in kList)
      {
         KAbnormal cAbnormal = AnContainer.Ins.GetRecord(key);
         if (cAbnormal == null)
         {
            if (KSystemInfo.IsLog)
               Debug.Log(" !! data error:: Abnormal can not be removed (cAbnormal==null)  : " + key);
         }
         else
         {
            cAbnormal = null;
            Remove(key);
         }
      }
   }

   /// <summary>
   /// Maps the record's kind to the priority of the same name; DotDamage and any unlisted kind get
   /// None, which CanIReject and DeleteByPriority skip for existing entries.
   /// </summary>
   public EAbnormalPriority GetPriority(RecAbnormalTable rec)
   {
      EAbnormalPriority priority = EAbnormalPriority.None;

      switch ((EAbnormalKind)rec.Kind)
      {
         case EAbnormalKind.Stun:
            priority = EAbnormalPriority.Stun;
            break;
         case EAbnormalKind.KnockBack:
            priority = EAbnormalPriority.KnockBack;
            break;
         case EAbnormalKind.DotDamage:
            priority = EAbnormalPriority.None;
            break;
         case EAbnormalKind.Pull:
            priority = EAbnormalPriority.Pull;
            break;
         case EAbnormalKind.Freeze:
            priority = EAbnormalPriority.Freeze;
            break;
         case EAbnormalKind.Float:
            priority = EAbnormalPriority.Float;
            break;
         case EAbnormalKind.KnockDown:
            priority = EAbnormalPriority.KnockDown;
            break;
         case EAbnormalKind.MoveSpeedUD:
            priority = EAbnormalPriority.MoveSpeedUD;
            break;
         default:
            priority = EAbnormalPriority.None;
            break;
      }

      return priority;
   }
}
