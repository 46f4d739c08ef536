/*
 * Runs projectile bullets and the game's cameras. KBullet.Init adds a trigger collider and a
 * kinematic Rigidbody and records the start time. OnUpdate then moves the bullet straight or
 * homing, and removes it when it expires. Each trigger contact first tries character handling
 * (damage, explosion, abnormal states, skill buffs, chaining to a new target), then obstacle
 * handling. Only the client that CanICheckCollision picks as responsible resolves hits, and every
 * removal goes through DeleteBullet, which updates KBulletHost and tells peers. KCamera and
 * KSubCamera hide the previous camera and later restore it, while KSmoothFollwCamera follows a
 * target in LateUpdate, shakes, zooms and fits the field of view to pets in pet PvP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KBullet : KObject
{
	public KAParamBullet paramBullet;

	public KAParamAbnormal paramAbnormal;

	public KAParamSkillBuff paramSkillBuff;

	public float startTime;

	/// <summary>
	/// Radius searched around the last hit character when a Type 2 bullet picks its next target.
	/// </summary>
	public float maxRadius = 40f;

	/// <summary>
	/// Lifetime in seconds for obstacle-piercing bullets, enforced only on the client that resolves
	/// this bullet's hits.
	/// </summary>
	public float lifeTime = 3f;

	/// <summary>
	/// Lifetime in seconds for Type 2 bullets, counted from startTime.
	/// </summary>
	public float lifeTimeTargetType = 2f;

	/// <summary>
	/// Last frame's travel direction, stored normalized; for homing bullets it points at the target
	/// with height removed.
	/// </summary>
	public Vector3 mDir = Vector3.zero;

	protected override void OnInitialize()
	{
		base.OnInitialize();
	}

	protected override void OnFinalize()
	{
		base.OnFinalize();
	}

	/// <summary>
	/// Must run before the first OnUpdate, because startTime and the trigger collider only exist
	/// after this call.
	/// </summary>
	public void Init()
	{
		base.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        SphereCollider sphereCollider = base.gameObject.GetComponent<SphereCollider>();
		// Collider radius scales with the bullet record, e.g. colliderScale 2 gives a radius of
		// 0.9.
		sphereCollider.radius = 0.45f * paramBullet.recBullet.colliderScale;

		Rigidbody rigidbody = base.gameObject.AddComponent<Rigidbody>();
		// A kinematic Rigidbody with no gravity lets the trigger report contacts while the
		// transform is moved by hand in OnUpdate.
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		startTime = Time.time;
	}

	protected override void OnUpdate(float deltaTime)
	{
		// Seconds elapsed since Init set startTime.
		float num = Time.time - startTime;
		bool flag = KPierceBitFlag.HasThisFlag(paramBullet.Pierce, EPierceBitFlag.OBSTACLE);
		// Obstacle-piercing bullets ignore walls in OnTriggerEnter_Host_Obj, so a timeout is what
		// removes them.
		if (flag)
		{
			bool flag2 = CanICheckCollision();
			if (flag2 && num > lifeTime)
			{
				DeleteBullet(paramBullet);
				return;
			}
		}
		// Type 2 bullets also end on their own timeout, or as soon as their current target dies;
		// each removal returns at once so a deleted bullet is not moved.
		if (paramBullet.recBullet.Type == 2)
		{
			if (num > lifeTimeTargetType)
			{
				DeleteBullet(paramBullet);
				return;
			}
			else if (paramBullet.currentTarget != null && paramBullet.currentTarget.isDead)
			{
				DeleteBullet(paramBullet);
				return;
			}
		}
		mDir = paramBullet.dir;
		switch ((EBulletType)paramBullet.recBullet.Type)
		{
		case EBulletType.NonTarget:
			// Travel per frame is dir times finalDeltaTime times Speed; with a unit dir, Speed 10
			// and a 0.02 s frame, the bullet moves 0.2 units.
			base.transform.position += paramBullet.dir * finalDeltaTime * paramBullet.Speed;
			break;
		case EBulletType.Target:
			// With a target the bullet homes on it every frame on a flat direction; without one it
			// falls back to its launch direction.
			if (paramBullet.currentTarget != null)
			{
				mDir = KUtil.CalcuDir_NoHeight(paramBullet.currentTarget.GetPosition(), base.transform.position);
				base.transform.position += mDir * finalDeltaTime * paramBullet.Speed;
			}
			else
			{
				base.transform.position += paramBullet.dir * finalDeltaTime * paramBullet.Speed;
			}
			break;
		}
		mDir.Normalize();
	}

	/// <summary>
	/// Decides whether this client resolves the bullet's collisions, so each hit is processed once
	/// instead of on every peer. Starts from false and turns true only in the listed cases.
	/// </summary>
	protected bool CanICheckCollision()
	{
		bool result = false;
		// In pet PvP only pets qualify: pets on this client's team, or pet bots when this client
		// is host. Player and mob bullets never qualify here.
		if (KGlobalData.Ins.isPetPVP)
		{
			if (paramBullet.attackerType == CHARACTER_TYPE.PET && KGlobalData.Ins.IsPetPVPMyTeam(paramBullet.attackerUID))
			{
				result = true;
			}
			if (paramBullet.attackerType == CHARACTER_TYPE.PET)
			{
				KCharacter kCharacter = KEventManager.Ins.OnGetCharReference(paramBullet.attackerType, paramBullet.attackerUID, KEventType.GetCharReference);
				if (KGlobalData.Ins.isHost && kCharacter != null && kCharacter.subCharacterType == SUB_CHARACTER_TYPE.PET_Bot)
				{
					result = true;
				}
			}
		}
		else if (paramBullet.attackerType == CHARACTER_TYPE.MOB && KGlobalData.Ins.isHost)
		{
			result = true;
		}
		else if (paramBullet.attackerType == CHARACTER_TYPE.PLAYER)
		{
			if (paramBullet.attackerUID == KGlobalData.Ins.MyCharUID)
			{
				result = true;
			}
			if (KGlobalData.Ins.isHost)
			{
				KCharacter kCharacter = KEventManager.Ins.OnGetCharReference(paramBullet.attackerType, paramBullet.attackerUID, KEventType.GetCharReference);
				if (kCharacter != null && kCharacter.subCharacterType == SUB_CHARACTER_TYPE.PLAYER_Bot)
				{
					result = true;
				}
			}
		}
		else if (paramBullet.attackerType == CHARACTER_TYPE.PET && paramBullet.attackerUID == KGlobalData.Ins.MyPetUID)
		{
			result = true;
		}
		else if (paramBullet.attackerType == CHARACTER_TYPE.PET && KGlobalData.Ins.MySubPet != null && paramBullet.attackerUID == KGlobalData.Ins.MySubPetUID)
		{
			result = true;
		}
		else if (paramBullet.attackerType == CHARACTER_TYPE.PET)
		{
			KCharacter kCharacter = KEventManager.Ins.OnGetCharReference(paramBullet.attackerType, paramBullet.attackerUID, KEventType.GetCharReference);
			if (KGlobalData.Ins.isHost)
			{
				if (kCharacter != null)
				{
					if (kCharacter.subCharacterType == SUB_CHARACTER_TYPE.PET_Bot)
					{
						result = true;
					}
				}
				else
				{
					KBotPet kBotPet = KSingleton<KCharacterManager>.ins.Find<KBotPet>(paramBullet.attackerUID);
					if (kBotPet != null && kBotPet.subCharacterType == SUB_CHARACTER_TYPE.PET_Bot)
					{
						result = true;
					}
				}
			}
		}
		return result;
	}

	private void OnTriggerEnter(Collider other)
	{
		COLLIDER_TYPE cOLLIDER_TYPE = COLLIDER_TYPE.NONE;
		bool flag = CanICheckCollision();
		// Character handling runs first; obstacle handling runs only when the collider turned out
		// not to be a character.
		if (flag)
		{
			cOLLIDER_TYPE = OnTriggerEnter_Host_Char(other);
			if (cOLLIDER_TYPE == COLLIDER_TYPE.NONE_CHARACTER)
			{
				OnTriggerEnter_Host_Obj(other);
			}
		}
	}

	/// <summary>
	/// Returns CHARACTER whenever the collider is a character, even when it is skipped or filtered
	/// out, so OnTriggerEnter never treats a character as a wall.
	/// </summary>
	public COLLIDER_TYPE OnTriggerEnter_Host_Char(Collider other)
	{
		if (other.tag == "Entity")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		KCharacter component = other.GetComponent<KCharacter>();
		if (component == null)
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		// Touching a dead character removes the bullet without applying any hit.
		if (component != null && component.isDead)
		{
			DeleteBullet(paramBullet);
			return COLLIDER_TYPE.CHARACTER;
		}
		bool flag = KPierceBitFlag.HasThisFlag(paramBullet.Pierce, EPierceBitFlag.ENEMY);
		// Enemy-piercing bullets skip the character they hit last, matched by type and UID, so one
		// target is not hit twice in a row.
		if (flag && paramBullet.lastColliderCharType == component.characterType && paramBullet.lastColliderUID == component.UniqID)
		{
			return COLLIDER_TYPE.CHARACTER;
		}
		bool flag2 = false;
		// Attack and skill bullets use separate target filters. A target that fails the filter is
		// ignored, and the bullet keeps flying.
		if (paramBullet.eAttackSystemType == EAttackSystemType.Attack)
		{
			flag2 = KBitFlagCheck_Attack.IsApplyTarget(paramBullet.BitField, paramBullet.attacker, component);
			if (!flag2)
			{
				return COLLIDER_TYPE.CHARACTER;
			}
		}
		else if (paramBullet.eAttackSystemType == EAttackSystemType.Skill)
		{
			flag2 = KBitFlagCheck.IsApplyTarget(paramBullet.BitField, paramBullet.attacker, component);
			if (!flag2)
			{
				return COLLIDER_TYPE.CHARACTER;
			}
		}
		// The directly hit character is index 0, and the explosion uses it as its center.
		List<KCharacter> list = new List<KCharacter>();
		list.Add(component);
		// Only bullets whose record has a positive explosion radius add splash targets and send
		// the explosion to peers.
		if (paramBullet.recBullet.ExploRadius > 0.0)
		{
			CollectTargetByExplosion(ref list);
			KSingleton<KClientNetwork>.ins.P2P_SendExplodeBullet((int)component.characterType, component.UniqID, paramBullet.bulletTID);
		}
		switch (paramBullet.eAttackSystemType)
		{
		case EAttackSystemType.Attack:
			Singleton<KAttackStruckSender>.Ins.NotifyAttackStruck(paramBullet.attacker, list, paramBullet.TID, paramBullet.attacker.CalculateAttackDamage);
			break;
		case EAttackSystemType.Skill:
			KSingleton<KClientNetwork>.ins.P2P_SendSkillStruck(paramBullet.attacker, list, paramBullet.TID, paramBullet.attacker.CalculateSkillDamage);
			break;
		}
		// Each target gets its own clone of the abnormal parameters, so setting target fields on
		// one does not change another or the bullet's template.
		if (paramAbnormal != null && list.Count > 0)
		{
			KAParamAbnormal kAParamAbnormal = null;
			for (int i = 0; i < list.Count; i++)
			{
				kAParamAbnormal = paramAbnormal.Clone();
				kAParamAbnormal.target = list[i];
				kAParamAbnormal.targetCharType = list[i].characterType;
				kAParamAbnormal.targetUID = list[i].UniqID;
				KSingleton<KAbnormalHost>.ins.Process(kAParamAbnormal);
			}
		}
		if (paramSkillBuff != null && list.Count > 0)
		{
			KAParamSkillBuff kAParamSkillBuff = null;
			for (int j = 0; j < list.Count; j++)
			{
				kAParamSkillBuff = paramSkillBuff.Clone();
				kAParamSkillBuff.target = list[j];
				kAParamSkillBuff.targetCharType = list[j].characterType;
				kAParamSkillBuff.targetUID = list[j].UniqID;
				KSingleton<KSkillBuffHost>.ins.Process(kAParamSkillBuff);
			}
			// Feedback runs once per hit, not once per target.
			OnTriggerEnter_SkillBuffFeedBack(paramSkillBuff);
		}
		// Counts hits; Type 2 bullets compare this count with the record's HitCount below.
		paramBullet.currentHitCount++;
		bool flag3 = KPierceBitFlag.HasThisFlag(paramBullet.Pierce, EPierceBitFlag.ENEMY);
		// Enemy-piercing bullets survive and remember this character; all others are removed after
		// their first hit.
		if (flag3)
		{
			paramBullet.lastColliderCharType = component.characterType;
			paramBullet.lastColliderUID = component.UniqID;
		}
		else
		{
			DeleteBullet(paramBullet);
		}
		// Type 2 bullets chain. With HitCount 3, the first and second hits pick a new target, and
		// the third removes the bullet. Each hit character is added to oldColliders so it is never
		// chosen again, and the bullet is removed when no candidate lies within maxRadius.
		if (paramBullet.recBullet.Type == 2)
		{
			if (paramBullet.currentHitCount >= paramBullet.recBullet.HitCount)
			{
				DeleteBullet(paramBullet);
			}
			else
			{
				if (component != null)
				{
					KStruckData item = new KStruckData
					{
						charType = component.characterType,
						UID = component.UniqID
					};
					paramBullet.oldColliders.Add(item);
				}
				paramBullet.currentTarget = CollectTargetByBulletType(component.GetPosition(), maxRadius);
				if (paramBullet.currentTarget == null)
				{
					DeleteBullet(paramBullet);
				}
			}
		}
		return COLLIDER_TYPE.CHARACTER;
	}

	/// <summary>
	/// Removes the bullet from KBulletHost by its action instance ID and tells peers over P2P to
	/// remove it too.
	/// </summary>
	public void DeleteBullet(KAParamBullet pmBullet)
	{
		SingletonSD<KBulletHost, string, KBullet>.Ins.RemoveBullet(pmBullet.actionInstanceID);
		KSingleton<KClientNetwork>.ins.P2P_SendDeleteBullet(pmBullet);
	}

	public void OnTriggerEnter_SkillBuffFeedBack(KAParamSkillBuff cParam)
	{
		// Works on a clone so the bullet's own skill-buff parameters are not marked as feedback or
		// retargeted.
		KAParamSkillBuff kAParamSkillBuff = cParam.Clone();
		// Exits when there is no buff TID, when the buff table has no feedback for that TID, or
		// when the attacker cannot be resolved by type and UID.
		if (kAParamSkillBuff.skillbuffTID <= 0)
		{
			return;
		}
		bool flag = SingletonSD<SkillBuffTable, int, RecSkillBuffTable>.Ins.HasFeedBack(kAParamSkillBuff.skillbuffTID);
		if (!flag)
		{
			return;
		}
		if (kAParamSkillBuff.attacker == null)
		{
			kAParamSkillBuff.attacker = KEventManager.Ins.OnGetCharReference(kAParamSkillBuff.attackerType, kAParamSkillBuff.attackerUID, KEventType.GetCharReference);
		}
		if (kAParamSkillBuff.attacker == null)
		{
			return;
		}
		kAParamSkillBuff.totalBullets = paramBullet.totalBullets;
		kAParamSkillBuff.bFeedBack = true;
		List<KCharacter> list = new List<KCharacter>();
		KUtil.CollectFBTarget_Process(kAParamSkillBuff.attacker, kAParamSkillBuff.skillbuffTID, ref list);
		// Each Process call gets its own clone, so changing target on the next pass leaves earlier
		// calls' parameters unchanged.
		for (int i = 0; i < list.Count; i++)
		{
			kAParamSkillBuff.target = list[i];
			kAParamSkillBuff.targetCharType = list[i].characterType;
			kAParamSkillBuff.targetUID = list[i].UniqID;
			KSingleton<KSkillBuffHost>.ins.Process(kAParamSkillBuff.Clone());
		}
	}

	public COLLIDER_TYPE OnTriggerEnter_Host_Obj(Collider other)
	{
		// Tagged batches, bullets, UI-layer objects, ground, entities and piercing walls never
		// stop the bullet.
		if (other.tag == "Batch")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		if (other.tag == "Bullet")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer("UI"))
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		if (other.tag == "Ground")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		if (other.tag == "Entity")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		if (other.tag == "PierceWall")
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		// Obstacle-piercing bullets pass through every remaining collider too.
		bool flag = KPierceBitFlag.HasThisFlag(paramBullet.Pierce, EPierceBitFlag.OBSTACLE);
		if (flag)
		{
			return COLLIDER_TYPE.NONE_CHARACTER;
		}
		// The hit point is the point on the obstacle's bounds nearest the bullet's center.
		Vector3 vector = other.ClosestPointOnBounds(base.gameObject.transform.position);
		paramBullet.SetHitObjInfo(vector);
		switch (paramBullet.attackerType)
		{
		// Mob attackers get the collider and the bullet itself for their feedback.
		case CHARACTER_TYPE.MOB:
			if (paramBullet.attacker != null && paramBullet.attacker.isAlive)
			{
				paramBullet.attacker.OnTriggerEnter_FeedBackByBullet(other, this);
			}
			break;
		case CHARACTER_TYPE.PLAYER:
		case CHARACTER_TYPE.PET:
			// Player and pet attackers get hit position, origin, distance and tag, but only while
			// the bullet has no recorded character hit.
			if (paramBullet.attacker != null && paramBullet.attacker.isAlive && paramBullet.lastColliderCharType == CHARACTER_TYPE.NONE)
			{
				KBulletCollideInfo kBulletCollideInfo = new KBulletCollideInfo();
				kBulletCollideInfo.vHitPos = vector;
				kBulletCollideInfo.vOriginPos = base.gameObject.transform.position;
				kBulletCollideInfo.fDistance = (base.gameObject.transform.position - vector).magnitude;
				kBulletCollideInfo.Collidertag = other.tag;
				paramBullet.attacker.OnTriggerEnter_FeedBackToAttacker(kBulletCollideInfo);
			}
			break;
		}
		// Any obstacle that is not filtered out above removes the bullet.
		DeleteBullet(paramBullet);
		return COLLIDER_TYPE.NONE;
	}

	/// <summary>
	/// Expects resList to already hold the hit character at index 0, which becomes the explosion
	/// center. Qualifying characters are appended after it.
	/// </summary>
	public void CollectTargetByExplosion(ref List<KCharacter> resList)
	{
		KCharacter kCharacter = null;
		if (resList.Count > 0)
		{
			kCharacter = resList[0];
		}
		List<KCharacter> list = KUtil.Sphere_DetectObjectAll<KCharacter>(kCharacter.GetPosition(), (float)paramBullet.recBullet.ExploRadius, 0f, false);
		KCharacter kCharacter2 = null;
		bool flag = false;
		for (int i = 0; i < list.Count; i++)
		{
			flag = false;
			kCharacter2 = list[i];
			if (kCharacter2.isDead)
			{
				flag = true;
			}
			if (KUtil.IsSameChar(kCharacter, kCharacter2))
			{
				flag = true;
			}
			// Splash targets always use the skill filter, whatever the bullet's attack system
			// type.
			if (!KBitFlagCheck.IsApplyTarget(paramBullet.BitField, paramBullet.attacker, kCharacter2))
			{
				flag = true;
			}
			if (flag)
			{
				list.Remove(kCharacter2);
				// Stepping i back after Remove keeps the next element from being skipped when the
				// list shifts down.
				i--;
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			resList.Add(list[j]);
		}
	}

	/// <summary>
	/// Returns the first candidate that survives, in the order Sphere_DetectObjectAll returns them,
	/// or null when none is left.
	/// </summary>
	public KCharacter CollectTargetByBulletType(Vector3 vCenter, float fRadius)
	{
		List<KCharacter> list = KUtil.Sphere_DetectObjectAll<KCharacter>(vCenter, fRadius, 0f, true);
		KCharacter kCharacter = null;
		bool flag = false;
		for (int i = 0; i < list.Count; i++)
		{
			flag = false;
			kCharacter = list[i];
			if (kCharacter.isDead)
			{
				flag = true;
			}
			// Characters this bullet has already chained through are excluded.
			if (paramBullet.IsOldColliders(kCharacter.characterType, kCharacter.UniqID))
			{
				flag = true;
			}
			if (paramBullet.eAttackSystemType == EAttackSystemType.Attack)
			{
				if (!KBitFlagCheck_Attack.IsApplyTarget(paramBullet.BitField, paramBullet.attacker, kCharacter))
				{
					flag = true;
				}
			}
			else if (paramBullet.eAttackSystemType == EAttackSystemType.Skill && !KBitFlagCheck.IsApplyTarget(paramBullet.BitField, paramBullet.attacker, kCharacter))
			{
				flag = true;
			}
			if (flag)
			{
				list.Remove(kCharacter);
				i--;
			}
		}
		if (list.Count > 0)
		{
			return list[0];
		}
		return null;
	}
}
public class KPierceBitFlag
{
    /// <summary>
    /// True when any bit of bitFlag is set in byBitField, e.g. field 0b0110 with flag 0b0010 gives
    /// 2, so true.
    /// </summary>
    public static bool HasThisFlag(byte byBitField, EPierceBitFlag bitFlag)
    {
        int num = (int)(byBitField & (byte)bitFlag);
        if (num > 0)
        {
            return true;
        }
        return false;
    }
}
public class KCamera : KObject
{
    /// <summary>
    /// The camera that is active now, shared by every KCamera and changed only by Acquire and
    /// Unacquire.
    /// </summary>
    private static KCamera _current;

    private KCamera _prevCamera;

    private bool _isAcquire;

    public static KCamera current
    {
        get
        {
            return KCamera._current;
        }
    }

    public bool isAcquire
    {
        get
        {
            return this._isAcquire;
        }
    }

    public Camera unityCamera
    {
        get
        {
            return base.GetComponent<Camera>();
        }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        this._isAcquire = false;
    }

    /// <summary>
    /// Takes over from target: hides it, becomes current, and keeps it so Unacquire can restore it.
    /// Acquiring itself does nothing; with no target, the camera only becomes current.
    /// </summary>
    public void Acquire(KCamera target, bool isCopied)
    {
        if (target == this)
        {
            return;
        }
        if (target == null)
        {
            KCamera._current = this;
            return;
        }
        this._isAcquire = true;
        this._prevCamera = target;
        this._prevCamera.gameObject.SetActive(false);
        KCamera._current = this;
        // With isCopied, this camera takes on the hidden camera's settings.
        if (isCopied)
        {
            base.camera.CopyFrom(target.camera);
        }
    }

    /// <summary>
    /// Must follow an Acquire that had a target, since it reactivates _prevCamera and makes it
    /// current again.
    /// </summary>
    public void Unacquire()
    {
        this._isAcquire = false;
        this._prevCamera.gameObject.SetActive(true);
        KCamera._current = this._prevCamera;
        this._prevCamera = null;
    }

    public void Zoom(float distance)
    {
    }

    /// <summary>
    /// Moves the camera along its forward axis at one unit per second of finalDeltaTime until
    /// durationTime has passed.
    /// </summary>
    private IEnumerator DoZoom(float distance, float durationTime)
    {
        Vector3 pos = base.transform.position;
        float deltaTime = 0f;
        while (deltaTime < durationTime)
        {
            deltaTime += base.finalDeltaTime;
            pos += base.transform.forward * base.finalDeltaTime;
            base.transform.position = pos;
            yield return null;
        }
    }

    public static KCamera CreateCamera(string cameraName, bool hasAcquire, bool isCopied)
    {
        GameObject gameObject = new GameObject(cameraName);
        Camera camera = gameObject.AddComponent<Camera>();
        // Depth -1 makes this camera render before cameras with a higher depth.
        camera.depth = -1f;
        camera.fieldOfView = 50f;
        // Every layer bit is set except the UI layer's: subtracting the UI bit from -1 (all bits
        // set) clears just that bit.
        camera.cullingMask = -1 - (1 << LayerMask.NameToLayer("UI"));
        KCamera kCamera = gameObject.AddComponent<KCamera>();
        if (hasAcquire)
        {
            kCamera.Acquire(KCamera.current, isCopied);
        }
        return kCamera;
    }
}
[AddComponentMenu("Camera/SmoothFollw Camera")]
public class KSmoothFollwCamera : MonoBehaviour
{
    public enum ZOOMSTATE
    {
        ZOOM_IN,
        ZOOM_OUT,
        ZOOM_ING
    }

    public enum PVPZOOMSTATE
    {
        ZOOM_NONE,
        ZOOM_IN,
        ZOOM_IN_ING,
        ZOOM_OUT,
        ZOOM_OUT_ING
    }

    public Transform target;

    public float targetOffset;

    public float distance = 5f;

    public float height = 5f;

    public float heightDamping = 3f;

    public float rotationDamping = 3f;

    public float rotationY = 180f;

    public bool isAxisMoveX;

    public bool isAxisMoveZ;

    private Quaternion originRot;

    [SerializeField]
    private float shakeIntensityStep;

    private float shakeIntensity;

    private Camera mainCam;

    private RecCameraTable cameraTable;

    private PVPZOOMSTATE pvpZoomState;

    private float fovTime;

    [SerializeField]
    private float zoomSpeed = 3f;

    private ZOOMSTATE zoomState;

    public ZOOMSTATE ZoomState
    {
        get
        {
            return zoomState;
        }
    }

    public float MinFOV
    {
        get;
        set;
    }

    public float MaxFOV
    {
        get;
        set;
    }

    public Camera FxCam
    {
        get;
        set;
    }

    private void Awake()
    {
        // Raid maps use camera record 2 and all others use record 1. StartZoom reads its zoom
        // settings from this record.
        if (KGlobalData.Ins.isRaid)
        {
            cameraTable = SingletonSD<CameraTable, int, RecCameraTable>.Ins.GetRecord(2);
        }
        else
        {
            cameraTable = SingletonSD<CameraTable, int, RecCameraTable>.Ins.GetRecord(1);
        }
    }

    private void Start()
    {
        shakeIntensity = 0f;
        fovTime = 0f;
        // Pet PvP begins in the zoom-out state.
        pvpZoomState = PVPZOOMSTATE.ZOOM_OUT;
        mainCam = base.gameObject.GetComponent<Camera>();
    }

    /// <summary>
    /// Runs after all Update calls so the camera follows the target's final position each frame.
    /// </summary>
    private void LateUpdate()
    {
        if (KGlobalData.Ins.isPetPVP)
        {
            PetPVPUpdate();
        }
        if (target)
        {
            float y = target.eulerAngles.y - 90f;
            float y2 = target.position.y + height;
            float y3 = base.transform.eulerAngles.y;
            float y4 = base.transform.position.y;
            y3 = Mathf.LerpAngle(y3, y, rotationDamping * KTime.deltaTime);
            // Height eases toward target height plus height, covering heightDamping times
            // deltaTime of the remaining gap each frame.
            y4 = Mathf.Lerp(y4, y2, heightDamping * KTime.deltaTime);
            Quaternion t = Quaternion.Euler(0f, rotationY, 0f);
            Vector3 position = target.position;
            // Sits distance behind the target along forward turned by rotationY. With rotationY
            // 180 and distance 5, the offset is +5 on z.
            position -= t * Vector3.forward * distance;
            // Axis modes track only X or only Z, plus the damped height, and do not turn the
            // camera.
            if (isAxisMoveX)
            {
                Vector3 position2 = base.transform.position;
                position2.x = position.x;
                position2.y = y4;
                base.transform.position = position2;
            }
            else if (isAxisMoveZ)
            {
                Vector3 position3 = base.transform.position;
                position3.z = position.z;
                position3.y = y4;
                base.transform.position = position3;
            }
            else if (!isAxisMoveX && !isAxisMoveZ)
            {
                position.y = y4;
                base.transform.position = position;
                Vector3 position4 = target.position;
                // The free mode looks at a point targetOffset ahead of the target along world z.
                position4 += Vector3.forward * targetOffset;
                base.transform.LookAt(position4, Vector3.up);
            }
            // Shake adds a random offset of up to shakeIntensity and jitters originRot by up to
            // 0.2 times it. Intensity falls by shakeIntensityStep each frame, so intensity 1 with
            // step 0.1 lasts 10 frames.
            if (shakeIntensity > 0f)
            {
                base.transform.position = base.transform.transform.position + UnityEngine.Random.insideUnitSphere * shakeIntensity;
                base.transform.rotation = new Quaternion(originRot.x + UnityEngine.Random.Range(0f - shakeIntensity, shakeIntensity) * 0.2f, originRot.y + UnityEngine.Random.Range(0f - shakeIntensity, shakeIntensity) * 0.2f, originRot.z + UnityEngine.Random.Range(0f - shakeIntensity, shakeIntensity) * 0.2f, originRot.w + UnityEngine.Random.Range(0f - shakeIntensity, shakeIntensity) * 0.2f);
                shakeIntensity -= shakeIntensityStep;
            }
        }
    }

    /// <summary>
    /// Stops once the PvP result is shown. Otherwise it aims at the pets' center and picks a zoom
    /// direction from whether the pets fit on screen with a 0.3 margin.
    /// </summary>
    public void PetPVPUpdate()
    {
        if (KPetPVPIngameUI.Ins != null && KPetPVPIngameUI.Ins.IsResult)
        {
            return;
        }
        float num = 0.3f;
        mainCam.transform.LookAt(KSingleton<KPetManager>.ins.GetPetsCenter(), Vector3.up);
        if (pvpZoomState == PVPZOOMSTATE.ZOOM_NONE)
        {
            if (KSingleton<KPetManager>.ins.InPetScreen(mainCam, num))
            {
                fovTime = 0f;
                pvpZoomState = PVPZOOMSTATE.ZOOM_IN;
            }
            else
            {
                fovTime = 0f;
                pvpZoomState = PVPZOOMSTATE.ZOOM_OUT;
            }
        }
        if (pvpZoomState == PVPZOOMSTATE.ZOOM_IN)
        {
            fovTime += KTime.deltaTime;
            // The FOV is set at MaxFOV plus fovTime/5 of the gap to the current FOV. fovTime wraps
            // at 1 second, so the weight stays under 0.2. For example, fovTime 0.5 gives MaxFOV
            // plus 0.1 of that gap.
            mainCam.fieldOfView = Mathf.Lerp(MaxFOV, mainCam.fieldOfView, fovTime / 5f);
            if (fovTime >= 1f)
            {
                fovTime = 0f;
            }
            // Returns to ZOOM_NONE once the pets fit, and the next frame chooses a direction
            // again.
            if (KSingleton<KPetManager>.ins.InPetScreen(mainCam, num))
            {
                pvpZoomState = PVPZOOMSTATE.ZOOM_NONE;
            }
        }
        else if (pvpZoomState == PVPZOOMSTATE.ZOOM_OUT)
        {
            fovTime += KTime.deltaTime;
            mainCam.fieldOfView = Mathf.Lerp(MinFOV, mainCam.fieldOfView, fovTime / 5f);
            if (fovTime >= 1f)
            {
                fovTime = 0f;
            }
            if (KSingleton<KPetManager>.ins.InPetScreen(mainCam, num))
            {
                pvpZoomState = PVPZOOMSTATE.ZOOM_NONE;
            }
        }
        // FxCam must be assigned before pet PvP runs, because it copies the main camera's FOV
        // every frame.
        FxCam.fieldOfView = mainCam.fieldOfView;
    }

    /// <summary>
    /// Records the current rotation as the base that shake jitter is applied around.
    /// </summary>
    public void ShakeingCamera(float intensity, float IntensityStep)
    {
        originRot = base.transform.rotation;
        shakeIntensity = intensity;
        shakeIntensityStep = IntensityStep;
    }
	
	public void Zoom(ZOOMSTATE state)
	{
		// Passing ZOOM_ING does nothing; the coroutine is started by name, so it can be stopped by
		// that name.
		if (state != ZOOMSTATE.ZOOM_ING)
		{
			StartCoroutine("StartZoom", state);
		}
	}

	/// <summary>
	/// Applies the chosen record's offset, damping and rotation at once, then eases distance and
	/// height over frames. Mathf.Lerp clamps time at 1, so both reach their exact targets. With
	/// zoomSpeed 3 and 60 FPS, that takes about 20 frames, after which the state and zoom button
	/// are updated.
	/// </summary>
	private IEnumerator StartZoom(ZOOMSTATE state)
	{
		ZOOMSTATE newState = state;
		float time = 0f;
		float currentDistance = distance;
		float currentHeight = height;
		float destDistance;
		float destHeight;
		if (newState == ZOOMSTATE.ZOOM_IN)
		{
			destDistance = cameraTable.zin_Distance;
			destHeight = cameraTable.zin_Height;
			targetOffset = cameraTable.zin_TargetOffset;
			heightDamping = cameraTable.zin_HeightDamping;
			rotationDamping = cameraTable.zin_RotationDamping;
			rotationY = cameraTable.zin_RotationY;
		}
		else
		{
			destDistance = cameraTable.zout_Distance;
			destHeight = cameraTable.zout_Height;
			targetOffset = cameraTable.zout_TargetOffset;
			heightDamping = cameraTable.zout_HeightDamping;
			rotationDamping = cameraTable.zout_RotationDamping;
			rotationY = cameraTable.zout_RotationY;
		}
		zoomState = ZOOMSTATE.ZOOM_ING;
		while (zoomState == ZOOMSTATE.ZOOM_ING)
		{
			time += KTime.deltaTime * zoomSpeed;
			distance = Mathf.Lerp(currentDistance, destDistance, time);
			height = Mathf.Lerp(currentHeight, destHeight, time);
			if (distance == destDistance && height == destHeight)
			{
				zoomState = newState;
                KIngameUI.Ins.SetZoomButtonImage(zoomState);
			}
			yield return null;
		}
	}
}
public class KSubCamera : KObject
{
    public Camera prevCamera;

    public bool isAcquire;

    protected override void OnCreate()
    {
        base.OnCreate();
        isAcquire = false;
    }

    /// <summary>
    /// Hides whatever Camera.main returns now and keeps it so Unacquire can show it again.
    /// </summary>
    public void Acquire()
    {
        isAcquire = true;
        prevCamera = Camera.main;
        prevCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Must follow Acquire, since it reactivates prevCamera.
    /// </summary>
    public void Unacquire()
    {
        isAcquire = false;
        prevCamera.gameObject.SetActive(true);
        prevCamera = null;
    }
}
