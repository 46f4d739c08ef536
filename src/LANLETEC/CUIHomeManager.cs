using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Net;
using Nettention.Proud;
using Shared;

namespace LANLETEC
{
    /// <summary>
    /// Home scene manager. Each home state shows one screen, built from its prefab the first time
    /// the state is entered and only shown or hidden after that; the top bar and the 3D home map
    /// follow every state change. It also opens the home popups, routes the server's replies to
    /// the screen on display and drives the way from the home to the battle server and the stage.
    /// Ins is null outside the home scene.
    /// </summary>
    public class CUIHomeManager : MonoBehaviour
    {
        public static CUIHomeManager Ins { get; private set; }

        /// <summary>
        /// Prefab and screen class of every home state.
        /// </summary>
        private static readonly Dictionary<HOMESTATE, KeyValuePair<string, Type>> PagePrefabs = new Dictionary<HOMESTATE, KeyValuePair<string, Type>>()
        {
            { HOMESTATE.STATE_TITLE, Page("UI/IxroLia/Login/Title", typeof(UITitle)) },
            { HOMESTATE.STATE_LOGIN, Page("UI/IxroLia/Login/Login", typeof(UILogin)) },
            { HOMESTATE.STATE_SELECTSERVER, Page("UI/IxroLia/Login/Server_Select", typeof(UISelectServer)) },
            { HOMESTATE.STATE_CHAR_CREATEANDSELECT, Page("UI/IxroLia/CreateAndSelectCharacter/CreateAndSelectCharacter", typeof(UICreateAndSelectCharacter)) },
            { HOMESTATE.STATE_NOTICE, Page("UI/IxroLia/Event/Notice", typeof(UINotice)) },
            { HOMESTATE.STATE_LOBBY, Page("UI/IxroLia/Lobby/Lobby", typeof(UILobby)) },
            { HOMESTATE.STATE_ITEMINVEN, Page("UI/IxroLia/Inventory/Inventory", typeof(UIInventory)) },
            { HOMESTATE.STATE_PETINVEN, Page("UI/IxroLia/Pet/Pet_Inventory", typeof(UIPetInventory)) },
            { HOMESTATE.STATE_PET_BOOK, Page("UI/IxroLia/Pet/Pet_Book", typeof(UIPetBook)) },
            { HOMESTATE.STATE_PETBOOK_DESC, Page("UI/IxroLia/Pet/Pet_BookDesc", typeof(UIPetBookDesc)) },
            { HOMESTATE.STATE_ITEMSHOP, Page("UI/IxroLia/Store/Store", typeof(UIItemShop)) },
            { HOMESTATE.STATE_POST, Page("UI/IxroLia/Post/Post", typeof(UIPostMain)) },
            { HOMESTATE.STATE_EVENT, Page("UI/IxroLia/Event/Event", typeof(UIEventMain)) },
            { HOMESTATE.STATE_QUEST, Page("UI/IxroLia/Quest/Quest", typeof(UIQuestMain)) },
            { HOMESTATE.STATE_SKILLTREE, Page("UI/IxroLia/SkillTree/SkillTree", typeof(UISkillTree)) },
            { HOMESTATE.STATE_STAGE_SELECT, Page("UI/IxroLia/SelectStage/StageSelect", typeof(UISelectStageEx)) },
            { HOMESTATE.STATE_SINGLEREADY_GAME, Page("UI/IxroLia/GameRoom/GameRoomSingle", typeof(UIGameRoomSingleEx)) },
            { HOMESTATE.STATE_MULTIREADY_GAME, Page("UI/IxroLia/GameRoom/GameRoomMulti", typeof(UIGameRoomMulti)) },
            { HOMESTATE.STATE_RAID_STAGESELECT, Page("UI/IxroLia/Raid/RaidStageSelect", typeof(UIRaidSelectStage)) },
            { HOMESTATE.STATE_RAID_ROOM, Page("UI/IxroLia/Raid/RaidRoom", typeof(UIRaidRoom)) },
            { HOMESTATE.STATE_PVP_CHAMPIONLEAGUE, Page("UI/IxroLia/PVP/PVPLeague", typeof(UIPVPLeague)) },
            { HOMESTATE.STATE_PVP_SINGLE_GAME, Page("UI/IxroLia/PVP/PVPSingle", typeof(UIPVPSingle)) },
            { HOMESTATE.STATE_PVP_MULTI_GAME, Page("UI/IxroLia/PVP/PVPMulti", typeof(UIPVPMulti)) },
            { HOMESTATE.STATE_PETPVP, Page("UI/IxroLia/PetPVP/PetPVP", typeof(UIPetPVP)) },
            { HOMESTATE.STATE_PETPVPROOM, Page("UI/IxroLia/PetPVP/PetPVPRoom", typeof(UIPetPVPRoom)) },
            { HOMESTATE.STATE_INFINITYTOWER, Page("UI/IxroLia/InfinityTower/InfinityTower", typeof(InfinityTower)) },
            { HOMESTATE.STATE_DAILYDUNGEON, Page("UI/IxroLia/DailyDungeon/DailyDungeon", typeof(UIDailyDungeon)) },
            { HOMESTATE.STATE_GUILD_LOBBY, Page("UI/IxroLia/Guild/GuildLobby", typeof(UIGuildLobby)) },
            { HOMESTATE.STATE_GUILD_DETAIL, Page("UI/IxroLia/GuildEx/GuildDetail", typeof(UIGuildDetail)) },
        };

