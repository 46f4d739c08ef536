/*
 * Moves a character controlled by another peer: network updates set targets on a position follower
 * and an angle follower, and each frame the followers advance and their values are written to the
 * transform. SetTransform snaps follower and target to the same pose, while SetRemoteTransform
 * only moves the targets. In PVP, the foot board and HP bar depend on whether the character shares
 * the local player's team. Abnormal effects change only animation speed here.
 */
using UnityEngine;

public class KRemoteCharacter : KPlayerCharacter
{
    internal KPositionFollower positionFollower = new KPositionFollower();
    internal KAngleFollower angleFollower = new KAngleFollower();

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // In PVP, the local character must already be registered, since the result of
        // GetMyCharacter is dereferenced.
        if (KGlobalData.Ins.isPVP == true && this.teamID != KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID)
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Enemy_EF01");
        }
        else
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Party_EF01");
        }
    }

    public override void CreateHudHP()
    {
        // Outside PVP, or without an effect slot, no HP bar is created.
        if (KGlobalData.Ins.isPVP == true && this.trEffect_Slot != null)
        {
            if (KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID == this.teamID)
                hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/CharGUISlider", trEffect_Slot);
            else
                hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_1", trEffect_Slot);
            hudHP.SubText = this.DisplayInfo.CharDisplayInfo.NickName;

            hudHP.isVisibled = true;
        }
    }

    protected override void OnUpdate(float deltaTime)
    {
        positionFollower.FrameMove(deltaTime);
        angleFollower.FrameMove(deltaTime);

        // The follower angle is kept in radians and converted to degrees for AngleAxis about the
        // up axis.
        base.transform.rotation = Quaternion.AngleAxis((float)(angleFollower.FollowerAngle * Mathf.Rad2Deg), Vector3.up);
        base.transform.localRotation = base.transform.rotation;
        base.transform.position = new Vector3(positionFollower.FollowerPosition.x, positionFollower.FollowerPosition.y, positionFollower.FollowerPosition.z);

        UpdateHPBar();
    }

    public void SetAnimationState(KPlayerAnimState.ANIMATION_STATE state)
    {
        playerAnimState.State = state;
    }

    public override void SetAbnormalStruck(KAParamAbnormal anParam)
    {
        if (isDead)
            return;

        EAbnormalKind kind = (EAbnormalKind)anParam.recAbnormal.Kind;

        if (kind == EAbnormalKind.MoveSpeedUD)
        {
            // Example: a converted ratio of -0.3 gives speed 0.7, while -1.5 gives -0.5, which is
            // clamped to 0.01 so Run never plays backward.
            float ratio = PercentToRatio(anParam.recAbnormal.moveSpeedRatio);
            ratio = 1.0f + ratio;
            if (ratio < 0.0f) ratio = 0.01f;
            SetAnimationSpeed("Run", ratio);
        }
        else if (kind == EAbnormalKind.Freeze)
        {
            // Freeze sets the overall animation speed to 0.
            SetAnimationSpeed(0);
        }
    }

    public override void ReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        if (isDead)
            return;

        EAbnormalKind kind = (EAbnormalKind)anParam.recAbnormal.Kind;

        if (kind == EAbnormalKind.MoveSpeedUD)
        {
            // Run is reset to speed 1 rather than by undoing the exact change.
            SetAnimationSpeed("Run", 1);
        }
        else if (kind == EAbnormalKind.Freeze)
        {
            SetAnimationSpeed(1);
        }
    }

    public override void SetTransform(Vector3 position, Quaternion rotation)
    {
        base.SetTransform(position, rotation);
        // Setting the target equal to the follower makes the character stay at the new pose
        // instead of easing back.
        positionFollower.FollowerPosition = position;
        positionFollower.TargetPosition = positionFollower.FollowerPosition;
        // The Euler y angle in degrees is converted to radians to match the follower's angle unit.
        angleFollower.FollowerAngle = rotation.eulerAngles.y * Mathf.Deg2Rad;
        angleFollower.TargetAngle = angleFollower.FollowerAngle;
    }

    public void SetRemoteTransform(Vector3 pos, float angle, float speed)
    {
        positionFollower.TargetPosition = pos;
        positionFollower.FollowerVelocity = (float)speed;
        angleFollower.TargetAngle = angle;
        // The angular speed is fixed at 30 on every call, whatever speed arrives.
        angleFollower.FollowerAngleVelocity = 30;
    }
}
