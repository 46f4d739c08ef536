using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ABI;

/// <summary>
/// Player character shared by the local player, bots, other players and the home screen preview:
/// class, parts and stats from the display info and level table, pets, buffs, basic attack and
/// the player's own reaction to being struck.
/// </summary>
public class KPlayerCharacter : KUserCharacter
{
	// CHARCLASS 순서의 클래스 이름 (리소스 이름에 쓰임)
	public static string[] CLASS_NAME = new string[] { string.Empty, "Warrior", "Wizard", "Archer", "Assassin" };
	// 모든 클래스가 쓸 수 있는 아이템의 Class
	public const int CLASS_PUBLIC = (int)CHARCLASS.COMMON;
	// 자동모드에서 웨이포인트에 도착했다고 보는 거리
	public const float WAYPOINT_STOP_DIS = 1.0f;

	protected KPlayerAnimState playerAnimState;
	protected CharacterController controller;

	protected Shared.DisplayCharInfo displayCharInfo;
	protected CHARCLASS charClassType;
	protected RecPcLevelTable levelTable;
	protected RecPcExpTable recPcExpTable;
	protected RecAttackTable attackTableData;

	protected KPetBase myPet;
	protected KPetBase mySubPet;

	protected StringBuilder stringBuilder = new StringBuilder();

	private Dictionary<Shared.eEquipType, GameObject> _parts = new Dictionary<Shared.eEquipType, GameObject>();

	public KPlayerAnimState AnimationState { get { return playerAnimState; } }
	public Shared.DisplayCharInfo DisplayInfo { get { return displayCharInfo; } }
	public Shared.CharacterInfo Info { get { return displayCharInfo.CharDisplayInfo; } }
	public RecPcLevelTable LevelTable { get { return levelTable; } }
	public CHARCLASS Job { get { return charClassType; } }

	public RecAttackTable AttackTableData
	{
		get { return attackTableData; }
		set { attackTableData = value; }
	}

	public KPetBase Pet
	{
		get { return myPet; }
		set { myPet = value; }
	}

	public KPetBase SubPet
	{
		get { return mySubPet; }
		set { mySubPet = value; }
	}

	public bool IsRoomMaster { get; set; }

	// 스킬버프로 오른 능력치
	// The buffs are already in the stats; these are kept for the pets and the buff icons.
	public float buffAT { get; set; }
	public float buffDP { get; set; }
	public float buffHP { get; set; }
	public float buffMP { get; set; }
	public float buffMR { get; set; }

	public virtual KLocalCharacter.AUTO_MODE AUTOMODE => KLocalCharacter.AUTO_MODE.NONE;

	/// <summary>
	/// The animation state, its events and the skill driver sit on the child that holds the
	/// Animation component. The local player and bots get the local skill driver, other players
	/// the remote one, and the home preview none.
	/// </summary>
	protected override void OnCreate()
	{
		baseAbility = new KPlayerAbillity();
		characterType = CHARACTER_TYPE.PLAYER;

		base.OnCreate();

		Animation anim = gameObject.GetComponentInChildren<Animation>();
		if (anim == null)
			return;

		playerAnimState = anim.gameObject.GetComponent<KPlayerAnimState>();
		if (playerAnimState == null)
			playerAnimState = anim.gameObject.AddComponent<KPlayerAnimState>();

		if (anim.gameObject.GetComponent<KPlayerAnimationEvents>() == null)
			anim.gameObject.AddComponent<KPlayerAnimationEvents>();

		if (this is KLocalCharacter)
			anim.gameObject.AddComponent<KSkillPcLocal>();
		else if (this is KRemoteCharacter)
			anim.gameObject.AddComponent<KSkillPcRemote>();
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();

		// The animation state runs as a chain of coroutines, each starting the next; the first
		// one is started here.
		if (playerAnimState != null)
			playerAnimState.SetAnimationState(KPlayerAnimState.ANIMATION_STATE.IDLE);
	}

	public override int GetLevel()
	{
		if (displayCharInfo == null)
			return base.GetLevel();

		return Info.Level;
	}

