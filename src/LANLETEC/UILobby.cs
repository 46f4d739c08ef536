/*
 * Drives the lobby screen: it fills the header with the character's name, level, experience and
 * stats, routes every lobby button to a handler below, and runs the collapsible battle menu with
 * its three level locks. OnCreate looks up the widgets, wires the buttons and caches the battle
 * tween's two endpoints. OnEnable runs each time the lobby is shown. It refreshes the header and
 * "New" markers, puts the battle menu back to collapsed and relocks all three lockers. ClickBattle
 * plays the menu tween in one direction and calls Unlock_Immediate; when the tween ends,
 * OnBattleStretchFinished flips the state and calls Unlock_Smooth. The event page opens by itself
 * once per day, tracked by a date string saved through LocalDataManager.
 */
using System.Collections;
using UnityEngine;

namespace LANLETEC
{
	public class UILobby : UIBaseRoot
	{
        //Header
        private UILabel playerLV;
        private UILabel playerName;
        private UIGaugeGroup playerExpGauge;
        private UILabel hpLabel;
        private UILabel attackLabel;
        private UILabel defenseLabel;
        private UISprite playerFacecut;

        //LeftView
        private Transform LobbyBottomUI;
        /// <summary>
        /// Tween that slides the battle menu. ClickBattle overwrites its from and to to run it
        /// either way, so the original endpoints are kept in BattleStretchFrom and BattleStretchTo.
        /// </summary>
        private TweenPosition BattleTweenPosition;
        /// <summary>
        /// Kept as fields because OnCreate wires the event button through the first path and
        /// PlayEventIconAni animates the child at the second.
        /// </summary>
        private string path_BtnEvent = "Camera/view/Anchor_TopLeft/btn_event";
        private string path_BtnEventBackground = "Camera/view/Anchor_TopLeft/btn_event/Background";

        /// <summary>
        /// True once a tween toward BattleStretchTo has finished, meaning the menu rests expanded.
        /// OnBattleStretchFinished flips it and OnEnable resets it to false.
        /// </summary>
        private bool BattleStretchOut;
        /// <summary>
        /// True while the battle tween is running. ClickBattle ignores clicks until
        /// OnBattleStretchFinished clears it, so the direction flag never flips twice for one
        /// tween.
        /// </summary>
        private bool BattleStretching;
        private Vector3 BattleStretchFrom;
        private Vector3 BattleStretchTo;
        /// <summary>
        /// Scale tween on the stat box. Its current to value is the only record of whether the last
        /// toggle collapsed or expanded the box, which ClickCharInfo reads.
        /// </summary>
        private TweenScale tweenScaleCharInfo;

        //ProudNet
        private bool bLoadMailReq = false;

        //Stage Limit
        private UILobbyLocker LimitRaid;
        /// <summary>
        /// Lock overlays on the raid, arena and infinity buttons. OnEnable locks all three, and
        /// Unlock_Immediate or Unlock_Smooth opens each one once its level check passes.
        /// </summary>
        private UILobbyLocker LimitPVP;
        private UILobbyLocker LimitInfinityTower;

        /// <summary>
        /// Caches header widgets, binds each button to the handler named by its string, and sets up
        /// the battle tween and level locks. The later methods assume every field set here is
        /// non-null.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            playerName = transform.Find("Camera/view/Anchor_TopLeft/Container/label_playerName").GetComponent<UILabel>();
            playerLV = transform.Find("Camera/view/Anchor_TopLeft/Container/label_playerLV").GetComponent<UILabel>();
            // Adds a new UIGaugeGroup at runtime rather than fetching an existing one; InitGauge
            // is given the child names for the bar and its label.
            playerExpGauge = transform.Find("Camera/view/Anchor_TopLeft/Container/exp").gameObject.AddComponent<UIGaugeGroup>();
            playerExpGauge.InitGauge("guage", "Label_exp", string.Empty);
            hpLabel = transform.Find("Camera/view/Anchor_TopLeft/Container/Lobby_CharStat/hp_Label/hp").GetComponent<UILabel>();
            attackLabel = transform.Find("Camera/view/Anchor_TopLeft/Container/Lobby_CharStat/atk_Label/atk").GetComponent<UILabel>();
            defenseLabel = transform.Find("Camera/view/Anchor_TopLeft/Container/Lobby_CharStat/def_Label/def").GetComponent<UILabel>();
            playerFacecut = transform.Find("Camera/view/Anchor_TopLeft/Container/facecut").GetComponent<UISprite>();

