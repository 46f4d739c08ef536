/*
 * Defines the parameter objects passed between the action hosts: a shared base that describes
 * attacker, target and action instance, plus subclasses for abnormal effects, skill buffs,
 * attacks, bullets and summons. Characters are named by type and UID and resolved to references
 * lazily through the event manager. Two timing structs, for floating and knockdown, derive their
 * phases from an abnormal table record and measure elapsed time from Time.time after their timer
 * first starts.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class KAParam
{
  public EAttackSystemType eAttackSystemType;

  public int TID;

  public RecSkillTable recSkill;              // drived by attacker table.
  public RecAttackTable recAttack;

  public CHARACTER_TYPE attackerType;            // Player=1, Mob, Hero ....
  public Int32 attackerUID = -1;                  // player : CID, mob : sirialNumber
  public KCharacter attacker;
  public HostID attackerGroupID = (HostID)(-1);

  public CHARACTER_TYPE targetCharType;            // Player=1, Mob, Hero ....
  public Int32 targetUID = -1;                  // player : CID, mob : sirialNumber
  public KCharacter target;

  public string actionInstanceID = string.Empty;   // attacker char type.UID.sequence
  public int actionSeqNo;
  public byte BitField;

  public bool bCritical;

  public float fCriticalValue = 0.0f;

  public bool bDeleteFlag = false;


  //----------
  public void CloneBase(ref KAParam kParam)
  {
    // Copies every base field except the instance ID, which is cleared so KAbnormalHost.Create can
    // assign a fresh one; records and character references are shared with the source.
    kParam.eAttackSystemType = this.eAttackSystemType;
    kParam.TID = this.TID;
    kParam.recSkill = this.recSkill;
    kParam.recAttack = this.recAttack;

    kParam.attackerType = this.attackerType;
    kParam.attackerUID = this.attackerUID;
    kParam.attacker = this.attacker;
    kParam.attackerGroupID = this.attackerGroupID;

    kParam.targetCharType = this.targetCharType;
    kParam.targetUID = this.targetUID;
    kParam.target = this.target;

    kParam.actionInstanceID = string.Empty;
    kParam.actionSeqNo = this.actionSeqNo;
    kParam.BitField = this.BitField;

    kParam.bCritical = this.bCritical;
    kParam.fCriticalValue = this.fCriticalValue;

    kParam.bDeleteFlag = this.bDeleteFlag;
  }

  /// <summary>
  /// Returns the base fields to their unset values: -1 for both UIDs and the group ID, NONE for
  /// both character types. Subclasses declare their own non-virtual Reset that calls this first, so
  /// which one runs depends on the static type of the reference.
  /// </summary>
  public void Reset()
  {
    eAttackSystemType = EAttackSystemType.None;
    TID = 0;
    recSkill = null;
    recAttack = null;
    attackerType = CHARACTER_TYPE.NONE;
    attackerUID = -1;
    attacker = null;
    attackerGroupID = (HostID)(-1);
    targetCharType = CHARACTER_TYPE.NONE;
    targetUID = -1;
    target = null;
    actionInstanceID = string.Empty;
    actionSeqNo = 0;
    BitField = 0;
    bCritical = false;
    fCriticalValue = 0.0f;
  }

  /// <summary>
  /// The attacker UID must be positive; a missing reference is looked up through the event manager
  /// and cached in attacker.
  /// </summary>
  public bool Validate_Attacker()
  {
    if (attackerUID <= 0)
      return false;

    if (attacker == null)
    {
      attacker = KEventManager.Ins.OnGetCharReference(attackerType, attackerUID, KEventType.GetCharReference);
    }

    if (attacker == null)
      return false;

    return true;
  }

  /// <summary>
  /// Looser than the attacker check: only -1 counts as an unset UID, and the character type must
  /// not be NONE. The resolved reference is cached in target.
  /// </summary>
  public bool Validate_Target()
  {
    if (targetCharType == CHARACTER_TYPE.NONE)
      return false;

    if (targetUID == -1)
      return false;

    if (target == null)
    {
      target = KEventManager.Ins.OnGetCharReference(targetCharType, targetUID, KEventType.GetCharReference);
    }

    if (target == null)
      return false;

    return true;
  }

  /// <summary>
  /// Loads the record matching eAttackSystemType and copies its Target value into BitField; any
  /// other system type leaves both records and BitField unchanged.
  /// </summary>
  public void SetRecordByAttackSystemType()
  {
    if (eAttackSystemType == EAttackSystemType.Attack)
    {
      recAttack = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(TID);
      BitField = recAttack.Target;
    }
    else if (eAttackSystemType == EAttackSystemType.Skill)
    {
      recSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(TID);
      BitField = recSkill.Target;
    }
  }
}

/// <summary>
/// Timing of a float, a launch and fall under uniform deceleration, with launch speed moveSpeed and
/// deceleration gravity taken from an abnormal record.
/// </summary>
public struct KFloatInfoEx
{
  public float FloatHeight;
  public float DurationTimeTotal;
  public float DurationTimeUp;
  public float DurationTimeDown;

  public float StartTime;

  public bool bStartedTimer;

  public RecAbnormalTable recAb;

  public void Initialize()
  {
    FloatHeight = DurationTimeTotal = DurationTimeUp = DurationTimeDown = StartTime = 0.0f;
    bStartedTimer = false;
  }

  public KFloatInfoEx Clone()
  {
    return new KFloatInfoEx()
    {
      FloatHeight = this.FloatHeight,
      DurationTimeTotal = this.DurationTimeTotal,
      DurationTimeUp = this.DurationTimeUp,
      DurationTimeDown = this.DurationTimeDown,
      StartTime = this.StartTime,
      bStartedTimer = this.bStartedTimer,
      recAb = this.recAb
    };
  }

  public void Calculate(RecAbnormalTable rec)
  {
    // The timer starts before the fields are set and only on the first call, so recomputing later
    // keeps the original start time.
    StartTimer();

    recAb = rec;
    // Distance 10 and gravity 20 give height 100/40 = 2.5; moveSpeed 10 gives a rise of 10/20 =
    // 0.5 s and a total of 2*10/20 + afterDelay, so afterDelay 0.5 makes the total 1.5 s and the
    // fall phase 1.0 s.
    FloatHeight = Mathf.Pow(rec.distance, 2.0f) / (2.0f * rec.gravity);
    DurationTimeTotal = (2.0f * rec.moveSpeed) / rec.gravity;
    DurationTimeTotal += recAb.afterDelay;
    DurationTimeUp = rec.moveSpeed / rec.gravity;
    DurationTimeDown = DurationTimeTotal - DurationTimeUp;
  }

  public float currentSpeed
  {
    get
    {
      // Returns a magnitude: while rising it falls from moveSpeed to zero as v - g*t, after the
      // peak it grows as g times the time since the peak, and the fall formula continues through
      // the after-delay, so the sign does not change between phases.
      float t = Time.time - StartTime;
      float speed = 0.0f;
      if (t <= DurationTimeUp)
      {
        speed = recAb.moveSpeed - recAb.gravity * t;
        return speed;
      }
      else if (t > DurationTimeUp && t < DurationTimeTotal - recAb.afterDelay)
      {
        speed = recAb.gravity * (t - DurationTimeUp);
        return speed;
      }
      else if (t >= DurationTimeTotal - recAb.afterDelay)
      {
        speed = recAb.gravity * (t - DurationTimeUp);
        return speed;
      }

      return speed;
    }
  }

  public void StartTimer()
  {
    if (bStartedTimer == false)
    {
      StartTime = Time.time;
      bStartedTimer = true;
    }
  }

  /// <summary>
  /// True from the peak until the total duration, which includes afterDelay; false before the timer
  /// has started.
  /// </summary>
  public bool CanIDown()
  {
    if (bStartedTimer == false)
      return false;

    float t = Time.time - StartTime;
    if (t >= DurationTimeUp && t < DurationTimeTotal)
    {
      return true;
    }

    return false;
  }

  /// <summary>
  /// True only before the peak, and false before the timer has started.
  /// </summary>
  public bool CanIUp()
  {
    if (bStartedTimer == false)
      return false;

    float t = Time.time - StartTime;

    if (t < DurationTimeUp)
    {
      return true;
    }

    return false;
  }
}

/// <summary>
/// Knockdown phases in order, all measured from StartTime: move, lie down, stand up.
/// </summary>
public struct KKnockdownInfo
{
  public float Distance;            // 넉다운 거리
  public float DurationTimeTotal;   // 전체 시간
  public float DurationTimeMove;    // 이동 시간
  public float DurationTimeStay;    // 눕어있는 시간
  public float DurationTimeStandUp; // 기상 시간

  public float StartTime;           // 넉다운 시작 시간
  public float StartTimeStandUp;    // 기상 시작 시간

  public bool bStartedTimer;

  public float MoveSpeed;           // 이동 속도

  public void Initialize()
  {
    Distance = DurationTimeTotal = DurationTimeMove = DurationTimeStay = DurationTimeStandUp = StartTime = StartTimeStandUp = MoveSpeed = 0.0f;
    bStartedTimer = false;
  }

  public void Calculate(RecAbnormalTable rec, float fTimeStandUp = 0.7f)
  {
    Distance = rec.distance;
    MoveSpeed = rec.moveSpeed;

    DurationTimeTotal = rec.affectDuration;
    // affectDuration 3, distance 4, moveSpeed 8 and stand-up 0.7 give move 0.5 s, stay 3 - 1.2 =
    // 1.8 s and stand-up from 2.3 s.
    DurationTimeMove = Distance / MoveSpeed;
    DurationTimeStay = DurationTimeTotal - (DurationTimeMove + fTimeStandUp);
    StartTimeStandUp = DurationTimeTotal - fTimeStandUp;

    // The timer starts after the fields are set and only once, so repeated calls keep the first
    // start time.
    StartTimer();
  }

  public void StartTimer()
  {
    if (bStartedTimer == false)
    {
      StartTime = Time.time;
      bStartedTimer = true;
    }
  }

  /// <summary>
  /// True from StartTimeStandUp onward, with no upper bound.
  /// </summary>
  public bool CanIStandUp()
  {
    if (bStartedTimer == false)
      return false;

    float t = Time.time - StartTime;
    if (t >= StartTimeStandUp)
    {
      return true;
    }

    return false;
  }
}

public class KAParamAbnormal : KAParam
{
  public int abnormalTID;

  public KAbnormalFlag anFlag;                     // drived by Abnormal Table
  public RecAbnormalTable recAbnormal;              // drived by Abnormal Table
  public float durationTimeRemain;                  // drived by Abnormal Table
  public float dotIntervalTime;
  public float dotAccumTime;
  public StatDamage statDamageDot;                     // drived by skill/attack table and bullet params
  public int dotAffectAccum;
  public bool bDeleteDuplicated;
  public Vector3 vHitCenterPos = Vector3.zero;      // drived by Abnormal Table
  /// <summary>
  /// Private timing structs, read only through GetFloatInfoEx and GetKnockdownInfo.
  /// </summary>
  private KFloatInfoEx FloatInfoEx;
  private KKnockdownInfo KnockdownInfo;

  public EAbnormalPriority ePriority = EAbnormalPriority.None;

  public KAParamAbnormal()
  {
    Reset();
  }

  /// <summary>
  /// Struct fields are copied by value, so the clone carries the same timer start; anFlag,
  /// recAbnormal and character references are shared with the source.
  /// </summary>
  public KAParamAbnormal Clone()
  {
    KAParamAbnormal kParamAb = new KAParamAbnormal();

    KAParam kParam = kParamAb;
    CloneBase(ref kParam);

    kParamAb.abnormalTID = this.abnormalTID;
    kParamAb.anFlag = this.anFlag;
    kParamAb.recAbnormal = this.recAbnormal;
    kParamAb.durationTimeRemain = this.durationTimeRemain;
    kParamAb.dotIntervalTime = this.dotIntervalTime;
    kParamAb.dotAccumTime = this.dotAccumTime;

    kParamAb.statDamageDot = this.statDamageDot;
    kParamAb.dotAffectAccum = this.dotAffectAccum;

    kParamAb.bDeleteDuplicated = this.bDeleteDuplicated;
    kParamAb.vHitCenterPos = this.vHitCenterPos;
    kParamAb.FloatInfoEx = this.FloatInfoEx;
    kParamAb.KnockdownInfo = this.KnockdownInfo;

    kParamAb.ePriority = this.ePriority;


    return kParamAb;
  }

  /// <summary>
  /// The constructor runs this, so a new parameter starts with zeroed timers, a null flag and
  /// record, and freshly initialized float and knockdown structs.
  /// </summary>
  public void Reset()
  {
    base.Reset();

    abnormalTID = 0;
    anFlag = null;
    recAbnormal = null;
    durationTimeRemain = 0.0f;
    dotIntervalTime = 0.0f;
    dotAccumTime = 0.0f;
    statDamageDot.Physics = statDamageDot.Magic = 0.0f;
    statDamageDot.isCritical = false;
    dotAffectAccum = 0;
    bDeleteDuplicated = false;

    FloatInfoEx.Initialize();
    KnockdownInfo.Initialize();
  }

  /// <summary>
  /// Each call recomputes from recAbnormal but keeps the first start time; the struct returned is a
  /// copy, so a caller's changes do not reach the stored one. With no record the stored,
  /// uncalculated values are returned.
  /// </summary>
  public KFloatInfoEx GetFloatInfoEx()
  {
    if (recAbnormal == null)
    {

      return FloatInfoEx;
    }

    FloatInfoEx.Calculate(recAbnormal);
    return FloatInfoEx;
  }

  /// <summary>
  /// Same pattern as GetFloatInfoEx; the stand-up time defaults to 0.7 s.
  /// </summary>
  public KKnockdownInfo GetKnockdownInfo(float fTimeStandUp = 0.7f)
  {
    if (recAbnormal == null)
      return KnockdownInfo;

    KnockdownInfo.Calculate(recAbnormal, fTimeStandUp);
    return KnockdownInfo;
  }
}

public class KAParamSkillBuff : KAParam
{
  public int skillbuffTID;
  public KSkillBuffFlag sbFlag;
  public RecSkillBuffTable recSkillBuff;

  public bool bFeedBack = false;
  public float totalBullets = 0.0f;

  public float affectDurationRemain;                  // drived by Abnormal Table
  public int affectCountRemain;
  public float repeatIntervalTime = 0.0f;
  public float repeatAccumTime = 0.0f;

  public KAParamSkillBuff()
  {
  }

  /// <summary>
  /// MemberwiseClone makes a shallow copy: flags, records and character references are shared with
  /// the original.
  /// </summary>
  public KAParamSkillBuff Clone()
  {
    return this.MemberwiseClone() as KAParamSkillBuff;
  }


  public void Reset()
  {
    base.Reset();

    skillbuffTID = 0;
    sbFlag = null;
    recSkillBuff = null;
    bFeedBack = false;
    affectDurationRemain = 0.0f;
    affectCountRemain = 0;
    repeatIntervalTime = 0.0f;
    repeatAccumTime = 0.0f;
  }
}

public class KAParamAttack : KAParam
{
  public EActionAttack eActionAttack = EActionAttack.None;

  public void Reset()
  {
    base.Reset();

    eActionAttack = EActionAttack.None;
  }
}

public class KStruckData
{
   public CHARACTER_TYPE charType;
   public int UID;
}

public class KAParamBullet : KAParam
{
  public int bulletTID;
  public RecBulletTable recBullet;  // drived by bullet column of skill table.

  public Vector3 dir = Vector3.zero;
  public Vector3 pos = Vector3.zero;

  public float Speed = 0.0f;
  public float Scale = 0.0f;
  public float totalBullets = 0.0f;
  public byte currentHitCount;
  public KCharacter currentTarget;
  public List<KStruckData> oldColliders = new List<KStruckData>();
  public bool bHitObj;
  public Vector3 hitObjPos = Vector3.zero;
  public string hitObjFxName = string.Empty;
  public byte Pierce;
  public CHARACTER_TYPE lastColliderCharType;
  public int lastColliderUID;

  /// <summary>
  /// Linear search of the characters this bullet has already struck, matched by type and UID.
  /// </summary>
  public bool IsOldColliders(CHARACTER_TYPE eCharType, int UID)
  {
    for (int i = 0; i < oldColliders.Count; i++)
    {
      if (oldColliders[i].charType == eCharType && oldColliders[i].UID == UID)
      {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Picks the hit FX from the skill or attack record according to eAttackSystemType; with a null
  /// record or another type the name keeps its previous value.
  /// </summary>
  public void SetHitObjInfo(Vector3 kHitObjPos)
  {
    bHitObj = true;
    hitObjPos = kHitObjPos;

    if (eAttackSystemType == EAttackSystemType.Skill)
    {
      if (recSkill != null)
         hitObjFxName = recSkill.FXHit;
    }
    else if (eAttackSystemType == EAttackSystemType.Attack)
    {
      if (recAttack != null)
         hitObjFxName = recAttack.FXHit;
    }
  }

  public void Reset()
  {
    base.Reset();

    bulletTID = 0;
    dir = Vector3.one;
    Speed = 0.0f;
    Scale = 0.0f;
    currentHitCount = 0;
    currentTarget = null;
    oldColliders.Clear();
    bHitObj = false;
    hitObjPos = Vector3.zero;
    hitObjFxName = string.Empty;

    
  }
}

public class KAParamSummon : KAParam
{
  public int summonTID;
  public RecSummonTable recSM;
  public RecSkillTable smrecSkill;
  /// <summary>
  /// Alias for actionSeqNo, so a summon's UID and its action sequence number are the same field.
  /// </summary>
  public int summonUID
  {
    get { return actionSeqNo; }
    set { actionSeqNo = value; }
  }

  public TEAMTYPE teamID;
  public Vector3 spawnPosition = Vector3.zero;
  public Vector3 originForward = Vector3.zero;
  public float radius;
  public float durationTimeRemain;
  public Vector3 vHitCenterPos = Vector3.zero;      // drived by Abnormal Table

  public KAParamSummon()
  {
    Reset();
  }

  /// <summary>
  /// Shallow copy; the records and references are shared with the original.
  /// </summary>
  public KAParamSummon Clone()
  {
    return this.MemberwiseClone() as KAParamSummon;
  }

  public void Reset()
  {
    base.Reset();
  }
}
