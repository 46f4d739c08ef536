/*
 * Pet skill base that caches KPetAnimState before base initialization.
 */
using UnityEngine;

public class KSkillPet : KSkill
{
    protected KPetAnimState petAnimState;

    protected override void OnInitialize()
    {
        petAnimState = GetComponent<KPetAnimState>();
        base.OnInitialize();
    }
}