        /// <summary>
        /// States that show no top bar: the ones before the lobby is reached.
        /// </summary>
        private static readonly HOMESTATE[] NoTopStates = new HOMESTATE[]
        {
            HOMESTATE.STATE_TITLE, HOMESTATE.STATE_LOGIN, HOMESTATE.STATE_SELECTSERVER,
            HOMESTATE.STATE_CHAR_CREATEANDSELECT, HOMESTATE.STATE_NOTICE,
        };

        private Dictionary<HOMESTATE, UIBaseRoot> pages = new Dictionary<HOMESTATE, UIBaseRoot>();
        /// <summary>
        /// States left by a state change, so BackState can go back through them; entering the
        /// lobby or the title forgets them.
        /// </summary>
        private Stack<HOMESTATE> stateHistory = new Stack<HOMESTATE>();
        private HOMESTATE homeState;

        public UIHomeTop TopUI { get; private set; }
        public UIHomeMap HomeMap { get; private set; }
        public UIBaseRoot CurrentUIRoot { get; private set; }

        public HOMESTATE HomeState
        {
            get { return homeState; }
            set { ChangeState(value, true); }
        }

        #region Friend, Guild request flags
        /// <summary>
        /// Set while the friend list popup waits for the friend and guild data; static, because
        /// the popup also opens in the game scene.
        /// </summary>
        public static bool isRequestFriendData { get; private set; }
        public bool isRequestFriendInviteData { get; private set; }
        public bool isRequestFriendRecommendData { get; private set; }
        public bool FriendRankingDataDone { get; set; }
        public bool IsRequestGuildInfo { get; private set; }
        #endregion

        #region Popups
        private static UIFriendListPopup friendListPopup;
        private static UIHomeOptionPopup homeOptionPopup;
        private static UIGameOptionPopup gameOptionPopup;
        private static UINoticePopup noticePopup;
        private static UINoticeBannerPopup noticeBannerPopup;

        public UIFriendSearchPopup friendSearchPopup;
        private UIFriendMainPopup friendMainPopup;
        private UIFriendInviteListPopup friendInviteListPopup;
        private UIFriendSNSPopup friendSNSPopup;
        private UIGuildCreatePopup guildCreatePopup;

        /// <summary>
        /// Kept for OpenFriendListPopup until the friend and guild data have come in.
        /// </summary>
        private static EFRIENDLISTPOPUPTYPE requestFriendListPopupType;
        #endregion

        private static KeyValuePair<string, Type> Page(string path, Type pageType)
        {
            return new KeyValuePair<string, Type>(path, pageType);
        }

        #region MonoBehaviour
        void Awake()
        {
            Ins = this;

            TopUI = CreateUI<UIHomeTop>("UI/IxroLia/Lobby/HomeTop", transform);
            HomeMap = CreateUI<UIHomeMap>("UI/IxroLia/HomeMap/HomeUI_Map", transform);
        }

        /// <summary>
        /// The state was chosen before the home scene was loaded. Terms of a version not agreed to
        /// yet come before the title; agreeing moves on to it.
        /// </summary>
        void Start()
        {
            if (KGlobalData.Ins.HomeState == HOMESTATE.STATE_TITLE && NeedAgreement())
            {
                TopUI.gameObject.SetActive(false);
                HomeMap.SetState(HOMESTATE.STATE_TITLE);
                CurrentUIRoot = CreateUI<UIAgreement>("UI/IxroLia/Login/Agreement", transform);
                return;
            }

            ChangeState(KGlobalData.Ins.HomeState, false);
        }

        void OnDestroy()
        {
            if (Ins == this)
            {
                Ins = null;
            }
        }

