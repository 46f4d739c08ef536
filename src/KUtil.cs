/*
 * Static helpers: widgets found by path under a root, object ids, action parameters built from the
 * tables, target searches over the live characters, and date and text helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stateless static helpers called directly by UI, combat and network code; no call keeps state for
/// the next. The widget setters find a child by path and do nothing if the child or its component
/// is missing, so a wrong path fails without error. Each action-parameter builder runs SetParamBase
/// first, because its SetRecordByAttackSystemType call comes before any read of recSkill or
/// recAttack. The target searches start from every character of the type in the character manager,
/// remove those outside the shape with RemoveAll, and can then sort by distance from the shape's
/// centre or anchor.
/// </summary>
public sealed class KUtil
{
	#region ENUM : UI
	public static void SetLabel(Transform root, string path, string text)
	{
		// Transform.Find follows a slash-separated path relative to root; it does not search the
		// whole subtree by name the way FindChild below does.
		Transform child = root.Find(path);
		if (child == null) return;
		UILabel label = child.GetComponent<UILabel>();
		if (label != null) label.text = text;
	}

	public static void SetLabel(Transform root, string path, Color color)
	{
		Transform child = root.Find(path);
		if (child == null) return;
		UILabel label = child.GetComponent<UILabel>();
		if (label != null) label.color = color;
	}

	public static Color GetLabelColor(Transform root, string path)
	{
		Transform child = root.Find(path);
		UILabel label = child != null ? child.GetComponent<UILabel>() : null;
		// A missing child or label also gives white, so a caller cannot tell a missing label from
		// a white one.
		return label != null ? label.color : Color.white;
	}

	/// <summary>
	/// A null atlas keeps the sprite's atlas.
	/// </summary>
	public static void SetSprite(Transform root, string path, string spriteName, UIAtlas atlas)
	{
		Transform child = root.Find(path);
		if (child == null) return;
		UISprite sprite = child.GetComponent<UISprite>();
		if (sprite == null) return;
		// The atlas is set before the name, so the name is applied with the new atlas already in
		// place.
		if (atlas != null) sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}

	public static void SetSpriteDimensions(Transform root, string path, int width, int height)
	{
		Transform child = root.Find(path);
		if (child == null) return;
		UISprite sprite = child.GetComponent<UISprite>();
		if (sprite == null) return;
		sprite.width = width;
		sprite.height = height;
	}

	public static void SetActive(Transform root, string path, bool active)
	{
		Transform child = root.Find(path);
		if (child != null) child.gameObject.SetActive(active);
	}

	/// <summary>
	/// A disabled button takes no touches and shows its disabled look.
	/// </summary>
	public static void EnableButton(Transform root, string path, bool enable)
	{
		Transform child = root.Find(path);
		if (child == null) return;
		// The button look and the collider are toggled separately, so a child that has only one of
		// the two still changes.
		UIImageButton button = child.GetComponent<UIImageButton>();
		if (button != null) button.isEnabled = enable;
		Collider collider = child.GetComponent<Collider>();
		if (collider != null) collider.enabled = enable;
	}

	public static void SetColor(GameObject go, string propertyName, Color color)
	{
		// Renderers on inactive children are not returned, and reading Renderer.material gives
		// each renderer its own material instance, so only this object's colour changes.
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i].material != null && renderers[i].material.HasProperty(propertyName))
				renderers[i].material.SetColor(propertyName, color);
		}
	}

	public static void SetLayer(GameObject go, string layerName)
	{
		// The name is turned into its index once, and the overload below applies that index to the
		// whole subtree.
		SetLayer(go, LayerMask.NameToLayer(layerName));
	}

	/// <summary>
	/// Sets the layer on the object and all of its children.
	/// </summary>
	static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		// Iterating a Transform visits its direct children, including inactive ones, and the
		// recursion goes down from each of them.
		foreach (Transform child in go.transform)
		{
			SetLayer(child.gameObject, layer);
		}
	}

	public static void SetTag(GameObject go, string tag)
	{
		go.tag = tag;
	}

	/// <summary>
	/// Depth-first search of the whole hierarchy by name; null when nothing matches.
	/// </summary>
	public static Transform FindChild(GameObject go, string name)
	{
		if (go == null || string.IsNullOrEmpty(name)) return null;
		return FindChild(go.transform, name);
	}

	static Transform FindChild(Transform parent, string name)
	{
		// The root itself is checked first, so go's own name can match. The first match in
		// depth-first order wins: with two nodes named X, the one under the earlier sibling is
		// returned.
		if (parent.name == name) return parent;
		foreach (Transform child in parent)
		{
			Transform found = FindChild(child, name);
			if (found != null) return found;
		}
		return null;
	}
	#endregion

	#region ENUM : OBJECT ID
	/// <summary>
	/// Object id: the character type in the high 32 bits, the unique id in the low 32.
	/// </summary>
	public static long OID_Combine(CHARACTER_TYPE charType, int uniqueID)
	{
		// The uint cast stops a negative id from sign-extending over the type bits. For example,
		// uniqueID -1 becomes 0xFFFFFFFF in the low half, and type value 2 gives
		// 0x00000002FFFFFFFF. Without the cast, (long)-1 is all ones and the OR would wipe out the
		// type.
		return ((long)charType << 32) | (uint)uniqueID;
	}

	public static CHARACTER_TYPE OID_CharType(long oid)
	{
		return (CHARACTER_TYPE)(int)(oid >> 32);
	}

	public static int OID_UniqueID(long oid)
	{
		// The mask keeps the low 32 bits, and the int cast turns them back into the signed id, so
		// 0xFFFFFFFF returns -1 as it went in.
		return (int)(oid & 0xFFFFFFFFL);
	}

	/// <summary>
	/// Action instance id: attacker type, UID and sequence number.
	/// </summary>
	public static string MakeInstanceID(CHARACTER_TYPE charType, int uniqueID, int seqNo)
	{
		// For example, uniqueID 7 and seqNo 3 give the type's enum name followed by ".7.3".
		return string.Format("{0}.{1}.{2}", charType.ToString(), uniqueID, seqNo);
	}

	public static bool IsSameChar(KCharacter left, KCharacter right)
	{
		// If either side is null the result is false, even when both are null.
		if (left == null || right == null) return false;
		return left.characterType == right.characterType && left.UniqID == right.UniqID;
	}

	/// <summary>
	/// Tells the other peers to drop this host's data.
	/// </summary>
	public static void DeleteHostData(bool deletePlayer, bool deletePet, bool deleteEnemy, bool deleteSummon)
	{
		// The delete request goes to the current group id held in KGlobalData.
		KSingleton<KClientNetwork>.ins.P2P_Send_DeleteHostData(KGlobalData.Ins.groupID, deletePlayer, deletePet, deleteEnemy, deleteSummon);
	}
	#endregion

	#region ENUM : ACTION PARAMETER
	static void SetParamBase(KAParam param, EAttackSystemType eAttackSystemType, int TID, KCharacter attacker)
	{
		param.eAttackSystemType = eAttackSystemType;
		param.TID = TID;
		// This must come before any read of recSkill or recAttack in the builders below.
		param.SetRecordByAttackSystemType();
		// With a null attacker, the attacker fields keep their defaults, but the group id is still
		// filled in.
		if (attacker != null)
		{
			param.attacker = attacker;
			param.attackerType = attacker.characterType;
			param.attackerUID = attacker.UniqID;
		}
		param.attackerGroupID = KGlobalData.Ins.groupID;
	}

	static void SetParamTarget(KAParam param, KCharacter target)
	{
		// A null target leaves the target fields at their defaults.
		if (target == null) return;
		param.target = target;
		param.targetCharType = target.characterType;
		param.targetUID = target.UniqID;
	}

	public static KAParamAbnormal CreateParamAbnormal(EAttackSystemType eAttackSystemType, int TID, KCharacter attacker, KCharacter target)
	{
		KAParamAbnormal param = new KAParamAbnormal();
		SetParamBase(param, eAttackSystemType, TID, attacker);
		SetParamTarget(param, target);
		// When both records are present, the skill record's TID is used. An abnormalTID of zero or
		// less leaves recAbnormal null.
		if (param.recSkill != null) param.abnormalTID = param.recSkill.AbnormalTID;
		else if (param.recAttack != null) param.abnormalTID = param.recAttack.AbnormalTID;
		if (param.abnormalTID > 0)
			param.recAbnormal = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(param.abnormalTID);
		return param;
	}

	public static KAParamSkillBuff CreateParamSkillBuff(EAttackSystemType eAttackSystemType, int TID, KCharacter attacker, bool bFeedBack, KCharacter target)
	{
		KAParamSkillBuff param = new KAParamSkillBuff();
		SetParamBase(param, eAttackSystemType, TID, attacker);
		SetParamTarget(param, target);
		param.bFeedBack = bFeedBack;
		// As with abnormals, the skill record comes first; a skillbuffTID of zero or less leaves
		// recSkillBuff null.
		if (param.recSkill != null) param.skillbuffTID = param.recSkill.SkillBuffTID;
		else if (param.recAttack != null) param.skillbuffTID = param.recAttack.SkillBuffTID;
		if (param.skillbuffTID > 0)
			param.recSkillBuff = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(param.skillbuffTID);
		return param;
	}

	public static KAParamSummon CreateParamSummon(EAttackSystemType eAttackSystemType, int TID, KCharacter attacker)
	{
		KAParamSummon param = new KAParamSummon();
		SetParamBase(param, eAttackSystemType, TID, attacker);
		// Summons come only from the skill record; an attack record with no skill gives null, so
		// callers have to check the result.
		if (param.recSkill == null || param.recSkill.SummonTID <= 0) return null;

		param.summonTID = param.recSkill.SummonTID;
		param.recSM = SingletonSD<SummonTable, int, RecSummonTable>.Ins.GetRecord(param.summonTID);
		param.smrecSkill = param.recSkill;
		if (attacker != null)
		{
			param.teamID = attacker.teamID;
			param.spawnPosition = attacker.GetPosition();
			param.originForward = attacker.GetForward();
		}
		return param;
	}

	/// <summary>
	/// One bullet of the table's bullet column.
	/// </summary>
	public static void CreateParamBullet(ref List<KAParamBullet> list, EAttackSystemType eAttackSystemType, int TID, KCharacter attacker)
	{
		// totalBullets is forced to 1, whatever count the table gives.
		KAParamBullet param = CreateParamBullet(eAttackSystemType, TID, attacker);
		if (param == null) return;
		if (list == null) list = new List<KAParamBullet>();
		param.totalBullets = 1;
		list.Add(param);
	}

	/// <summary>
	/// As many bullets as the table's bullet count.
	/// </summary>
	public static void CreateParamBulletList(ref List<KAParamBullet> list, EAttackSystemType eAttackSystemType, int TID, KCharacter attacker)
	{
		KAParamBullet first = CreateParamBullet(eAttackSystemType, TID, attacker);
		if (first == null) return;
		if (list == null) list = new List<KAParamBullet>();

		// Reaching this line means one of the records was present, because bulletTID came from it.
		// The count is at least 1: BulletCount 0 gives one bullet, and 3 gives three bullets, each
		// with totalBullets 3.
		int count = Math.Max(1, (int)(first.recSkill != null ? first.recSkill.BulletCount : first.recAttack.BulletCount));
		for (int i = 0; i < count; i++)
		{
			// Every bullet after the first is built fresh from the tables, so the bullets share no
			// parameter object.
			KAParamBullet param = i == 0 ? first : CreateParamBullet(eAttackSystemType, TID, attacker);
			param.totalBullets = count;
			list.Add(param);
		}
	}

	/// <summary>
	/// Bullet parameters from the table's bullet column; null when it names no bullet.
	/// </summary>
	public static KAParamBullet CreateParamBullet(EAttackSystemType eAttackSystemType, int TID, KCharacter attacker)
	{
		KAParamBullet param = new KAParamBullet();
		SetParamBase(param, eAttackSystemType, TID, attacker);
		if (param.recSkill != null) param.bulletTID = param.recSkill.BulletTID;
		else if (param.recAttack != null) param.bulletTID = param.recAttack.BulletTID;
		// The result is null when neither record names a bullet or when the bullet table has no
		// such row.
		if (param.bulletTID <= 0) return null;

		param.recBullet = SingletonSD<BulletTable, int, RecBulletTable>.Ins.GetRecord(param.bulletTID);
		if (param.recBullet == null) return null;
		if (attacker != null)
		{
			param.pos = attacker.GetPosition();
			param.dir = attacker.GetForward();
		}
		return param;
	}
	#endregion

	#region ENUM : TARGET
	/// <summary>
	/// Characters of type T between the except radius and the radius; with sortByDistance the
	/// nearest comes first.
	/// </summary>
	public static List<T> Sphere_DetectObjectAll<T>(Vector3 center, float radius, float exceptRadius, bool sortByDistance) where T : KCharacter
	{
		List<T> result = KSingleton<KCharacterManager>.ins.FindAll<T>();
		result.RemoveAll(target =>
		{
			// This is a full 3D distance, so height counts. Both limits are inclusive: radius 5
			// with except radius 1 keeps distances from 1 through 5.
			float distance = GetDistance(center, target.GetPosition());
			return distance > radius || distance < exceptRadius;
		});
		if (sortByDistance) SortByDistance(center, result);
		return result;
	}

	/// <summary>
	/// Sphere search kept to the fan of the angle (degrees, both sides together) around forward.
	/// </summary>
	public static List<T> FanShape_DetectObjectAll<T>(Vector3 center, float radius, float exceptRadius, float angle, Vector3 forward, bool sortByDistance) where T : KCharacter
	{
		List<T> result = Sphere_DetectObjectAll<T>(center, radius, exceptRadius, sortByDistance);
		Vector3 flatForward = new Vector3(forward.x, 0f, forward.z);
		result.RemoveAll(target =>
		{
			// The angle is measured on the flat plane, with forward also flattened above. A target
			// at the centre's horizontal spot gives a zero direction and is kept.
			Vector3 dir = CalcuDir_NoHeight(target.GetPosition(), center);
			if (dir == Vector3.zero) return false;
			// The angle is split across both sides: 90 keeps targets within 45 degrees to the left
			// or right.
			return Vector3.Angle(flatForward, dir) > angle * 0.5f;
		});
		return result;
	}

	/// <summary>
	/// Characters inside the rectangle that runs from its anchor along forwardNormal for its length,
	/// half its width to each side and its height up and down.
	/// </summary>
	public static List<T> Rectangle_DetectObjectAll<T>(Rect3D rect, bool sortByDistance) where T : KCharacter
	{
		List<T> result = KSingleton<KCharacterManager>.ins.FindAll<T>();
		// forwardNormal is used as given, while the right vector is normalized here, so width is
		// always measured in world units.
		Vector3 right = rect.vRight.normalized;
		result.RemoveAll(target =>
		{
			Vector3 offset = target.GetPosition() - rect.anchorPos;
			float along = Vector3.Dot(offset, rect.forwardNormal);
			float side = Vector3.Dot(offset, right);
			// Height is tested in both directions, so the box is twice height tall. For example,
			// width 4 keeps side offsets from -2 to 2, and along must lie between 0 and length.
			return along < 0f || along > rect.length || Mathf.Abs(side) > rect.width * 0.5f || Mathf.Abs(offset.y) > rect.height;
		});
		if (sortByDistance) SortByDistance(rect.anchorPos, result);
		return result;
	}

	static void SortByDistance<T>(Vector3 center, List<T> list) where T : KCharacter
	{
		// Distances are recomputed on every comparison; nearest comes first.
		list.Sort((left, right) => GetDistance(center, left.GetPosition()).CompareTo(GetDistance(center, right.GetPosition())));
	}

	public static void CollectTarget_FilterByDead(ref List<KCharacter> targetList)
	{
		if (targetList == null) return;
		// Null entries are removed along with dead ones.
		targetList.RemoveAll(target => target == null || target.isDead);
	}

	public static void CollectTarget_FilterByBitFlag(RecSkillTable recSkill, KCharacter attacker, ref List<KCharacter> targetList)
	{
		if (targetList == null || recSkill == null) return;
		// A target is kept only if IsApplyTarget accepts it for the skill's Target bits and this
		// attacker.
		targetList.RemoveAll(target => !KBitFlagCheck.IsApplyTarget(recSkill.Target, attacker, target));
	}

	/// <summary>
	/// Targets of a skill buff's feedback: the live characters its feedback target bits accept.
	/// </summary>
	public static void CollectFBTarget_Process(KCharacter attacker, int skillbuffTID, ref List<KCharacter> targetList)
	{
		if (targetList == null) targetList = new List<KCharacter>();
		// The list is cleared before the checks below, so a missing buff row or a null attacker
		// leaves the caller an empty list rather than the old contents.
		targetList.Clear();

		RecSkillBuffTable recSkillBuff = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.GetRecord(skillbuffTID);
		if (recSkillBuff == null || attacker == null) return;

		List<KCharacter> all = KSingleton<KCharacterManager>.ins.characters;
		for (int i = 0; i < all.Count; i++)
		{
			if (all[i] == null || all[i].isDead) continue;
			if (KBitFlagCheck.IsApplyTarget(recSkillBuff.FbTarget, attacker, all[i])) targetList.Add(all[i]);
		}
	}
	#endregion

	#region ENUM : MATH
	public static float GetDistance(Vector3 from, Vector3 to)
	{
		return Vector3.Distance(from, to);
	}

	public static Vector3 CalcuDir_WithHeight(Vector3 target, Vector3 self)
	{
		return (target - self).normalized;
	}

	public static Vector3 CalcuDir_NoHeight(Vector3 target, Vector3 self)
	{
		Vector3 dir = target - self;
		dir.y = 0f;
		return dir.normalized;
	}

	public static float DotEuler(Vector3 forward, Vector3 dir)
	{
		return Vector3.Dot(forward.normalized, dir.normalized);
	}

	/// <summary>
	/// True with a chance of rate percent.
	/// </summary>
	public static bool CanIUseByProbability(float rate)
	{
		if (rate >= 100f) return true;
		if (rate <= 0f) return false;
		// The checks above make 100 or more always true and 0 or less always false, without a
		// random draw; between them, rate 30 succeeds about 30 times in 100.
		return UnityEngine.Random.Range(0f, 100f) < rate;
	}
	#endregion

	#region ENUM : TEXT
	public static string EraseCRLF(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		// Each character is removed on its own, so a lone newline or a lone carriage return is
		// dropped as well.
		return text.Replace("\r", string.Empty).Replace("\n", string.Empty);
	}

	public static string GetNow_YYYYMMDD()
	{
		// This uses the device's local time, not UTC.
		return DateTime.Now.ToString("yyyyMMdd");
	}

	/// <summary>
	/// Compares dates written as yyyyMMdd[HHmmss] by their day part; both ends count as inside.
	/// </summary>
	public static bool IsInPeriod(string startDay, string endDay, string nowDay)
	{
		if (string.IsNullOrEmpty(startDay) || string.IsNullOrEmpty(endDay) || string.IsNullOrEmpty(nowDay)) return false;
		string start = startDay.Length > 8 ? startDay.Substring(0, 8) : startDay;
		string end = endDay.Length > 8 ? endDay.Substring(0, 8) : endDay;
		string now = nowDay.Length > 8 ? nowDay.Substring(0, 8) : nowDay;
		// The ordinal comparison orders dates correctly only when all three strings are eight
		// digits. Strings shorter than eight characters are compared as they are.
		return string.CompareOrdinal(start, now) <= 0 && string.CompareOrdinal(now, end) <= 0;
	}

	/// <summary>
	/// Time left as days and hours, or hours and minutes under a day.
	/// </summary>
	public static string DayHour_ToString(TimeSpan leftTime)
	{
		// Zero or negative time gives "0m".
		if (leftTime.TotalSeconds <= 0) return "0m";
		// One day, 5 hours and 30 minutes shows as "1d 5h"; minutes are dropped once a day or more
		// is left.
		if (leftTime.Days > 0) return string.Format("{0}d {1}h", leftTime.Days, leftTime.Hours);
		return string.Format("{0}h {1}m", leftTime.Hours, leftTime.Minutes);
	}

	public static string SkillTypeToString(byte skillType)
	{
		// A byte with no matching enum member prints as its number.
		return ((ESkillType)skillType).ToString();
	}

	public static string GetKoreanItemType(byte itemType)
	{
		switch ((KClient.ITEMDIVTYPE)itemType)
		{
		case KClient.ITEMDIVTYPE.EQUIP:		return "장비";
		case KClient.ITEMDIVTYPE.COSTUME:	return "의상";
		case KClient.ITEMDIVTYPE.GOODS:		return "소모품";
		case KClient.ITEMDIVTYPE.GEM:		return "보석";
		case KClient.ITEMDIVTYPE.PET:		return "펫";
		}
		// Any item type not in the switch gives an empty string.
		return string.Empty;
	}

	/// <summary>
	/// Shows a failed server reply under the title; a success shows nothing.
	/// </summary>
	public static void CheckErrorMsg(string title, int errorCode)
	{
		KErrorCodeMgr.SetErrorLogName(title);
		KErrorCodeMgr.SetErrorCode(errorCode);
		// The name and code are stored before IsSuccess and ParseMsg, since both read them from
		// KErrorCodeMgr.
		if (KErrorCodeMgr.IsSuccess()) return;

		KMessageBoxUI.ins.Show(string.Format("{0}\n{1}", title, KErrorCodeMgr.ParseMsg()));
	}

	public static void Log_MailInfo(Shared.MailInfo mailInfo, string title)
	{
		// Nothing is logged unless KSystemInfo.IsLog is on.
		if (!KSystemInfo.IsLog || mailInfo == null) return;
		Debug.Log(string.Format("{0} {1}", title, LitJson.JsonMapper.ToJson(mailInfo)));
	}
	#endregion
}
