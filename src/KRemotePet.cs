/*
 * Moves a pet from network data by following targets rather than snapping. SetTransform with a
 * rotation places it at once; the three-argument SetTransform and SetActionMove set targets. Each
 * OnUpdate steps the position and angle followers and writes them to the transform. HP bars appear
 * only in PVP or pet PVP, and abnormal effects change animation speed.
 */
using UnityEngine;

//절대위치만 알고 있다.
public class KRemotePet : KPetBase
{
    internal KPositionFollower positionFollower = new KPositionFollower();
    internal KAngleFollower angleFollower = new KAngleFollower();

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    public override void CreateHudHP()
    {
        // Needs an effect slot and a parent character for the nickname. Same team as the local
        // player uses the ally slider, otherwise the enemy slider.
        if (KGlobalData.Ins.isPVP || KGlobalData.Ins.isPetPVP)
        {
            if (trEffect_Slot != null)
            {
                if (KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID == this.teamID)
                {
                    hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/CharGUISlider", (trEffect_Slot));
                }
                else
                {
                    hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>("UI/KInGame/EnemyGUISlider_1", (trEffect_Slot));
                }
                hudHP.SubText = this.ParentCharacter.DisplayInfo.CharDisplayInfo.NickName;
                hudHP.isVisibled = true;
            }
        }
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // The enemy board is used only in PVP, not pet PVP, when this pet's team differs from the
        // local player's.
        if (KGlobalData.Ins.isPVP && this.teamID != KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID)
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Enemy_EF01");
        }
        else
        {
            _footBoardObject = CreateFootBoard("Etc/Shadow/FootBoard_Party_EF01");
        }
    }

    public override void SetTransform(Vector3 position, Quaternion rotation)
    {
        base.SetTransform(position, rotation);
        // Follower and target are set equal so the pet rests where placed instead of drifting
        // toward an older target. The angle is kept in radians from the Euler Y value.
        positionFollower.FollowerPosition = position;
        positionFollower.TargetPosition = positionFollower.FollowerPosition;
        angleFollower.FollowerAngle = rotation.eulerAngles.y * Mathf.Deg2Rad;
        angleFollower.TargetAngle = angleFollower.FollowerAngle;
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        positionFollower.FrameMove(deltaTime);
        angleFollower.FrameMove(deltaTime);
        // Converts the follower angle from radians back to degrees around Y: π/2 becomes 90°.
        transform.rotation = Quaternion.AngleAxis((float)(180.0 * angleFollower.FollowerAngle / System.Math.PI), new Vector3(0, 1, 0));
        transform.localRotation = transform.rotation;
        transform.position = new Vector3(
                positionFollower.FollowerPosition.x,
                positionFollower.FollowerPosition.y,
                positionFollower.FollowerPosition.z);
    }

    public override void SetActionMove(ActionParam param)
    {
        // The target lies distance units ahead along the current facing and is approached at
        // param.speed; the angle target is unchanged.
        positionFollower.TargetPosition = transform.position + (transform.forward * param.distance);
        positionFollower.FollowerVelocity = param.speed;
    }

    public void SetAnimationState(KPetAnimState.ANIMATION_STATE state)
    {
        animationState.State = state;
    }

    public void SetTransform(Vector3 pos, float angle, float speed)
    {
        positionFollower.TargetPosition = pos;
        positionFollower.FollowerVelocity = speed;
        // The angle goes beside FollowerAngle, which this class stores in radians.
        angleFollower.TargetAngle = angle;
        angleFollower.FollowerAngleVelocity = 360.0f;
    }

    public override void SetAbnormalStruck(KAParamAbnormal anParam)
    {
        EAbnormalKind ekind = (EAbnormalKind)anParam.recAbnormal.Kind;
        if (ekind == EAbnormalKind.MoveSpeedUD)
        {
            float baseMoveSpeedRatio = PercentToRatio(anParam.recAbnormal.moveSpeedRatio);
            // A ratio of -0.3 makes the Run clip play at 0.7. Totals below zero become 0.01 so the
            // clip never plays backwards, but exactly zero is kept.
            baseMoveSpeedRatio = 1.0f + baseMoveSpeedRatio; //감속이면 음수가 될 것이기 때문에..
            if (baseMoveSpeedRatio < 0) baseMoveSpeedRatio = 0.01f;

            SetAnimationSpeed("Run", baseMoveSpeedRatio);
        }
        else if (ekind == EAbnormalKind.Freeze)
        {
            // Freeze stops every clip.
            SetAnimationSpeed(0.0f); // 멈춤.
        }
    }

    public override void ReleaseAbnormalStruck(KAParamAbnormal anParam)
    {
        EAbnormalKind ekind = (EAbnormalKind)anParam.recAbnormal.Kind;
        if (ekind == EAbnormalKind.MoveSpeedUD)
        {
            // Release returns speed straight to 1.0 whatever other effects may still be active.
            SetAnimationSpeed("Run", 1.0f);
        }
        else if (ekind == EAbnormalKind.Freeze)
        {
            SetAnimationSpeed(1.0f);
        }
    }
}