        /// <summary>
        /// The back key goes to the newest dialog, or to the screen on display when none is open.
        /// </summary>
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) == false || KGlobalData.Ins.IsNoBackKey || UINetWaitPopup.IsActive())
            {
                return;
            }

            if (UIDialog.Exist())
            {
                UIDialog.DialogList[UIDialog.DialogList.Count - 1].OnBackKey();
            }
            else if (CurrentUIRoot != null)
            {
                CurrentUIRoot.OnBackKey();
            }
        }
        #endregion

        #region State
        /// <summary>
        /// Hides the screen on display and shows the one of the new state; the same state shows
        /// its screen again.
        /// </summary>
        private void ChangeState(HOMESTATE state, bool record)
        {
            if (record && CurrentUIRoot != null && state != homeState)
            {
                stateHistory.Push(homeState);
            }

            if (state == HOMESTATE.STATE_LOBBY || state == HOMESTATE.STATE_TITLE)
            {
                stateHistory.Clear();
            }

            homeState = state;
            KGlobalData.Ins.HomeState = state;

            // A screen shown again is reset; a new one is set up by its own Start.
            bool shownBefore = pages.ContainsKey(state);
            UIBaseRoot page = GetPage(state);
            if (CurrentUIRoot != null && CurrentUIRoot != page)
            {
                CurrentUIRoot.ActiveRoot(false);
            }

            CurrentUIRoot = page;
            CurrentUIRoot.ActiveRoot(true);
            if (shownBefore)
            {
                CurrentUIRoot.InitRoot();
            }

            bool showTop = Array.IndexOf(NoTopStates, state) < 0;
            TopUI.gameObject.SetActive(showTop);
            if (showTop)
            {
                TopUI.Level = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level;
                TopUI.UpdateData(KGlobalData.Ins.MyUserData.MyWallet);
            }

            HomeMap.SetState(state);
        }

        private bool NeedAgreement()
        {
            return KGlobalData.Ins.UsedAgreeUI == false &&
                PlayerPrefs.GetInt("AgreementVersion") != KGlobalData.Ins.CurrentAgreementVersion;
        }

        /// <summary>
        /// Goes back to the state shown before this one, or to the lobby when there is none.
        /// </summary>
        public void BackState()
        {
            if (stateHistory.Count > 0)
            {
                ChangeState(stateHistory.Pop(), false);
            }
            else
            {
                ChangeState(HOMESTATE.STATE_LOBBY, false);
            }
        }

        /// <summary>
        /// The screen of a state; one not shown yet is built now and stays hidden until its state
        /// is entered.
        /// </summary>
        public UIBaseRoot GetPage(HOMESTATE state)
        {
            UIBaseRoot page;
            if (pages.TryGetValue(state, out page) == false)
            {
                KeyValuePair<string, Type> prefab = PagePrefabs[state];
                page = (UIBaseRoot)CreateUI(prefab.Key, prefab.Value, null);
                if (state != homeState)
                {
                    page.gameObject.SetActive(false);
                }
                pages.Add(state, page);
            }

            return page;
        }

        /// <summary>
        /// Runs the action only when the screen on display is a T.
        /// </summary>
        public void CurrentUIRootAction<T>(Action<T> action) where T : UIBaseRoot
        {
            T root = CurrentUIRoot as T;
            if (root != null && action != null)
            {
                action(root);
            }
        }

        /// <summary>
        /// Hides the whole home while a battle scene is being loaded.
        /// </summary>
        public void DisableAllUI()
        {
            if (CurrentUIRoot != null)
            {
                CurrentUIRoot.ActiveRoot(false);
            }
            TopUI.gameObject.SetActive(false);
            HomeMap.gameObject.SetActive(false);
            UIDialog.DestroyObjectAll();
        }

        public bool CanInviteBattle()
        {
            return CurrentUIRoot != null && CurrentUIRoot.CanInviteBattle();
        }

        public bool CanPVPBattle()
        {
            return CurrentUIRoot != null && CurrentUIRoot.CanInvitePVP();
        }

        public void OpenNetWaitPopup()
        {
            UINetWaitPopup.Open();
        }

        public void CloseNetWaitPopup()
        {
            UINetWaitPopup.Close();
        }

        public string GetErrorCode(int errorCode)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            return KErrorCodeMgr.ParseMsg();
        }
        #endregion

        #region Create
        private static Component CreateUI(string path, Type uiType, Transform parent)
        {
            UnityEngine.Object prefab = ABI.AssetBundleMgr.LoadBundle(path, false, ".txt");
            GameObject go = (GameObject)Instantiate(prefab);
            go.name = prefab.name;
            if (parent != null)
            {
                go.transform.parent = parent;
            }

            Component ui = go.GetComponent(uiType);
            if (ui == null)
            {
                ui = go.AddComponent(uiType);
            }
            return ui;
        }

        private static T CreateUI<T>(string path, Transform parent) where T : Component
        {
            return (T)CreateUI(path, typeof(T), parent);
        }

        /// <summary>
        /// Dialogs are spawned in world space below the screens, as the message boxes are.
        /// </summary>
        private static T CreatePopup<T>(string path) where T : UIDialog
        {
            T popup = CreateUI<T>(path, null);
            popup.transform.position = new Vector3(-10, -10, 0);
            return popup;
        }

        private static void DestroyPopup<T>(ref T popup) where T : UIDialog
        {
            if (popup != null)
            {
                Destroy(popup.gameObject);
                popup = null;
            }
        }

        /// <summary>
        /// Builds the hero of charInfo with its equipped parts, as the game scene does, and puts a
        /// level tag on it in the agency's view.
        /// </summary>
        public UICharacter CreateUICharacterEx(DisplayCharInfo charInfo, IxroLiaHUDAgency agency)
        {
            RecPcBaseTable recBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord((int)charInfo.CharDisplayInfo.Class);
            GameObject prefab = ABI.AssetBundleMgr.LoadBundle(string.Format("{0}{1}", KGlobalData.BASE_CHAR_PREFAB[(int)charInfo.CharDisplayInfo.Class], recBase.PCPrefab), false, ".txt") as GameObject;
            UICharacter character = ((GameObject)Instantiate(prefab)).AddComponent<UICharacter>();

            character.InitParts((CHARCLASS)charInfo.CharDisplayInfo.Class, false);
            AttachEquipParts(character, charInfo, eEquipType.Hat);
            AttachEquipParts(character, charInfo, eEquipType.Armor);
            if (!string.IsNullOrEmpty(charInfo.GetEquipPartsName(eEquipType.Wing, true)))
            {
                character.AttachParts(eEquipType.Wing, charInfo.GetEquipPartsName(eEquipType.Wing, true));
            }
            if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(eEquipType.Weapon, true)))
            {
                character.AttachWeapon(charInfo.GetEquipPartsName(eEquipType.Weapon, false));
            }
            else
            {
                character.AttachWeapon(charInfo.GetEquipPartsName(eEquipType.Weapon, true));
            }

            character.SetCharacterInfo(charInfo);
            character.CollectMaterial(KPlayerCharacter.CLASS_NAME[(int)character.Job]);

            IxroLiaHUDNameTag hud = agency.CreateHUD<IxroLiaHUDNameTag>("UI/IxroLia/HUD/HomeHUDPcNameTag", character.trEffect_Slot, Vector3.zero, null);
            hud.Lv = charInfo.CharDisplayInfo.Level;
            hud.Grade = 0;
            hud.SetGradeEnable(false);
            character.HomeHUD = hud;

            return character;
        }

        /// <summary>
        /// The costume part comes first; the equipped one stands in when no costume is worn.
        /// </summary>
        private void AttachEquipParts(UICharacter character, DisplayCharInfo charInfo, eEquipType equipType)
        {
            if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(equipType, true)))
            {
                character.AttachParts(equipType, charInfo.GetEquipPartsName(equipType, false));
            }
            else
            {
                character.AttachParts(equipType, charInfo.GetEquipPartsName(equipType, true));
            }
        }

        /// <summary>
        /// Builds a pet model from its table record; its bundle must be loaded first.
        /// </summary>
        public UIPet CreateUIPet(RecPetTable petTable)
        {
            GameObject prefab = (GameObject)ABI.AssetBundleMgr.LoadBundle(string.Format("{0}{1}/{2}", KGlobalData.PREFAB_PETPATH, petTable.PrefabFolder, petTable.PetPrefab));
            UIPet pet = ((GameObject)Instantiate(prefab)).AddComponent<UIPet>();
            pet.SetRecPetTable(petTable);
            pet.CollectMaterial("Pet_");

            return pet;
        }

        /// <summary>
        /// A pet model with a name tag showing its level and grade in the agency's view.
        /// </summary>
        public UIPet CreateUIPetEx(RecPetTable petTable, int level, IxroLiaHUDAgency agency)
        {
            UIPet pet = CreateUIPet(petTable);

            IxroLiaHUDNameTag hud = agency.CreateHUD<IxroLiaHUDNameTag>("UI/IxroLia/HUD/HomeHUDPcNameTag", pet.trEffect_Slot, Vector3.zero, null);
            hud.Lv = level;
            hud.Grade = petTable.Grade;
            hud.SetGradeEnable(true);
            pet.HomeHUD = hud;

            return pet;
        }
        #endregion

        #region Character
        public void DisplayCharsDataRet(List<DisplayCharInfo> displayInfo)
        {
            KGlobalData.Ins.MyUserData.RemoteAllMyCharinfoList();
            for (int i = 0; i < displayInfo.Count; ++i)
            {
                KGlobalData.Ins.MyUserData.AddMyCharInfoList(displayInfo[i]);
            }
        }

        public void SelectedCharDataRet(CharacterInfo info)
        {
            CloseNetWaitPopup();
            KGlobalData.Ins.MyUserData.SetMyCharacter(info);
        }

        /// <summary>
        /// The account has no hero yet: the server asks for one to be made.
        /// </summary>
        public void CreateCharacterRet()
        {
            CloseNetWaitPopup();
            HomeState = HOMESTATE.STATE_CHAR_CREATEANDSELECT;
        }
        #endregion

        #region Wallet, Item
        public void UpdateItem(List<UpdateItemStack> updateItemList)
        {
            for (int i = 0; i < updateItemList.Count; ++i)
            {
                KGlobalData.Ins.UpdateItemList(updateItemList[i]);
            }

            CurrentUIRootAction<UIInventory>((UI) => UI.UpdateInvenItems(true));
            CurrentUIRootAction<UIPetInventory>((UI) => UI.UpdateItemSlots());
        }

        public void UpdateRuby(int totalRuby)
        {
            KGlobalData.Ins.MyUserData.MyWallet.Ruby = totalRuby;
            TopUI.Ruby = totalRuby;
        }

        public void UpdateGold(int totalGold)
        {
            KGlobalData.Ins.MyUserData.MyWallet.Gold = totalGold;
            TopUI.Gold = totalGold;
        }

        public void UpdateActivePoint(int activePoint, int bonusActivePoint, long latelyUpdateTick)
        {
            KGlobalData.Ins.UpdateActivePoint(activePoint, bonusActivePoint, latelyUpdateTick);
            TopUI.UpdateData(KGlobalData.Ins.MyUserData.MyWallet);
        }

        public void UpdatePetUpdateStone(int totalPetUpgradeStone)
        {
            KGlobalData.Ins.MyUserData.MyWallet.PetUpgradeStone = totalPetUpgradeStone;
            CurrentUIRootAction<UIPetInventory>((UI) => UI.UpdateGradeStone());
        }

        public void UpdateFriendsPoint(int totalFriendship)
        {
            KGlobalData.Ins.MyUserData.MyWallet.FriendshipPoint = totalFriendship;
            TopUI.Friend = totalFriendship;
        }
        #endregion

        #region Battle server, Room
        /// <summary>
        /// Joins the battle server of a story book or raid. The player's own way in goes on to
        /// the stage selection; an accepted invitation waits for the server to put the player in
        /// the room.
        /// </summary>
        public void ConnectBattleServer(string ip, ushort port, byte roomType, bool isInvite)
        {
            StartCoroutine(DoConnectBattleServer(ip, port, roomType, isInvite, 0));
        }

        /// <summary>
        /// A stage picked outside the stage selection (quest, pet item): the stage book is asked
        /// for as from the lobby, and RecvStageSelectByPage opens it on that stage's page.
        /// </summary>
        public void GoStageSelectByPage(int bookDetailTID)
        {
            KClientData.RecentStageSelectByPage = bookDetailTID;

            OpenNetWaitPopup();
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeStateStoryBookReq(HostID.HostID_Server, RmiContext.ReliableSend, (byte)eStoryBookType.STORYBOOK);
        }

        public void RecvStageSelectByPage(string ip, ushort port)
        {
            StartCoroutine(DoConnectBattleServer(ip, port, (byte)eStoryBookType.STORYBOOK, false, KClientData.RecentStageSelectByPage));
        }

        private IEnumerator DoConnectBattleServer(string ip, ushort port, byte roomType, bool isInvite, int pageBookDetailTID)
        {
            BattleServerSession session = ServerSessionTemplate<BattleServerSession>.Ins;

            OpenNetWaitPopup();
            if (session.Connect(ip, port, EBattleServerType.Other))
            {
                yield return new SessionReconnecter(this, session, 3f, 3).Run();
            }
            CloseNetWaitPopup();

            KClientData.CanClickStageSelect = true;
            if (session.IsConnection == false)
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_StageEnter_Failure"));
                yield break;
            }

            if (isInvite)
            {
                yield break;
            }

            if (roomType == (byte)eStoryBookType.RAID)
            {
                HomeState = HOMESTATE.STATE_RAID_STAGESELECT;
            }
            else
            {
                HomeState = HOMESTATE.STATE_STAGE_SELECT;
                if (pageBookDetailTID > 0)
                {
                    (GetPage(HOMESTATE.STATE_STAGE_SELECT) as UISelectStageEx).GoPage(pageBookDetailTID);
                }
            }
        }

        /// <summary>
        /// Leaves the battle server; goLobby also takes the home back to the lobby.
        /// </summary>
        public void DiscoonectBattleServer(bool goLobby)
        {
            ServerSessionTemplate<BattleServerSession>.Ins.Disconnect();
            KGlobalData.Ins.RemoveAllRoomUserList();

            if (goLobby)
            {
                HomeState = HOMESTATE.STATE_LOBBY;
            }
        }

        /// <summary>
        /// The room made on the game server has been entered on the battle server: the popup that
        /// asked for it moves on to the room.
        /// </summary>
        public void CreateRoomRet(int roomNumber, byte accessModifier, byte roomType)
        {
            if (roomType == (byte)eStoryBookType.RAID)
            {
                UIRaidSelectStagePopup popup = FindObjectOfType<UIRaidSelectStagePopup>();
                if (popup != null)
                {
                    popup.Response_CreateRoom(roomNumber);
                }
            }
            else
            {
                UIStageSelectPopup popup = FindObjectOfType<UIStageSelectPopup>();
                if (popup != null)
                {
                    popup.Response_CreateRoom(roomNumber);
                }
            }
        }

        /// <summary>
        /// The room and everyone in it, sent on every entry; the room screen redraws from it.
        /// </summary>
        public void EnterRoomNotify(RoomInfo roomInfo, List<DisplayCharInfo> displayInfo, List<DbPetData> equipPetList,
            List<PassiveSkillInfo> passiveSkillList, List<ActiveSkillInfo> activeSkillList, List<BuyDungeonBuff> buyDungeonBuffList)
        {
            KGlobalData.Ins.RoomInfo = roomInfo;
            KGlobalData.Ins.SetRoomUserList(displayInfo, passiveSkillList);
            // Active skills keep their slot in EquipPos, which GetRoomUserActiveSkill reads.
            for (int i = 0; i < activeSkillList.Count; ++i)
            {
                KGlobalData.Ins.RoomPassiveSkillList.Add(new PassiveSkillInfo() { CharUID = activeSkillList[i].CharUID, SkillTID = activeSkillList[i].SkillTID, EquipPos = activeSkillList[i].EquipPos });
            }
            KGlobalData.Ins.SetRoomPetList(equipPetList);
            KGlobalData.Ins.BuyDungeonBuffList = buyDungeonBuffList;

            if (KGlobalData.Ins.isRaid)
            {
                KGlobalData.Ins.SelectRaidStageTID = roomInfo.bookDetailTID;
            }
            else
            {
                KGlobalData.Ins.SelectStageTID = roomInfo.bookDetailTID;
            }

            CurrentUIRootAction<UIGameRoomMulti>((UI) => UI.Response_EnterRoomNotify());
            CurrentUIRootAction<UIRaidRoom>((UI) => UI.Response_EnterRoomNotify());
        }

        public void LeaveRoomNotify(int charUID)
        {
            if (charUID == KGlobalData.Ins.MyCharUID)
            {
                return;
            }

            KGlobalData.Ins.RoomUserList.RemoveAll(user => user.CharDisplayInfo.CharUID == charUID);
            KGlobalData.Ins.RoomPetList.RemoveAll(pet => pet.CharUID == charUID);
            KGlobalData.Ins.RoomPassiveSkillList.RemoveAll(skill => skill.CharUID == charUID);
        }

        /// <summary>
        /// An invitation was answered: a refusal frees the slot that waited for that friend.
        /// </summary>
        public void JoinRoomFriendRet(int errorCode, int reply, string senderNickName)
        {
            if (errorCode != (int)ErrorCode.Success || reply == 1)
            {
                CurrentUIRootAction<UIGameRoomMulti>((UI) => UI.Response_RemoveInviteUser(senderNickName));
            }
        }

        /// <summary>
        /// The invited player is in the room: the room screen of the mode chosen on accepting is
        /// shown.
        /// </summary>
        public void JoinRoomResultNotify(int errorCode)
        {
            KErrorCodeMgr.SetErrorCode(errorCode);
            if (KErrorCodeMgr.IsSuccess() == false)
            {
                UIToast.Show(KErrorCodeMgr.ParseMsg());
                DiscoonectBattleServer(false);
                return;
            }

            if (KGlobalData.Ins.isRaid)
            {
                HomeState = HOMESTATE.STATE_RAID_ROOM;
            }
            else
            {
                HomeState = HOMESTATE.STATE_MULTIREADY_GAME;
            }
        }

        /// <summary>
        /// The start is accepted: touch stays locked until the stage scene has loaded.
        /// </summary>
        public void StartStoryBookRet(int errorCode)
        {
            KSystemUI.ins.LockTouch();
        }

        /// <summary>
        /// The room's game starts for everyone in it: the stage scene of the room is loaded.
        /// </summary>
        public void StartStoryNotify(int roomID)
        {
            string stageScene;
            if (KGlobalData.Ins.isRaid)
            {
                CurrentUIRootAction<UIRaidRoom>((UI) => UI.Response_StartRaidBook(roomID));
                stageScene = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(KGlobalData.Ins.SelectRaidStageTID).StageScene;
            }
            else
            {
                CurrentUIRootAction<UIGameRoomSingleEx>((UI) => UI.Response_StartStoryBook(roomID));
                CurrentUIRootAction<UIGameRoomMulti>((UI) => UI.Response_StartStoryBook(roomID));
                stageScene = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(KGlobalData.Ins.SelectStageTID).StageScene;
            }

            KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
            KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;

            KClientData.IsIngameClientLoaded = false;
            KClientData.isIngameLoaded = false;
            KClientData.isRequestIngameReady = false;

            KSingleton<KSceneSystem>.ins.LoadSceneAsync(stageScene, true);
            DisableAllUI();
        }

        /// <summary>
        /// The peers of the room in host order, which picks the host of the game.
        /// </summary>
        public void PartyPeerRankNotify(List<int> peerCharUID)
        {
            KGlobalData.Ins.SetRoomPeerData(peerCharUID);
        }
        #endregion

        #region PVP
        /// <summary>
        /// Joins the PvP battle server the game server handed out and asks it for a match; the
        /// wait popup stays until StartMatchingRet.
        /// </summary>
        public void WaitForConnectPVPServer(string ip, ushort port)
        {
            StartCoroutine(DoConnectPVPServer(ip, port));
        }

        private IEnumerator DoConnectPVPServer(string ip, ushort port)
        {
            BattleServerSession session = ServerSessionTemplate<BattleServerSession>.Ins;

            if (session.Connect(ip, port, EBattleServerType.PVP))
            {
                yield return new SessionReconnecter(this, session, 3f, 3).Run();
            }

            if (session.IsConnection == false)
            {
                CloseNetWaitPopup();
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_StageEnter_Failure"));
                yield break;
            }

            TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.StartMatchingReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
        }

        /// <summary>
        /// Another match from the result screen: the battle server is asked again and the home
        /// opens on the room of the size played, as StartMatchingRet picks it; a failed match
        /// goes back to the lobby.
        /// </summary>
        public static void ReStartPVP()
        {
            KGlobalData.Ins.isRePVPBattleStart = true;
            if (KGlobalData.Ins.SelectPVPMemberCount == 1)
                KGlobalData.Ins.HomeState = HOMESTATE.STATE_PVP_SINGLE_GAME;
            else
                KGlobalData.Ins.HomeState = HOMESTATE.STATE_PVP_MULTI_GAME;

            TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.StartMatchingReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyCharUID);
            KSingleton<KSceneSystem>.ins.LoadScene("Home");
        }
        #endregion

        #region Friend
        /// <summary>
        /// The friend list needs both the friend and the guild data, so they are asked for first;
        /// the popup opens once both replies are in.
        /// </summary>
        public static void OpenFriendListPopup(EFRIENDLISTPOPUPTYPE popupType,
            UIFriendListPopup.CallbackUserInviteEvent inviteEvent,
            UIFriendListPopup.OnClickPresentSendEvent presentSendEvent,
            UIFriendListPopup.CallbackClickChatReceiverEvent chatReceiverEvent = null)
        {
            requestFriendListPopupType = popupType;
            UIFriendListPopup.OnClickUserInviteEvent = inviteEvent;
            UIFriendListPopup.OnClickPresendSendEvent = presentSendEvent;
            UIFriendListPopup.OnClickChatReceiverEvent = chatReceiverEvent;

            isRequestFriendData = true;
            UINetWaitPopup.Open();
            KFAGSeqManager.Ins.Process(KFAGSeqManager.EPurposeSeq.FriendListPopup);
        }

        public void OpenFriendListPopupByAvailableInvite(UIFriendListPopup.CallbackUserInviteEvent inviteEvent, GAMENETMODE gameMode, int bookDetailTID)
        {
            UIFriendListPopup.InviteGameMode = gameMode;
            UIFriendListPopup.InviteBookDetailTID = bookDetailTID;
            OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.INVITE, inviteEvent, null, null);
        }

        /// <summary>
        /// Friend data came in after the guild data.
        /// </summary>
        public static void Response_FriendList1()
        {
            ShowFriendListPopup();
        }

        /// <summary>
        /// Guild data came in after the friend data.
        /// </summary>
        public static void Response_FriendList2()
        {
            ShowFriendListPopup();
        }

        /// <summary>
        /// Opens the popup only when no reply of the request is still to come.
        /// </summary>
        private static void ShowFriendListPopup()
        {
            if (KFAGSeqManager.Ins.SeqDataQueue.Count > 0)
            {
                return;
            }

            isRequestFriendData = false;
            UINetWaitPopup.Close();

            DestroyPopup(ref friendListPopup);
            friendListPopup = CreatePopup<UIFriendListPopup>("UI/IxroLia/Friend/FriendListPopup");
            friendListPopup.FRIENDLISTPOPUPTYPE = requestFriendListPopupType;
        }

        public static void CloseFriendListPopup()
        {
            DestroyPopup(ref friendListPopup);
        }

        public void OpenFriendMainPopup()
        {
            if (friendMainPopup == null)
            {
                friendMainPopup = CreatePopup<UIFriendMainPopup>("UI/IxroLia/Friend/FriendMainPopup");
            }
        }

        public void CloseFriendMainPopup()
        {
            DestroyPopup(ref friendMainPopup);
        }

        /// <summary>
        /// The search popup starts on the recommended friends, so the list is asked for first.
        /// </summary>
        public void OpenFriendSearchPopup()
        {
            isRequestFriendRecommendData = true;
            OpenNetWaitPopup();
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.FriendListReq();
        }

        public void Response_FriendSearch()
        {
            isRequestFriendRecommendData = false;
            CloseNetWaitPopup();

            if (friendSearchPopup == null)
            {
                friendSearchPopup = CreatePopup<UIFriendSearchPopup>("UI/IxroLia/Friend/FriendSearchPopup");
            }
        }

        public void CloseFriendSearchPopup()
        {
            DestroyPopup(ref friendSearchPopup);
        }

        /// <summary>
        /// The requests sent to the player come with the friend list.
        /// </summary>
        public void OpenFriendInviteListPopup()
        {
            isRequestFriendInviteData = true;
            OpenNetWaitPopup();
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.FriendListReq();
        }

        public void Response_FriendInviteList()
        {
            isRequestFriendInviteData = false;
            CloseNetWaitPopup();

            if (friendInviteListPopup == null)
            {
                friendInviteListPopup = CreatePopup<UIFriendInviteListPopup>("UI/IxroLia/Friend/FriendInviteListPopup");
            }
        }

        public void CloseFriendInviteListPopup()
        {
            DestroyPopup(ref friendInviteListPopup);
        }

        public void OpenFriendSNSPopup()
        {
            if (friendSNSPopup == null)
            {
                friendSNSPopup = CreatePopup<UIFriendSNSPopup>("UI/IxroLia/Friend/FriendSNSPopup");
            }
        }

        public void CloseFriendSNSPopup()
        {
            DestroyPopup(ref friendSNSPopup);
        }
        #endregion

        #region Guild
        /// <summary>
        /// The guild screen opens on the player's guild as the server has it now.
        /// </summary>
        public void Request_GuildInfo()
        {
            IsRequestGuildInfo = true;
            OpenNetWaitPopup();
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetGuildInfoReq(HostID.HostID_Server, RmiContext.ReliableSend);
        }

        public void Response_GuildInfo()
        {
            IsRequestGuildInfo = false;
            CloseNetWaitPopup();
            HomeState = HOMESTATE.STATE_GUILD_LOBBY;
        }

        public void OpenGuildCreatePopup(EGuildCreatePopupType popupType, UIGuildCreatePopup.CallbackConfirmGuildEmblemEvent confirmEvent = null)
        {
            DestroyPopup(ref guildCreatePopup);
            guildCreatePopup = CreatePopup<UIGuildCreatePopup>("UI/IxroLia/Guild/GuildCreatePopup");
            guildCreatePopup.GuildCreatePopupType = popupType;
            guildCreatePopup.OnClickConfirmGuildEmblemEvent = confirmEvent;
        }

        public void CloseGuildCreatePopup()
        {
            DestroyPopup(ref guildCreatePopup);
        }
        #endregion

        #region Option, Notice
        public static void OpenHomeOptionPopup()
        {
            if (homeOptionPopup == null)
            {
                homeOptionPopup = CreatePopup<UIHomeOptionPopup>("UI/IxroLia/Option/HomeOptionPopup");
            }
        }

        public static void CloseHomeOptionPopup()
        {
            DestroyPopup(ref homeOptionPopup);
        }

        public static void OpenGameOptionPopup()
        {
            if (gameOptionPopup == null)
            {
                gameOptionPopup = CreatePopup<UIGameOptionPopup>("UI/IxroLia/Option/GameOptionPopup");
            }
        }

        public static void CloseGameOptionPopup()
        {
            DestroyPopup(ref gameOptionPopup);
        }

        public static void OpenNoticePopup()
        {
            if (noticePopup == null)
            {
                noticePopup = CreatePopup<UINoticePopup>("UI/IxroLia/Event/NoticePopup");
            }
        }

        public static void CloseNoticePopup()
        {
            DestroyPopup(ref noticePopup);
        }

        public static void OpenNoticeBannerPopup()
        {
            if (noticeBannerPopup == null)
            {
                noticeBannerPopup = CreatePopup<UINoticeBannerPopup>("UI/IxroLia/Event/NoticeBannerPopup");
            }
        }

        public static void CloseNoticeBannerPopup()
        {
            DestroyPopup(ref noticeBannerPopup);
        }
        #endregion
    }
}