            // SetChildButtonMessage sends a click on the child to the method of the given name on
            // this object, so each string must match a public handler below exactly.
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_stage", "ClickStage", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_dailydungeon", "ClickDailyDungeon", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_arena", "ClickArena", string.Empty, UIPlaySound.Trigger.OnClick);

            SetChildButtonMessage("Camera/view/Anchor_BottomLeft/btn_inven", "ClickItemInven", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_BottomLeft/btn_pet", "ClickPetInven", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_BottomLeft/btn_character", "ClickCharacterSelect", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_BottomLeft/btn_shop", "ClickItemShop", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_TopRight/btn_quest", "ClickQuest", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_TopLeft/btn_Community", "ClickCommunity", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage(path_BtnEvent, "ClickEvent", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/view/Anchor_BottomLeft/btn_Skill", "ClickSkillTree", string.Empty, UIPlaySound.Trigger.OnClick);
            // The friend and roulette buttons are bound without the sound-trigger arguments the
            // other buttons pass.
            SetChildButtonMessage("Camera/view/Anchor_TopRight/btn_friend", "ClickFriend");
            SetChildButtonMessage("Camera/view/Anchor_TopRight/btn_guild", "ClickGuild", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_infinity", "ClickInfinity", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_raid", "ClickRaid", string.Empty, UIPlaySound.Trigger.OnClick);
            SetChildButtonMessage("Camera/BattleView/Anchor_BottomRight/Battle/btn_petpvp", "ClickPetPVP", string.Empty, UIPlaySound.Trigger.OnClick);
            
            SetChildButtonMessage("Camera/view/Anchor_TopLeft/btn_roulette", "ClickRoulette");
            SetChildButtonMessage("Camera/view/Anchor_TopLeft/Container/btn_ComboDown", "ClickCharInfo", string.Empty, UIPlaySound.Trigger.OnClick);
            tweenScaleCharInfo = transform.Find("Camera/view/Anchor_TopLeft/Container/Lobby_CharStat").gameObject.AddComponent<TweenScale>();
            // Starting with to at (1,0,1) makes ClickCharInfo's first toggle grow the stat box
            // from (1,0,1) to (1,1,1).
            tweenScaleCharInfo.to = new Vector3(1, 0, 1);
            tweenScaleCharInfo.duration = 0.1f;

            LobbyBottomUI = transform.Find("Camera/view/Anchor_BottomLeft");

            BattleTweenPosition = transform.Find("Camera/BattleView/Anchor_BottomRight/Battle").GetComponent<TweenPosition>();
            BattleStretchOut = false;
            BattleStretching = false;
            // Cache the endpoints set on the tween before ClickBattle starts swapping them.
            BattleStretchFrom = BattleTweenPosition.from;
            BattleStretchTo = BattleTweenPosition.to;
            // When the tween finishes it calls OnBattleStretchFinished on this object, which is
            // what clears BattleStretching.
            BattleTweenPosition.eventReceiver = gameObject;
            BattleTweenPosition.callWhenFinished = "OnBattleStretchFinished";
            SetChildButtonMessage("Camera/view/Anchor_BottomRight/btn_battle", "ClickBattle");

            // Record key 1 holds the unlock levels; each locker shows its level as "Lv.N~" through
            // SetLevel.
            RecContentsUseLevelTable ContentsUseLevelInfo = SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>.Ins.GetRecord(1);
            LimitRaid = transform.Find("Camera/BattleView/Anchor_BottomRight/Battle/Limit_raid").GetComponent<UILobbyLocker>();
            LimitRaid.SetLevel(ContentsUseLevelInfo.UseRaid);
            LimitPVP = transform.Find("Camera/BattleView/Anchor_BottomRight/Battle/Limit_arena").GetComponent<UILobbyLocker>();
            LimitPVP.SetLevel(ContentsUseLevelInfo.UsePVP);
            LimitInfinityTower = transform.Find("Camera/BattleView/Anchor_BottomRight/Battle/Limit_infinity").GetComponent<UILobbyLocker>();
            LimitInfinityTower.SetLevel(ContentsUseLevelInfo.UseInfinityTower);


