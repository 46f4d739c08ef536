/*
 * Runs one monster character in a Unity scene. A coroutine state machine, DoEnemyAI, acts on the
 * current enemyAI value. Every change of state goes through NextAI, which calls OnChangeAI with
 * the old and new states, stores the new state, can restart the coroutine, and on the host sends
 * the change to peers. Separate motion coroutines move the CharacterController directly for
 * lunges, retreats, dashes, pulls, knockbacks and floats, and most of them switch the NavMeshAgent
 * off while they run. Hits and abnormal effects come in through the Struck and Abnormal overrides,
 * which change state and start motions. SetEnemy must load a table record before the many members
 * that read recNpcTable are used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region FieldMotion
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// The base call updates the time scale first. Reapplying the move speed then lets SetSpeed
    /// multiply it by the new finalTimeScale; for example, moveSpeed 4 at scale 0.5 gives agent
    /// speed 2 and acceleration 4.
    /// </summary>
    protected override void OnChangeTimeScale(float timeScale)
    {
        base.OnChangeTimeScale(timeScale);

        SetSpeed(enemyAbility.moveSpeed);
    }

    /// <summary>
    /// Each Start method stores the enumerator it launches in one of these handles, so the matching
    /// Stop method can pass the same object to StopCoroutine; most Do coroutines set their own
    /// handle back to null when they finish normally.
    /// </summary>
    private System.Collections.IEnumerator mMotionRetreat;
    private System.Collections.IEnumerator mMotionDash;
    private System.Collections.IEnumerator mMotionPull;
    private System.Collections.IEnumerator mMotionKnockback;
    /// <summary>
    /// Holds the inner CommonMotionFloat started by HostMotionFloat or RemoteMotionFloat.
    /// StopMotionFloat stops this handle as well, because stopping the outer coroutine does not
    /// stop a coroutine it launched with StartCoroutine.
    /// </summary>
    private System.Collections.IEnumerator mCommonMotionFloatPtr;
    private System.Collections.IEnumerator mMotionFloatPtr;
    private System.Collections.IEnumerator mMotionAttackFrontPtr;

    /// <summary>
    /// Reads the controller cached by OnInitializeMotion, so it is only valid after OnInitialize
    /// has run.
    /// </summary>
    public float CharacterRadius { get { return mCharacterController.radius; } }

    private CharacterController mCharacterController;

    /// <summary>
    /// Caches the CharacterController that every motion coroutine moves; OnInitialize calls this
    /// before it starts the AI loop.
    /// </summary>
    private void OnInitializeMotion()
    {
        mCharacterController = GetComponent<CharacterController>();
    }

    /// <summary>
    /// Lunges the monster forward along its current facing during a normal attack. The distance and
    /// speed come from the current attack record, so the lunge lasts attackFront /
    /// attackFrontSpeed; for example, 2 / 8 gives 0.25 s. Any earlier lunge is stopped first, and
    /// nothing starts while the monster is in an abnormal state.
    /// </summary>
    private void StartAttackFront()
    {
        StopAttackFront();

        if (IsAbnormalState()) {
            return;
        }

        // A zero distance means the attack has no lunge, and a zero speed would make the duration
        // division meaningless, so either value skips the motion.
        if (recentUseAttack.attackFront == 0 || recentUseAttack.attackFrontSpeed == 0)
            return;

        float attackFront = recentUseAttack.attackFront;
        float speed = recentUseAttack.attackFrontSpeed;
        float durationTime = attackFront / speed;

        // The direction is captured once, so turning during the lunge does not bend its path.
        mMotionAttackFrontPtr = DoMotionAttackFront(transform.forward, durationTime, speed);
        StartCoroutine(mMotionAttackFrontPtr);
    }
    private void StopAttackFront()
    {
        if (mMotionAttackFrontPtr != null) {
            StopCoroutine(mMotionAttackFrontPtr);
            mMotionAttackFrontPtr = null;
        }
    }
    /// <summary>
    /// Each frame moves Speed * finalDeltaTime along Direction and adds the frame time to a timer,
    /// until the timer reaches DurationTime or the monster dies. The total distance is about Speed
    /// * DurationTime and can exceed it by up to one frame. The agent is off during the loop so it
    /// does not steer against these moves.
    /// </summary>
    private IEnumerator DoMotionAttackFront(Vector3 Direction, float DurationTime, float Speed)
    {
        SetNavMeshAgentEnable(false);
        float deltaTime = 0;
        while (deltaTime < DurationTime && !isDead) {
            deltaTime += finalDeltaTime;
            mCharacterController.Move(Direction * Speed * finalDeltaTime);
            yield return null;
        }
        // Re-enabling only takes effect on the host, because SetNavMeshAgentEnable ignores enable
        // requests elsewhere.
        SetNavMeshAgentEnable(true);
        mMotionAttackFrontPtr = null;

    }

    /// <summary>
    /// AttackStruck calls this with a direction pointing away from the attacker. The abnormal-state
    /// check runs before StopRetreat, so a retreat already in progress keeps running if the monster
    /// is stunned, pulled and so on.
    /// </summary>
    private void StartRetreat(Vector3 Direction, float DurationTime, float Speed)
    {
        if (IsAbnormalState()) {
            return;
        }

        StopRetreat();

        mMotionRetreat = DoMotionRetreat(Direction, DurationTime, Speed);
        StartCoroutine(mMotionRetreat);
    }
    private void StopRetreat()
    {
        if (mMotionRetreat != null) {
            StopCoroutine(mMotionRetreat);
        }
        mMotionRetreat = null;
    }

    /// <summary>
    /// Uses the same timed loop as DoMotionAttackFront: a fixed direction and speed, summed frame
    /// time, an early exit on death, and the agent switched off for the duration.
    /// </summary>
    private IEnumerator DoMotionRetreat(Vector3 Direction, float DurationTime, float Speed)
    {
        SetNavMeshAgentEnable(false);
        float deltaTime = 0;
        while (deltaTime < DurationTime && !isDead) {
            deltaTime += finalDeltaTime;
            mCharacterController.Move(Direction * Speed * finalDeltaTime);
            yield return null;
        }
        SetNavMeshAgentEnable(true);
        mMotionRetreat = null;
    }

    // Dash
    private void StartMotionDash(Vector3 direction, float durationTime, float speed, bool moveCollider)
    {
        // Restarts any dash already running. The fixed 5 is the height passed to DoMotionDash, and
        // it is only used when moveCollider is true.
        StopMotionDash();

        mMotionDash = DoMotionDash(direction, durationTime, speed, moveCollider, 5);
        StartCoroutine(mMotionDash);
    }
    private void StopMotionDash()
    {
        if (mMotionDash != null) {
            StopCoroutine(mMotionDash);
        }
        mMotionDash = null;
    }
    /// <summary>
    /// Clears the agent's path and switches the agent off, then moves the controller for
    /// durationTime. When moveCollider is set, the controller's centre is raised to the given
    /// height for the dash and put back afterwards. When the dash ends, the monster goes to Idle
    /// and drops its target, so it picks its next move from scratch. This coroutine does not clear
    /// mMotionDash; StopMotionDash does that.
    /// </summary>
    private IEnumerator DoMotionDash(Vector3 direction, float durationTime, float speed, bool moveCollider, float height)
    {
        StopNavMeshAgent();
        SetNavMeshAgentEnable(false);
        // The original centre is saved so it can be restored exactly. If StopMotionDash ends the
        // coroutine before the loop finishes, the restore and the agent re-enable below do not
        // run.
        Vector3 backup = mCharacterController.center;

        if (moveCollider) {
            mCharacterController.center = new Vector3(backup.x, height, backup.z);
        }
        float deltaTime = 0;
        while (deltaTime < durationTime && !isDead) {
            deltaTime += finalDeltaTime;
            mCharacterController.Move(direction * speed * finalDeltaTime);
            yield return null;
        }
        if (moveCollider) {
            mCharacterController.center = backup;
        }

        SetNavMeshAgentEnable(true);
        StopNavMeshAgent();

        // On the host, NextAI also sends the Idle state to peers, and SetAttackTarget(null) then
        // sends the cleared attack.
        NextAI(KEnemy.AI.Idle);
        SetAttackTarget(null);
    }

    // Pull
    private void StartMotionPull(Vector3 dest, float speed)
    {
        // Replaces any pull in progress with a new one toward dest.
        StopMotionPull();

        mMotionPull = DoMotionPull(dest, speed);
        StartCoroutine(mMotionPull);
    }
    private void StopMotionPull()
    {
        if (mMotionPull != null) {
            StopCoroutine(mMotionPull);
        }
        mMotionPull = null;
    }
    /// <summary>
    /// Has no time limit: the pull runs for as long as enemyAI stays Pull and the monster is alive,
    /// so it ends when something else changes the state, such as the Pull release going to Idle.
    /// The direction is recomputed every frame, so the monster homes on dest and can move back and
    /// forth around it once it arrives. The agent is only stopped here, not disabled.
    /// </summary>
    private IEnumerator DoMotionPull(Vector3 dest, float speed)
    {
        StopNavMeshAgent();

        Vector3 direction = Vector3.zero;
        float deltaTime = 0;
        while (enemyAI == KEnemy.AI.Pull && !isDead) {
            direction = (dest - transform.position).normalized;

            deltaTime += finalDeltaTime;
            mCharacterController.Move(direction * speed * finalDeltaTime);
            yield return null;
        }
        // Setting the agent's destination to the current position keeps the agent from walking
        // back toward an old path once the pull ends.
        StopNavMeshAgent();
        mMotionPull = null;
    }

    // Knockback
    private void StartMotionKnockback(KCharacter target, float durationTime, float speed)
    {
        StopMotionKnockback();

        mMotionKnockback = DoMotionKnockback(target, durationTime, speed);
        StartCoroutine(mMotionKnockback);
    }
    private void StopMotionKnockback()
    {
        if (mMotionKnockback != null) {
            StopCoroutine(mMotionKnockback);
        }
        mMotionKnockback = null;
    }
    /// <summary>
    /// Pushes the monster straight away from target for durationTime at speed. With no target, it
    /// moves backwards from its own facing.
    /// </summary>
    private IEnumerator DoMotionKnockback(KCharacter target, float durationTime, float speed)
    {
        StopNavMeshAgent();

		// 방향
        Vector3 direction = Vector3.zero;
        if (target != null) {
            // The direction is the normalized full 3D offset, including any height difference; for
            // example, with the attacker at (0,0,0) and the monster at (3,0,4), it is (0.6,0,0.8).
            direction = -(target.transform.position - transform.position).normalized;
        } else {
            direction = -transform.forward;
        }

        float deltaTime = 0;
        while (deltaTime < durationTime && !isDead) {
            deltaTime += finalDeltaTime;
            mCharacterController.Move(direction * speed * finalDeltaTime);
            yield return null;
        }
        StopNavMeshAgent();
        mMotionKnockback = null;
    }

    // Float
    public void StartMotionFloat(KFloatInfoEx FloatInfoEx)
    {
        // On the host, HostMotionFloat owns the agent and the state change after landing. Peers
        // only run the movement and get state changes from the host's NextAI messages. Any float
        // already in progress is stopped first.
        StopMotionFloat();

        if (KGlobalData.Ins.isHost) {
            mMotionFloatPtr = HostMotionFloat(FloatInfoEx);
        } else {
            mMotionFloatPtr = RemoteMotionFloat(FloatInfoEx);
        }
        StartCoroutine(mMotionFloatPtr);
    }
    /// <summary>
    /// Stops the outer float coroutine and the inner one; each handle is checked on its own, so
    /// either may already be null.
    /// </summary>
    public void StopMotionFloat()
    {
        if (mMotionFloatPtr != null) {
            StopCoroutine(mMotionFloatPtr);
            mMotionFloatPtr = null;
        }

        if (mCommonMotionFloatPtr != null) {
            StopCoroutine(mCommonMotionFloatPtr);
            mCommonMotionFloatPtr = null;
        }
    }
    /// <summary>
    /// Moves in three phases. First it rises at currentSpeed for DurationTimeUp. Then it sinks for
    /// as long as CanIDown() is true. Then it keeps sinking until the controller reports ground;
    /// when CheckGround returns true with Up set, it moves up by the reported Distance and stops.
    /// currentSpeed is read every frame, so the float info object can change the speed mid-flight.
    /// An optional afterDelay wait comes at the end.
    /// </summary>
    private IEnumerator CommonMotionFloat(KFloatInfoEx FloatInfoEx)
    {
        // 위로 올라가다
        float DeltaTime = 0;
        while (DeltaTime < FloatInfoEx.DurationTimeUp) {
            DeltaTime += finalDeltaTime;
            Vector3 Delta = Vector3.up * FloatInfoEx.currentSpeed * finalDeltaTime;
            mCharacterController.Move(Delta);

            yield return null;
        }

        // 스턴 상태
        while (FloatInfoEx.CanIDown()) {
            Vector3 Delta = -Vector3.up * FloatInfoEx.currentSpeed * finalDeltaTime;
            mCharacterController.Move(Delta);

            yield return null;
        }

        // 바닥에 도착할 떄 .....별로 의미가 없을 수 있겠다.
        bool Up = false;
        float Distance = 0.0f;
        while (!mCharacterController.isGrounded) {
            Vector3 Delta = -Vector3.up * FloatInfoEx.currentSpeed * finalDeltaTime;
            mCharacterController.Move(Delta);

            if (CheckGround(ref Up, ref Distance) && Up) {
                Delta = Vector3.up * Distance;
                mCharacterController.Move(Delta);
                break;
            }
            yield return null;
        }

        if (FloatInfoEx.recAb.afterDelay > 0) {
            // WaitForSeconds counts scaled Unity time, not finalDeltaTime, so this delay follows
            // Time.timeScale rather than this character's own time scale.
            yield return new WaitForSeconds(FloatInfoEx.recAb.afterDelay);
        }
    }
    /// <summary>
    /// Clears the path and switches the agent off for the whole float, waits for the shared
    /// movement to finish, then restores the agent. It then forces Float_Back immediately, which
    /// plays the get-up animation and returns the monster to Idle.
    /// </summary>
    private IEnumerator HostMotionFloat(KFloatInfoEx FloatInfoEx)
    {
        StopNavMeshAgent();
        SetNavMeshAgentEnable(false);

        mCommonMotionFloatPtr = CommonMotionFloat(FloatInfoEx);
        yield return StartCoroutine(mCommonMotionFloatPtr);

        SetNavMeshAgentEnable(true);
        StopNavMeshAgent();

        NextAI(KEnemy.AI.Float_Back, true);
    }
    private IEnumerator RemoteMotionFloat(KFloatInfoEx FloatInfoEx)
    {
        // The coroutine is stored in mCommonMotionFloatPtr so StopMotionFloat can cancel it.
        mCommonMotionFloatPtr = CommonMotionFloat(FloatInfoEx);
        yield return StartCoroutine(mCommonMotionFloatPtr);
    }

    // 현실적인계산법들
    public static Vector3 CalulateAvailableNavMeshPlane(Vector3 startPosition, Vector3 startDirection, float angle, float distance)
    {
        // Tries up to 360 / angle directions, rotating startDirection by angle around the up axis
        // after each failure, and returns the first point at distance that NavMesh.Raycast can
        // reach without being blocked. With angle 30 that is 12 tries: the start direction, then
        // +30°, +60° and so on up to +330°. Vector3.zero means no direction worked, which callers
        // treat as failure.
        int count = (int)(360.0f / angle);
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.up);

        NavMeshHit hit;
        Vector3 destination = startPosition + startDirection * distance;
        for (int i = 0; i < count; i++) {
            // NavMesh.Raycast returns true when the straight path is blocked before destination,
            // so false means the whole segment is walkable. The -1 mask allows every area.
            if (!NavMesh.Raycast(startPosition, destination, out hit, -1)) {
                return destination;
            }
            startDirection = q * startDirection;
            // Normalizing after each rotation stops small rounding errors from changing the step
            // length over several turns.
            startDirection = startDirection.normalized;
            destination = startPosition + startDirection * distance;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// True for the nine crowd-control or scripted states. StartAttackFront and StartRetreat check
    /// it so that neither starts while one of these states is active.
    /// </summary>
    public bool IsAbnormalState()
    {
        if (enemyAI == KEnemy.AI.Float || enemyAI == KEnemy.AI.Float_Back
            || enemyAI == KEnemy.AI.Freeze || enemyAI == KEnemy.AI.Knockback
            || enemyAI == KEnemy.AI.Knockdown || enemyAI == KEnemy.AI.Knockdown_Back
            || enemyAI == KEnemy.AI.Pull || enemyAI == KEnemy.AI.SpecialAct
            || enemyAI == KEnemy.AI.Stun) {
            return true;
        }
        return false;
    }

    public static List<RaycastHit> DetectDirectionAll(Vector3 origin, Vector3 direction, float radius, float distance)
    {
        // Returns every sphere-cast hit along direction in a new list; Physics.SphereCastAll does
        // not sort its hits by distance.
        return new List<RaycastHit>(Physics.SphereCastAll(origin, radius, direction, distance));
    }

    /// <summary>
    /// Checks a box-shaped corridor ahead with five rays, each starting half a unit above the feet:
    /// one forward from the centre, one each to the left and right for halfWidth, and one forward
    /// from each side point halfWidth out. Only each ray's first hit counts. A collider is added
    /// only if it is not already in the list and, when tags are given, if its tag matches one of
    /// them. Returns true only when this call added at least one collider. A zero halfWidth skips
    /// the two side rays, and a zero distance skips the three forward rays.
    /// </summary>
    public bool DetectForward(
                                    ref List<Collider> colliders // 리턴에 ref 파라미터가 됨
                                  , float halfWidth
                                  , float distance
                                  , string[] includeConditionTags)
    {
        bool result = false;

        // Degree to Direction Vector3
        Vector3 leftDirection = transform.TransformDirection(Vector3.left);
        Vector3 rightDirection = transform.TransformDirection(Vector3.right);
        Vector3 forwardDirection = transform.forward;

        Vector3 origin = transform.position;
        origin.y += 0.5f;


        RaycastHit hit;

        Vector3[] origines = 
        {origin, 
         origin,
         origin, 
         origin + leftDirection * halfWidth,
         origin + rightDirection * halfWidth};
        
        Vector3[] directions = 
        {forwardDirection,
         leftDirection,
         rightDirection,
         forwardDirection,
         forwardDirection};

        float[] distances = 
        {
            distance,
            halfWidth,
            halfWidth,
            distance,
            distance
        };

        for (int i = 0; i < origines.Length; i++) {
            if (distances[i] == 0)
                continue;

            if (Physics.Raycast(origines[i], directions[i], out hit, distances[i])) {
                Collider collider = hit.collider;

                if (collider == null)
                    continue;

                if (!colliders.Contains(collider)) {
                    if (includeConditionTags == null || includeConditionTags.Length == 0) {
                        colliders.Add(collider);
                        result = true;
                    } else {
                        for (int j = 0; j < includeConditionTags.Length; j++) {
                            // string.CompareTo returns 0 when the tag equals the collider's tag.
                            if (includeConditionTags[j].CompareTo(collider.tag) == 0) {
                                colliders.Add(collider);
                                result = true;
                            }
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// True when the first hit of any of the five corridor rays is tagged "Wall". A wall behind a
    /// nearer, untagged collider is not found, because each ray reports only its closest hit.
    /// </summary>
    public bool ForwardWall(float halfWidth, float frontDistance)
    {
        List<Collider> colliders = new List<Collider>();

        string[] includeConditionTags = new string[] {
            "Wall",
        };

        if (DetectForward(ref colliders, halfWidth, frontDistance, includeConditionTags)) {
            if (colliders.Count > 0) {
                return true;
            } else {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Measures distance on the ground plane by zeroing both heights; for example, (0,0,0) and
    /// (3,5,4) are 5 apart.
    /// </summary>
    public float Dist2d(Vector3 p1, Vector3 p2)
    {
        p1.y = 0;
        p2.y = 0;
        return Vector3.Distance(p1, p2);
    }

}
#endregion

#region Field
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// None means no attack is chosen yet, and the Idle state then calls DecideNextAttack. Attack
    /// and Skill choose which table recentUseAttack and recentUseSkill read.
    /// </summary>
    public enum AttackType
    {
        None,
        Attack,
        Skill,
    }
    /// <summary>
    /// None marks a monster that has not been spawned (see isSpawned), and NextAI refuses to set
    /// it. Die is final, because NextAI refuses every change out of it.
    /// </summary>
    public enum AI
    {
        None = 0,
        Awake,
        Lock,
        Idle,
        Move,
        Move_Adjust,
        Struck,
        Attack,
        Die,
        Back,
        Knockback,
        Pull,
        Stun,
        Knockdown,
        Knockdown_Back,
        Float,
        Float_Back,
        Freeze,
        SpecialAct,
    }

    // 우선순위 액션
    
    public int NormalAvoidancePriority { get; private set; }
    /// <summary>
    /// Counts down from 1 s after SetAvoidancePriority; when it reaches zero,
    /// Update_RestoreAvoidance puts the normal priority back.
    /// </summary>
    public float AvoidanceRemainTime { get; private set; }

    public UnityEngine.NavMeshAgent navMeshAgent { get; private set; }
    public UnityEngine.NavMeshObstacle navMeshObstacle { get; private set; }
    public KEnemyRemoter enemyRemoter { get; private set; }
    public KAnimationController enemyAnimation { get; private set; }
    public GameObject shadow { get { return _shadowObject; } }

    /// <summary>
    /// Set by OnTriggerEnter_FeedBackByBullet to the bullet's position, or to the first wall point
    /// between the monster and the bullet.
    /// </summary>
    public Vector3 BulletCollsionPoint = Vector3.zero;  //총알 충돌 지점.
    public KEnemyAttackPattern enemyAttackPattern { get; private set; }
    public KEnemyExtra enemyExtra { get; private set; }
    public KEnemyAnimationEvents enemyAnimationEvents { get; private set; }
    public RecNpcTable recNpcTable { get; private set; }

    public KCharacter attackTarget { get; private set; }

    /// <summary>
    /// The cast works because OnCreate stores a KEnemyAbillity in baseAbility.
    /// </summary>
    public KEnemyAbillity enemyAbility {
        get { return (KEnemyAbillity)baseAbility; }
        private set { baseAbility = value; }
    }

    public float enemyHP {
        get {
            if (enemyAbility == null) {
                return 0;
            }
            return enemyAbility.hp;
        }
    }

    /// <summary>
    /// Returns 0 when there is no ability or when hp or maxHP is not positive; otherwise it returns
    /// hp / maxHP, for example 30 / 120 = 0.25. The setter clamps to 0..1 before scaling, so 1.5
    /// means full HP. Setting 0 lets the host's OnUpdate move the monster to Die.
    /// </summary>
    public float enemyHPPercent {
        get {
            if (enemyAbility == null || enemyAbility.hp <= 0 || enemyAbility.maxHP <= 0) {
                return 0;
            }
            return enemyAbility.hp / enemyAbility.maxHP;
        }

        set {
            float percent = Mathf.Clamp01(value);
            enemyAbility.hp = percent * enemyAbility.maxHP;
        }
    }

    public bool IsBulletAttack {
        get {
            // Only normal attacks with a bullet record count; skills with bullets do not make this
            // true.
            if (currentAttackType == KEnemy.AttackType.Attack && recentUseAttack.BulletTID > 0) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// DecideNextAttack sets this to false for RandomTarget actions, so OnStruck does not switch
    /// the target to whoever hits the monster while a random target is being attacked.
    /// </summary>
    public bool IsEnableStruckAttackTarget { get; set; }

    /// <summary>
    /// Looks the record up on every access, with no cache. It is null whenever the current attack
    /// type is not Attack.
    /// </summary>
    public RecAttackTable recentUseAttack {
        get {
            if (currentAttackType == AttackType.Attack) {
                return SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(currentAttackTID);
            } else {
                return null;
            }
        }
    }

    public RecSkillTable recentUseSkill {
        get {
            if (currentAttackType == AttackType.Skill) {
                return SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(currentAttackTID);
            } else {
                return null;
            }
        }
    }
    public AI enemyAI { get; private set; }
    /// <summary>
    /// Goes up each time the Attack state runs. The Idle back-off check needs a value above zero,
    /// so a monster never backs off before its first attack.
    /// </summary>
    public int attackCount { get; private set; }
    /// <summary>
    /// Goes up on every damaging hit, and once more in OnStruckDie.
    /// </summary>
    public int struckCount { get; private set; }

    /// <summary>
    /// When set, it is told about every new target so the spawned group can react; dynamically
    /// created enemies leave it null.
    /// </summary>
    public KBatchEnemy spawner { get; set; }

    /// <summary>
    /// Set by bullet feedback. While it is true, Idle and Move check for a wall in the bullet's
    /// path before they choose to attack from where they stand.
    /// </summary>
    public bool bulletAttackFailed;

    /// <summary>
    /// DecideNextAttackForce does nothing unless this is true; CreateDynamicEnemy sets it together
    /// with freezing movement and automatic attacks.
    /// </summary>
    public bool IsEditable;
    public bool isBossable;
    public bool isAttackable;
    public bool isStruckable;
    public bool isMovable;
    public bool isBackable;
    public float detectRadius;
    public AttackType currentAttackType;
    public int currentAttackTID;
    public float attackCoolTime;
    /// <summary>
    /// Copied from the Range of the chosen attack or skill record each time DecideNextAttack picks
    /// one.
    /// </summary>
    public float attackRange;
    /// <summary>
    /// Set once by OnStruckDie, so kill scoring and kill reports run at most once for each monster.
    /// </summary>
    public bool isStruckDie;
    /// <summary>
    /// Effects collected here are destroyed by ClearAttackFX when the monster enters Die.
    /// </summary>
    public List<GameObject> AttackFXList;

    public override int GetLevel()
    {
        // Reads recNpcTable, so it needs SetEnemy to have run first.
        return recNpcTable.Level;
    }
}

#region OnCreate
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// One material shared by every KEnemy, built lazily the first time sharedHitFlashMaterial is
    /// read.
    /// </summary>
    static private UnityEngine.Material mHitFlashMobMaterial;

    public override Material sharedHitFlashMaterial { 
        get 
        {
            // Builds an opaque white material with a fully transparent outline; each colour
            // property is set only if the shader has it.
            if (null == mHitFlashMobMaterial)
            {
                Color32 currentColor = new Color32(255, 255, 255, 255);
                Color32 outlineColor = currentColor;
                outlineColor.a = 0;

                Shader shader = Shader.Find("Custom/Toon Alpha");
                mHitFlashMobMaterial = new Material(shader);
                mHitFlashMobMaterial.color = currentColor;
                if (mHitFlashMobMaterial.HasProperty("_Color"))
                {
                    mHitFlashMobMaterial.SetColor("_Color", currentColor);
                }
                if (mHitFlashMobMaterial.HasProperty("_OutlineColor"))
                {
                    mHitFlashMobMaterial.SetColor("_OutlineColor", outlineColor);
                }        
            }
            return mHitFlashMobMaterial; 
        } 
    }

    /// <summary>
    /// The abnormal kinds this monster resists; both abnormal apply and release return early for
    /// these kinds. SetEnemy creates it, so it is null before then.
    /// </summary>
    public KEnumBitFlag<EAbnormalKind> abnormalRegist { get; private set; }

    /// <summary>
    /// Starts as true in OnCreate and becomes false only on the change from Awake to Idle, so hits
    /// during the emerge animation are ignored.
    /// </summary>
    public override bool ignoreStruckMessage { get { return mIgnoreStruckMessage; } }

    private bool mMoving;
    private bool mIgnoreStruckMessage;
    /// <summary>
    /// These two flags limit back-off to once per attack cycle: mCheckBacked makes the random roll
    /// happen only once, mAlreadyBacked records that a back-off started, and the Attack state
    /// resets both.
    /// </summary>
    private bool mAlreadyBacked;
    private bool mCheckBacked;

    public bool isMelee { get; private set; }
    /// <summary>
    /// The setter ignores assignments; this class writes base.isDead directly when it really marks
    /// the monster dead.
    /// </summary>
    public override bool isDead { get { return base.isDead; } set { } }
    public bool isAwaked { get; private set; }
    public bool isSpawned { get { return enemyAI != AI.None; } }

    /// <summary>
    /// A monster with no table record yet counts as an entity.
    /// </summary>
    public bool isEntity {
        get {
            return recNpcTable != null ? recNpcTable.Type == (int)eMonsterType.ENTITY : true;
        }
    }

    public bool isElite {
        get {
            return (recNpcTable.Grade == (int)eMonsterGrade.ELITE);
        }
    }

    /// <summary>
    /// Filled by the KnockDown abnormal before NextAI(Knockdown); the Knockdown state then reads
    /// its stand-up delay.
    /// </summary>
    public KKnockdownInfo mKnockdownInfo;

    /// <summary>
    /// Sets defaults and adds the helper components. The agent and the obstacle both start disabled
    /// until SetEnemy sets them up. The NextAI(None) call does nothing, because NextAI rejects
    /// None, so enemyAI keeps its default None and the monster counts as not spawned.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();

        mMoving = false;
        mIgnoreStruckMessage = true;

        // 추가.
        enemyAbility = new KEnemyAbillity();
        // 기본정보.
        characterType = CHARACTER_TYPE.MOB;
        AttackFXList = new List<GameObject>();

        // 기능의 추가.
        navMeshAgent = this.AddComponent<NavMeshAgent>();
        SetNavMeshAgentEnable(false);
        navMeshObstacle = this.AddComponent<NavMeshObstacle>();
        navMeshObstacle.enabled = false;
        enemyRemoter = this.AddComponent<KEnemyRemoter>();
        enemyAnimation = this.AddComponent<KAnimationController>();
        enemyAttackPattern = this.AddComponent<KEnemyAttackPattern>();
        enemyAnimationEvents = this.AddComponent<KEnemyAnimationEvents>();

        // 기타.
        isStruckDie = false;

        mAlreadyBacked = false;
        mCheckBacked = false;

        isMelee = true;
        attackTarget = null;

        isAwaked = false;
        attackCount = 0;
        struckCount = 0;

        detectRadius = 0;
        attackCoolTime = 0;
        attackRange = 0;
        bulletAttackFailed = false;
        NormalAvoidancePriority = KGlobalData.ENEMY_AVOIDANCEPRIORITY;
        NextAI(KEnemy.AI.None, false);

        if (isCollectedMaterials == false) {
            CollectMaterial("Mon_");
        }
    }

    protected override void OnInitialize()
    {
        // Takes an ID from the enemy generator only when none is set yet, so an ID assigned
        // earlier is kept.
        if (uniqueID == 0) {
            uniqueID = KSingleton<KCharacterManager>.ins.enemyIDGenerator.Generate();
        }

        base.OnInitialize();

        OnInitializeMotion();

        // Started by name because NextAI and QuitAI stop it by name; stopping by string only
        // affects coroutines that were started by string.
        StartCoroutine("DoEnemyAI");
    }

    /// <summary>
    /// Restores the avoidance priority every frame. On the host only, it kills the monster once HP
    /// reaches 0, unless a hit flash is still playing, the monster is already dying, or it is
    /// floating; a floating monster dies after the float ends. It also turns non-entity monsters
    /// toward their target in Idle and Move, and away from it in Back.
    /// </summary>
    protected override void OnUpdate(float deltaTime)
    {
        Update_RestoreAvoidance(deltaTime);

        if (KGlobalData.Ins.isHost) {
            if (!isHitFlashing) {
                // HP가 0이 되면 죽음.
                if (enemyAbility.hp <= 0 && enemyAI != KEnemy.AI.Die && enemyAI != KEnemy.AI.Float) {
                    NextAI(KEnemy.AI.Die, true);
                }
            }

            if (attackTarget != null) {
                if (isEntity == false && isDead == false) {
                    if (enemyAI == KEnemy.AI.Idle || enemyAI == KEnemy.AI.Move) {
                        // Slerp by 10 * deltaTime covers about a sixth of the remaining angle at
                        // 60 fps, which gives a quick but smooth turn.
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(attackTarget.transform.position - transform.position), 10.0f * deltaTime);
                    } else {
                        if (enemyAI == KEnemy.AI.Back) {
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - attackTarget.transform.position), 10.0f * deltaTime);
                        }
                    }
                }
            }
        }
    }
}
#endregion


#region AI Control
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// Ignored before spawning and during Die. The change is immediate, so the AI loop stops at
    /// once in the empty Lock case; OnChangeAI also freezes the animation and the agent.
    /// </summary>
    public void Lock()
    {
        if (enemyAI != AI.None && enemyAI != AI.Die) {
            NextAI(AI.Lock, true);
        }
    }

    public void Unlock()
    {
        // Only a locked monster is released, and it always returns to Idle.
        if (enemyAI == KEnemy.AI.Lock) {
            NextAI(KEnemy.AI.Idle, true);
        }
    }

    /// <summary>
    /// Runs before enemyAI is updated, so enemyAI still holds the old state. The first switch
    /// undoes what the old state set up, such as paused or zero-speed animation; the second sets up
    /// the new state.
    /// </summary>
    protected virtual void OnChangeAI(KEnemy.AI currentAI, KEnemy.AI nextAI)
    {
        // 변경 전.
        switch (currentAI) {
            case KEnemy.AI.Lock:
                SetAnimationSpeed(1.0f);
                break;
            case AI.Awake:
                // Monsters whose HP bar type is HIDDEN hide their bar once they finish emerging;
                // SetAttackTarget or ShowHPBar can show it again.
                if (hudHP != null && recNpcTable.HpbarType == (int)eMonsterHpbarType.HIDDEN)
                {
                    hudHP.isVisibled = false;
                }
                break;
            case AI.Freeze:
                enemyAnimation.ResumeCurrentAnimation();
                break;
            case AI.Float:
                break;
        }

        // 변경 후.
        switch (nextAI) {
            case AI.Awake:
                // Angular speed 0 keeps the agent from rotating the monster, because OnUpdate
                // handles facing. The radius is first capped at 0.3 and then replaced with the
                // controller's radius plus 0.1 when a controller exists; for example, radius 0.5
                // gives 0.6.
                navMeshAgent.avoidancePriority = NormalAvoidancePriority;
                navMeshAgent.angularSpeed = 0;
                navMeshAgent.radius = Mathf.Min(navMeshAgent.radius, 0.3f);

                CharacterController collider = GetComponent<CharacterController>();
                if (collider != null) {
                    navMeshAgent.radius = collider.radius + 0.1f;
                }

                StartCoroutine(DoShowEmergeEFffect());
                if (KGlobalData.Ins.isHost) {
                    // Only the host picks attacks; peers receive them through the message sent at
                    // the end of DecideNextAttack.
                    DecideNextAttack();
                }
                isAwaked = true;
                break;
            case AI.Idle:
                // Struck messages are accepted only after the first change from Awake to Idle.
                if (currentAI == AI.Awake) {
                    mIgnoreStruckMessage = false;
                }
                break;
            case KEnemy.AI.Lock:
                StopNavMeshAgent();
                SetAnimationSpeed(0);
                break;
            case KEnemy.AI.Die:
                ClearAttackFX();

                // The host raises the monster's death skill as a UseSkill event when the table
                // names one.
                if (KGlobalData.Ins.isHost && recNpcTable.DieSkill != 0) {
                    KEventManager.Ins.Notify(CHARACTER_TYPE.MOB, UniqueID.ToString(),
                                        KEventType.UseSkill, new object[] { recNpcTable.DieSkill });
                }

                // When a boss dies on the host, every other living non-boss enemy has its HP set
                // to 0, and each of them then dies through its own OnUpdate.
                if (KGlobalData.Ins.isHost && isBossable) {
                    List<KEnemy> enemyList = KSingleton<KCharacterManager>.ins.FindAll<KEnemy>();
                    for (int i = 0; i < enemyList.Count; ++i) {
                        if (!enemyList[i].isDead && !enemyList[i].isBossable) {
                            enemyList[i].enemyHPPercent = 0;
                        }
                    }
                }
 
                // DieFX 처리.
                if (recNpcTable.fXDieDelayTime > 0) {
                    // A positive delay attaches the death effect at the table's slot through the
                    // loader's delayed call; otherwise the effect is spawned at once at the
                    // monster's position.
                    Transform fxDieSlotTransform = GetSlot(recNpcTable.FXDieSlot);
                    KSingleton<KFXResourceLoader>.ins.CreateFXNullParent(recNpcTable.FXDie, fxDieSlotTransform, transform.rotation, recNpcTable.fXDieDelayTime);
                }
                else {
                    KFXResourceLoader.CreateFX(recNpcTable.FXDie, transform.position, transform.rotation);
                }

                if (hudHP != null) {
                    hudHP.isVisibled = false;
                }
                // Switching off the agent and the controller stops the corpse from blocking paths
                // or being pushed by other controllers.
                SetNavMeshAgentEnable(false);
                CharacterController hc = GetComponent<CharacterController>();
                if (hc != null) {
                    hc.enabled = false;
                }
                break;
            case AI.Knockback:
                StopNavMeshAgent();
                break;
            case AI.Pull:
                StopNavMeshAgent();
                break;
            case AI.Stun:
                StopNavMeshAgent();
                break;
            case AI.Knockdown:
                StopNavMeshAgent();
                break;
            case AI.Float:
                StopNavMeshAgent();
                break;
            case AI.Freeze:
                StopNavMeshAgent();
                break;
        }
    }

    private IEnumerator DoShowEmergeEFffect()
    {
        // Waits for the table's emerge delay, when there is one, before spawning the emerge
        // effect.
        if (recNpcTable.fXEmergeDelayTime>0) {
            yield return new WaitForSeconds(recNpcTable.fXEmergeDelayTime);
        }
        KFXResourceLoader.CreateFX(recNpcTable.FXEmerge, transform.position + new Vector3(0.0f, 0.16f, 0.0f), transform.rotation);              // Batch는 개별 오브젝트 생성 없이 Exit로 관리됨로 Position 조정 필요.
    }

	/// <summary>
	/// Waits for the in-game load flag, then runs one step of the current state in each loop pass
	/// and yields one frame at the end. States that wait forever (Knockback, Pull, Knockdown_Back,
	/// Freeze, Float) stay in their loop until NextAI(..., true) restarts this coroutine. A change
	/// made with isImmediately false only takes effect when the current case returns to the loop.
	/// </summary>
	private IEnumerator DoEnemyAI()
    {
        while(KClientData.isIngameLoaded == false) {
            yield return null;
        }

        while (!isDead) {
            float deltaTime = finalDeltaTime;

            // UseSkill시 attackCoolTime을 빨리 처리.
            if (enemyAI == AI.Idle) {
                // The cooldown only counts down while the monster is Idle; for example, 1.0 s
                // takes about 60 Idle frames at 60 fps. It is clamped to exactly 0 because the
                // checks below compare it with 0.
                attackCoolTime -= deltaTime;
                if (attackCoolTime < 0) {
                    attackCoolTime = 0;
                }
            }

            switch (enemyAI) {
                // 탄생
                case AI.Awake:
                    // The emerge animation always plays in full. After it, only the host moves on
                    // to Idle, and peers follow the host's message.
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation("Emerge", 0.1f, false));

                    if (KGlobalData.Ins.isHost) {
                        NextAI(AI.Idle);
                    }
                    break;

                // 차례를 기다리는 상태에서의 대기
                case AI.Idle:
                    // Restarts the looping stand animation only if it is not already playing, so
                    // the loop is not reset every frame.
                    if (enemyAnimation.IsPlayingAnimation("Stand") == false) {
                        enemyAnimation.PlayAnimation("Stand", 0.1f, true);
                    }

                    if (KGlobalData.Ins.isHost) {
                        // Clearing the path every Idle frame keeps the monster in place while it
                        // decides what to do.
                        StopNavMeshAgent();

                        if (isAttackable && currentAttackType == AttackType.None) {
                            DecideNextAttack();
                        }

                        // 이 몬스터의 적을 찾기.
                        if (isAttackable && attackTarget == null) {
                            // Takes the character that DetectRadius returns within detectRadius
                            // and accepts it only if it is a valid target for the current attack
                            // or skill.
                            KCharacterManager.OnDetectCondition ODC =
                            delegate(KCharacter ch) {
                                return IsCurrentAttackTarget(ch);
                            };

                            KCharacter target = KSingleton<KCharacterManager>.ins.DetectRadius<KCharacter>(transform.position, detectRadius, true, ODC);
                            SetAttackTarget(target);
                        }

                        if (attackTarget != null) {
                            bool isInAttack = IsInAttackRange(attackTarget.transform.position, attackRange);
                            bool forwardWall = false;
                            float dist = Dist2d(transform.position, attackTarget.transform.position);

                            // Backing off needs all of these: a bullet attack, at least one
                            // earlier attack, no back-off yet in this cycle, the target within
                            // BackConditionDistance, and no roll yet. Random.Range(0, 101) gives 0
                            // to 100, so a BackRate of 30 succeeds for 30 of 101 values, about
                            // 29.7%.
                            if (IsBulletAttack && attackCount > 0 && mAlreadyBacked == false && dist <= recNpcTable.BackConditionDistance && mCheckBacked == false) {
                                mCheckBacked = true;
                                if (UnityEngine.Random.Range(0, 101) <recNpcTable.BackRate) {
                                    bulletAttackFailed = false;
                                    mAlreadyBacked = true;
                                    NextAI(KEnemy.AI.Back);
                                }
                            }
                            if (bulletAttackFailed && IsBulletAttack)                            // 근데 벽이 앞에 있으면 다시 공격.
                            {   
                                // The bullet radius is widened by 1.2 and the corridor reaches
                                // min(dist, attackRange), so only walls between the monster and a
                                // reachable target count.
                                float BulletRadius = GetAttackBulletRadius(1.2f);
                                forwardWall = ForwardWall(BulletRadius, Mathf.Min(dist, attackRange));
                            }

                            // The monster attacks when the target is in range with no wall in the
                            // way, or when the target is within 1.5 units horizontally whatever
                            // the other checks say. The range test uses 3D distance, but dist is
                            // measured on the ground plane.
                            if ((isAttackable && isInAttack && !forwardWall) || dist <= 1.5f) {
                                // The attack also needs the cooldown at 0 and no attack limit.
                                // Skills announce their UseSkill event before the state changes.
                                if (attackCoolTime == 0 && actionLimited.isNoAttack == false) {
                                    if (currentAttackType == AttackType.Skill) {
                                        KEventManager.Ins.Notify(CHARACTER_TYPE.MOB, UniqueID.ToString(),
                                                            KEventType.UseSkill, new object[] { (ushort)currentAttackTID });
                                    }
                                    NextAI(KEnemy.AI.Attack);
                                }
                            } else if (isMovable) {
                                // The monster walks toward the target only when its cooldown is
                                // over, it has no move limit, and no character is within 1 unit
                                // straight ahead.
                                if (attackCoolTime == 0 && actionLimited.isNoMove == false && IsExistForwardCharacter(1) == false) {
                                    NextAI(KEnemy.AI.Move);
                                }
                            } else {
                                // A monster that cannot move attacks from where it stands, without
                                // the cooldown and attack-limit checks above.
                                NextAI(KEnemy.AI.Attack);
                            }

                        } else {
                            SetAttackTarget(null);
                        }
                    }
                    break;
                    // 움직이지 마
                case KEnemy.AI.Lock:
                    break;

                // 적 캐릭터로 이동
                case AI.Move:
                    // On the host, it switches the agent on and walks toward the target's current
                    // position every frame. It stops and returns to Idle when a character blocks
                    // the way, the target is in range with no wall, or the target is within 1.5
                    // units; losing the target also sends it to Idle.
                    if (enemyAnimation.IsPlayingAnimation("Run") == false) {
                        enemyAnimation.PlayAnimation("Run", 0.1f, true);
                    }
                    if (KGlobalData.Ins.isHost) {
                        SetNavMeshAgentEnable(true);
                        if (attackTarget != null) {
                            bool isInAttackRange = IsInAttackRange(attackTarget.transform.position, attackRange);
                            bool forwardWall = false;
                            float dist = Dist2d(transform.position, attackTarget.transform.position);

                            if (bulletAttackFailed) {
                                float BulletRadius = GetAttackBulletRadius(1.2f);
                                forwardWall = ForwardWall(BulletRadius, Mathf.Min(dist, attackRange));
                            }
                            if (IsExistForwardCharacter(1) || (isInAttackRange && !forwardWall) || dist <= 1.5f) {
                                StopNavMeshAgent();
                                NextAI(AI.Idle);
                            } else if (forwardWall) {
                                MoveNavMeshAgent(attackTarget.transform.position);
                            } else {
                                MoveNavMeshAgent(attackTarget.transform.position);
                            }
                        } else {
                            NextAI(AI.Idle);
                        }
                    }
                    break;

                case AI.Move_Adjust:
                    // Gives the agent the monster's own position as its destination until the
                    // monster has been moved 1.5 units horizontally, then stops and disables the
                    // agent and requests Attack. Peers request Attack straight away.
                    if (enemyAnimation.IsPlayingAnimation("Run") == false) {
                        enemyAnimation.PlayAnimation("Run", 0.1f, true);
                    }

                    while(true)
                    {
                        if (KGlobalData.Ins.isHost==false) {
                            NextAI(AI.Attack);
                        }
                        SetNavMeshAgentEnable(true);
                        Vector3 AdjustPosition = transform.position;
                        while(Dist2d(transform.position, AdjustPosition) < 1.5f) {
                            MoveNavMeshAgent(transform.position);
                            yield return null;
                        }
                        StopNavMeshAgent();
                        SetNavMeshAgentEnable(false);
                        NextAI(AI.Attack);
                    }
                // 맞음
                case AI.Struck:
                    // Spawns the table's hit effect and plays Struck to its end, after which the
                    // host returns to Idle. Damage handlers request this state without an
                    // immediate restart, so it starts on the loop's next pass.
                    KFXResourceLoader.CreateFX(recNpcTable.FXHit, transform.position, transform.rotation);
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation("Struck", 0.1f, false));

                    if (KGlobalData.Ins.isHost) {
                        NextAI(KEnemy.AI.Idle);
                    }
                    break;

                // 공격
                case AI.Attack:
                    // Counting the attack and resetting both back-off flags allows one new
                    // back-off roll in the next Idle cycle.
                    attackCount++;

                    mAlreadyBacked = false;
                    mCheckBacked = false;

                    string animationName = string.Empty;
                    if (currentAttackType == AttackType.Attack) {
                        // Normal attacks use the attack record's animation. On the host, they also
                        // cancel any retreat from an earlier hit and start the lunge.
                        animationName = recentUseAttack.AniPrefab;

                        if (KGlobalData.Ins.isHost) {
                            // 연출에 따라서 뒤로 갔던 것을 멈추고, 연출을 한다.
                            StopRetreat();
                            StartAttackFront();
                        }
                    } else if (currentAttackType == AttackType.Skill) {
                        animationName = recentUseSkill.AniPrefab;
                    }

                    // The coroutine waits for the whole attack animation, with a 0.2 s blend.
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation(animationName, 0.2f, false));

                    // 공격 애니메이션이 끝난 후의 식별.
                    if (KGlobalData.Ins.isHost) {
                        if (currentAttackType == AttackType.Attack) {
                            // Stops a lunge that is still running when the animation ends.
                            StopAttackFront();
                        }

                        // Setting the attack type back to None makes the next Idle pass choose a
                        // new attack through DecideNextAttack.
                        ClearCurrentAttack();

                        if (currentAttackType == AttackType.Skill && recentUseSkill.SpecialAct != 0) {

						} else {
                            // Clearing the target makes Idle look for a target again before it
                            // attacks next.
                            SetAttackTarget(null);
                            NextAI(KEnemy.AI.Idle);
                        }
                    }
                    break;

                // 죽음
                case KEnemy.AI.Die:
                    // Written through base because this class's isDead setter ignores assignments;
                    // it also makes the while loop end after this pass.
                    base.isDead = true;
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation("Die", 0.1f, false));

                    // Waits for any running hit flash to finish, so the flash material does not
                    // fight the fade-out that follows.
                    while (isHitFlashing) {
                        yield return null;
                    }

                    //죽음 알파 0이 된 상황에서 어설프게 방어구에 붙는 형태의 마테리얼이 ㅏ남아있는 상황을 방지하기 위해서
                    //추가한 코드.
                    yield return StartCoroutine(DoTweenToonAlpha(0.0f, 0.25f, new UnityEngine.Color(0, 0, 0, 1)));
                    // QuitAI stops this coroutine by name, so nothing after this line runs.
                    QuitAI();
                    break;

                // 밀려남
                case KEnemy.AI.Knockback:
                    // Starts the knockback animation and then waits forever; DoMotionKnockback
                    // does the movement, and the abnormal release restarts the loop into Idle.
                    enemyAnimation.PlayAnimation("Knockback", 0.1f, false);
                    while (true) {
                        yield return null;
                    }
                case KEnemy.AI.Pull:
                    // The pull is driven by DoMotionPull; this state only stops the loop from
                    // doing anything else until a restart.
                    while (true) {
                        yield return null;
                    }
                case KEnemy.AI.Stun:
                    // Plays Stun as a loop; the Stun release forces Idle with a restart.
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation("Stun", 0.1f, true));
                    break;
                case KEnemy.AI.Knockdown:
                    enemyAnimation.PlayAnimation("Knockdown", 0.1f, false);

                    // The stand-up delay comes from the knockdown info stored before this state
                    // was entered; a value of zero or less skips the wait.
                    float StartTimeStandUp = mKnockdownInfo.StartTimeStandUp;

                    if (StartTimeStandUp > 0) {
                        yield return new WaitForSeconds(StartTimeStandUp);
                    }

                    if (KGlobalData.Ins.isHost) {
                        // The host moves on to the get-up state straight away with a restart;
                        // peers wait for the host's message.
                        NextAI(KEnemy.AI.Knockdown_Back, true);
                    }
                    break;
                case KEnemy.AI.Knockdown_Back:
                    // Plays the get-up animation and then waits; the KnockDown release forces
                    // Idle.
                    enemyAnimation.PlayAnimation("Knockdown_back", 0.1f, false);
                    while (true) {
                        yield return null;
                    }
                case KEnemy.AI.Freeze:
                    // Pauses the animation on its current frame; OnChangeAI resumes it when the
                    // state leaves Freeze.
                    enemyAnimation.PauseCurrentAnimation();
                    while(true)
                    {
                        yield return null;
                    }
                case AI.Float:
                    // Shows the knockdown pose while CommonMotionFloat moves the body; on the
                    // host, HostMotionFloat ends this state by forcing Float_Back.
                    enemyAnimation.PlayAnimation("Knockdown", 0.1f, false);
                    while (true) {
                        yield return null;
                    }
                case AI.Float_Back:
                    // Waits for the get-up animation, then the host returns the monster to Idle
                    // with a restart.
                    yield return StartCoroutine(enemyAnimation.DoPlayAnimation("Knockdown_back", 0.1f, false));
                    if (KGlobalData.Ins.isHost) {
                        NextAI(AI.Idle, true);
                    }
                    break;
                // 뒤로 이동
                case KEnemy.AI.Back:
                    // On the host, it backs away by min(backDistance, attackRange); for example,
                    // backDistance 5 with attackRange 3 gives 3. It starts from the flattened
                    // direction away from the target and tries 30° turns, at most 12 of them, to
                    // find a reachable point. If every direction fails or there is no target, it
                    // goes straight to Idle.
                    if (enemyAnimation.IsPlayingAnimation("Run") == false) {
                        enemyAnimation.PlayAnimation("Run", 0.1f, true);
                    }

                    if (KGlobalData.Ins.isHost) {
                        SetNavMeshAgentEnable(true);

                        if (attackTarget != null) {                            
                            float distance = Mathf.Min(recNpcTable.backDistance, attackRange);
                            Vector3 direction = (transform.position - attackTarget.transform.position).normalized;
                            direction.y = 0;

                            Vector3 destination = CalulateAvailableNavMeshPlane(transform.position, direction, 30.0f, distance);
							// Vector3.zero is the search's failure value, so a real destination at
							// the world origin is treated as not found.
							if (destination != Vector3.zero) {
								// The monster faces from the destination back toward itself, so it
								// looks back along the way it came while the agent carries it
								// toward the destination.
								direction = (transform.position - destination).normalized;

								// 방향 설정.
								transform.rotation = Quaternion.LookRotation(direction);

								// 뒤로 움직임
								MoveNavMeshAgent(destination);

								// Stop 되기 까지 대기
								while (Dist2d(transform.position, destination) >= 0.2f) {
									// It waits until it is within 0.2 units of the destination on
									// the ground plane, or until a ray half a unit up along its
									// facing, as long as the controller radius plus 0.1, hits
									// anything.
									CharacterController colider = GetComponent<CharacterController>();
									if (colider == null) {
										// yield break ends the whole AI coroutine, not just this
										// state.
										yield break;
									}

									if (Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), direction, colider.radius + 0.1f)) {
										break;
									}

									yield return null;
								}

								NextAI(KEnemy.AI.Idle);
							} else {
								NextAI(KEnemy.AI.Idle);
							}
                        } else {
                            NextAI(KEnemy.AI.Idle);
                        }
                    }
                    break;

                case AI.SpecialAct:
                    // Does nothing, so the monster stays in SpecialAct until something else
                    // changes the state.
                    break;
            }

            // The single yield at the end makes states without waits, such as Idle and Move, run
            // at most one step per frame.
            yield return null;
        }
    }


    public void SetAvoidancePriority(int AvoidancePriority)
    {
        // Monsters whose table has Avoid set to 0 ignore priority changes. For the others, each
        // call sets the priority and restarts the 1 s countdown.
        if (recNpcTable != null && recNpcTable.Avoid == 0) {
            return;
        }
        if (navMeshAgent != null) {
            navMeshAgent.avoidancePriority = AvoidancePriority;
        }
        AvoidanceRemainTime = 1.0f;
    }
    private void Update_RestoreAvoidance(float DeltaTime)
    {
        // Once the countdown has run out, the normal priority is written again every frame.
        // Monsters with Avoid set to 0 never get here, so their priority stays as set at Awake.
        if (recNpcTable != null && recNpcTable.Avoid == 0) {
            return;
        }
        if (AvoidanceRemainTime > 0) {
            AvoidanceRemainTime -= DeltaTime;
        } else {
            AvoidanceRemainTime = 0;
            if (navMeshAgent != null) {
                navMeshAgent.avoidancePriority = NormalAvoidancePriority;
            }
        }
    }

    /// <summary>
    /// Refuses to leave Die, to set None, or to set the current state again, so a repeated request
    /// does not rerun OnChangeAI or restart the loop. OnChangeAI runs while enemyAI still holds the
    /// old value. With isImmediately, the AI coroutine is restarted by name, so the new state runs
    /// at once even if the old one was waiting forever; a nested coroutine it was waiting on, such
    /// as an animation, is not stopped by this. The host then sends the state and the immediate
    /// flag to peers.
    /// </summary>
    public void NextAI(KEnemy.AI nextAI, bool isImmediately = false)
    {
        // 변경할 수 없음.
        if (enemyAI == AI.Die || nextAI == AI.None || enemyAI == nextAI) {
            return;
        }

        // 변경됨, 먼저 변경함수를 호출한 후.
        OnChangeAI(enemyAI, nextAI);

        // 새로 설정.
        enemyAI = nextAI;

        // 바뀌자마자 하고 싶을 때.
        if (isImmediately) {
            StopCoroutine("DoEnemyAI");
            StartCoroutine("DoEnemyAI");
        }

        if (KGlobalData.Ins.isHost) {
            KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyNextAI(uniqueID, (int)nextAI, isImmediately);
        }
    }

    public void StartAI()
    {
        // Starts the loop by the same name that NextAI and QuitAI use to stop it.
        StartCoroutine("DoEnemyAI");
    }

    /// <summary>
    /// Tears the monster down in order: it stops the AI, marks the monster dead, destroys the HP
    /// bar and the foot board, asks every NcAutoDestruct child to AutoDestruct (with no error if
    /// nothing receives the message), deactivates the object, and finally removes it from the
    /// character manager.
    /// </summary>
    public void QuitAI()
    {
        StopCoroutine("DoEnemyAI");
        base.isDead = true;

        if (hudHP != null) {
            KCharacterHUDManager.ins.DestroyHUD(hudHP);
        }

        if (_footBoardObject != null) {
            Destroy(_footBoardObject);
            _footBoardObject = null;
        }

        NcAutoDestruct[] batchAutoDestructUpdaters = this.gameObject.GetComponentsInChildren<NcAutoDestruct>();
        for (int i = 0; i < batchAutoDestructUpdaters.Length; ++i) {
            batchAutoDestructUpdaters[i].SendMessage("AutoDestruct", SendMessageOptions.DontRequireReceiver);
        }

        this.gameObject.SetActive(false);
        KSingleton<KCharacterManager>.ins.Remove(this);
    }
}
#endregion
#region Attack

public partial class KEnemy : KCharacter
{
    /// <summary>
    /// Ignored while the monster is locked or when every player is dead. The damage passes through
    /// four stages, each taking the previous result: the struck calculation, the table adjustment,
    /// the critical multiplier, and the exception rules. After that, the monster flashes for 0.1 s,
    /// takes the damage, shows a damage number, and spawns the critical or hit effect. A struckable
    /// monster then requests Struck without restarting the loop, and critical hits shake the
    /// camera.
    /// </summary>
    protected override void OnAttackDamage(int attacker, int attackerType, int attackerLv, int attackTID, float damage, float magicDamage, 
        bool isCritical)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (KSingleton<KPlayerManager>.ins.IsDeadAll)
        {
            return;
        }

		float realDamage = CalculateStruckDamage(damage, magicDamage, 0);

		// 테이블적인 데미지 (높낮이)
		float struckDamage = CalculateTableDamage(EAttackSystemType.Attack, attackTID, realDamage, false);

		float criticalDamage = CalculateCriticalDamage(struckDamage, attackerType, attacker, isCritical);

		// 예외 처리.
		float exceptionDamage = CalculateExceptionDamage(criticalDamage);

        ShowHitFlashEffect(0.1f);

        DamageApply(exceptionDamage);
        ++struckCount;
            
        if(enemyExtra != null)
        {
            enemyExtra.Process();
        }

        // The damage number is always shown on this path, even for 0; the skill path only shows
        // numbers above 0.
        KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, exceptionDamage, trStruck_Slot.transform.position, Color.white, this.gameObject);
        if(attackTID != 0)
        {
            // The hit effect comes from the attacker's attack record and is skipped when attackTID
            // is 0 or the record is missing; a critical hit uses the shared critical effect
            // instead.
            RecAttackTable recAttack = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);
            if(recAttack != null)
            {
                if(isCritical)
                {
                    if(trCenter_Effect != null)
                    {
                        KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", trCenter_Effect);
                    }
                    else
                    {
                        KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", transform.position, transform.rotation);
                    }

                    KIngameUI.Ins.CreateCriticalHUD(transform.position);
                }
                else
                {
                    if (trCenter_Effect != null)
                    {
                        KFXResourceLoader.CreateFX(recAttack.FXHit, trCenter_Effect);
                    }
                    else
                    {
                        KFXResourceLoader.CreateFX(recAttack.FXHit, transform.position, transform.rotation);
                    }
                }
                
            }
        }

        if(isStruckable)
        {
            if(enemyAI != AI.Die)
            {
                NextAI(AI.Struck, false);
            }
        }

        if (isBossable)
        {
            KIngameUI.Ins.BossHPBar.SetHP(enemyAbility.hp);
        }

        if(isCritical)
        {
            // Critical hits read a fixed shake record for their camera intensities.
            RecShakeCameraTable recSkake = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(4);

            KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera(recSkake.tmpIntensity, recSkake.shakeIntensity);
        }
    }

    /// <summary>
    /// Has the same guards as OnAttackDamage, and also ignores skill IDs of 0 or less and hits on a
    /// dead monster. When OnSkillRecovery returns true, the call ends with no damage. The damage
    /// stages are the same as for attacks, but the damage is applied before the flash and the
    /// number is shown only when it is above 0.
    /// </summary>
    protected override void OnSkillDamage(int attackerType, int attackerUID, int skillTID, StatDamage statDamage)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }
        if (skillTID <= 0)
        {
            return;
        }

        if (KSingleton<KPlayerManager>.ins.IsDeadAll)
        {
            return;
        }

        if (isDead)
        {
            return;
        }

        float restoreHP = 0.0f;
        if (OnSkillRecovery((int)attackerType, attackerUID, skillTID, ref restoreHP))
        {
            return;
        }

        float realDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, 0.0f);
		float struckDamage = CalculateTableDamage(EAttackSystemType.Skill, skillTID, realDamage, false);
		float criticalDamage = CalculateCriticalDamage(struckDamage, attackerType, attackerUID, statDamage.isCritical);

		// 예외 처리.
		float exceptionDamage = CalculateExceptionDamage(criticalDamage);

        DamageApply(exceptionDamage);
        ShowHitFlashEffect(0.1f);
        
        if (exceptionDamage > 0)
            KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, exceptionDamage, trStruck_Slot.transform.position, Color.white, this.gameObject);

        if (isBossable)
        {
            KIngameUI.Ins.BossHPBar.SetHP(enemyAbility.hp);
        }

        ++struckCount;
            
        if(isStruckable)
        {
            if(enemyAI != AI.Die)
            {
                NextAI(AI.Struck, false);
            }
        }

        // The hit effect comes from the skill record, and it is skipped when the skill record is
        // missing.
        RecSkillTable recSkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(skillTID);
        if(recSkillTable != null)
        {
            if (statDamage.isCritical) {
                if (trCenter_Effect != null) {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", trCenter_Effect);
                } else {
                    KFXResourceLoader.CreateFX("FX/Common/Game/Mon_Critical_FX01", transform.position, transform.rotation);
                }
                KIngameUI.Ins.CreateCriticalHUD(transform.position);
            } else {
                if (trCenter_Effect != null) {
                    KFXResourceLoader.CreateFX(recSkillTable.FXHit, trCenter_Effect);
                } else {
                    KFXResourceLoader.CreateFX(recSkillTable.FXHit, transform.position, transform.rotation);
                }
            }
        }

        if (statDamage.isCritical)
        {
            RecShakeCameraTable recSkake = SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>.Ins.GetRecord(4);

            KIngameUI.Ins.SmoothFollwCamera.ShakeingCamera(recSkake.tmpIntensity, recSkake.shakeIntensity);
        }
    }

    /// <summary>
    /// Handles one tick of an abnormal effect. DotDamage runs the struck, table and exception
    /// stages with no critical stage, and passes true to CalculateTableDamage. DotHealing asks
    /// CalculateTableDotHealing for the amount and shows it only when AffectCount is no more than
    /// maxDrawAffectCount. Both kinds then update a boss bar and spawn the abnormal's effect on its
    /// bone, if the record names an effect and the bone slot exists.
    /// </summary>
    protected override void OnDotDamageHeal(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }
        if (isDead)
        {
            return;
        }
        if (KSingleton<KPlayerManager>.ins.IsDeadAll)
        {
            return;
        }

        if (abnormalTID <= 0) {
            return;
        }

        RecAbnormalTable recAbnormalTable = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(abnormalTID);
        if (recAbnormalTable == null) {
            return;
        }

        if (recAbnormalTable.Kind == (int)EAbnormalKind.DotDamage) {
            float realDamage = CalculateStruckDamage(statDamage.Physics, statDamage.Magic, 0.0f);
            float struckDamage = CalculateTableDamage(eAttackSysType, TID, realDamage, true);
            float exceptionDamage = CalculateExceptionDamage(struckDamage);

            ShowHitFlashEffect(0.1f);
            DamageApply(exceptionDamage);
            KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.DAMAGE, exceptionDamage, trStruck_Slot.transform.position, Color.white, this.gameObject);
        }
        else if (recAbnormalTable.Kind == (int)EAbnormalKind.DotHealing) {
            float hp = CalculateTableDotHealing(eAttackSysType, TID, recAbnormalTable.AffectCount);

            if (recAbnormalTable.AffectCount <= KDefine.maxDrawAffectCount) {
                KIngameUI.Ins.CreateTextHUD(KIngameUI.TEXTHUDTYPE.HP_MP, hp, trStruck_Slot.transform.position, colorHpPlus, this.gameObject);
            }
        }

        if (isBossable) {
            KIngameUI.Ins.BossHPBar.SetHP(enemyAbility.hp);
        }

        if (recAbnormalTable.FX == string.Empty) {
            return;
        }
        Transform createTransform = GetSlot(recAbnormalTable.AttachBone);
        if (createTransform == null) {
            return;
        }

        KFXResourceLoader.CreateFX(recAbnormalTable.FX, createTransform);
    }
}
#endregion
#region Struck
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// attackTID is not read: the damage is built from the monster's own stats through
    /// CalculateStatDamage(0) and returned in tempAttackDamageValue.
    /// </summary>
    public override KAttackDamageValue CalculateAttackDamage(int attackTID)
    {
        // 현재 Attack TID는 Enemy는 개별 테이블에 있음.
        StatDamage statDamage = CalculateStatDamage(0);
        return tempAttackDamageValue.Set(statDamage.Physics, statDamage.Magic, false);
    }

    /// <summary>
    /// Ignored while locked, before spawning, or while emerging. After the base handler runs, the
    /// HP bar is refreshed and the attacker is looked up by type and ID. On the host, low-grade
    /// monsters are pushed back by the attack record's retreat values. The struck handling runs
    /// every time, and the death handling also runs when HP has reached 0.
    /// </summary>
    public override void AttackStruck(int sendType, int sendUniqueID, int attackTID, float damage, float magicDamage, bool isCritical)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (enemyAI == AI.None || enemyAI == AI.Awake) {
            return;
        }

        base.AttackStruck(sendType, sendUniqueID, attackTID, damage, magicDamage, isCritical);

        UpdateHPBar();

        KCharacter attacker = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)sendType, sendUniqueID);

        // attacker can be null when the Find fails; the retreat then goes backwards from the facing direction.
        Vector3 Direction = attacker != null ? (transform.position - attacker.transform.position).normalized : -transform.forward;

        // 넉백 정도 파악
        RecAttackTable attackTable = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(attackTID);

		// Both retreat values fall back to 0 when the attack record is missing.
		float distance = attackTable != null ? attackTable.retreatDistance : 0;
		float speed = attackTable != null ? attackTable.retreatSpeed : 0;
		// The retreat lasts retreatDistance / retreatSpeed, for example 1 / 5 = 0.2 s. Without an
		// attack record it lasts 0 s.
		float durationTime = attackTable != null ? distance / speed : 0;

        // 뒤로 가는 것 종료.
        if (KGlobalData.Ins.isHost && recNpcTable.Grade < 2) {
            // A monster that is backing off is forced to Idle immediately before it retreats, so
            // Back's movement loop does not keep steering it.
            if (enemyAI == AI.Back) {
                NextAI(AI.Idle, true);
            }

            // 연출을 취소한다.
            StopAttackFront();
            // StartRetreat does nothing in an abnormal state, so a hit does not add a retreat on
            // top of a stun, pull or float.
            StartRetreat(Direction, durationTime, speed);
        }

        if (enemyAbility.hp > 0) {
            OnStruck(attacker, ATTACKTYPE.Attack, isCritical);
        } else {
            OnStruck(attacker, ATTACKTYPE.Attack, isCritical);
            OnStruckDie(attacker, ATTACKTYPE.Attack, isCritical);
        }
    }

    /// <summary>
    /// Has the same guards as AttackStruck but adds no retreat; the extra component is processed
    /// here rather than in OnSkillDamage.
    /// </summary>
    public override void SkillStruck(int sendType, int sendUniqueID, int attackTID, StatDamage statDamage)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (enemyAI == AI.None || enemyAI == AI.Awake) {
            return;
        }

        base.SkillStruck(sendType, sendUniqueID, attackTID, statDamage);
        
        if(enemyExtra != null)
        {
            enemyExtra.Process();
        }

        UpdateHPBar();

        KCharacter attacker = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)sendType, sendUniqueID);

        if (enemyAbility.hp > 0) {
            OnStruck(attacker, ATTACKTYPE.Skill, statDamage.isCritical);
        } else {
            OnStruck(attacker, ATTACKTYPE.Skill, statDamage.isCritical);
            OnStruckDie(attacker, ATTACKTYPE.Skill, statDamage.isCritical);
        }
    }

    /// <summary>
    /// Has the same guards. Healing ticks stop right after the base handler, so they never refresh
    /// the bar, retarget, or trigger death handling. Damage ticks run the extra component, refresh
    /// the bar, and report the hit with no critical.
    /// </summary>
    public override void DotStruck(int attackerType, int attackerUID, EAttackSystemType eAttackSysType, int TID, int abnormalTID, StatDamage statDamage)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (enemyAI == AI.None || enemyAI == AI.Awake) {
            return;
        }

        base.DotStruck(attackerType, attackerUID, eAttackSysType, TID, abnormalTID, statDamage);

        RecAbnormalTable recAbnormalTable = SingletonSD<AbnormalTable, int, RecAbnormalTable>.Ins.GetRecord(abnormalTID);
        if(recAbnormalTable == null)
        {
            return;
        }

        if(recAbnormalTable.Kind == (int)EAbnormalKind.DotHealing)
        {
            return;
        }

        if(enemyExtra != null)
        {
            enemyExtra.Process();
        }

        UpdateHPBar();

        KCharacter attacker = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)attackerType, attackerUID);

        if (enemyAbility.hp > 0) {
            OnStruck(attacker, ATTACKTYPE.Dot, false);
        } else {
            OnStruck(attacker, ATTACKTYPE.Dot, false);
            OnStruckDie(attacker, ATTACKTYPE.Dot, false);
        }
    }

    /// <summary>
    /// Ignored while locked, when the attacker is unknown, with no attack type, or after death. A
    /// critical normal attack from a local character who is not a bot shows the critical UI. A hit
    /// that is not a damage tick retargets to the attacker only when struck retargeting is enabled
    /// and the attacker is a valid target for the current attack.
    /// </summary>
    protected void OnStruck(KCharacter attacker, ATTACKTYPE attackType, bool isCritical)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (attacker == null || attackType == ATTACKTYPE.None || isDead) {
            return;
        }

        if (attackType == ATTACKTYPE.Attack && isCritical) {
            if (attacker is KLocalCharacter) {
                if (attacker.subCharacterType != SUB_CHARACTER_TYPE.PLAYER_Bot) {
                    KIngameUI.Ins.StartCoroutine("ActiveCritical");
                }
            }
        }

        // 도트가 아닌경우에만 처리함.
        if (attackType != ATTACKTYPE.Dot) {

            if (IsEnableStruckAttackTarget && IsCurrentAttackTarget(attacker)) {
                SetAttackTarget(attacker);
            }
        }
    }

    /// <summary>
    /// Runs its side effects at most once, because isStruckDie is set here; it needs a known
    /// attacker. An Infinity Tower kill by a local character adds the kill score, plus the critical
    /// bonus on a critical hit. A boss kill turns off auto mode in single play, deletes host data
    /// both on peers and locally, and starts slow time.
    /// </summary>
    protected void OnStruckDie(KCharacter attacker, ATTACKTYPE attackType, bool isCritical)
    {
        if (enemyAI == AI.Lock)
        {
            return;
        }

        if (attacker == null || attackType == ATTACKTYPE.None || isDead || isStruckDie) {
            return;
        }

        isStruckDie = true;
        ++struckCount;

        // 인피니티 타워 스코어 계산
        if (attacker is KLocalCharacter) {
            KLocalCharacter localCharacter = (KLocalCharacter)attacker;

            if (KGlobalData.Ins.isInfinityTower) {
                int score = KGlobalData.Ins.recInfinityTowerTable.ScoreMonsterKill;
                if (isCritical) {
                    score += KGlobalData.Ins.recInfinityTowerTable.ScoreCritical;
                }
                localCharacter.AddScore(score);
            }
        }

        if (KGlobalData.Ins.isSingle && isBossable) {
            KSingleton<KPlayerManager>.ins.OffAutoMode();
        }

        if (isBossable){
            KSingleton<KClientNetwork>.ins.P2P_Send_DeleteHostData(KGlobalData.Ins.groupID, true, true, true, true);
            KUtil.DeleteHostData(true, true, true, true);
            KSingleton<KPlayerManager>.ins.StartSlowTime();
        }

        // 인피니티 타워와 데일리 던전은 몬스터 킬 보고를 PVP 서버에 하지 않는다.
        if (KGlobalData.Ins.isHost && !KGlobalData.Ins.isInfinityTower && !KGlobalData.Ins.isDailyDungeon) {
            if (attacker is KPlayerCharacter) {
                KPlayerCharacter attackCharacter = (KPlayerCharacter)attacker;
                Net.BattleServerEvent.Ins.Proxy.KillMonsterReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID, attackCharacter.UniqID, recNpcTable.TID);
            } else {
                if (attacker is KPetBase) {
                    KPetBase petAttacker = (KPetBase)attacker;
                    Net.BattleServerEvent.Ins.Proxy.KillMonsterReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID, petAttacker.ParentCharacter.UniqID, recNpcTable.TID);
                } else {
                    if (attacker is KSummonBase) {
                        KSummonBase summonAttacker = (KSummonBase)attacker;
                        int masterID = -1;

                        if (summonAttacker.parent != null) {
                            if (summonAttacker.parent.characterType == CHARACTER_TYPE.PET) {
                                masterID = ((KPetBase)summonAttacker.parent).ParentCharacter.UniqID;
                            } else if (summonAttacker.parent.characterType == CHARACTER_TYPE.PLAYER) {
                                masterID = summonAttacker.parent.UniqID;
                            }
                        }

                        if (masterID != -1) {
                            Net.BattleServerEvent.Ins.Proxy.KillMonsterReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID, masterID, recNpcTable.TID);
                        }
                    }
                }
            }
        }
    }
}
#endregion
#endregion

#region Event
public partial class KEnemy : KCharacter
{
    public void OnEvent_AniEventRunFXShot()
    {
        // Spawns the table's run effect at the monster's feet; the animation event calls this.
        KFXResourceLoader.CreateFX(recNpcTable.FXRun, transform.position, transform.rotation);
    }

    public void Dead()
    {
        // OnStruckDie returns at once for a null attacker, so here only NextAI(Die) takes effect,
        // with a restart and no kill report or score.
        OnStruckDie(null, ATTACKTYPE.None, false);
        NextAI(KEnemy.AI.Die, true);
    }

    /// <summary>
    /// Over durationTime, measured with KTime.deltaTime, it fades each skinned renderer's _Color
    /// from opaque white to transparent white, and its _OutlineColor from toColor at full alpha to
    /// toColor at zero alpha. For example, with a duration of 0.25 s, at 0.1 s both alphas are 0.6.
    /// The renderers are fetched again every frame, so children added during the fade are included,
    /// and Color.Lerp clamps the last step when time runs past the duration.
    /// </summary>
    public IEnumerator DoTweenToonAlpha(float to, float durationTime, Color toColor)
    {
        Color fromWhiteColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        Color toWhiteColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        Color fromBlackColor = new Color(toColor.r, toColor.g, toColor.b, 1.0f);
        Color toBlackColor = new Color(toColor.r, toColor.g, toColor.b, 0.0f);

        float deltaTime = 0.0f;
        while (deltaTime < durationTime)
        {
            deltaTime += KTime.deltaTime;

            List<SkinnedMeshRenderer> skinnedMeshRenderers
                = new List<SkinnedMeshRenderer>(GetComponentsInChildren<SkinnedMeshRenderer>());

            for (int i = 0; i < skinnedMeshRenderers.Count; ++i)
            {
                // Reading .material gives each renderer its own material instance, so the fade
                // does not change shared materials.
                if (skinnedMeshRenderers[i] != null
                    && skinnedMeshRenderers[i].material != null)
                {
                    if (skinnedMeshRenderers[i].material.HasProperty("_Color"))
                    {
                        skinnedMeshRenderers[i].material.SetColor("_Color", Color.Lerp(fromWhiteColor, toWhiteColor, deltaTime / durationTime));
                    }

                    if (skinnedMeshRenderers[i].material.HasProperty("_OutlineColor"))
                    {
                        skinnedMeshRenderers[i].material.SetColor("_OutlineColor", Color.Lerp(fromBlackColor, toBlackColor, deltaTime / durationTime));
                    }
                }
            }

            yield return null;
        }
    }
}
#endregion

#region SkillBuff
public partial class KEnemy : KCharacter
{
    public override void OnApplySkillBuffStruck(KAParamSkillBuff param)
    {
        // The buff is computed against the table's base stats, with 0 for MP, and the true flag
        // marks an apply rather than a release.
        SkillBuffStat value = CalcuSkillBuff_GetValue(param, recNpcTable.HP, 0, recNpcTable.AP, recNpcTable.SP, recNpcTable.DP, recNpcTable.MR, true);
        CalcuSkillBuff_ApplyStat(value.hp, value.mp, value.ap, value.sp, value.dp, value.mr);
    }

    public override void OnReleaseSkillBuffStruck(KAParamSkillBuff param)
    {
        // The value computed for a release is multiplied by AffectCount, or by 1 when AffectCount
        // is below 1; for example, a value of 10 with AffectCount 3 releases 30. Only the AP, SP,
        // DP and MR parts are released.
        SkillBuffStat value = CalcuSkillBuff_GetValue(param, recNpcTable.HP, 0, recNpcTable.AP, recNpcTable.SP, recNpcTable.DP, recNpcTable.MR, false);

        float increaseCount = 1.0f;
        if (param.recSkillBuff.AffectCount >= 1) {
            increaseCount = (float)param.recSkillBuff.AffectCount;
        }
        value.Multiply(increaseCount);

        CalcuSkillBuff_ReleaseStat(value.ap, value.sp, value.dp, value.mr);
    }
}
#endregion

#region CharacterEvent
public partial class KEnemy : KCharacter
{
    protected void OnApplyAbnormalStruckByRemote(KAParamAbnormal anParam)
    {
        // On peers only Float is acted on locally: knockback and pull motions are cancelled and
        // the float movement starts, and the host's messages handle every other state change.
        if (anParam.recAbnormal.Kind == (byte)EAbnormalKind.Float) {
            StopMotionKnockback();
            StopMotionPull();
            StartMotionFloat(anParam.GetFloatInfoEx());
        }
    }

    /// <summary>
    /// The base handler always runs first. The monster then ignores the effect before spawning,
    /// while emerging, after death, or when it resists that kind. The host cancels the lunge, the
    /// retreat and the agent path, and drops the current attack for every kind except DotDamage. It
    /// then forces the matching state with a restart before it starts any motion, so the AI loop is
    /// already in the waiting state when the movement begins.
    /// </summary>
    public override void OnApplyAbnormalStruck(KAParamAbnormal anParam)
    {
        base.OnApplyAbnormalStruck(anParam);

        if (enemyAI == AI.None || enemyAI == AI.Awake || isDead || abnormalRegist.Contains(anParam.recAbnormal.Kind)) {
            return;
        }

        if (KGlobalData.Ins.isHost == false) {
            OnApplyAbnormalStruckByRemote(anParam);
            return;
        }

        StopAttackFront();
        StopRetreat();
        StopNavMeshAgent();

        if (anParam.recAbnormal.Kind != (byte)EAbnormalKind.DotDamage) {
            ClearCurrentAttack();
        }

        switch ((EAbnormalKind)anParam.recAbnormal.Kind) {
            case EAbnormalKind.Stun:     // 스턴
                // 강제로 AI 변경
                if (enemyAI != KEnemy.AI.Die) {
                    NextAI(KEnemy.AI.Stun, true);
                }
                break;
            case EAbnormalKind.KnockBack:     // 넉백
                if (enemyAI != KEnemy.AI.Die) {
                    NextAI(KEnemy.AI.Knockback, true);

                    // Calculation
                    RecAbnormalTable RecAb = anParam.recAbnormal;
					
					// The knockback lasts distance / moveSpeed; for example, 3 / 6 gives 0.5 s.
					float distance = (float)RecAb.distance;
					float speed = RecAb.moveSpeed;
					float durationTime = distance / speed;

                    // Cancle Other Motion
                    StopMotionPull();

                    // Start Motion
                    StartMotionKnockback(anParam.attacker, durationTime, speed);
                }
                break;
            case EAbnormalKind.DotDamage:
                break;
            // Adds the table's percent-based change, taken from RSf, to the move speed and
            // reapplies it to the agent. The Run animation plays at 1 + ratio; a result below 0
            // becomes 0.01, while exactly 0 is left as it is.
            case EAbnormalKind.MoveSpeedUD: {
                    // 이동 속도
                    float diffValue = GetValueByPercent(recNpcTable.RSf, anParam.recAbnormal.moveSpeedRatio);
                    enemyAbility.moveSpeed += diffValue;
                    SetSpeed(enemyAbility.moveSpeed);

                    float ratio = PercentToRatio(anParam.recAbnormal.moveSpeedRatio);
                    ratio = 1.0f + ratio;

                    if (ratio < 0) {
                        ratio = 0.01f;
                    }
                    SetAnimationSpeed("Run", ratio);
                }
                break;
            case EAbnormalKind.Pull:     // 당기기
                {
                    // Calculation
                    float moveSpeed = (float)anParam.recAbnormal.moveSpeed;
                    // The pull heads for the effect's hit centre and runs until the Pull release
                    // ends the Pull state.
                    Vector3 dest = anParam.vHitCenterPos;

                    // Motion
                    NextAI(KEnemy.AI.Pull, true);
                    StopMotionKnockback();
                    StartMotionPull(dest, moveSpeed);
                }
                break;
            case EAbnormalKind.Freeze:
                NextAI(KEnemy.AI.Freeze, true);
                StopMotionKnockback();
                StopMotionPull();
                break;
            case EAbnormalKind.Float:
                NextAI(KEnemy.AI.Float, true);
                StopMotionKnockback();
                StopMotionPull();
                StartMotionFloat(anParam.GetFloatInfoEx());
                break;
            case EAbnormalKind.KnockDown:
                // The knockdown info is built from the length of the get-up animation and stored
                // before the state changes, because the Knockdown state reads it on entry. The
                // slide reuses the knockback motion with the info's own duration and speed.
                float AnimationTime = enemyAnimation.GetAnimationTime(KDefine.Knockdown_back);
                mKnockdownInfo = anParam.GetKnockdownInfo(AnimationTime);

                NextAI(KEnemy.AI.Knockdown, true);
                StopMotionPull();
                StartMotionKnockback(anParam.attacker, mKnockdownInfo.DurationTimeMove, mKnockdownInfo.MoveSpeed);
                break;
            case EAbnormalKind.None:
            case EAbnormalKind.NoMove:
                break;
        }
    }

    /// <summary>
    /// Runs only on the host, after the base handler, and is ignored before spawning, while
    /// emerging or dying, after death, or for a resisted kind. Effects flagged for special AI
    /// return the monster to Idle with a restart unless they were removed as duplicates; knockback
    /// and pull also stop their motion. Float is left for HostMotionFloat to finish. Other effects
    /// only undo a speed change.
    /// </summary>
    public override void OnReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        base.OnReleaseAbnormalStruck(anParam);

        if (KGlobalData.Ins.isHost == false) {
            return;
        }

        if (enemyAI == AI.None || enemyAI == AI.Awake || enemyAI == KEnemy.AI.Die  || isDead || abnormalRegist.Contains((int)anParam.recAbnormal.Kind)) {
            return;
        }

        if (anParam.anFlag.bSpecialAI) {
            if (anParam.bDeleteDuplicated) {
                return;
            }
                switch ((EAbnormalKind)anParam.recAbnormal.Kind) {
                    case EAbnormalKind.Stun:
                        NextAI(KEnemy.AI.Idle, true);
                        break;
                    case EAbnormalKind.KnockBack:     // 넉백
                        StopMotionKnockback();
                        NextAI(KEnemy.AI.Idle, true);
                        break;
                    case EAbnormalKind.Pull:     // 당기기
                        StopMotionPull();
                        NextAI(KEnemy.AI.Idle, true);
                        break;
                    case EAbnormalKind.Freeze:
                        NextAI(KEnemy.AI.Idle, true);
                        break;
                    case EAbnormalKind.Float:
                        break;
                    case EAbnormalKind.KnockDown:
                        NextAI(KEnemy.AI.Idle, true);
                        break;
                }
        } else {
            switch ((EAbnormalKind)anParam.recAbnormal.Kind) {
                case EAbnormalKind.MoveSpeedUD:     // 이동 속도 감소
                {
                    // Subtracts the same RSf-based amount that the apply step added, so the speed
                    // returns to its earlier value as long as RSf and the ratio are unchanged, and
                    // Run plays at normal speed again.
                    float diffValue = GetValueByPercent(recNpcTable.RSf, anParam.recAbnormal.moveSpeedRatio);
                    enemyAbility.moveSpeed += -diffValue;
                    SetSpeed(enemyAbility.moveSpeed);
                    
                    SetAnimationSpeed("Run", 1.0f); //플레이 속도 원래속도로
                } 
                break;
            }
        }
    }

    /// <summary>
    /// Ignored before spawning and while emerging. Only skill dashes move the monster: along its
    /// flattened forward direction, at the skill's MoveSpeed, for Range / MoveSpeed seconds. For
    /// example, range 6 at speed 12 lasts 0.5 s.
    /// </summary>
    public override void OnApplyActionAttack(KAParamAttack kParam)
    {
        if (enemyAI == KEnemy.AI.None || enemyAI == KEnemy.AI.Awake) {
            return;
        }

        float range = 0;
        float speed = 0;
        bool moveCollider = false;

        EActionAttack actionAttack = kParam.eActionAttack;
        switch (actionAttack) {

            case EActionAttack.Dash: {
                if (kParam.eAttackSystemType == EAttackSystemType.Skill) {
                    range = (float)kParam.recSkill.Range;
                    speed = (float)kParam.recSkill.MoveSpeed;
                    moveCollider = kParam.recSkill.ColliderMove;
                    float duration = range / speed;

                    Vector3 direction = transform.forward;
                    direction.y = 0.0f;

                    StartMotionDash(direction, duration, speed, moveCollider);
                }
            }
            break;
        }
    }

}
#endregion

#region etc
public partial class KEnemy : KCharacter
{
    public void ShowHPBar(bool isShow)
    {
        // Only shows the bar for monsters whose HP bar type is HIDDEN, undoing the hide done when
        // Awake ended.
        if (hudHP != null && recNpcTable.HpbarType == (int)eMonsterHpbarType.HIDDEN)
        {
            hudHP.isVisibled = true;
        }
    }

    /// <summary>
    /// Only the host can switch the agent on, while any client can switch it off, so agents never
    /// run on peers.
    /// </summary>
    public void SetNavMeshAgentEnable(bool enable)
    {
        if (enable) {
            if (KGlobalData.Ins.isHost) {               // Host일 때만 동작하도록 변경.
                navMeshAgent.enabled = true;
            }
        } else {
            navMeshAgent.enabled = false;
        }
    }

    /// <summary>
    /// Does nothing unless the agent exists and is enabled, so peers never set a destination. The
    /// agent's baseOffset is taken off the height so the target sits at the agent's ground level.
    /// </summary>
    public void MoveNavMeshAgent(Vector3 position)
    {
        if (navMeshAgent != null && navMeshAgent.enabled) {
            mMoving = true;
            navMeshAgent.SetDestination(position + new Vector3(0, -navMeshAgent.baseOffset));
        }
    }

    /// <summary>
    /// Stops the agent by making its destination the current position; it does nothing while the
    /// agent is disabled.
    /// </summary>
    public void StopNavMeshAgent()
    {
        if (navMeshAgent != null && navMeshAgent.enabled) {
            mMoving = false;
            navMeshAgent.destination = gameObject.transform.position;
        }
    }

	/// <summary>
	/// Destroys every effect that still exists, skipping entries Unity has already destroyed, then
	/// empties the list so Die leaves no attack effects behind.
	/// </summary>
	public void ClearAttackFX()
	{
		for (int i = 0; i < AttackFXList.Count; i++)
		{
			if (AttackFXList[i] == null)
			{
				continue;
			}

			GameObject.Destroy(AttackFXList[i].gameObject);
		}

		AttackFXList.Clear();
	}

    // 적이 등장하면.
    public void SetEnemy(RecNpcTable newRecNpcTable, bool isBoss)
    {
        // Loads a spawned monster from its table record and stores the record's Clone rather than
        // the table's own instance. It enables the agent (on the host only) and passes the remoter
        // the yaw converted to radians; for example, 90° becomes about 1.571. It sets stats,
        // flags, shadow sizes, the HP bar and resistances. A null record leaves the monster
        // unchanged.
        if (newRecNpcTable == null) {
            return;
        }

        // 설정.
        recNpcTable = newRecNpcTable.Clone();


        SetNavMeshAgentEnable(true);

        // 좌표설정.
        enemyRemoter.SetTransform(transform.position, transform.rotation.eulerAngles.y * Mathf.PI / 180.0f);

        // ShadowObject 

        if (_shadowObject != null) {
            // Shadow size follows grade: normal 1, elite 1.5, boss 2.5, raid 3. EMPTY hides the
            // shadow, and any other grade keeps the default size. The foot board below uses the
            // same mapping.
            KShadow kShadow = _shadowObject.GetComponent<KShadow>();

            switch (recNpcTable.Grade) {
                case (int)eMonsterGrade.EMPTY:
                    _shadowObject.SetActive(false);
                    break;
                case (int)eMonsterGrade.NORMAL:
                    kShadow.scaleFactor = 1.0f;
                    break;
                case (int)eMonsterGrade.ELITE:
                    kShadow.scaleFactor = 1.5f;
                    break;
                case (int)eMonsterGrade.BOSS:
                    kShadow.scaleFactor = 2.5f;
                    break;
                case (int)eMonsterGrade.RAID:
                    kShadow.scaleFactor = 3.0f;
                    break;
            }
        }

        // A new foot board is created on every call; QuitAI destroys it.
        _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Enemy_EF01");
        if (_footBoardObject != null) {
            KShadow kShadow = _footBoardObject.GetComponent<KShadow>();

            switch (recNpcTable.Grade) {
                case (int)eMonsterGrade.EMPTY:
                    _footBoardObject.SetActive(false);
                    break;
                case (int)eMonsterGrade.NORMAL:
                    kShadow.scaleFactor = 1.0f;
                    break;
                case (int)eMonsterGrade.ELITE:
                    kShadow.scaleFactor = 1.5f;
                    break;
                case (int)eMonsterGrade.BOSS:
                    kShadow.scaleFactor = 2.5f;
                    break;
                case (int)eMonsterGrade.RAID:
                    kShadow.scaleFactor = 3.0f;
                    break;
            }
        }

        // 능력치 설정.
        // 체력.
        enemyAbility.hp = (float)recNpcTable.HP;
        // HP starts full, and the monster has no MP.
        enemyAbility.maxHP = (float)recNpcTable.HP;
        // 마나.
        enemyAbility.mp = 0.0f;
        enemyAbility.maxMP = 0.0f;
        // 능력치.
        enemyAbility.ap = recNpcTable.AP;
        enemyAbility.sp = recNpcTable.SP;
        enemyAbility.dp = recNpcTable.DP;
        enemyAbility.mr = recNpcTable.MR;
        // 움직이는 스피드
        enemyAbility.moveSpeed = (float)recNpcTable.RS;

        // 인피니티 타워인 경우 몬스터 스탯 변경 코드
        if (KGlobalData.Ins.isInfinityTower && KGlobalData.Ins.selectInfiniteTowerLevel != Shared.eTowerType.Normal_Tower)
        {
            // In Infinity Tower modes other than Normal, HP and the four combat stats are doubled
            // for Difficult and multiplied by 4 for any other mode; for example, HP 1000 becomes
            // 4000. Move speed is not scaled.
            float multyfly = 0f;

            if (KGlobalData.Ins.selectInfiniteTowerLevel == Shared.eTowerType.Difficult_Tower) {
                multyfly = 2f;
            }
            else {
                multyfly = 4f;
            }

            enemyAbility.hp *= multyfly;
            enemyAbility.maxHP *= multyfly;

            enemyAbility.ap *= multyfly;
            enemyAbility.sp *= multyfly;
            enemyAbility.dp *= multyfly;
            enemyAbility.mr *= multyfly;
        }

        // 설정/
        isBossable = isBoss;
        // A monster can attack unless all seven attack and skill IDs are zero.
        isAttackable = !((recNpcTable.Attack1 == 0) && (recNpcTable.Attack2 == 0) &&
                            (recNpcTable.Skill1 == 0) && (recNpcTable.Skill2 == 0) && (recNpcTable.Skill3 == 0) && (recNpcTable.Skill4 == 0) && (recNpcTable.Skill5 == 0 ));
        isStruckable = recNpcTable.IsStruck == 1;
        isMovable = recNpcTable.IsMove == 1;
        isBackable = false;

        SetSpeed( enemyAbility.moveSpeed );
        SetAnimationSpeed(1.0f);

        detectRadius = (float)recNpcTable.DetectRadius;
        // Rebuilt on each call so resistances from an earlier record do not carry over.
        abnormalRegist = new KEnumBitFlag<EAbnormalKind>();
        abnormalRegist.Clear();
        abnormalRegist.Add(recNpcTable.AbnormalResist);

        if (recNpcTable.ExtraTID != 0) {
            // The extra component is added only when the table names one; the hit handlers check
            // for null before they use it.
            enemyExtra = this.AddComponent<KEnemyExtra>();
        }

        // A monster that cannot move and counts as an entity drops its agent and gets an enabled,
        // carving obstacle, so other agents path around it. The radius is 0.3 times the collider's
        // wider horizontal size; for example, bounds of 2 by 4 give 1.2.
        if (isMovable == false && isEntity == true) {
            SetNavMeshAgentEnable(false);
            navMeshObstacle = this.AddComponent<NavMeshObstacle>();
            navMeshObstacle.enabled = true;
            navMeshObstacle.carving = true;

            if (collider != null) {
                float ScaleSize = Mathf.Max(this.collider.bounds.size.x, this.collider.bounds.size.z);
                navMeshObstacle.radius = ScaleSize * 0.3f;
            }
        }

        // Normal, elite, and boss or raid grades each get their own HP bar prefab; other grades
        // get no bar.
        switch (recNpcTable.Grade) {
            case (int)eMonsterGrade.NORMAL:
                hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_1", trEffect_Slot);
                break;
            case (int)eMonsterGrade.ELITE:
                hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_2", trEffect_Slot);
                break;
            case (int)eMonsterGrade.BOSS:
            case (int)eMonsterGrade.RAID:
                hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_3", trEffect_Slot);
                break;
        }

        if (hudHP) {
            hudHP.Level = recNpcTable.Level;
        }

        if (isAttackable) {
            // Attack pattern conditions are only set up for monsters that have at least one attack
            // or skill.
            enemyAttackPattern.InitConditions();
        }
    }

    public void SetUniqueID(int id)
    {
        uniqueID = id;
    }

    public int GetUniqueID()
    {
        return uniqueID;
    }

    public void SetSpeed(float speed)
    {
        // Speed and acceleration are scaled by finalTimeScale, with a fixed base acceleration of
        // 8. The current velocity is scaled too, so the change also affects the agent's current
        // motion.
        navMeshAgent.speed = speed*finalTimeScale;
        navMeshAgent.velocity = navMeshAgent.velocity * finalTimeScale;
        navMeshAgent.acceleration = 8 * finalTimeScale;
    }

    public bool IsInDetectRadius(Vector3 position)
    {
        // Uses the table's DetectRadius rather than the detectRadius field, and 3D distance; it
        // returns false before SetEnemy.
        if (recNpcTable == null) {
            return false;
        }
        float dist = Vector3.Distance(transform.position, position);
        return dist <= recNpcTable.DetectRadius;
    }

    public bool IsInAttackRange(Vector3 position, float attackRange)
    {
        // Uses full 3D distance, unlike the ground-plane Dist2d used next to it in the AI loop.
        float dist = Vector3.Distance(transform.position, position);
        return dist <= attackRange;
    }

    public float Calculate_BulletRadius(int BulletTID)
    {
        RecBulletTable recBullet = SingletonSD<BulletTable, int, RecBulletTable>.Ins.GetRecord(BulletTID);
        // The radius is scale * colliderScale * 0.45; for example, scale 2 with colliderScale 1
        // gives 0.9.
        return (recBullet.scale * recBullet.colliderScale * 0.45f);
    }

    /// <summary>
    /// Finds the bullet of the current attack or skill, whichever type is active, and returns its
    /// radius times Scale; for example, 0.9 * 1.2 = 1.08. It returns 0 when there is no bullet.
    /// </summary>
    public float GetAttackBulletRadius(float Scale)
    {
        int BulletTID = 0;
        if (currentAttackType == KEnemy.AttackType.Attack && recentUseAttack.BulletTID > 0) {
            BulletTID = recentUseAttack.BulletTID;
        } else {
            if (currentAttackType == KEnemy.AttackType.Skill && recentUseSkill.BulletTID > 0) {
                BulletTID = recentUseSkill.BulletTID;
            }
        }

        if (BulletTID > 0) {
            return (Calculate_BulletRadius(BulletTID) * Scale);
        }

        return 0.0f;
    }

    /// <summary>
    /// Rejects null, self, dead characters, and poison-circle or effect summons. For normal
    /// attacks, the record's target flags allow players, pets, summons, and mobs of enemy or entity
    /// type. For skills, ENEMY allows players, pets, and summons whose parent is a player or pet,
    /// and PARTY allows mobs of this monster's table Type. With no attack chosen, nothing is a
    /// valid target.
    /// </summary>
    public bool IsCurrentAttackTarget(KCharacter target)
    {
        if (target == null || target == this || target.isDead) {
            return false;
        }

        if (target.characterType == CHARACTER_TYPE.SUMMON) {
            switch (target.subCharacterType) {
                case SUB_CHARACTER_TYPE.SUMMON_PoisonCircle:
                case SUB_CHARACTER_TYPE.SUMMON_EffectAct:
                case SUB_CHARACTER_TYPE.SUMMON_EffectArea:
                    return false;
            }
        }

        if (currentAttackType == AttackType.Attack) {
            List<KTargetFlag> targetList = KEnumBitFlag<KTargetFlag>.ParseFlag(recentUseAttack.Target);

            // 타겟에 나를 포함시킨 경우 Action,Counter 스킬
            if (targetList.Contains(KTargetFlag.Player) && target.characterType == CHARACTER_TYPE.PLAYER) {
                return true;
            }

            // 타겟에 페트 포함시킨 경우 Action,Counter 스킬
            if (targetList.Contains(KTargetFlag.Pet) && target.characterType == CHARACTER_TYPE.PET)
            {
                return true;
            }

            if (targetList.Contains(KTargetFlag.Summon) && target.characterType == CHARACTER_TYPE.SUMMON)
            {
                return true;
            }

            if (targetList.Contains(KTargetFlag.Enemy) || targetList.Contains(KTargetFlag.Entity)) {
                if (target.characterType == CHARACTER_TYPE.MOB) {
                    KEnemy target_enemy = (KEnemy)target;

                    if (targetList.Contains(KTargetFlag.Enemy) && target_enemy.recNpcTable.Type == (int)eMonsterType.ENEMY) {
                        return true;
                    }
               
                    // 엔티티 타입.
                    if (targetList.Contains(KTargetFlag.Entity) && target_enemy.recNpcTable.Type == (int)eMonsterType.ENTITY) {
                        return true;
                    }
                }
            }
        }
        else if (currentAttackType == AttackType.Skill) {
            List<KTargetBitFlag> targetList = KEnumBitFlag<KTargetBitFlag>.ParseFlag(recentUseSkill.Target);
            // 타겟에 나를 포함시킨 경우 Action,Counter 스킬
            if (targetList.Contains(KTargetBitFlag.ME) && this == target) {
                return true;
            }

            if (targetList.Contains(KTargetBitFlag.ENEMY)) {
                if (target.characterType == CHARACTER_TYPE.PLAYER || target.characterType == CHARACTER_TYPE.PET) {
                    return true;
                } else {
                    if (target.characterType == CHARACTER_TYPE.SUMMON) {
                        if (target.parentType == CHARACTER_TYPE.PLAYER || target.parentType == CHARACTER_TYPE.PET) {
                            return true;
                        }
                    }
                }
            }

            if (targetList.Contains(KTargetBitFlag.PARTY)) {
                if (target.characterType == CHARACTER_TYPE.MOB) {
                    KEnemy target_enemy = (KEnemy)target;

                    // 몬스터면 전체에 대해서 하는듯.
                    if (recNpcTable.Type == target_enemy.recNpcTable.Type) {
                        return true;
                    }
                }
            }

            if (targetList.Contains(KTargetBitFlag.MASTER)) {
                return false;
            }
        }
        return false;
    }

    public bool IsExistForwardCharacter(float distance)
    {
        // Casts a ray half a unit up along the facing and skips self and objects tagged Entity,
        // Batch or Bullet; any other hit with a KObject component counts as a blocker.
        RaycastHit[] hits = Physics.RaycastAll(transform.position + Vector3.up * 0.5f, transform.forward, distance);

        // 무언가 존재를 하지 않는다면.
        if (hits == null || hits.Length == 0) {
            return false;
        }

        for (int i = 0; i < hits.Length; ++i) {
            if (hits[i].transform == this.transform) {
                continue;
            }

            if (hits[i].collider.CompareTag("Entity") || hits[i].collider.CompareTag("Batch") || hits[i].collider.CompareTag("Bullet")) {
                continue;
            }

            if (hits[i].collider.GetComponent<KObject>() != null) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Finds or creates the EnemyRoot parent, returns null for an unknown NPC ID, and then
    /// instantiates the prefab and adds the monster component. SetEnemy runs as a non-boss. An
    /// editable monster has movement and automatic attacks switched off and can take forced
    /// attacks. The host assigns a dynamic ID before Awake is requested, and peers are then told
    /// the ID, NPC ID and pose.
    /// </summary>
    public static KEnemy CreateDynamicEnemy(int npcID, Vector3 position, Vector3 eulerAngles, bool isEditable)
    {
        GameObject root = GameObject.Find("EnemyRoot");
        if (root == null) {
            root = new GameObject("EnemyRoot");
        }

        RecNpcTable recNpcTable = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(npcID);
        if (recNpcTable == null) {
            return null;
        }

        GameObject go = (GameObject)GameObject.Instantiate(KSingleton<KEnemyResourceLoader>.ins.LoadAsset(recNpcTable.PrefabFolder, recNpcTable.NpcPrefab));
		go.transform.parent = root.transform;
        go.transform.position = position;
        go.transform.eulerAngles = eulerAngles;

        KEnemy enemy = go.AddComponent<KEnemy>();
        enemy.spawner = null;

        enemy.SetEnemy(recNpcTable, false);

        if(isEditable)
        {
            enemy.isMovable = false;
            enemy.isAttackable = false;
            enemy.IsEditable = true;
        }

        if (KGlobalData.Ins.isHost) {
            enemy.SetUniqueID(KSingleton<KCharacterManager>.ins.dynamicEnemyIDGenerator.Generate());
        }
        enemy.NextAI(KEnemy.AI.Awake, false);

        KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyDynamicCreate(enemy.GetUniqueID(), npcID, position, eulerAngles);

        return enemy;
    }

    /// <summary>
    /// A monster that cannot move never records a failed shot, because it could not reposition
    /// anyway. A null collider clears the flag. Otherwise it records the bullet's position, then
    /// sphere-casts from the monster toward the bullet with the bullet's radius and uses the point
    /// of the first Wall hit in the returned array instead.
    /// </summary>
    public override void OnTriggerEnter_FeedBackByBullet(Collider other, KBullet kBullet)
    {
        if (!isMovable) {
            bulletAttackFailed = false;
            return;
        }

        if (other == null) {
            bulletAttackFailed = false;
        } else {
            bulletAttackFailed = true;
            BulletCollsionPoint = kBullet.transform.position;

            Vector3 offset = kBullet.transform.position - transform.position;
            float bulletRadius = Calculate_BulletRadius(kBullet.paramBullet.bulletTID);
            RaycastHit[] hits = Physics.SphereCastAll(transform.position, bulletRadius, offset.normalized, offset.magnitude);

            for (int i = 0; i < hits.Length; ++i) {
                if (!hits[i].collider.gameObject.CompareTag("Wall")) {
                    continue;
                }

                BulletCollsionPoint = hits[i].point;
                break;
            }
        }
    }
}
#endregion

#region Pattern
public partial class KEnemy : KCharacter
{
    /// <summary>
    /// Works only for editable monsters. Names containing "attack" or "skill" set the type and
    /// reset the cooldown; exact names such as "attack2" or "skill3" pick the table slot, and any
    /// other name keeps the previous TID. Skills raise their UseSkill event. Attack is requested in
    /// every case.
    /// </summary>
    public void DecideNextAttackForce(string AttackName)
    {
        if (!IsEditable) {
            return;
        }
 
        if (AttackName.Contains("attack")) {
            currentAttackType = AttackType.Attack;
            attackCoolTime = 0.0f;

            switch (AttackName) {
                case "attack1":
                    currentAttackTID = (int)recNpcTable.Attack1;
                    break;
                case "attack2":
                    currentAttackTID = (int)recNpcTable.Attack2;
                    break;
            }
        } else if (AttackName.Contains("skill")) {
            currentAttackType = AttackType.Skill;
            attackCoolTime = 0.0f;

            switch (AttackName) {
                case "skill1":
                    currentAttackTID = (int)recNpcTable.Skill1;
                    break;
                case "skill2":
                    currentAttackTID = (int)recNpcTable.Skill2;
                    break;
                case "skill3":
                    currentAttackTID = (int)recNpcTable.Skill3;
                    break;
                case "skill4":
                    currentAttackTID = (int)recNpcTable.Skill4;
                    break;
                case "skill5":
                    currentAttackTID = (int)recNpcTable.Skill5;
                    break;
            }

            KEventManager.Ins.Notify(CHARACTER_TYPE.MOB, UniqueID.ToString(),
                                        KEventType.UseSkill, new object[] { (ushort)currentAttackTID });
        }

        NextAI(KEnemy.AI.Attack);
    }

    /// <summary>
    /// Before the pattern is initialized, it uses Attack1 with a 1 s cooldown. After that, the
    /// pattern gives the cooldown and the attack name, and RandomTarget actions pick a random
    /// target and turn off retargeting on hit. attackRange comes from the chosen record's Range.
    /// The host then sends the decision to peers.
    /// </summary>
    private void DecideNextAttack()
    {
        if (!isAttackable) {
            return;
        }

        if (!enemyAttackPattern.isInitialized) {
			// 맨처음에 움직임.
            attackCoolTime = 1.0f;
            currentAttackTID = (int)recNpcTable.Attack1;
            currentAttackType = AttackType.Attack;
            attackRange = (float)recentUseAttack.Range;
        } else {
            KEnemyAttackPattern.Action action = enemyAttackPattern.NextAttackChance();
            attackCoolTime = action.nextAttackTime;

            if (action.nextAttack.Contains("attack")) {
                // 동작 설정
                switch (action.nextAttack) {
                    case "attack1":
                        currentAttackTID = (int)recNpcTable.Attack1;
                        break;
                    case "attack2":
                        currentAttackTID = (int)recNpcTable.Attack2;
                        break;
                }
                // 동작 타입 설정
                currentAttackType = AttackType.Attack;

                // 공격 범위
                attackRange = (float)recentUseAttack.Range;

                // 타겟을 설정한다.
                if (action.actionType == KEnemyAttackPattern.ActionType.RandomTarget) {
                    IsEnableStruckAttackTarget = false;
                    SetRandomAttackTarget();
                } else {
                    IsEnableStruckAttackTarget = true;
                }
            } else if (action.nextAttack.Contains("skill")) {
                // 동작 설정
                switch (action.nextAttack) {
                    case "skill1":
                        currentAttackTID = (int)recNpcTable.Skill1;
                        break;
                    case "skill2":
                        currentAttackTID = (int)recNpcTable.Skill2;
                        break;
                    case "skill3":
                        currentAttackTID = (int)recNpcTable.Skill3;
                        break;
                    case "skill4":
                        currentAttackTID = (int)recNpcTable.Skill4;
                        break;
                    case "skill5":
                        currentAttackTID = (int)recNpcTable.Skill5;
                        break;
                }
                // 동작 타입 설정
                currentAttackType = AttackType.Skill;

                attackRange = (float)recentUseSkill.Range;

                // 타겟을 설정한다.
                if (action.actionType == KEnemyAttackPattern.ActionType.RandomTarget) {
                    IsEnableStruckAttackTarget = false;
                    SetRandomAttackTarget();
                } else {
                    IsEnableStruckAttackTarget = true;
                }
            }
        }

        if (KGlobalData.Ins.isHost) {
            KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyDecideNextAttack(uniqueID, (int)currentAttackType, currentAttackTID, attackCoolTime, IsEnableStruckAttackTarget);
        }
    }

    public void SetRandomAttackTarget()
    {
        // Collects every valid target within detectRadius and picks one uniformly; Random.Range
        // with integers excludes its upper bound, so for 3 candidates the index is 0, 1 or 2.
        List<KCharacter> targetCharacters = new List<KCharacter>();

        // 아무 대상인데, 자기 자신은 제처.
        KCharacterManager.OnDetectCondition ODC = delegate(KCharacter target) {
            if (this == target) {
                return false;
            }

            if (IsCurrentAttackTarget(target)) {
                return true;
            }

            return false;
        };

        bool isResult = KSingleton<KCharacterManager>.ins.DetectRadiusAll(ref targetCharacters, transform.position, detectRadius, false, ODC);

        if (isResult) {
            KCharacter target = (KCharacter)targetCharacters[UnityEngine.Random.Range(0, targetCharacters.Count)];
            if (target != null) {
                SetAttackTarget(target);
            }
		}
    }

    /// <summary>
    /// The host sends the cleared attack along with the current cooldown, so peers keep the same
    /// timer.
    /// </summary>
    private void ClearCurrentAttack()
    {
        currentAttackType = AttackType.None;
        currentAttackTID = 0;

        if (KGlobalData.Ins.isHost) {
              KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyDecideNextAttack(uniqueID, (int)currentAttackType, currentAttackTID, attackCoolTime, true);
        }
    }

    /// <summary>
    /// Does nothing when the target is unchanged. A new target is passed to the spawner so the
    /// group can react, and it makes the HP bar visible. The host sends either the new target or,
    /// for null, a cleared attack with no cooldown.
    /// </summary>
    public void SetAttackTarget(KCharacter target)
    {
        // 아무것도 안 변한다.
        if (attackTarget == target) {
            return;
        }

		// 타겟 설정하기 전부터 어택 타겟은 Null 이었으니 지우도록 합니다.
		if (attackTarget == null && target == null)
		{
			return;
		}
		

        attackTarget = target;

		if (spawner != null && attackTarget != null)
		{
			spawner.RequestAttackTargetByEnemyGroup(attackTarget);
		}

        if (attackTarget != null && hudHP != null) {
            hudHP.isVisibled = true;
        }

        if (KGlobalData.Ins.isHost) {
            if (attackTarget != null) {
                KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyAttackTarget(uniqueID, (int)attackTarget.characterType, attackTarget.UniqID);
            } else {
                KSingleton<KClientNetwork>.ins.P2P_RemoteEnemyDecideNextAttack(uniqueID, (int)AttackType.None, 0, 0.0f, true);
            }
        }
    }
}
#endregion