	/// <summary>
	/// Must come before initialization: the UID, class, animation table, first attack and stats
	/// all come from charInfo.
	/// </summary>
	public void SetCharacterInfo(Shared.DisplayCharInfo charInfo)
	{
		displayCharInfo = charInfo;
		uniqueID = charInfo.CharDisplayInfo.CharUID;
		charClassType = (CHARCLASS)charInfo.CharDisplayInfo.Class;

		if (playerAnimState != null)
			playerAnimState.Init(charInfo.CharDisplayInfo.Class);

		RecChrAniTable aniTable = SingletonSD<ChrAniTable, int, RecChrAniTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class);
		if (aniTable != null)
			attackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(aniTable.Attack1);

		SetLevelTable(SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class, charInfo.CharDisplayInfo.Level));
	}

	/// <summary>
	/// Stats are the level row plus what the worn parts add, and hp and mp start full; move speed
	/// is the row's run speed.
	/// </summary>
	public void SetLevelTable(RecPcLevelTable table)
	{
		levelTable = table;
		if (levelTable == null)
			return;

		KClient.ItemAttributeValue itemValue = new KClient.ItemAttributeValue();
		itemValue.Init();
		displayCharInfo.GetPartsStatus(ref itemValue);
		float[] add = itemValue.attribute;

		KPlayerAbillity stat = baseAbility as KPlayerAbillity;
		stat.maxHP = levelTable.HP + add[(int)KClient.ITEMOPTIONTYPE.HP];
		stat.maxMP = levelTable.MP + add[(int)KClient.ITEMOPTIONTYPE.MP];
		stat.hp = stat.maxHP;
		stat.mp = stat.maxMP;
		stat.ap = levelTable.AP + add[(int)KClient.ITEMOPTIONTYPE.AP];
		stat.sp = levelTable.SP + add[(int)KClient.ITEMOPTIONTYPE.SP];
		stat.dp = levelTable.DP + add[(int)KClient.ITEMOPTIONTYPE.DP];
		stat.mr = levelTable.MR + add[(int)KClient.ITEMOPTIONTYPE.MR];
		stat.cr = levelTable.CR + add[(int)KClient.ITEMOPTIONTYPE.CR];
		stat.cd = levelTable.CD + add[(int)KClient.ITEMOPTIONTYPE.CD];
		stat.hpr = levelTable.HPRegen + add[(int)KClient.ITEMOPTIONTYPE.HPR];
		stat.mpr = levelTable.MPRegen + add[(int)KClient.ITEMOPTIONTYPE.MPR];
		stat.sd = levelTable.SD + add[(int)KClient.ITEMOPTIONTYPE.SD];
		stat.ct = levelTable.CoolTime + add[(int)KClient.ITEMOPTIONTYPE.CT];
		stat.moveSpeed = levelTable.RSf;
	}

	public void UpdateLevelUp(int level)
	{
		Info.Level = (byte)level;
		SetLevelTable(SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(Info.Class, Info.Level));
	}

	#region Parts
	/// <summary>
	/// Sets the class the parts belong to; with bDetachAll the parts worn so far are removed first.
	/// </summary>
	public void InitParts(CHARCLASS charClass, bool bDetachAll)
	{
		charClassType = charClass;

		if (bDetachAll)
		{
			foreach (GameObject part in _parts.Values)
			{
				if (part != null)
					Object.Destroy(part);
			}
			_parts.Clear();
		}
	}

	/// <summary>
	/// Loads the part prefab from the class folder and puts it in the slot, replacing what was
	/// there. An empty name changes nothing.
	/// </summary>
	public void AttachParts(Shared.eEquipType equipType, string partsName)
	{
		if (string.IsNullOrEmpty(partsName))
			return;

		Object obj = AssetBundleMgr.LoadBundle(string.Format("{0}{1}", KGlobalData.BASE_CHAR_PREFAB[(int)charClassType], partsName), false, ".txt");
		if (obj == null)
			return;

		DetachParts(equipType);

		GameObject part = (GameObject)Object.Instantiate(obj);
		part.transform.parent = transform;
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;

		_parts[equipType] = part;
	}

	public void AttachWeapon(string partsName)
	{
		AttachParts(Shared.eEquipType.Weapon, partsName);
	}

	public void DetachParts(Shared.eEquipType equipType)
	{
		GameObject part;
		if (_parts.TryGetValue(equipType, out part))
		{
			if (part != null)
				Object.Destroy(part);
			_parts.Remove(equipType);
		}
	}

	/// <summary>
	/// An empty wing name takes the wing off; the other slots keep their part when the name is
	/// empty.
	/// </summary>
	public void ChangeAllParts(string hatPartsName, string armorPartsName, string weaponPartsName, string wingPartsName)
	{
		AttachParts(Shared.eEquipType.Hat, hatPartsName);
		AttachParts(Shared.eEquipType.Armor, armorPartsName);
		AttachWeapon(weaponPartsName);

		if (string.IsNullOrEmpty(wingPartsName))
			DetachParts(Shared.eEquipType.Wing);
		else
			AttachParts(Shared.eEquipType.Wing, wingPartsName);
	}
	#endregion

	#region InGame
	public virtual void SetIngameUI()
	{
		UpdateIngameHPMP();
	}

	/// <summary>
	/// Refreshes this character's hp and mp on the in-game party panel.
	/// </summary>
	protected void UpdateIngameHPMP()
	{
		if (KIngameUI.Ins == null)
			return;

		KIngameUI.Ins.UpDateHP(this);
		KIngameUI.Ins.UpdateMP(this);
	}

	/// <summary>
	/// Revives with full hp and mp and goes back to idle.
	/// </summary>
	public virtual void RegenCharacter()
	{
		_isDead = false;
		baseAbility.hp = baseAbility.maxHP;
		baseAbility.mp = baseAbility.maxMP;

		if (playerAnimState != null)
			playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.IDLE;

		if (hudHP != null)
			hudHP.isVisibled = true;

		UpdateIngameHPMP();
	}

	public override void Dead()
	{
		if (isDead)
			return;

		base.Dead();

		if (playerAnimState != null)
			playerAnimState.State = KPlayerAnimState.ANIMATION_STATE.DIE;

		if (hudHP != null)
			hudHP.isVisibled = false;

		UpdateIngameHPMP();
	}

	/// <summary>
	/// The local player is out: in PVP the server is told, and an infinity tower run ends.
	/// </summary>
	public void LocalCharacterDie()
	{
		if (isDead)
			return;

		Dead();

		if (KIngameUI.Ins == null)
			return;

		if (KGlobalData.Ins.isPVP)
			KIngameUI.Ins.GiveUpPvP(UniqID);
		else if (KGlobalData.Ins.isInfinityTower)
			KIngameUI.Ins.GiveUpInfinityTower();
	}

	public virtual bool UseCanDash()
	{
		return false;
	}

	public virtual void AttackMove(ActionParam param)
	{
	}

	public virtual IEnumerator SetActionMove(ActionParam param)
	{
		yield break;
	}

	public virtual IEnumerator SetActionBackMove(ActionParam param)
	{
		yield break;
	}
	#endregion

	#region Attack
	/// <summary>
	/// Only the local player decides what its basic attack hits, so each hit is reported once.
	/// </summary>
	public virtual void CheckDamageTarget()
	{
		if (!(this is KLocalCharacter) || attackTableData == null)
			return;

		List<KCharacter> targetList = DetectObjectFromSectorAll<KCharacter>(attackTableData.Range, attackTableData.HitAngle, true);
		targetList = targetList.FindAll((KCharacter target) =>
		{
			return target != this && !target.isDead && KBitFlagCheck_Attack.IsApplyTarget(attackTableData.Target, this, target);
		});

		if (targetList.Count <= 0)
			return;

		Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck(this, targetList, attackTableData.TID, CalculateAttackDamage);

		// Attacks that fire bullets leave abnormal effects to the bullet path.
		if (attackTableData.BulletTID <= 0 && attackTableData.AbnormalTID > 0)
		{
			for (int i = 0; i < targetList.Count; ++i)
			{
				KAParamAbnormal anParam = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, attackTableData.TID, this, targetList[i]);
				Singleton<KActionManger>.Ins.Process(null, anParam, null);
			}
		}
	}

	public void CreateFxBullet()
	{
		if (attackTableData == null || attackTableData.BulletTID <= 0)
			return;

		List<KAParamBullet> paramList = new List<KAParamBullet>();
		if (attackTableData.BulletCount <= 1)
			KUtil.CreateParamBullet(ref paramList, EAttackSystemType.Attack, attackTableData.TID, this);
		else
			KUtil.CreateParamBulletList(ref paramList, EAttackSystemType.Attack, attackTableData.TID, this);

		for (int i = 0; i < paramList.Count; ++i)
		{
			KActionManger.Ins.Process(paramList[i], null, null);
		}
	}

	/// <summary>
	/// cr is a percentage: with a cr of 25, rolls 0 to 24 out of 0 to 99 are critical.
	/// </summary>
	protected bool RollCritical()
	{
		return Random.Range(0, 100) < baseAbility.cr;
	}

	public override KAttackDamageValue CalculateAttackDamage(int attackTID)
	{
		StatDamage statDamage = CalculateStatDamage(0);
		return tempAttackDamageValue.Set(statDamage.Physics, statDamage.Magic, RollCritical());
	}

	public override StatDamage CalculateSkillDamage()
	{
		StatDamage statDamage = CalculateStatDamage(0);
		statDamage.isCritical = RollCritical();
		return statDamage;
	}

	public override StatDamage CalculateDotDamage()
	{
		return CalculateStatDamage(0);
	}
	#endregion

	#region Struck
	protected override void OnAttackDamage(int attacker, int attackerType, int attackerLv, int attackTID, float damage, float magicDamage, bool isCritical)
	{
		if (isDead)
			return;

		float outDamage = CalculateStruckDamage(damage, magicDamage, 0);
		outDamage = CalculateTableDamage(EAttackSystemType.Attack, attackTID, outDamage);
		outDamage = CalculateCriticalDamage(outDamage, attackerType, attacker, isCritical);
		outDamage = CalculateExceptionDamage(outDamage);

		DamageApply(outDamage);

		RecAttackTable atkTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);
		OnStruck(outDamage, isCritical, atkTable != null ? atkTable.FXHit : string.Empty);
	}

	protected override void OnSkillDamage(int attackerType, int attackerUID, int skillTID, StatDamage statDamage)
	{
		if (skillTID <= 0 || isDead)
			return;

		// A recovery skill heals and deals no damage.
		float healValue = 0f;
		if (OnSkillRecovery(attackerType, attackerUID, skillTID, ref healValue))
		{
			UpdateIngameHPMP();
			return;
		}

		float outDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, 0);
		outDamage = CalculateTableDamage(EAttackSystemType.Skill, skillTID, outDamage);
		outDamage = CalculateCriticalDamage(outDamage, attackerType, attackerUID, statDamage.isCritical);
		outDamage = CalculateExceptionDamage(outDamage);

		DamageApply(outDamage);

		RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTID);
		OnStruck(outDamage, statDamage.isCritical, skillTable != null ? skillTable.FXHit : string.Empty);
	}

	protected override void OnDotDamageHeal(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
	{
		if (isDead || abnormalTID <= 0)
			return;

		RecAbnormalTable abnormalTable = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(abnormalTID);
		if (abnormalTable == null)
			return;

		if (abnormalTable.Kind == (int)EAbnormalKind.DotDamage)
		{
			float outDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, 0);
			outDamage = CalculateTableDamage(eAttackSysType, TID, outDamage, true);
			outDamage = CalculateExceptionDamage(outDamage);

			DamageApply(outDamage);
			OnStruck(outDamage, false, string.Empty);
		}
		else if (abnormalTable.Kind == (int)EAbnormalKind.DotHealing)
		{
			float healValue = CalculateTableDotHealing(eAttackSysType, TID, abnormalTable.AffectCount);

			if (KIngameUI.Ins != null && healValue > 0f && abnormalTable.AffectCount <= KDefine.maxDrawAffectCount)
				KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, healValue, trStruck_Slot.transform.position, colorHpPlus, gameObject);

			UpdateIngameHPMP();
		}
	}

	/// <summary>
	/// After damage is taken: the number, flash and hit effect, the UI, and the local player's
	/// death when hp runs out.
	/// </summary>
	protected void OnStruck(float outDamage, bool isCritical, string fxHit)
	{
		if (KIngameUI.Ins != null && trStruck_Slot != null)
			KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, outDamage, trStruck_Slot.transform.position, colorHpMinus, gameObject);

		ShowHitFlashEffect(0.1f);

		string fxName = isCritical ? "FX/Common/Game/Mon_Critical_FX01" : fxHit;
		if (!string.IsNullOrEmpty(fxName))
		{
			if (trStruck_Slot != null)
				KFXResourceLoader.CreateFX(fxName, trStruck_Slot);
			else
				KFXResourceLoader.CreateFX(fxName, transform.position, transform.rotation);
		}

		UpdateIngameHPMP();

		// Other players die through their owner's hp message.
		if (baseAbility.hp <= 0f && this is KLocalCharacter)
			LocalCharacterDie();
	}
	#endregion

	#region SkillBuff / Abnormal
	public override void OnApplySkillBuffStruck(KAParamSkillBuff param)
	{
		if (levelTable == null)
			return;

		SkillBuffStat skillBuffStat = CalcuSkillBuff_GetValue(param, levelTable.HP, levelTable.MP, levelTable.AP, levelTable.SP, levelTable.DP, levelTable.MR, true);
		CalcuSkillBuff_ApplyStat(skillBuffStat.hp, skillBuffStat.mp, skillBuffStat.ap, skillBuffStat.sp, skillBuffStat.dp, skillBuffStat.mr);
		AddBuff(skillBuffStat, 1f);
	}

	/// <summary>
	/// Stacked buffs are released together, AffectCount times; counts below 1 count as 1.
	/// </summary>
	public override void OnReleaseSkillBuffStruck(KAParamSkillBuff param)
	{
		if (levelTable == null)
			return;

		SkillBuffStat skillBuffStat = CalcuSkillBuff_GetValue(param, levelTable.HP, levelTable.MP, levelTable.AP, levelTable.SP, levelTable.DP, levelTable.MR, false);

		float multiply = 1f;
		if (param.recSkillBuff.AffectCount >= 1)
			multiply = param.recSkillBuff.AffectCount;
		skillBuffStat.Multiply(multiply);

		CalcuSkillBuff_ReleaseStat(skillBuffStat.ap, skillBuffStat.sp, skillBuffStat.dp, skillBuffStat.mr);
		AddBuff(skillBuffStat, -1f);
	}

	private void AddBuff(SkillBuffStat skillBuffStat, float sign)
	{
		buffHP += sign * skillBuffStat.hp;
		buffMP += sign * skillBuffStat.mp;
		buffAT += sign * skillBuffStat.ap;
		buffDP += sign * skillBuffStat.dp;
		buffMR += sign * skillBuffStat.mr;

		if (KIngameUI.Ins != null)
		{
			KIngameUI.Ins.UPdateBuffICon(this);
			UpdateIngameHPMP();
		}
	}

	public virtual void SetAbnormalStruck(KAParamAbnormal anParam)
	{
	}

	public virtual void ReleaseAbnormalStruck(KAParamAbnormal anParam)
	{
	}

	public override void OnApplyAbnormalStruck(KAParamAbnormal anParam)
	{
		base.OnApplyAbnormalStruck(anParam);

		SetAbnormalStruck(anParam);
	}

	public override void OnReleaseAbnormalStruck(KAParamAbnormal anParam)
	{
		base.OnReleaseAbnormalStruck(anParam);

		// A replaced control effect goes on through its newer copy, so its state is not reset.
		if (anParam.bDeleteDuplicated)
		{
			switch ((EAbnormalKind)anParam.recAbnormal.Kind)
			{
				case EAbnormalKind.KnockBack:
				case EAbnormalKind.Stun:
				case EAbnormalKind.KnockDown:
				case EAbnormalKind.Float:
				case EAbnormalKind.Freeze:
				case EAbnormalKind.Pull:
					return;
			}
		}

		ReleaseAbnormalStruck(anParam);
	}
	#endregion

	// hitFlash material
	static Material _hitFlashPlayerMaterial = null;
	public override Material sharedHitFlashMaterial
	{
		get
		{
			// One shared opaque white material for all players, made on first use.
			if (_hitFlashPlayerMaterial == null)
			{
				Color32 color = new Color32(255, 255, 255, 255);
				Color32 outlineColor = color;
				outlineColor.a = 0;

				_hitFlashPlayerMaterial = new Material(Shader.Find("Custom/Toon Alpha"));
				_hitFlashPlayerMaterial.color = color;
				if (_hitFlashPlayerMaterial.HasProperty("_Color"))
					_hitFlashPlayerMaterial.SetColor("_Color", color);
				if (_hitFlashPlayerMaterial.HasProperty("_OutlineColor"))
					_hitFlashPlayerMaterial.SetColor("_OutlineColor", outlineColor);
			}
			return _hitFlashPlayerMaterial;
		}
	}
}
