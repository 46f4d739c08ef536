/*
 * Shows a pet's current and next enchant level with costs and stats, sends a strengthen request to
 * the server, and on a successful reply plays an effect before redrawing. SetData must be called
 * after creation, so that EnchantPetData is set before DisplayUI reads it. The static Instance
 * lets External_Enchant_Result pass the server reply to the open popup, and closing clears it so
 * that later replies are dropped. While the effect plays, both buttons are disabled and the back
 * key is ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
    public class UIPetEnchantPopup : UIDialog
    {
        /// <summary>
        /// Set in OnCreate and cleared in OnClickClose; External_Enchant_Result uses it to find the
        /// open popup.
        /// </summary>
        public static UIPetEnchantPopup Instance { get; private set; }

        public Shared.DbPetData EnchantPetData { get; private set; }
        public Animation EnchantAnimation { get; private set; }

        protected override void OnCreate()
        {
            base.OnCreate();

            Instance = this;

            SetChildButtonMessage("Camera/view/Anchor_Center/Close_btn", "OnClickClose");
            SetChildButtonMessage("Camera/view/Anchor_Center/Enchant_btn", "OnClickEnchant");

            EnchantAnimation = GetComponent<Animation>("Camera/view/Enchant_EFT6");
            // Hidden until a successful enchant; its active state is what OnBackKey checks to tell
            // whether the effect is playing.
            EnchantAnimation.gameObject.SetActive(false);
        }

        public override void OnBackKey()
        {
            // Back is ignored while the effect plays, so the popup isn't destroyed mid-coroutine
            // before the new pet data is stored.
            if (EnchantAnimation.gameObject.activeSelf)
            {
                return;
            }

            base.OnBackKey();

            OnClickClose();
        }

        void OnClickClose()
        {
            // Clearing Instance before destroying turns any later server reply into a no-op in
            // External_Enchant_Result.
            Instance = null;
            Destroy(gameObject);
        }

        public void SetData(Shared.DbPetData DbPetData)
        {
            EnchantPetData = DbPetData;

            DisplayUI();
        }

        void DisplayUI()
        {
            int HaveGold = KGlobalData.Ins.MyUserData.MyWallet.Gold;
            int HaveStone = KGlobalData.Ins.MyUserData.MyWallet.PetUpgradeStone;
            byte PrevLevel = EnchantPetData.Strengthen;
            // For example, Strengthen 3 gives PrevLevel 3 and NextLevel 4, and each is looked up
            // against the pet's grade below.
            byte NextLevel = (byte)(EnchantPetData.Strengthen + 1);

            RecPetTable PetRecord = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(EnchantPetData.PetTID);
            RecPetLevelTable PetLevelRecord = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(EnchantPetData.LevelTID);
            RecPetEnchantTable PrevPetEnchantRecord = SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetRecordByGradeAndEnchant(PetRecord.Grade, PrevLevel);
            RecPetEnchantTable NextPetEnchantRecord = SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetRecordByGradeAndEnchant(PetRecord.Grade, NextLevel);

            // These defaults keep the costs at "-" and the button disabled when there is no
            // enchant record for the next level.
            bool Upgradeable = false;
            string NeedStone = "-";
            string NeedGold = "-";

            if (NextPetEnchantRecord != null)
            {
                // Both resources must cover the cost; for example, 5 stones and 1,000 gold against
                // a 5-stone, 1,200-gold record leaves the button disabled, but the costs are still
                // shown.
                if (HaveStone >= NextPetEnchantRecord.StoneCount &&
                    HaveGold >= NextPetEnchantRecord.GoldCost)
                {
                    Upgradeable = true;
                }

                // N0 adds group separators, so 12000 is shown as "12,000" under a culture that
                // uses commas.
                NeedStone = string.Format("{0:N0}", NextPetEnchantRecord.StoneCount);
                NeedGold = string.Format("{0:N0}", NextPetEnchantRecord.GoldCost);
            }


            // D2 pads to two digits, so level 7 is shown as "Lv.07".
            SetChildLabel("Camera/view/Anchor_Center/Pet_PetSlot/Level_Value", string.Format("Lv.{0:D2}", EnchantPetData.Level));
            SetChildSpriteName("Camera/view/Anchor_Center/Pet_PetSlot/Icon", PetRecord.PetIcon);
            SetChildLabel("Camera/view/Anchor_Center/NeedStone", NeedStone);
            SetChildLabel("Camera/view/Anchor_Center/NeedGold", NeedGold);
            SetChildLabel("Camera/view/Anchor_Center/HoldStone", string.Format("{0:N0}", HaveStone));

            SetChildImageButtonEnable("Camera/view/Anchor_Center/Enchant_btn", Upgradeable);

            // Both columns share the same level record; only the enchant record and the level
            // shown differ.
            DisplayStat("Camera/view/Anchor_Center/PrevStat", PetLevelRecord, PrevPetEnchantRecord, PrevLevel);
            DisplayStat("Camera/view/Anchor_Center/NextStat", PetLevelRecord, NextPetEnchantRecord, NextLevel);
        }

        void DisplayStat(string Path, RecPetLevelTable RecPetLevel, RecPetEnchantTable RecPetEnchant, byte EnchantLevel)
        {
            SetChildLabel(string.Format("{0}/{1}", Path, "EnchantLevel"), string.Format("Enchant +{0}", EnchantLevel));
            string BaseHP = "-";
            string BaseCri = "-";
            string BaseATK = "-";
            string BaseDEF = "-";
            string BaseMATK = "-";
            string BaseMDEF = "-";

            // The base ability comes from the stored pet data whichever column is drawn; the
            // enchant factor is applied on top of it.
            KPetAbillity PetAbility = new KPetAbillity();
            KGlobalData.Ins.GetPetBaseAbility(ref PetAbility, EnchantPetData);

            if (RecPetLevel != null)
            {
                if (RecPetEnchant != null)
                {
                    // StatUp is taken as hundredths of a percent: StatUp 1500 gives a factor of
                    // 1.15, so hp 2000 becomes 2300 after the int cast truncates.
                    float Coberf = 1.0f + (float)RecPetEnchant.StatUp * 0.0001f;
                    BaseHP = string.Format("{0}", (int)(PetAbility.hp * Coberf));
                    // Crit always comes out as "0", since zero times any factor is zero.
                    BaseCri = string.Format("{0}", (0.0f * Coberf));
                    BaseATK = string.Format("{0}", (int)(PetAbility.ap * Coberf));
                    BaseDEF = string.Format("{0}", (int)(PetAbility.dp * Coberf));
                    BaseMATK = string.Format("{0}", (int)(PetAbility.sp * Coberf));
                    BaseMDEF = string.Format("{0}", (int)(PetAbility.mr * Coberf));
                }
                else if (EnchantLevel == 0)
                {
                    // With no enchant record at level 0, the unscaled base values are shown; a
                    // missing record at any other level leaves every stat as "-".
                    BaseHP = string.Format("{0}", (int)PetAbility.hp);
                    BaseCri = string.Format("{0}", 0);
                    BaseATK = string.Format("{0}", (int)PetAbility.ap);
                    BaseDEF = string.Format("{0}", (int)PetAbility.dp);
                    BaseMATK = string.Format("{0}", (int)PetAbility.sp);
                    BaseMDEF = string.Format("{0}", (int)PetAbility.mr);
                }
            }

            SetChildLabel(string.Format("{0}/{1}", Path, "HP/Val"), BaseHP);
            SetChildLabel(string.Format("{0}/{1}", Path, "Cri/Val"), BaseCri);
            SetChildLabel(string.Format("{0}/{1}", Path, "ATK/Val"), BaseATK);
            SetChildLabel(string.Format("{0}/{1}", Path, "DEF/Val"), BaseDEF);
            SetChildLabel(string.Format("{0}/{1}", Path, "MATK/Val"), BaseMATK);
            SetChildLabel(string.Format("{0}/{1}", Path, "MDEF/Val"), BaseMDEF);

            PetAbility = null;

        }

        void OnClickEnchant()
        {
            // The reply comes back through External_Enchant_Result and is not awaited here.
            CUIHomeManager.Ins.OpenNetWaitPopup();
            Net.GameServerEvent.Ins.Proxy.StrengthenPetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, EnchantPetData.PetUID);
        }

        void Enchant_Result(bool Success, Shared.DbPetData DbPetData)
        {
            // Disabling both buttons first stops a second request or a close during the effect; on
            // failure they are re-enabled at once.
            SetChildImageButtonEnable("Camera/view/Anchor_Center/Enchant_btn", false);
            SetChildImageButtonEnable("Camera/view/Anchor_Center/Close_btn", false);

            if (Success)
            {
                StartCoroutine(DisplayEnchant(DbPetData));
            }
            else
            {
                SetChildImageButtonEnable("Camera/view/Anchor_Center/Enchant_btn", true);
                SetChildImageButtonEnable("Camera/view/Anchor_Center/Close_btn", true);
            }
        }

        IEnumerator DisplayEnchant(Shared.DbPetData DbPetData)
        {
            EnchantAnimation.gameObject.SetActive(true);
            EnchantAnimation.Play();

            // The Animation is polled once per frame until it stops playing.
            while (EnchantAnimation.isPlaying)
            {
                yield return null;
            }
            EnchantAnimation.gameObject.SetActive(false);

            // The new data is stored and redrawn first, so that the popup shows the new level,
            // costs and stats.
            EnchantPetData = DbPetData;

            DisplayUI();

            // 신규 데이터로 교체
            KGlobalData.Ins.MyUserData.RemovePet(DbPetData.PetUID);
            KGlobalData.Ins.MyUserData.AddPet(DbPetData);


            // The inventory page is refreshed only when it is the current home state.
            if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_PETINVEN)
            {
                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).UpdateGradeStone();
                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).UpdatePetSlots();
            }

            // The buttons come back only after the popup, the user's pet list and the inventory
            // page are all updated.
            SetChildImageButtonEnable("Camera/view/Anchor_Center/Enchant_btn", true);
            SetChildImageButtonEnable("Camera/view/Anchor_Center/Close_btn", true);
        }

        public static void External_Enchant_Result(bool Success, Shared.DbPetData DbPetData)
        {
            // Instance is null when no popup is open or it has been closed, and then the reply is
            // dropped.
            if (Instance != null)
            {
                Instance.Enchant_Result(Success, DbPetData);
            }
        }
    }
}