            //StageUnlock Data Fix
            Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            // Creates and saves the local entry for this user id. Unlock_Immediate and
            // Unlock_Smooth look the entry up with Find rather than FindAndNew, so they rely on it
            // being here.
            Singleton<LocalDataManager>.Ins.Save();
        }

        /// <summary>
        /// Rebuilds the lobby each time it becomes active, so the header and markers reflect
        /// whatever changed on other pages.
        /// </summary>
        protected override void OnEnable()
        {
            int attack = 0;
            int defense = 0;

            base.OnEnable();

            // Restores the collapsed button image, the bottom bar and the tween at its cached
            // start, whatever state the lobby was left in.
            SetChildImageButtonName("Camera/view/Anchor_BottomRight/btn_battle", "Btn_battle_default", "Btn_battle_click", "Btn_battle_click");
            LobbyBottomUI.gameObject.SetActive(true);
            BattleTweenPosition.transform.localPosition = BattleStretchFrom;
            BattleTweenPosition.from = BattleStretchFrom;
            BattleTweenPosition.to = BattleStretchTo;
            BattleTweenPosition.enabled = false;
            BattleStretchOut = false;
            BattleStretching = false;

            playerName.text = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName.ToString();
            playerLV.text = string.Format("Lv.{0}", KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level);

            RecPcBaseTable recPcBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord((int)KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);
            RecPcExpTable recPcExp = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level);
            playerExpGauge.MaxValue = recPcExp.Exp;
            // The bar shows experience gained inside the current level. Example: with recPcExp.Exp
            // 500, AccrueExp 1500 and character Exp 1200, the bar is 1200 - (1500 - 500) = 200 out
            // of 500.
            playerExpGauge.BarValue = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp - (recPcExp.AccrueExp - recPcExp.Exp);

            // The passive skill list is passed into GetBaseAbility so the header stats are
            // computed with those passives.
            System.Collections.Generic.List<int> PassiveSkillList = KGlobalData.Ins.MyUserData.mySkillList.PassiveSkillList(4);
            KBaseAbility BaseAbility = KGlobalData.Ins.GetBaseAbility(KGlobalData.Ins.MyUserData.MyCharInfo, PassiveSkillList);

            playerFacecut.spriteName = recPcBase.FaceIcon;
            // Class value 2 shows the sp and mr abilities as attack and defense; every other class
            // shows ap and dp.
            if (2 == KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class)
            {
                attack = (int)BaseAbility.sp;
                defense = (int)BaseAbility.mr;
            }
            else
            {
                attack = (int)BaseAbility.ap;
                defense = (int)BaseAbility.dp;
            }
            // stringBuilder is shared, so it is emptied before each use; without this the three
            // labels would pick up each other's text.
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("{0}", (int)BaseAbility.maxHP);
            hpLabel.text = stringBuilder.ToString();

            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("{0}", attack);
            attackLabel.text = stringBuilder.ToString();

            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("{0}", defense);
            defenseLabel.text = stringBuilder.ToString();

            BaseAbility = null;
            PassiveSkillList.Clear();
            PassiveSkillList = null;



            //Quest
            SetChildEnable("Camera/view/Anchor_TopRight/btn_quest/New", false);

            TweenScale questNew = transform.Find("Camera/view/Anchor_TopRight/btn_quest/New").GetComponent<TweenScale>();
            if (null != questNew)
                questNew.enabled = false;


            // The quest marker was hidden just above. It comes back, with its pulse tween, only
            // when the quest manager is working and at least one quest is completed after a fresh
            // RefreshQuestData.
            if (SingletonSD<QuestManager, int, QuestData>.Ins.IsWorking)
            {
                SingletonSD<QuestManager, int, QuestData>.Ins.RefreshQuestData();

                if (0 < SingletonSD<QuestManager, int, QuestData>.Ins.GetCompletedCount())
                {
                    SetChildEnable("Camera/view/Anchor_TopRight/btn_quest/New", true);
                    if (null != questNew)
                        questNew.enabled = true;
                }
            }

