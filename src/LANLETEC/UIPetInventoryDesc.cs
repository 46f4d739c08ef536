/*
 * Shows a popup with one pet's details and routes the pet actions (use, grow, evolve, enchant,
 * gem, stone conversion) to the pet inventory page or the game server. OnCreate caches the child
 * widgets once by fixed hierarchy paths and binds each button to a handler by method name.
 * SetPetData must then be called to fill those widgets and to store the pet in selectPetData,
 * which the action handlers and OnDisable read. Hiding the popup by any route runs OnDisable,
 * which unloads the pet's asset bundle unless the pet is equipped. Server requests are sent
 * directly, and their follow-up coroutines are started on the inventory page component.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using Shared;
using KClient;

namespace LANLETEC
{
    /// <summary>
    /// 펫 인벤토리 - 상세 정보 Popup
    /// </summary>
    public class UIPetInventoryDesc : UIBaseRoot
    {
        /// <summary>
        /// Set by SetPetData and read by the action handlers and OnDisable. ClickPurifyOK sets it
        /// back to null after a stone request, and a null here makes every action handler do
        /// nothing.
        /// </summary>
        private DbPetData selectPetData = null;     //선택한 펫 정보

        private UILabel petName = null;             //Pet 이름
        private UIPetInvnSlot petSlotBox = null;    //펫 슬롯 Button
        /// <summary>
        /// Index order must match the pet Type minus one, as SetPetData selects them: Type 1 is the
        /// attacker icon, 2 the defenser icon and 3 the hitter icon.
        /// </summary>
        private GameObject[] typeIcon =
            new GameObject[3];                      //Attack/Defense/Hitter 타입 아이콘
        private UIGaugeGroup expGauge = null;       //경험치 Gauge
        /// <summary>
        /// One sprite per grade step, found as children named 1 through GRADE_MAX; SetPetData shows
        /// the first Grade of them.
        /// </summary>
        private UISprite[] grade =
            new UISprite[KGlobalData.GRADE_MAX];    //등급
        
        //스테이터스
        private UIStatusGroup ap = null;
        private UIStatusGroup cr = null;
        private UIStatusGroup dp = null;
        private UIStatusGroup hp = null;
        private UIStatusGroup mr = null;
        private UIStatusGroup sp = null;
        private UILabel[] passiveSkillNames = 
            new UILabel[3];                             //패시브 스킬
        private UILabel activeSkillName = null;         //Active 스킬 

        private UIImageButton equipBtn = null;          //장착 버튼
        private UIImageButton grownBtn = null;          //성장 버튼
        private UIImageButton evolutionBtn = null;      //진화 버튼     
        private UIImageButton enchantBtn = null;        //강화 버튼
        private UIImageButton jewalBtn = null;          //보석 버튼
        private UIImageButton cleanupBtn = null;        //스톤화 버튼

        /// <summary>
        /// Runs once to cache widgets. Every Find here is dereferenced without a check, so a
        /// renamed or missing child in the prefab throws here. The slot, gauge and status
        /// components are added at runtime rather than expected on the prefab.
        /// </summary>
        protected override void OnCreate()
        {
            petName = transform.Find("Camera/view/Anchor_Right/Pet_Info/petname").GetComponent<UILabel>();

            // The preview gets its own UIPetInvnSlot, so SetPetData reuses the inventory slot's
            // display of icon, level, enchant, grade and sockets.
            petSlotBox = transform.Find("Camera/view/Anchor_Right/Pet_PetSlot").gameObject.AddComponent<UIPetInvnSlot>() as UIPetInvnSlot;

            //닫기 버튼
            SetChildButtonMessage("Camera/view/Anchor_Right/Close_btn", "ClickClose");

            expGauge = transform.Find("Camera/view/Anchor_Right/Pet_Info/Exp").gameObject.AddComponent<UIGaugeGroup>() as UIGaugeGroup;
            expGauge.InitGauge("bar", "Value", string.Empty);

            for (int i = 0; i < grade.Length; ++i)
            {
                // Grade sprite children are named from 1, so array index i maps to child i + 1.
                grade[i] = transform.Find(
                    string.Format("Camera/view/Anchor_Right/Pet_Info/Grade/{0}", i + 1)).GetComponent<UISprite>();
            }

            
            typeIcon[0] = transform.Find("Camera/view/Anchor_Right/Pet_Info/Attacker_icon").gameObject;
            typeIcon[1] = transform.Find("Camera/view/Anchor_Right/Pet_Info/Deffenser_icon").gameObject;
            typeIcon[2] = transform.Find("Camera/view/Anchor_Right/Pet_Info/Hitter_icon").gameObject;

            // Each status group shows a base value plus a separate option bonus; both are filled
            // by SetBaseValue in SetPetData.
            ap = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/APStatus").gameObject.AddComponent<UIStatusGroup>();
            ap.InitStatusGroup("Value", string.Empty);

            cr = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/CRStatus").gameObject.AddComponent<UIStatusGroup>();
            cr.InitStatusGroup("Value", string.Empty);

            dp = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/DPStatus").gameObject.AddComponent<UIStatusGroup>();
            dp.InitStatusGroup("Value", string.Empty);

            hp = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/HPStatus").gameObject.AddComponent<UIStatusGroup>();
            hp.InitStatusGroup("Value", string.Empty);

            mr = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/MRStatus").gameObject.AddComponent<UIStatusGroup>();
            mr.InitStatusGroup("Value", string.Empty);

            sp = transform.Find("Camera/view/Anchor_Right/Pet_Info/Stat/SPStatus").gameObject.AddComponent<UIStatusGroup>();
            sp.InitStatusGroup("Value", string.Empty);

            activeSkillName = transform.Find("Camera/view/Anchor_Right/Pet_Info/Skill/active/skillName").GetComponent<UILabel>();
            for (int i = 0; i < passiveSkillNames.Length; ++i)
            {
                // Passive labels are skillName1 to skillName3, which match the three slots that
                // SetPassiveSkillName writes.
                passiveSkillNames[i] = transform.Find(
                    string.Format("Camera/view/Anchor_Right/Pet_Info/Skill/passive/skillName{0}", i + 1)).GetComponent<UILabel>();
            }

            //장착 Button
            equipBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Equip_btn", "ClickPetUse").GetComponent<UIImageButton>();

            //성장 Button
            grownBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Grown_btn", "ClickGrown").GetComponent<UIImageButton>();

            //진화 Button
            evolutionBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Evolution_btn", "ClickUpgrade").GetComponent<UIImageButton>();

            //강화 Button
            enchantBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Enchant_btn", "ClickEnchant").GetComponent<UIImageButton>();

            //보석 Button
            jewalBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Jewal_btn", "ClickJewal").GetComponent<UIImageButton>();

            //스톤화 Button
            cleanupBtn = SetChildButtonMessage("Camera/view/Anchor_Right/Cleanup_btn", "ClickPurifyOK").GetComponent<UIImageButton>();
        }

        /// <summary>
        /// Runs whenever the popup is hidden, including through ClickClose and the action handlers.
        /// For an unequipped pet (EquipPos 0 or less), the asset bundle is unloaded by the pet
        /// record's PrefabFolder; an equipped pet keeps its bundle. The ClickClose call afterwards
        /// finds the object already inactive.
        /// </summary>
        private void OnDisable()
        {
            DbPetData mainPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);     //MainPet

            //메인 펫이 아닐때 언로드 (선택한 펫이 현재 보여지는 펫이 아닐 경우)
            if (selectPetData != null && selectPetData.EquipPos <= 0)
            {
                RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(selectPetData.PetTID);
                //Resource 해제
                ABI.AssetBundleMgr.UnloadPetAssetBundle(petTable.PrefabFolder);
            }

            ClickClose();
        }

        /// <summary>
        /// Drops the array references when the popup object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            typeIcon = null;
            grade = null;
        }

        /// <summary>
        /// 펫 데이터 설정
        /// </summary>
        /// <param name="dbPetData"></param>
        public void SetPetData(DbPetData dbPetData)
        {
            // Stored first so that the action handlers and OnDisable refer to this pet.
            selectPetData = dbPetData;

            //펫 정보 설정
            petSlotBox.SetSlotData(dbPetData);

            RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
            // The experience record is keyed by both the pet's level and its table grade.
            RecPetExpTable expTable = SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.GetRecord(dbPetData.Level, petTable.Grade);
            expGauge.MaxValue = expTable.Exp;
            // Subtracting AccrueExp - Exp from CurExp leaves the progress within the current
            // level, measured against Exp. For example, Exp 100, AccrueExp 350 and CurExp 300 give
            // a bar of 300 - 250 = 50 out of 100.
            expGauge.BarValue = dbPetData.CurExp - (expTable.AccrueExp - expTable.Exp);

            if (dbPetData.Strengthen > 0)
            {
                // With Strengthen 3 the name reads +3 followed by the table name; with Strengthen
                // 0 only the table name is shown.
                petName.text = string.Format("+{0} {1}", dbPetData.Strengthen, petTable.Name);
            }
            else
            {
                petName.text = petTable.Name;
            }

            //등급
            for (int i = 0; i < grade.Length; ++i)
            {
                // Shows as many grade sprites as the table grade. Grade 3 turns on indices 0 to 2
                // and hides the rest; grade 0 hides them all.
                if (i < petTable.Grade)
                {
                    grade[i].gameObject.SetActive(true);
                }
                else
                {
                    grade[i].gameObject.SetActive(false);
                }
            }

            //타입
            for (int i = 0; i < typeIcon.Length; ++i)
            {
                // Type counts from 1, so Type 1 lights index 0. A Type of 0, or above 3, hides
                // every icon.
                if (i == (dbPetData.Type-1))
                {
                    typeIcon[i].gameObject.SetActive(true);
                }
                else
                {
                    typeIcon[i].gameObject.SetActive(false);
                }
            }


            //펫 올린 고유 능력치 설정(옵션 능력치 때문에 따로 염)
            KPetAbillity petAbil = new KPetAbillity();
            // The total ability, option bonuses included, is computed into petAbil. The options
            // are subtracted below so that base and bonus can be shown apart.
            KGlobalData.Ins.GetPetBaseAbility(ref petAbil, dbPetData);

            ItemAttributeValue optionVal = dbPetData.GetttributeValue();

            // Base is the total minus the option bonus, and both are truncated to int. For
            // example, a total AP of 120 with an AP option of 20 shows base 100 and bonus 20.
            ap.SetBaseValue((int)(petAbil.ap - optionVal.GetValue(ITEMOPTIONTYPE.AP)), (int)optionVal.GetValue(ITEMOPTIONTYPE.AP));
            cr.SetBaseValue((int)(petAbil.cr - optionVal.GetValue(ITEMOPTIONTYPE.CR)), (int)optionVal.GetValue(ITEMOPTIONTYPE.CR));
            dp.SetBaseValue((int)(petAbil.dp - optionVal.GetValue(ITEMOPTIONTYPE.DP)), (int)optionVal.GetValue(ITEMOPTIONTYPE.DP));
            hp.SetBaseValue((int)(petAbil.hp - optionVal.GetValue(ITEMOPTIONTYPE.HP)), (int)optionVal.GetValue(ITEMOPTIONTYPE.HP));
            mr.SetBaseValue((int)(petAbil.mr - optionVal.GetValue(ITEMOPTIONTYPE.MR)), (int)optionVal.GetValue(ITEMOPTIONTYPE.MR));
            sp.SetBaseValue((int)(petAbil.sp - optionVal.GetValue(ITEMOPTIONTYPE.SP)), (int)optionVal.GetValue(ITEMOPTIONTYPE.SP));

            petAbil = null;
            //스킬
            RecSkillTable activeSkillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(petTable.ActSkill);
            activeSkillName.text = activeSkillTable.SkillName;

            // Passives come from the detail record keyed by table ID and Type, so the same pet
            // with another Type can list other passives.
            RecPetDetailTable petDetal = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(dbPetData.PetTID, dbPetData.Type);
            SetPassiveSkillName(0, petDetal.PasSkill1);
            SetPassiveSkillName(1, petDetal.PasSkill2);
            SetPassiveSkillName(2, petDetal.PasSkill3);

            //버튼
            CheckButton(dbPetData);
        }

        /// <summary>
        /// 패시브 스킬 이름 설정
        /// </summary>
        /// <param name="slotIdx">패시브 스킬 슬롯</param>
        /// <param name="passiveTID"></param>
        public void SetPassiveSkillName(int slotIdx, int passiveTID)
        {
            // A TID of zero or below marks an empty passive slot; it shows the localized text for
            // the Client_PetInventoryDesc_None key instead of a skill lookup. slotIdx must be 0 to
            // 2, the size of passiveSkillNames.
            if (passiveTID <= 0)
            {
                passiveSkillNames[slotIdx].text = Singleton<KLangManager>.Ins.GetData("Client_PetInventoryDesc_None");
            }
            else
            {
                RecSkillTable skillTable = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(passiveTID);
                passiveSkillNames[slotIdx].text = skillTable.SkillName;
            }
        }

        /// <summary>
        /// 버튼들 활성화 체크
        /// </summary>
        /// <param name="petData"></param>
        public void CheckButton(DbPetData petData)
        {
            // Only the stone, gem, enchant and grow buttons are set here; equip and evolution keep
            // their state. Stone conversion is enabled only for pets with EquipPos 0 or less.
            if (petData.EquipPos > 0)
            {
                cleanupBtn.isEnabled = false;
            }
            else
            {
                cleanupBtn.isEnabled = true;
            }

            // The gem button needs at least one socket.
            if (petData.SocketCnt > 0)
            {
                jewalBtn.isEnabled = true;
            }
            else
            {
                jewalBtn.isEnabled = false;
            }

            RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
            // Enchanting stays enabled while an enchant record exists for the pet's grade at the
            // next Strengthen level. At Strengthen 4 it looks up level 5, and when no record comes
            // back the button is disabled.
            RecPetEnchantTable enchantTable = SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetRecordByGradeAndEnchant(petTable.Grade, (byte)(petData.Strengthen + 1));
            if (enchantTable != null)
            {
                enchantBtn.isEnabled = true;
            }
            else
            {
                enchantBtn.isEnabled = false;
            }

            //성장 가능 여부
            RecPetDetailTable petDetailTable = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(petData.PetTID, petData.Type);
            // The level cap comes from the level group named by the detail record's LevelGID.
            // Growth is disabled once the level reaches or passes the cap; for example, with a cap
            // of 30, level 30 disables the button.
            int endLevel = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetMaxLevel(petDetailTable.LevelGID);
            if (endLevel <= petData.Level)
            {
                grownBtn.isEnabled = false;
            }
            else
            {
                grownBtn.isEnabled = true;
            }
        }

         
        /// <summary>
        /// Hiding the object triggers OnDisable, so closing also releases an unequipped pet's asset
        /// bundle.
        /// </summary>
        public void ClickClose()
        {
            gameObject.SetActive(false);
        }


        /// <summary>
        /// 펫 사용
        /// </summary>
        public void ClickPetUse()
        {
            // A PetUID of 0 or less counts as no real pet; every action handler uses this guard.
            // The page from CUIHomeManager is cast, so it must be a UIPetInventory.
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                ClickClose();
                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ShowPetPositionPopup();
            }
        }

        /// <summary>
        /// 펫 성장
        /// </summary>
        public void ClickGrown()
        {
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                // Hidden directly rather than through ClickClose. OnDisable still runs before the
                // grow view receives selectPetData.
                gameObject.SetActive(false);

                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ShowPetGrownDesc(selectPetData);
            }
        }

        /// <summary>
        /// 펫 진화
        /// </summary>
        public void ClickUpgrade()
        {
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                DbPetData mainPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);     //MainPet
                // The pet in the main position cannot be evolved; a localized message is shown and
                // nothing is sent.
                if (mainPetData.PetUID == selectPetData.PetUID)
                {
                    KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_PetInventoryDesc_NotEquipPet"), null);
                    return;
                }

                // The request is sent only after the player confirms in the upgrade dialog. The
                // callback reads selectPetData when the answer arrives, not when the dialog
                // opened.
                KMessageBoxUI.ins.ShowPetUpgrade(selectPetData, (bool ok) =>
                {
                    // On confirm, the request goes reliably to the server, and the UpgradePet
                    // coroutine is started by name on the inventory page. It therefore runs on
                    // that page's object, is unaffected by this popup's active state, and must
                    // exist there under that name.
                    if (ok)
                    {
                        //Pet 진화 요청
                        Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.UpgradePetReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, selectPetData.PetUID);

                        //Equipment 정보 설정은 비동기로 왔다고 가정함!
                        (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).StartCoroutine("UpgradePet");
                    }
                });
            }
        }
        /// <summary>
        /// 펫 강화
        /// </summary>
        public void ClickEnchant()
        {
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                // The enchant popup prefab is loaded from an asset bundle and instantiated. Its
                // component is added at runtime and given the pet before this popup closes.
                UnityEngine.Object prefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_Enchant", false, ".txt");
                GameObject obj = (GameObject)GameObject.Instantiate(prefab);

                //강화 Popup
                UIPetEnchantPopup enchant = obj.AddComponent<UIPetEnchantPopup>();
                enchant.SetData(selectPetData);

                // Closing runs OnDisable with selectPetData still set, so its bundle unload rule
                // applies.
                ClickClose();
            }
        }

        /// <summary>
        /// 펫 보석 수정
        /// </summary>
        public void ClickJewal()
        {
            // Hands the pet to the page's gem equip view, switches the page to its item tab and
            // refreshes the item slots, then hides this popup.
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ShowJewalEquip(selectPetData);

                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).ActiveTab(UIPetInventory.TabState.TAB_ITEM);
                (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).UpdateItemSlots();
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 펫 스톤화
        /// </summary>
        public void ClickPurifyOK()
        {
            if (selectPetData != null && selectPetData.PetUID > 0)
            {
                // A localized question must be confirmed before anything is sent.
                KMessageBoxUI.ins.ShowOkCancelTextBox(Singleton<KLangManager>.Ins.GetData("Client_PetInventoryDesc_PetStoneQuestion"), (bool ok) =>
                {
                   if(ok)
                   {
                       List<int> petUIDs = new List<int>();
                       // The stone request takes a list of UIDs; here it holds only the selected
                       // pet.
                       petUIDs.Add(selectPetData.PetUID);

                       //펫 스톤화 요청
                       Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ReturnPetToStoryReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, petUIDs);

                       (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_PETINVEN) as UIPetInventory).StartCoroutine("ExchangeStone");

                       petUIDs.Clear();
                       petUIDs = null;

                       // Clearing the selection before hiding makes OnDisable skip the bundle
                       // unload. Every action handler then does nothing until SetPetData runs
                       // again.
                       selectPetData = null;

                       //창닫기
                       gameObject.SetActive(false); 
                   }
                });
            }
        }
    }

}
