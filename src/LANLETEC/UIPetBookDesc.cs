/*
 * Shows the detail page for one pet: a 3D preview, the stats for each AI type at max level,
 * skills, upgrade costs, and the items needed to make the pet, with a request to create it through
 * the game server. OnCreate binds every widget once by child path. InitPetBookDesc must then be
 * called with a pet ID; it stores recPetTable, which every later step reads. Choosing an AI type
 * button re-runs SetStat (which chains into UpGradeData) and SkillData for that type. The make
 * actions send a server request and start a coroutine that waits for the matching reply handler to
 * fire before showing the outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIPetBookDesc : UIBaseRoot
    {
        /// <summary>
        /// Camera handed to the spawned preview pet as its petCamera.
        /// </summary>
        private Camera petViewPort;
        /// <summary>
        /// Parent under which the preview pet is placed at zero local offset.
        /// </summary>
        private GameObject petPosition;
        /// <summary>
        /// Current preview pet; destroyed and replaced each time InitPetBookDesc runs.
        /// </summary>
        private UIPet uiPet;
        /// <summary>
        /// Record of the pet being shown; set by InitPetBookDesc and read by the stats, skills,
        /// model loading and create requests.
        /// </summary>
        private RecPetTable recPetTable;

        /// <summary>
        /// Indexed in step with petTypeButtons to build sprite names, e.g. index 1 gives
        /// "AI_defense_btn_default" or "AI_defense_btn_click".
        /// </summary>
        private string[] PETTYPE_BUTTON_NAMES = { "attack", "defense", "hit" };

        private UILabel petName;
        private UIImageButton petItemCreatePet;
        private UILabel petNonItemText;

        private UIStatusGroup level;
        private UIStatusGroup ap;
        private UIStatusGroup cr;
        private UIStatusGroup dp;
        private UIStatusGroup hp;
        private UIStatusGroup mr;
        private UIStatusGroup sp;

        private UILabel needUpgradeLevel;
        private UILabel neddUpgradeGold;
        private UILabel needUpgradeStone;
        /// <summary>
        /// Index 0 shows the current pet, index 1 the pet it upgrades into.
        /// </summary>
        private UIPetUpgradeSlot[] petUpgradeSlot = new UIPetUpgradeSlot[2];

        /// <summary>
        /// Six slots, matching ItemTID1..ItemTID6 and ItemCount1..ItemCount6 of the create record.
        /// </summary>
        private UIInvenItemSlot[] sourceItemSlots = new UIInvenItemSlot[6];
        /// <summary>
        /// Filled in OnCreate in attack, defense, critical order; position i maps to AI type i + 1.
        /// </summary>
        private UIImageButton[] petTypeButtons = new UIImageButton[3];

        private UISkillInfoGroup activeSkill;
        /// <summary>
        /// Filled from PasSkill1..PasSkill3 of the detail record for the chosen AI type.
        /// </summary>
        private UISkillInfoGroup[] passiveSkill = new UISkillInfoGroup[3];

        /// <summary>
        /// Runs once on creation. Every Find path must exist under this object, or the chained
        /// gameObject/GetComponent access throws a NullReferenceException.
        /// </summary>
        protected override void OnCreate()
        {
            petViewPort = transform.Find("ViewPort").GetComponent<Camera>();
            petPosition = transform.Find("ViewPort/PetPosition").gameObject;

            petName = transform.Find("Camera/view/Anchor_Center/PetName").GetComponent<UILabel>();

            level = transform.Find("Camera/view/Anchor_Center/Pet_Level").gameObject.AddComponent<UIStatusGroup>();
            ap = transform.Find("Camera/view/Anchor_Center/Pet_AP").gameObject.AddComponent<UIStatusGroup>();
            cr = transform.Find("Camera/view/Anchor_Center/Pet_CR").gameObject.AddComponent<UIStatusGroup>();
            dp = transform.Find("Camera/view/Anchor_Center/Pet_DP").gameObject.AddComponent<UIStatusGroup>();
            hp = transform.Find("Camera/view/Anchor_Center/Pet_HP").gameObject.AddComponent<UIStatusGroup>();
            mr = transform.Find("Camera/view/Anchor_Center/Pet_MR").gameObject.AddComponent<UIStatusGroup>();
            sp = transform.Find("Camera/view/Anchor_Center/Pet_SP").gameObject.AddComponent<UIStatusGroup>();

            level.InitStatusGroup("Value", string.Empty);
            ap.InitStatusGroup("Value", string.Empty);
            cr.InitStatusGroup("Value", string.Empty);
            dp.InitStatusGroup("Value", string.Empty);
            hp.InitStatusGroup("Value", string.Empty);
            mr.InitStatusGroup("Value", string.Empty);
            sp.InitStatusGroup("Value", string.Empty);

            // All three buttons send ClickAIType with themselves as the argument, so
            // ActivePetTypeButton tells them apart by comparing game objects.
            petTypeButtons[0] = SetChildButtonMessage("Camera/view/Anchor_Center/TypeAtk_Btn", "ClickAIType", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            petTypeButtons[1] = SetChildButtonMessage("Camera/view/Anchor_Center/TypeDef_Btn", "ClickAIType", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
            petTypeButtons[2] = SetChildButtonMessage("Camera/view/Anchor_Center/TypeCri_Btn", "ClickAIType", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();

            petUpgradeSlot[0] = transform.Find("Camera/view/Anchor_Center/PetSlot_Origin").gameObject.AddComponent<UIPetUpgradeSlot>();
            petUpgradeSlot[1] = transform.Find("Camera/view/Anchor_Center/PetSlot_Evol").gameObject.AddComponent<UIPetUpgradeSlot>();

            // Each slot starts empty and forwards clicks to ClickSourceItemSlot on this object.
            for (int i = 0; i < sourceItemSlots.Length; i++)
            {
                sourceItemSlots[i] = transform.Find(string.Format("Camera/view/Anchor_Center/Pet_BookItemSlot{0}", i)).gameObject.AddComponent<UIInvenItemSlot>();
                sourceItemSlots[i].NoneSlot();
                sourceItemSlots[i].SetChildButtonMessage(gameObject, "ClickSourceItemSlot");
            }

            petNonItemText = transform.Find("Camera/view/Anchor_Center/PetNonItemText").GetComponent<UILabel>();

            needUpgradeLevel = transform.Find("Camera/view/Anchor_Center/Evol_Level/Value").GetComponent<UILabel>();
            neddUpgradeGold = transform.Find("Camera/view/Anchor_Center/Evol_Gold/Value").GetComponent<UILabel>();
            needUpgradeStone = transform.Find("Camera/view/Anchor_Center/Evol_Stone/Value").GetComponent<UILabel>();

            activeSkill = transform.Find("Camera/view/Anchor_Center/SkillScrollView/Grid/Skill_Act").gameObject.AddComponent<UISkillInfoGroup>();
            activeSkill.InitGroup("name", "desc");
            // Passive rows start with the localized placeholder until SkillData fills them.
            for (int i = 0; i < passiveSkill.Length; i++)
            {
                passiveSkill[i] = transform.Find(string.Format("Camera/view/Anchor_Center/SkillScrollView/Grid/Skill_Pas{0}", i)).gameObject.AddComponent<UISkillInfoGroup>();
                passiveSkill[i].InitGroup("name", "desc");
                passiveSkill[i].SetSkillName(Singleton<KLangManager>.Ins.GetData("Client_PetBookDesc_None"));
                passiveSkill[i].SetSkillDesc(string.Empty);
            }

            petItemCreatePet = SetChildButtonMessage("Camera/view/Anchor_Center/MakeByItem_Btn", "ClickMakeByItem").GetComponent<UIImageButton>();

            SetChildButtonMessage("Camera/view/Anchor_Center/Back_Btn", "ClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
        }

        /// <summary>
        /// The record must be stored before ActivePetTypeButton and PetLoadAsync, which both read
        /// recPetTable.
        /// </summary>
        public void InitPetBookDesc(int petTID)
        {
            recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);

            SetPetItemData(petTID);

            // Drops the previous pet's preview so two models never sit under petPosition at once.
            if (uiPet != null)
            {
                DestroyObject(uiPet.gameObject);
                uiPet = null;
            }

            petName.text = recPetTable.Name;

            // The page always opens on the attack type, which also fills stats, upgrade data and
            // skills.
            ActivePetTypeButton(petTypeButtons[0].gameObject);

            // The model loads over later frames, so the text data appears before the preview does.
            StartCoroutine(PetLoadAsync());
        }

        /// <summary>
        /// Marks obj's button as selected and loads data for its type. The selected button gets the
        /// "default" sprite and the rest get "click"; both normalSprite and the target's current
        /// sprite are set so the look changes at once. For example, clicking TypeCri_Btn (index 2)
        /// loads stats and skills for AI type 3. An obj that matches no button leaves every button
        /// with the click sprite and loads nothing.
        /// </summary>
        public void ActivePetTypeButton(GameObject obj)
        {
            for (int i = 0; i < petTypeButtons.Length; i++)
            {
                if (petTypeButtons[i].gameObject == obj)
                {
                    petTypeButtons[i].normalSprite = string.Format("AI_{0}_btn_default", PETTYPE_BUTTON_NAMES[i]);
                    petTypeButtons[i].target.spriteName = string.Format("AI_{0}_btn_default", PETTYPE_BUTTON_NAMES[i]);
                    SetStat(recPetTable, (byte)(i + 1));
                    SkillData(recPetTable.ActSkill, (byte)(i + 1));
                }
                else
                {
                    petTypeButtons[i].normalSprite = string.Format("AI_{0}_btn_click", PETTYPE_BUTTON_NAMES[i]);
                    petTypeButtons[i].target.spriteName = string.Format("AI_{0}_btn_click", PETTYPE_BUTTON_NAMES[i]);
                }
            }
        }

        /// <summary>
        /// Fills the upgrade panel: target is the shown pet, and dest is the record named by its
        /// UpgradeID. maxLevel comes from SetStat and is shown as the required level. Gold uses
        /// "{0:n0}", so 12500 shows with group separators, such as "12,500", depending on the
        /// current culture.
        /// </summary>
        public void UpGradeData(int petTID, int maxLevel)
        {
            RecPetTable target = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);
            RecPetTable dest = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(target.UpgradeID);

            needUpgradeLevel.text = maxLevel.ToString();
            neddUpgradeGold.text = string.Format("{0:n0}", target.UpGold);
            needUpgradeStone.text = string.Format("{0}", target.UpStone);
            petUpgradeSlot[0].SetSlotData(target, 0);
            petUpgradeSlot[1].SetSlotData(dest, 0);
        }

        /// <summary>
        /// The active skill comes from the pet record and is the same for every type; the three
        /// passives come from the detail record keyed by pet ID and aiType.
        /// </summary>
        public void SkillData(int skillTID, byte aiType)
        {
            RecSkillTable activeSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord((ushort)skillTID);
            RecPetDetailTable petDetail = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(recPetTable.TID, aiType);

            this.activeSkill.SetSkillName(activeSkill.SkillName);
            this.activeSkill.SetSkillDesc(activeSkill.Desc);

            StePassiveSkill(0, petDetail.PasSkill1);
            StePassiveSkill(1, petDetail.PasSkill2);
            StePassiveSkill(2, petDetail.PasSkill3);
        }

        /// <summary>
        /// A TID of zero or less marks an empty passive slot, shown with the localized placeholder
        /// and a blank description.
        /// </summary>
        public void StePassiveSkill(int skillIdx, int passiveSkillTID)
        {
            if (passiveSkillTID <= 0)
            {
                passiveSkill[skillIdx].SetSkillName(Singleton<KLangManager>.Ins.GetData("Client_PetBookDesc_None"));
                passiveSkill[skillIdx].SetSkillDesc(string.Empty);
            }
            else
            {
                RecSkillTable passiveSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(passiveSkillTID);
                this.passiveSkill[skillIdx].SetSkillName(passiveSkill.SkillName);
                this.passiveSkill[skillIdx].SetSkillDesc(passiveSkill.Desc);
            }
        }

        /// <summary>
        /// Shows the stats the pet has at the top of its level group. The detail record for (pet,
        /// type) gives LevelGID, GetMaxLevel gives the top level, and that level's record gives the
        /// values. HP is cast to int for SetBaseValue. The method then refreshes the upgrade panel
        /// with the same max level.
        /// </summary>
        public void SetStat(RecPetTable petTable, byte type)
        {
            RecPetDetailTable petDetail = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(petTable.TID, type);
            int maxLevel = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetMaxLevel(petDetail.LevelGID);
            RecPetLevelTable levelStat = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(petDetail.LevelGID, maxLevel);

            level.SetBaseValue(maxLevel, 0);
            ap.SetBaseValue(levelStat.AP, 0);
            cr.SetBaseValue(levelStat.CR, 0);
            dp.SetBaseValue(levelStat.DP, 0);
            hp.SetBaseValue((int)levelStat.HP, 0);
            mr.SetBaseValue(levelStat.MR, 0);
            sp.SetBaseValue(levelStat.SP, 0);

            UpGradeData(petTable.TID, maxLevel);
        }

        /// <summary>
        /// Fills the six material slots from the create record and decides whether making by item
        /// is allowed. The button starts enabled, and any slot whose material check fails disables
        /// it. A recipe with no materials hides the slots, shows the no-item text and disables the
        /// button.
        /// </summary>
        public void SetPetItemData(int petTID)
        {
            RecPetCreateTable petItemTable = SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.GetRecordByPetTID(petTID);

            petItemCreatePet.isEnabled = true;

            if (petItemTable.ItemTID1 <= 0 && petItemTable.ItemTID2 <= 0 && petItemTable.ItemTID3 <= 0
                && petItemTable.ItemTID4 <= 0 && petItemTable.ItemTID5 <= 0 && petItemTable.ItemTID6 <= 0)
            {
                ActiveSourceItemSlot(false);
                petNonItemText.gameObject.SetActive(true);
                petItemCreatePet.isEnabled = false;
            }
            else
            {
                ActiveSourceItemSlot(true);
                petNonItemText.gameObject.SetActive(false);

                // Each call runs even after an earlier failure, so every slot is still drawn.
                if (!SetSourceItemSlot(0, petItemTable.ItemTID1, petItemTable.ItemCount1))
                    petItemCreatePet.isEnabled = false;
                if (!SetSourceItemSlot(1, petItemTable.ItemTID2, petItemTable.ItemCount2))
                    petItemCreatePet.isEnabled = false;

                if (!SetSourceItemSlot(2, petItemTable.ItemTID3, petItemTable.ItemCount3))
                    petItemCreatePet.isEnabled = false;
                if (!SetSourceItemSlot(3, petItemTable.ItemTID4, petItemTable.ItemCount4))
                    petItemCreatePet.isEnabled = false;

                if (!SetSourceItemSlot(4, petItemTable.ItemTID5, petItemTable.ItemCount5))
                    petItemCreatePet.isEnabled = false;
                if (!SetSourceItemSlot(5, petItemTable.ItemTID6, petItemTable.ItemCount6))
                    petItemCreatePet.isEnabled = false;
            }
        }

        private void ActiveSourceItemSlot(bool activeSlot)
        {
            for (int i = 0; i < sourceItemSlots.Length; i++)
                sourceItemSlots[i].gameObject.SetActive(activeSlot);
        }

        /// <summary>
        /// Returns false only when a material is set and IsItem(itemTID, itemCnt) returns false;
        /// empty slots return true. The owned count drives both the mark and the count display:
        /// owning 0 of a needed 3 turns the nothing mark on and passes (0, 3) to SetItemCount.
        /// </summary>
        public bool SetSourceItemSlot(int slotIDX, int itemTID, int itemCnt)
        {
            bool isSuccessSetSlot = true;

            if (itemTID <= 0)
            {
                sourceItemSlots[slotIDX].NoneSlot();
            }
            else
            {
                RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
                Shared.ItemInfo info = new Shared.ItemInfo();
                info.ItemTID = itemTID;
                info.Stack = itemCnt;

                sourceItemSlots[slotIDX].SetItemData(info);

                int itemCount = 0;
                if ((itemCount = KGlobalData.Ins.MyUserData.MyCharInfo.GetItemCount(itemTID)) > 0)
                    sourceItemSlots[slotIDX].CompoundNothingMark(false);
                else
                    sourceItemSlots[slotIDX].CompoundNothingMark(true);

                sourceItemSlots[slotIDX].SetItemCount(itemCount, itemCnt);

                if (!KGlobalData.Ins.MyUserData.MyCharInfo.IsItem(itemTID, itemCnt))
                    isSuccessSetSlot = false;

                info = null;
            }

            return isSuccessSetSlot;
        }

        /// <summary>
        /// Waits one frame, loads the pet's bundle, builds the preview model, then frees the bundle
        /// once the instance exists.
        /// </summary>
        private IEnumerator PetLoadAsync()
        {
            yield return null;

            yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(recPetTable.PrefabFolder));

            uiPet = CUIHomeManager.Ins.CreateUIPet(recPetTable);
            uiPet.tag = "Pet";
            // Parented with an identity local transform so the model sits exactly at petPosition.
            uiPet.transform.parent = petPosition.transform;
            uiPet.transform.localPosition = Vector3.zero;
            uiPet.transform.localScale = Vector3.one;
            uiPet.transform.localRotation = Quaternion.identity;
            uiPet.petCamera = petViewPort;
            uiPet.SetRecPetTable(recPetTable);

            ABI.AssetBundleMgr.UnloadPetAssetBundle(recPetTable.PrefabFolder);
        }

        #region
        public void ClickBack()
        {
            CUIHomeManager.Ins.BackState();
        }

        public void ClickAIType(GameObject obj)
        {
            ActivePetTypeButton(obj);
        }

        /// <summary>
        /// Opens an item description popup for a clicked material; a slot whose TID has no item
        /// record does nothing.
        /// </summary>
        public void ClickSourceItemSlot(GameObject obj)
        {
            UIInvenItemSlot slot = obj.GetComponent<UIInvenItemSlot>();
            RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(slot.TID);

            if (itemTable != null)
            {
                KMessageBoxUI.ins.ShowPetItemDesc(itemTable, null);
            }
        }

        /// <summary>
        /// Asks for confirmation; on OK, sends the create request with the shown pet's ID and
        /// starts the coroutine that waits for the reply.
        /// </summary>
        public void ClickMakeByItem()
        {
            KMessageBoxUI.ins.ShowOkCancelTextBox(Singleton<KLangManager>.Ins.GetData("Client_PetBookDesc_CreatePetQuestion"),
                (bool ok) =>
                {
                    if (ok)
                    {
                        Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CreatePetByCollectionReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, recPetTable.TID);
                        // StartCoroutine runs the coroutine up to its first yield within this
                        // call, so the reply handler is registered before any later frame.
                        StartCoroutine("StartMakePetByItem");
                    }
                }
                );
        }

        /// <summary>
        /// Only idx 1 from the sale popup goes further. If Ruby is below SaleRuby, it offers to
        /// switch to the item shop's Ruby tab; otherwise it sends the Ruby request and waits for
        /// the reply the same way as the item path.
        /// </summary>
        public void ClickMakeByRuby()
        {
            KMessageBoxUI.ins.ShowPetSale(recPetTable.TID,
                (int idx) =>
                {
                    if (idx == 1)
                    {
                        if (KGlobalData.Ins.MyUserData.MyWallet.Ruby < recPetTable.SaleRuby)
                        {
                            KMessageBoxUI.ins.ShowOkCancelTextBox(
                                Singleton<KLangManager>.Ins.GetData("Client_PetBookDesc_MoveToShopQuestion"),
                                (bool ok) =>
                                {
                                    if (ok)
                                    {
                                        CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMSHOP;
                                        UIItemShop itemShop = CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMSHOP) as UIItemShop;
                                        itemShop.ActiveTab(SHOP_TAB.RUBY);
                                    }
                                }
                                );
                        }
                        else
                        {
                            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CreatePetByRubyReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, recPetTable.TID);
                            StartCoroutine("StartMakePetByRuby");
                        }
                    }
                }
                );
        }

        /// <summary>
        /// Shows the wait popup and assigns the stub's reply handler, replacing any handler already
        /// there. It then yields each frame until the handler moves serverState off Ready. The
        /// handler stores the error code in KErrorCodeMgr in both cases, so ParseMsg can build the
        /// failure text. On success, the material slots are redrawn for the returned pet ID, which
        /// refreshes owned counts.
        /// </summary>
        private IEnumerator StartMakePetByItem()
        {
            int resultCode = 0;
            int resultPetTID = 0;
            ServerState serverState = ServerState.Ready;

            CUIHomeManager.Ins.OpenNetWaitPopup();
            GameS2C.Stub.CreatePetByCollectionRetDelegate ErrCreatePetByCollectionRet = new GameS2C.Stub.CreatePetByCollectionRetDelegate(
               (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID, List<Shared.CommodityItem> commodityItems) =>
               {
                   KErrorCodeMgr.SetErrorCode(errorCode);
                   if (errorCode == 0)
                   {
                       resultPetTID = outPetTID;
                       serverState = ServerState.Success;
                   }
                   else
                   {
                       serverState = ServerState.Fail;
                       resultCode = errorCode;
                   }

                   return true;
               }
               );
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CreatePetByCollectionRet = ErrCreatePetByCollectionRet;

            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();

            if (serverState == ServerState.Success)
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_PetBookDesc_CreatePetSuccess"), null);
                SetPetItemData(resultPetTID);

            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }

        /// <summary>
        /// Uses the same wait pattern as StartMakePetByItem for the Ruby reply; only a failure
        /// shows a message here.
        /// </summary>
        private IEnumerator StartMakePetByRuby()
        {
            int resultCode = 0;
            int resultPetTID = 0;
            ServerState serverState = ServerState.Ready;
            CUIHomeManager.Ins.OpenNetWaitPopup();
            GameS2C.Stub.CreatePetByRubyRetDelegate ErrCreatePetByRubyRet = new GameS2C.Stub.CreatePetByRubyRetDelegate(
                (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int errorCode, int outPetTID) =>
                {
                    KErrorCodeMgr.SetErrorCode(errorCode);

                    if (errorCode == 0)
                    {
                        resultPetTID = outPetTID;
                        serverState = ServerState.Success;
                    }
                    else
                    {
                        serverState = ServerState.Fail;
                        resultCode = errorCode;
                    }

                    return true;
                }
                );
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.CreatePetByRubyRet = ErrCreatePetByRubyRet;

            while (serverState == ServerState.Ready)
                yield return null;

            CUIHomeManager.Ins.CloseNetWaitPopup();
            if (serverState == ServerState.Success)
            {
            }
            else
            {
                KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg(), null);
            }
        }
        #endregion
    }
}