            //Stage Limit Display
            LimitRaid.Lock_Immediate();
            // All three lockers are relocked on every show. They reopen only through ClickBattle's
            // Unlock_Immediate or the tween-finished Unlock_Smooth.
            LimitPVP.Lock_Immediate();
            LimitInfinityTower.Lock_Immediate();

            Update_RequestFriendNewIcon();
            Update_GuildNewIcon();

            // Re-arms the flag that ClickStage and ClickRaid clear to block repeated requests.
            KClientData.CanClickStageSelect = true;

            // Releases touch. TouchLockOnStageUnlock locks it, and if the lobby is disabled
            // mid-unlock, Unity stops that coroutine before it reaches its own UnlockTouch.
            KSystemUI.ins.UnlockTouch();

            // The mail request is sent only on the first enable of this instance; later shows skip
            // it.
            if (false == bLoadMailReq)
            {
                Send_LoadMailReq();
                bLoadMailReq = true;
            }


            //Event
            EventIconAnimation();
        }

        /// <summary>
        /// Runs once after the first enable and opens the event page if today's attendance isn't
        /// recorded yet.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            //_자동 이벤트 팝업 띄우기
            DiplayAuto_EventAttend();        
        }

        /// <summary>
        /// Battle and PVP invites share one rule in CanInviteState.
        /// </summary>
        public override bool CanInviteBattle()
        {
            //우선적으로 UIDoalog를 체크한다.
            //스테이지 진입 가능한가 체크한다.
            return CanInviteState();
        }

        public override bool CanInvitePVP()
        {
            //우선적으로 UIDoalog를 체크한다.
            //스테이지 진입 가능한가 체크한다.
            return CanInviteState();
        }

        /// <summary>
        /// Accepts an invite only when no UIDialog is present and the tutorial is off. Any dialog
        /// found, or tutorial mode, returns false.
        /// </summary>
        private bool CanInviteState()
        {
            bool bState = false;

            // FindObjectsOfType scans the whole scene on each call and returns only active
            // objects, so a hidden dialog does not block invites.
            UIDialog[] uiDialogsz = FindObjectsOfType<UIDialog>();
            bState = 0 < uiDialogsz.Length ? false : true;
            
            uiDialogsz = null;

            //튜토리얼
            if (KGlobalData.Ins.isTutorial)
            {
                bState = false;
            }

            return bState;
        }

        /// <summary>
        /// Shows the friend button's animated "New" marker when there are pending friend requests
        /// or the local AcceptFriendNewIcon flag is set. Otherwise it hides the marker and stops
        /// its tweens.
        /// </summary>
        public void Update_RequestFriendNewIcon() 
        {
            //Request Friend New Icon
            LocalDataManager.LocalDataClass localUserData = Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            LocalDataManager.LocalCharacterDataClass localCharInfo = localUserData.FindAndNew(KGlobalData.Ins.GetUserLocalCharacterID());

            if ((null != KGlobalData.Ins.RequestFriendList && 0 < KGlobalData.Ins.RequestFriendList.Count) ||
                true == localUserData.AcceptFriendNewIcon)
            {
                // SetChildEnable returns the child object, and its scale and rotation tweens are
                // switched on or off along with it.
                GameObject NewEffectObj = SetChildEnable("Camera/view/Anchor_TopRight/btn_friend/New", true);
                NewEffectObj.GetComponent<TweenScale>().enabled = true;
                NewEffectObj.GetComponent<TweenRotation>().enabled = true;
            }
            else
            {
                GameObject NewEffectObj = SetChildEnable("Camera/view/Anchor_TopRight/btn_friend/New", false);
                NewEffectObj.GetComponent<TweenScale>().enabled = false;
                NewEffectObj.GetComponent<TweenRotation>().enabled = false;
            }
        }

        /// <summary>
        /// Shows the guild "New" marker only for a guild leader whose guild has at least one
        /// waiting member; a null MyGuildInfo stops the check before the list is read.
        /// </summary>
        public void Update_GuildNewIcon()
        {
            if (null != KGlobalData.Ins.MyGuildInfo &&
                true == KGlobalData.Ins.IsGuildLeader &&
                0 < KGlobalData.Ins.MyGuildInfo.WaitMemberList.Count)
            {
                GameObject NewEffectObj = SetChildEnable("Camera/view/Anchor_TopRight/btn_guild/New", true);
                NewEffectObj.GetComponent<TweenScale>().enabled = true;
                NewEffectObj.GetComponent<TweenRotation>().enabled = true;
            }
            else
            {
                GameObject NewEffectObj = SetChildEnable("Camera/view/Anchor_TopRight/btn_guild/New", false);
                NewEffectObj.GetComponent<TweenScale>().enabled = false;
                NewEffectObj.GetComponent<TweenRotation>().enabled = false;
            }
        }

        protected void Update()
        {
            Update_Cheat();
        }

        protected void Update_Cheat()
        {
        }

        /// <summary>
        /// Starts the battle menu moving: expanding when BattleStretchOut is false, collapsing when
        /// true. The state flag flips only in OnBattleStretchFinished.
        /// </summary>
        public void ClickBattle()
        {
            if (BattleStretching)
            {
                return;
            }

            if (!BattleStretchOut)
            {
                // The bottom bar hides as the menu starts expanding and reappears as it starts
                // collapsing.
                LobbyBottomUI.gameObject.SetActive(false);

                // Expanding runs from the cached from to the cached to; the collapsing branch
                // swaps them.
                BattleTweenPosition.transform.position = BattleTweenPosition.from = BattleStretchFrom;
                BattleTweenPosition.to = BattleStretchTo;
                SetChildImageButtonName("Camera/view/Anchor_BottomRight/btn_battle", "Btn_battle1_default", "Btn_battle_click", "Btn_battle_click");
            }
            else
            {
                LobbyBottomUI.gameObject.SetActive(true);

                BattleTweenPosition.transform.position = BattleTweenPosition.from = BattleStretchTo;
                BattleTweenPosition.to = BattleStretchFrom;
                SetChildImageButtonName("Camera/view/Anchor_BottomRight/btn_battle", "Btn_battle_default", "Btn_battle_click", "Btn_battle_click");
            }

            BattleStretching = true;
            BattleTweenPosition.ResetToBeginning();
            // Restart from the beginning and play. The following Unlock_Immediate hides, without
            // animation, any lock whose flag was already saved by an earlier Unlock_Smooth.
            BattleTweenPosition.enabled = true;

            //이미 해금된 스테이지 즉시 해금
            Unlock_Immediate();
        }

        /// <summary>
        /// Called by the battle tween at the end of each run in either direction. It clears the
        /// running flag, flips the direction and plays any first-time unlocks.
        /// </summary>
        public void OnBattleStretchFinished(TweenPosition tweenPosition)
        {
            BattleStretching = false;
            BattleStretchOut = !BattleStretchOut;

            //스테이지 해금
            Unlock_Smooth();
        }

        /// <summary>
        /// Asks the server for the story book state. CanClickStageSelect blocks a second request
        /// until OnEnable re-arms it, and the wait popup stays open until something closes it on
        /// reply.
        /// </summary>
        public void ClickStage()
        {
            if (false == KClientData.CanClickStageSelect)
            {
                return;
            }
            KClientData.CanClickStageSelect = false;

            CUIHomeManager.Ins.OpenNetWaitPopup(); //응답오면 닫아줘야함.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeStateStoryBookReq((Nettention.Proud.HostID)HOSTINFO.SERVER, Nettention.Proud.RmiContext.ReliableSend, (byte)eStoryBookType.STORYBOOK);    
        }

        public void ClickDailyDungeon()
        {
            // This and the other one-line handlers only assign HomeState and leave the page switch
            // to CUIHomeManager.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_DAILYDUNGEON;
        }

        public void ClickPetPVP()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETPVP;
        }

        public void ClickRoulette()
        {
            KRewardHome.CreateRewardHome();
        }

        public void ClickItemInven()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMINVEN;
        }

        public void ClickPetInven()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETINVEN;
        }

        /// <summary>
        /// Sends both character requests, then StartCharacterList waits for the reply before
        /// switching pages.
        /// </summary>
        public void ClickCharacterSelect()
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeStateSelectCharReq((Nettention.Proud.HostID)HOSTINFO.SERVER, Nettention.Proud.RmiContext.ReliableSend);
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetCharacterListReq((Nettention.Proud.HostID)HOSTINFO.SERVER, Nettention.Proud.RmiContext.ReliableSend);
            StartCoroutine("StartCharacterList");
        }

        public void ClickItemShop()
        {
            // The shop page is fetched after the state switch and opened on its equipment tab; the
            // as cast yields null if that page is not a UIItemShop.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMSHOP;
            (CUIHomeManager.Ins.GetPage(HOMESTATE.STATE_ITEMSHOP) as UIItemShop).ActiveTab(SHOP_TAB.EQUIP);
        }

        public void ClickQuest()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_QUEST;
        }

        public void ClickCommunity()
        {
            Application.OpenURL(KSystemInfo.CommunityURL);
        }

        public void ClickEvent()
        {
            // Opening the event page by hand also records today's attendance.
            DisplayEventMain(false);
        }

        public void ClickArena()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PVP_CHAMPIONLEAGUE;
        }

        public void ClickSkillTree()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_SKILLTREE;
        }

        public void ClickFriend()
        {
            CUIHomeManager.Ins.OpenFriendMainPopup();
        }


        public void ClickGuild()
        {
            CUIHomeManager.Ins.Request_GuildInfo();
        }

        public void ClickInfinity()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_INFINITYTOWER;
        }

        /// <summary>
        /// Same as ClickStage but requests the raid book type, and it shares the same
        /// CanClickStageSelect guard.
        /// </summary>
        public void ClickRaid()
        {
            if (false == KClientData.CanClickStageSelect)
            {
                return;
            }

            KClientData.CanClickStageSelect = false;

            CUIHomeManager.Ins.OpenNetWaitPopup(); //응답오면 닫아줘야함.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeStateStoryBookReq((Nettention.Proud.HostID)HOSTINFO.SERVER, Nettention.Proud.RmiContext.ReliableSend, (byte)eStoryBookType.RAID);
        }

        /// <summary>
        /// Toggles the stat box by reading the tween's last target. A to of (1,0,1) plays
        /// (1,0,1)→(1,1,1) to expand, and a to of (1,1,1) plays the reverse. Any other value does
        /// nothing.
        /// </summary>
        public void ClickCharInfo()
        {
            if (tweenScaleCharInfo.to == new Vector3(1, 0, 1))
            {
                tweenScaleCharInfo.ResetToBeginning();
                tweenScaleCharInfo.from = new Vector3(1, 0, 1);
                tweenScaleCharInfo.to = new Vector3(1, 1, 1);
                tweenScaleCharInfo.enabled = true;
            }
            else if (tweenScaleCharInfo.to == new Vector3(1, 1, 1))
            {
                tweenScaleCharInfo.ResetToBeginning();
                tweenScaleCharInfo.from = new Vector3(1, 1, 1);
                tweenScaleCharInfo.to = new Vector3(1, 0, 1);
                tweenScaleCharInfo.enabled = true;
            }
        }

        /// <summary>
        /// Opens the wait popup and waits, frame by frame with no time limit, until the
        /// DisplayCharsDataRet reply sets serverState. Then it closes the popup and switches to
        /// character create/select.
        /// </summary>
        private IEnumerator StartCharacterList()
        {
            ServerState serverState = ServerState.Ready;

            CUIHomeManager.Ins.OpenNetWaitPopup(); //응답오면 닫아줘야함.

            // Assigning the stub replaces any previous handler for this reply; the lambda updates
            // the captured serverState local that the loop below polls.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.DisplayCharsDataRet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo){
                CUIHomeManager.Ins.DisplayCharsDataRet(displayInfo);
                serverState = ServerState.Success;

                return true;
            };

            while (ServerState.Ready == serverState)
            {
                yield return null;
            }

            CUIHomeManager.Ins.CloseNetWaitPopup();
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_CHAR_CREATEANDSELECT;
        }        
  
        public void CreateMaxCharLevel()
        {
            KServerCheatManager.CreateMaxCharLevel();
        }

        public void Send_LoadMailReq()
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LoadMailReq((Nettention.Proud.HostID)HOSTINFO.SERVER, Nettention.Proud.RmiContext.ReliableSend);
        }

        /// <summary>
        /// For each mode whose level check passes and whose unlock was saved earlier, hides that
        /// locker with no animation. Modes not yet flagged are left for Unlock_Smooth.
        /// </summary>
        public void Unlock_Immediate()
        {
            LocalDataManager.LocalDataClass localUserData = Singleton<LocalDataManager>.Ins.Find(KGlobalData.Ins.GetUserLocalID());
            LocalDataManager.LocalCharacterDataClass localCharInfo = localUserData.FindAndNew(KGlobalData.Ins.GetUserLocalCharacterID());

            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_INFINITYTOWER) &&
                true == localCharInfo.ContentsUseLevelData.UnlockInfinityTower)
            {
                LimitInfinityTower.Unlock_Immediate();
            }

            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_PVP) &&
                true == localCharInfo.ContentsUseLevelData.UnlockPVP)
            {
                LimitPVP.Unlock_Immediate();
            }

            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_RAID) &&
                true == localCharInfo.ContentsUseLevelData.UnlockRaid)
            {
                LimitRaid.Unlock_Immediate();
            }
        }

        /// <summary>
        /// For each mode that passes its level check but has no saved flag, sets the flag, saves
        /// and plays the locker's unlock animation, so each mode animates only once per character.
        /// If any animated, touch is locked until they end.
        /// </summary>
        public void Unlock_Smooth()
        {
            bool LimitRaidUnlock = false;
            bool LimitPVPUnlock = false;
            bool LimitInfinityUnlock = false;

            LocalDataManager.LocalDataClass localUserData = Singleton<LocalDataManager>.Ins.Find(KGlobalData.Ins.GetUserLocalID());
            LocalDataManager.LocalCharacterDataClass localCharInfo = localUserData.FindAndNew(KGlobalData.Ins.GetUserLocalCharacterID());

            //레이드 낙수해금 조건 
            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_RAID) &&
                false == localCharInfo.ContentsUseLevelData.UnlockRaid)
            {
                //낙수 해금 조건달성, 처음임
                localCharInfo.ContentsUseLevelData.UnlockRaid = true;
                Singleton<LocalDataManager>.Ins.Save();
                LimitRaid.Unlock();
                LimitRaidUnlock = true;
            }

            //PVP 낙수해금 조건 
            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_PVP) &&
                false == localCharInfo.ContentsUseLevelData.UnlockPVP)
            {
                //낙수 해금 조건달성, 처음임
                localCharInfo.ContentsUseLevelData.UnlockPVP = true;
                Singleton<LocalDataManager>.Ins.Save();
                LimitPVP.Unlock();
                LimitPVPUnlock = true;
            }

            //무한의탑 낙수해금 조건 
            if (true == ContentsUseLevelTable.CheckLevel(GAMENETMODE.MODE_INFINITYTOWER) &&
                false == localCharInfo.ContentsUseLevelData.UnlockInfinityTower)
            {
                //낙수 해금 조건달성, 처음임
                localCharInfo.ContentsUseLevelData.UnlockInfinityTower = true;
                Singleton<LocalDataManager>.Ins.Save();
                LimitInfinityTower.Unlock();
                LimitInfinityUnlock = true;
            }

            //해금 조건을 하나이상 달성해서 낙수중일 경우 터치 막기.
            if (true == LimitRaidUnlock ||
                true == LimitPVPUnlock ||
                true == LimitInfinityUnlock)
            {
                // The three flags tell the coroutine which lockers to wait for.
                StartCoroutine(TouchLockOnStageUnlock(LimitRaidUnlock, LimitPVPUnlock, LimitInfinityUnlock));
            }
        }

        //Lock Screen
        private IEnumerator TouchLockOnStageUnlock(bool LimitRaidUnlock, bool LimitPVPUnlock, bool LimitInfinityUnlock)
        {
            // Locks touch, then waits on each animating locker in turn until it deactivates itself
            // at the end of Display_Unlock. The animations run together, so the total wait is
            // about the longest one.
            KSystemUI.ins.LockTouch();

            while (true == LimitRaidUnlock)
            {
                if( false == LimitRaid.gameObject.activeSelf )
                {
                    break;
                }
                yield return null;
            }

            while (true == LimitPVPUnlock)
            {
                if (false == LimitPVP.gameObject.activeSelf)
                {
                    break;
                }
                yield return null;
            }

            while (true == LimitInfinityUnlock)
            {
                if (false == LimitInfinityTower.gameObject.activeSelf)
                {
                    break;
                }
                yield return null;
            }

            // Reached only if the coroutine runs to the end; OnEnable's UnlockTouch covers the
            // case where the lobby is disabled first.
            KSystemUI.ins.UnlockTouch();    
        }

        //Event
        protected void DiplayAuto_EventAttend()
        {
            // Called from OnStart, so the automatic popup is checked only on the first show.
            if (false == DidIRead_EventAttendToday())
            {
                DisplayEventMain(true);
            }
        }

        //자동 팝업 여부
        protected void DisplayEventMain(bool bAutoDisplay)
        {
            // Stores today's string before switching pages, so DidIRead_EventAttendToday returns
            // true for the rest of that day; the bAutoDisplay argument does not change this.
            LocalDataManager.LocalDataClass localUserData = Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            localUserData.Attend_History = GetEventToday();
            Singleton<LocalDataManager>.Ins.Save();

            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_EVENT;
        }

        //기준일자 문자데이터 막 만들어주는 애
        protected string GetEventToday()
        {
            // Today's date as a string from KUtil; attendance checks compare it only by equality.
            return KUtil.GetNow_YYYYMMDD();
        }

        //로컬 세이브 기본으로 체크한다.
        protected bool DidIRead_EventAttendToday()
        {
            // Returns true only when the stored Attend_History equals today's string. Example: a
            // value saved on an earlier day gives false, so the popup opens and the icon animates.
            LocalDataManager.LocalDataClass localUserData = Singleton<LocalDataManager>.Ins.FindAndNew(KGlobalData.Ins.GetUserLocalID());
            string nowData = GetEventToday();

            if (string.Empty == localUserData.Attend_History ||
                localUserData.Attend_History != nowData)
            {
                return false;
            }

            return true;
        }
       
        //Event Icon Animation
        protected void EventIconAnimation()
        {
            // Animates the event icon until today's attendance is recorded.
            bool bStartIconAni = false;

            //출석 기록이 오늘 날짜와 같지 않으면,
            if (false == DidIRead_EventAttendToday())
            {
                //이벤트에 출석 하지 않았으면, ICON APPEAR ANI

                bStartIconAni = true;
            }

            //출석 정보에 따른 Icon Appear 및 초기화
            PlayEventIconAni(bStartIconAni);
        }

        /// <summary>
        /// When playing, enables the background's position and rotation tweens. When not, it stops
        /// them and puts the background back at local origin with no rotation, so the icon rests
        /// still.
        /// </summary>
        protected void PlayEventIconAni(bool bPlayIconAni)
        {
            string pathBG = path_BtnEventBackground;
            TweenPosition tmpPositionTween = transform.Find(pathBG).GetComponent<TweenPosition>();
            TweenRotation tmpRotateTween = transform.Find(pathBG).GetComponent<TweenRotation>();
            Transform thisBtnBG = transform.Find(pathBG);

            if ( bPlayIconAni )
            {
                //Play Ani
                if (null != tmpPositionTween)
                {
                    tmpPositionTween.enabled = true;
                }

                if (null != tmpRotateTween)
                {
                    tmpRotateTween.enabled = true;
                }
            }
            else
            {
                //Init Ani Data
                if (null != tmpPositionTween)
                {
                    tmpPositionTween.enabled = false;
                }

                if (null != tmpRotateTween)
                {
                    tmpRotateTween.enabled = false;
                }

                if (null != thisBtnBG)
                {
                    thisBtnBG.localPosition = Vector3.zero;
                }

                thisBtnBG.localRotation = Quaternion.identity;
            }
        }
    }
}
