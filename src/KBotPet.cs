/*
 * A bot pet driven on this client. On creation it marks itself as the bot sub-type and can attach
 * an enemy-style HP bar to its effect slot. Each frame it refreshes that bar, then sends its
 * transform and its animation state.
 */
using UnityEngine;
using Shared;


public class KBotPet : KLocalPet
{
    protected override void OnCreate ()
    {
        base.OnCreate();
        subCharacterType = SUB_CHARACTER_TYPE.PET_Bot;
    }

    #region HUD HP

    public override void CreateHudHP()
    {
        if (trEffect_Slot != null)
        {
            hudHP = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDHPBar>(
                "UI/KInGame/EnemyGUISlider_1", trEffect_Slot);
            hudHP.isVisibled = true;
        }
    }

    #endregion

    #region FSM_UPDATE UPDATE
    protected override void OnUpdate(float deltaTime)
    {
        UpdateHPBar();

        SendTransform(deltaTime);
        
        SendAnimState();
    }
    #endregion
}
