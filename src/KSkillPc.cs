/*
 * Player skill base that caches the character's KPlayerAnimState before base initialization, so
 * subclasses can drive skill animation.
 */
using UnityEngine;

public class KSkillPc : KSkill
{
    protected KPlayerAnimState playerAnimState;

    protected override void OnInitialize()
    {
        playerAnimState = GetComponent<KPlayerAnimState>();
        base.OnInitialize();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
    }
}
