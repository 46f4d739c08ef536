/*
 * Checks the client's combat rules by building player characters directly in a reset engine world
 * and driving its frames by hand, with no server involved. The constructor and Dispose bracket
 * every test: the constructor loads the tables and adds the test's own attack, skill, abnormal and
 * buff rows, and Dispose removes them. Hit and Buff feed damage and buffs into the characters the
 * way incoming attacks do, and the tests then read hp, stats, action limits, cooldowns and
 * positions back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BattleTests : IDisposable
{
	/// <summary>
	/// Each of these four keys a row in a different table, so they can share 9001 without clashing.
	/// </summary>
	const int ATTACK_TID = 9001;
	const int SKILL_TID = 9001;
	const int STUN_TID = 9001;
	const int BUFF_TID = 9001;
	/// <summary>
	/// This row sits in the same buff table as BUFF_TID, so it needs its own key.
	/// </summary>
	const int DEFENCE_BUFF_TID = 9002;

	// Each test gets a fresh engine world and the tables with its own rows added.
	public BattleTests()
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		UnityPlayer.PersistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// The rows below are added after the full load, so the tests read them alongside the
		// shipped rows.
		Singleton<TableLoader>.Ins.LoadAll();

		// Relative 100 keeps the struck damage as it is; Absolute adds the value.
		SingletonSD<AttackTable, int, RecAttackTable>.Ins.AddRecord(ATTACK_TID, new RecAttackTable { TID = ATTACK_TID, Target = 1, KindValue = (byte)EDamageKindValue.Relative, Value = 100, AbnormalTID = STUN_TID, FXHit = "" });
		SingletonSD<SkillTable, int, RecSkillTable>.Ins.AddRecord(SKILL_TID, new RecSkillTable { TID = SKILL_TID, Type = (byte)ESkillType.Active, KindValue = (byte)EDamageKindValue.Absolute, value = 5, CoolTime = 2000, SkillIcon = "", FXHit = "" });
		SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.AddRecord(STUN_TID, new RecAbnormalTable { TID = STUN_TID, Kind = (int)EAbnormalKind.Stun, rate = 100, AffectDuration = 2, ActionLimited = 3, AttachBone = "", FX = "", FXFoot = "" });
		SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.AddRecord(BUFF_TID, new RecSkillBuffTable { TID = BUFF_TID, Group = 1, AffectDuration = 10, AffectCount = 1, TgAP = 20, AttachBone = "", TgFX = "", FbFX = "" });
		SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.AddRecord(DEFENCE_BUFF_TID, new RecSkillBuffTable { TID = DEFENCE_BUFF_TID, Group = 2, AffectDuration = 10, AffectCount = 1, TgDP = 100, AttachBone = "", TgFX = "", FbFX = "" });
	}

	public void Dispose()
	{
		// The tables are process-wide singletons, so the added rows are taken out here and not
		// left behind for other test classes.
		SingletonSD<AttackTable, int, RecAttackTable>.Ins.Remove(ATTACK_TID);
		SingletonSD<SkillTable, int, RecSkillTable>.Ins.Remove(SKILL_TID);
		SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.Remove(STUN_TID);
		SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.Remove(BUFF_TID);
		SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.Remove(DEFENCE_BUFF_TID);
		UnityPlayer.Reset();
	}

	// Remote players as the player manager makes them; Start registers them with the character manager.
	static KPlayerCharacter CreatePlayer(int charUID)
	{
		Shared.DisplayCharInfo info = new Shared.DisplayCharInfo();
		info.CharDisplayInfo.CharUID = charUID;
		info.CharDisplayInfo.Class = 1;
		info.CharDisplayInfo.Level = 1;
		KPlayerCharacter player = KSingleton<KPlayerManager>.ins.CreateCharacter(info, false);
		UnityPlayer.Frame();
		return player;
	}

	static void Hit(KPlayerCharacter attacker, KCharacter target, float damage, float magicDamage, bool isCritical)
	{
		// Passing the attacker's own character type and UniqID makes the target treat the hit as
		// coming from a player.
		target.AttackStruck((int)attacker.characterType, attacker.UniqID, ATTACK_TID, damage, magicDamage, isCritical);
	}

	[Fact]
	public void AttackDamageIsAttackLessDefenceAndCriticalScalesByAttackerCd()
	{
		KPlayerCharacter attacker = CreatePlayer(1);
		KPlayerCharacter target = CreatePlayer(2);
		attacker.BaseAbility.cd = 150;
		target.BaseAbility.dp = 20;
		target.BaseAbility.mr = 10;
		target.BaseAbility.hp = 1000;

		// physical and magic each less their own defence, summed, rounded
		Hit(attacker, target, 100, 30.4f, false);
		// 100 less dp 20 is 80, 30.4 less mr 10 is 20.4, and 100.4 rounds to 100.
		Assert.Equal(1000 - 100, target.BaseAbility.hp);

		// a critical from a player is scaled by the attacker's cd percent
		Hit(attacker, target, 100, 30, true);
		// The same 100 at cd 150 becomes 150.
		Assert.Equal(900 - 150, target.BaseAbility.hp);

		// a mob's critical is not scaled
		target.AttackStruck((int)CHARACTER_TYPE.MOB, 77, ATTACK_TID, 100, 30, true);
		// A MOB attacker with the same numbers takes the unscaled 100.
		Assert.Equal(750 - 100, target.BaseAbility.hp);

		// high magic resistance does not cancel physical damage
		target.BaseAbility.mr = 1000;
		Hit(attacker, target, 100, 30, false);
		// With magic 30 far below mr 1000, only the physical 100 - 20 = 80 lands.
		Assert.Equal(650 - 80, target.BaseAbility.hp);

		// defence above the attack still deals 1, and hp stops at zero
		target.BaseAbility.dp = 1000;
		Hit(attacker, target, 100, 30, false);
		// Both parts are now below their defence, so only 1 is taken: 570 - 1.
		Assert.Equal(569, target.BaseAbility.hp);
		target.BaseAbility.dp = 0;
		target.BaseAbility.mr = 0;
		Hit(attacker, target, 10000, 0, false);
		// 10000 against 569 hp would go negative, so hp is held at 0.
		Assert.Equal(0, target.BaseAbility.hp);
	}

	[Fact]
	public void SkillDamageAddsTheTableValueAndCountsBuffsOnce()
	{
		KPlayerCharacter attacker = CreatePlayer(1);
		KPlayerCharacter target = CreatePlayer(2);
		attacker.BaseAbility.cr = 0;
		target.BaseAbility.dp = 20;
		target.BaseAbility.mr = 20;
		target.BaseAbility.hp = 1000;

		// ap 50, sp 50 at level 1: (50 - 20) + (50 - 20) + 5
		target.SkillStruck((int)attacker.characterType, attacker.UniqID, SKILL_TID, attacker.CalculateSkillDamage());
		// The 5 comes from the skill row's Absolute value added on top.
		Assert.Equal(1000 - 65, target.BaseAbility.hp);

		// a 20% attack buff raises ap by 10 and a 100% defence buff dp by 20, each counted once:
		// (60 - 40) + (50 - 20) + 5
		Buff(attacker, attacker, BUFF_TID);
		Buff(attacker, target, DEFENCE_BUFF_TID);
		Assert.Equal(60, attacker.BaseAbility.ap);
		Assert.Equal(40, target.BaseAbility.dp);
		target.SkillStruck((int)attacker.characterType, attacker.UniqID, SKILL_TID, attacker.CalculateSkillDamage());
		// A second application of either buff would have changed ap or dp again, so these totals
		// show each buff was counted once.
		Assert.Equal(935 - 55, target.BaseAbility.hp);

		// the buff is taken off when its time has passed
		for (int i = 0; i < 310; ++i)
			UnityPlayer.Frame();
		Assert.Equal(50, attacker.BaseAbility.ap);
		Assert.Equal(0, attacker.buffAT);
	}

	static void Buff(KCharacter attacker, KCharacter target, int skillbuffTID)
	{
		// SKILL_TID stands as the buff's source skill; the buff row itself is chosen by the next
		// line.
		KAParamSkillBuff buff = KUtil.CreateParamSkillBuff(EAttackSystemType.Skill, SKILL_TID, attacker, false, target);
		buff.skillbuffTID = skillbuffTID;
		KSkillBuffHost.ins.Process(buff);
	}

	[Fact]
	public void StunLimitsActionsUntilItsTimeHasPassed()
	{
		KPlayerCharacter attacker = CreatePlayer(1);
		KPlayerCharacter target = CreatePlayer(2);

		KAParamAbnormal stun = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, ATTACK_TID, attacker, target);
		// The stun row's rate of 100 means the test does not depend on a roll.
		KActionManger.Ins.Process(null, stun, null);
		Assert.True(target.actionLimited.isNoMove);
		Assert.True(target.actionLimited.isNoAttack);

		// 2 seconds at 30 frames a second
		for (int i = 0; i < 55; ++i)
			UnityPlayer.Frame();
		Assert.True(target.actionLimited.isNoAttack);

		// Ten more frames make 65, past the 60, so the limits are lifted and the stun leaves the
		// container.
		for (int i = 0; i < 10; ++i)
			UnityPlayer.Frame();
		Assert.False(target.actionLimited.isNoMove);
		Assert.False(target.actionLimited.isNoAttack);
		Assert.Equal(0, AnContainer.Ins.GetCount());
	}

	[Fact]
	public void SkillButtonIsLockedUntilItsCoolTimeHasPassed()
	{
		GameObject go = new GameObject("btn_skill1");
		go.AddComponent<UIImageButton>();
		new GameObject("gauge").AddComponent<UISprite>().transform.parent = go.transform;
		new GameObject("Label").AddComponent<UILabel>().transform.parent = go.transform;
		// The button's target is the gauge sprite, as InitButton and the cooldown display expect
		// to find it.
		go.GetComponent<UIImageButton>().target = go.transform.Find("gauge").GetComponent<UISprite>();
		KSkillButton button = go.AddComponent<KSkillButton>();
		button.InitButton(SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(SKILL_TID));
		UnityPlayer.Frame();
		Assert.True(button.IsEndCoolTime);

		button.UseSkill();
		Assert.False(button.IsEndCoolTime);
		// CoolTime 2000 ms is 60 frames; 55 is short of it and 65 is past it.
		for (int i = 0; i < 55; ++i)
			UnityPlayer.Frame();
		Assert.False(button.IsEndCoolTime);

		for (int i = 0; i < 10; ++i)
			UnityPlayer.Frame();
		Assert.True(button.IsEndCoolTime);
	}

	[Fact]
	public void SecondKnockbackReplacesTheFirstPush()
	{
		KPlayerCharacter attacker = CreatePlayer(1);
		Shared.DisplayCharInfo info = new Shared.DisplayCharInfo();
		info.CharDisplayInfo.CharUID = 2;
		info.CharDisplayInfo.Class = 1;
		info.CharDisplayInfo.Level = 1;
		// This target is made with true, not through CreatePlayer, and is cast to KLocalCharacter
		// for the knockback.
		KLocalCharacter target = (KLocalCharacter)KSingleton<KPlayerManager>.ins.CreateCharacter(info, true);
		UnityPlayer.Frame();
		attacker.transform.position = new Vector3(0f, 0f, -1f);
		target.transform.position = Vector3.zero;

		// Two knockbacks of 2 units land on the same frame; only the later one pushes.
		KAParamAbnormal knockback = KUtil.CreateParamAbnormal(EAttackSystemType.Attack, ATTACK_TID, attacker, target);
		knockback.recAbnormal = new RecAbnormalTable { TID = STUN_TID, Kind = (int)EAbnormalKind.KnockBack, AffectDuration = 1, distance = 2, moveSpeed = 10, AttachBone = "", FX = "", FXFoot = "" };
		// The same knockback is applied twice before any frame runs.
		target.SetAbnormalStruck(knockback);
		target.SetAbnormalStruck(knockback);
		for (int i = 0; i < 60; ++i)
			UnityPlayer.Frame();
		// The target started at z 0 with the attacker at z -1; one push of 2 units ends near z 2,
		// while two pushes added together would land near 4.
		Assert.InRange(target.transform.position.z, 1.5f, 2.5f);
	}

	[Fact]
	public void RadiusDetectionMeasuresAlongTheGround()
	{
		KPlayerCharacter self = CreatePlayer(1);
		KPlayerCharacter other = CreatePlayer(2);
		self.transform.position = Vector3.zero;
		// Here y is the height: the ground distance is 3, but the straight-line distance is
		// sqrt(18), about 4.24, which would fall outside a radius of 4.
		other.transform.position = new Vector3(3f, 3f, 0f);

		// 3 units away on the ground and 3 higher: within a radius of 4
		int found = 0;
		KSingleton<KCharacterManager>.ins.DetectRadiusActionFST<KPlayerCharacter>(self, 4f, (KPlayerCharacter character) => found++);
		Assert.Equal(1, found);
	}
}
