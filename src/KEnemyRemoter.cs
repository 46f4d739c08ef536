/*
 * Applies enemy state received from the network on clients that are not the host. Received
 * transforms become targets that the position and angle followers approach in OnUpdate. Received
 * AI states, attack choices and targets are copied onto the sibling KEnemy. The host ignores all
 * of these and keeps its own values.
 */
using Nettention.Proud;
using UnityEngine;

public class KEnemyRemoter : KObject
{
    public float broadcastCoolTime;

    private KPositionFollower _positionFollower;
    private KAngleFollower _angleFollower;
    private KEnemy _enemy;

    private bool IsHost;

    public KEnemyRemoter()
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        _positionFollower = new KPositionFollower();
        _angleFollower = new KAngleFollower();

        IsHost = KGlobalData.Ins.isHost;
        // Adds KSkillEnemy to the first child object that carries an Animation component.
        GetComponentInChildren<Animation>().gameObject.AddComponent<KSkillEnemy>();

        _enemy = GetComponent<KEnemy>();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        if(IsHost != KGlobalData.Ins.isHost)
        {
            IsHost = KGlobalData.Ins.isHost;
        }

        // Enemies in the Float AI state keep their own transform and don't follow the network
        // targets.
        if (KGlobalData.Ins.isHost == false && enemy.enemyAI != KEnemy.AI.Float)
        {
            _positionFollower.FrameMove(deltaTime);

            _angleFollower.FrameMove(deltaTime);


            // FollowerAngle is in radians and is turned into degrees about the Y axis, so π/2
            // gives 90.
            transform.rotation = Quaternion.AngleAxis((float)(180.0 * _angleFollower.FollowerAngle / System.Math.PI), new UnityEngine.Vector3(0, 1, 0));
            transform.localRotation = transform.rotation;

            transform.position = new UnityEngine.Vector3((float)_positionFollower.FollowerPosition.x, (float)_positionFollower.FollowerPosition.y, (float)_positionFollower.FollowerPosition.z);
        }
    }


    public void OnReceiveTransform(UnityEngine.Vector3 position, float direction, float speed)
    {
        _positionFollower.TargetPosition = position;
        _positionFollower.FollowerVelocity = speed;

        _angleFollower.TargetAngle = direction;
        // The turn speed is fixed and not taken from the message.
        _angleFollower.FollowerAngleVelocity = 30;
    }

    public void OnReceiveNextAI(int enemyAI, bool isImmediately)
    {
        if (KGlobalData.Ins.isHost == false)
            enemy.NextAI((KEnemy.AI)enemyAI, isImmediately);
    }

    /// <summary>
    /// Copies the host's chosen attack. The range comes from the recent attack record for Attack or
    /// the recent skill for Skill, and stays unchanged for any other type.
    /// </summary>
    public void OnReceiveDecideNextAttack(int attackType, int attackTID, float attackCoolTime, bool isEnableStruckAttackTarget)
    {
        if (KGlobalData.Ins.isHost == false)
        {
            // Clint can't know the next attack, so have to send host's action.
            enemy.currentAttackType = (KEnemy.AttackType)attackType;
            enemy.currentAttackTID = attackTID;
            enemy.attackCoolTime = attackCoolTime;

            if (enemy.currentAttackType == KEnemy.AttackType.Attack)
                enemy.attackRange = enemy.recentUseAttack.Range;
            else if (enemy.currentAttackType == KEnemy.AttackType.Skill)
                enemy.attackRange = enemy.recentUseSkill.range;

            // pick the attacktarget in below function.
            _enemy.IsEnableStruckAttackTarget = isEnableStruckAttackTarget;
        }
    }

    /// <summary>
    /// The type and ID sent by the host look up the character locally, and the lookup result goes
    /// to SetAttackTarget as it is.
    /// </summary>
    public void OnReceiveAttackTarget(int type, int uniqueID)
    {
        if (KGlobalData.Ins.isHost == false)
        {
            KCharacter found = KSingleton<KCharacterManager>.ins.Find((CHARACTER_TYPE)type, uniqueID);
            enemy.SetAttackTarget(found);
        }
    }

    /// <summary>
    /// Sets follower and target together, so the enemy jumps to the spot and doesn't glide there
    /// from its old place.
    /// </summary>
    public void SetTransform(UnityEngine.Vector3 position, float direction)
    {
        _positionFollower.FollowerPosition = position;
        _positionFollower.TargetPosition = position;

        _angleFollower.FollowerAngle = direction;
        _angleFollower.TargetAngle = direction;
    }

    // properties
    public int enemyID 
    { 
        get { return enemy.GetUniqueID(); } 
        set { enemy.SetUniqueID(value); }
    }

    public KEnemy enemy
    {
        get { return _enemy; }
    }
}
