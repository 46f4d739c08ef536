/*
 * Drives the in-game HUD: it finds and wires NGUI widgets under the Camera/view hierarchy, keeps
 * one party panel per character UID, forwards skill, pet and potion clicks to the local character,
 * and swaps the HUD for a result window when a match ends. Setup runs in a fixed order: OnCreate
 * caches labels and the auto button, and OnStart configures labels per game mode and applies the
 * saved zoom. After that, callers must run InitButtonMessage before SetIngameUI, SetSkillSlot and
 * the first Update, because those read optionBtn, skillButtons and ChatNewIcon. Game mode flags in
 * KGlobalData decide which widgets are shown. Auto-play state lives only in the auto button's
 * sprite name, which ActiveAutoMode writes and isAutoMode reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleDBNameSpaceforClient;
using Net;
using Nettention.Proud;
using Shared;
using LANLETEC;
using ABI;

public class KIngameUI : LANLETEC.UIBaseRoot
{
    private KDynamicPad dynamicPad;

    /// <summary>
    /// Index of the main pet's button in skillButtons; the sub-pet button sits at PETSKILL_IDX + 1
    /// and the three character skills at 0 to 2, which is why the array holds five entries.
    /// </summary>
    public static int PETSKILL_IDX = 3;

    /// <summary>
    /// Set in OnCreate only while still null, so Ins returns the first HUD created.
    /// </summary>
    private static KIngameUI instance = null;
    public static KIngameUI Ins { get { return instance; } }

    private KSkillButton[] skillButtons = new KSkillButton[5];
    public enum TEXTHUDTYPE { DAMAGE, EXP, HP_MP }
    public KDynamicPad VirtualPad { get { return dynamicPad; } }

    /// <summary>
    /// Sprite base names picked by a stage's difficulty level minus one: level 1 gives
    /// Text_mono_game and level 3 gives Text_legend_game; a level outside 1 to 3 indexes past the
    /// array.
    /// </summary>
    public static string[] LEVELNAME = new string[] 
    { 
        "Text_mono_game", 
        "Text_color_game", 
        "Text_legend_game",
    };

    private UILabel stageName;
    private UILabel goldLabel;
    private TweenScale goldTweenScale;
    private KPotionButton mpPotionButton;
    private KPotionButton hpPotionButton;
    /// <summary>
    /// Anchors for at most two other party members' panels, filled in order by SetPartyPlayers.
    /// </summary>
    private Transform[] partyInfoPoss = new Transform[2];

    private KBossHpbarUI bossHPBar;
    public KBossHpbarUI BossHPBar { get { return bossHPBar; } }

    /// <summary>
    /// Party panels keyed by character UID; the local player's entry is a component on the myInfo
    /// object, and other entries live on spawned prefabs.
    /// </summary>
    Dictionary<int, KPartyInfoUI> partyInfoUI = new Dictionary<int, KPartyInfoUI>();

    #region Show PartyInfo UI

    /// <summary>
    /// Registers the local player's panel under MyClientID before the loop, so the loop's own-entry
    /// branch can index it. Every other member that is shown gets a spawned UI_PartyInfo prefab in
    /// the next free anchor. Dictionary.Add throws on a repeated UID, so this must run once per
    /// HUD, and more than two shown members would overrun partyInfoPoss.
    /// </summary>
    public void SetPartyPlayers(List<DisplayCharInfo> roomUserList)
    {
        int idx = 0;

        GameObject Parent = GameObject.Find("InGameUI/Camera/view/Anchor_TopLeft/myInfo");
        // myChar is read in the PvP team check, so the local character must already exist when
        // this runs.
        KCharacter myChar = KSingleton<KPlayerManager>.ins.GetCharacter(KSingleton<KPlayerManager>.ins.MyClientID);
        KPartyInfoUI partyInfo = Parent.AddComponent<KPartyInfoUI>();
        partyInfo.UpdateBuffICon(myChar as KPlayerCharacter);

        partyInfoUI.Add(KSingleton<KPlayerManager>.ins.MyClientID, partyInfo);

        for (int i = 0; i < roomUserList.Count; i++)
        {
            bool flag = false;

            DisplayCharInfo userInfo = roomUserList[i] as DisplayCharInfo;
            RecPcBaseTable pcBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(userInfo.CharDisplayInfo.Class);

            // Each listed user must have room pet data, because its PetTID is read without a
            // check.
            DbPetData petData = KGlobalData.Ins.GetRoomPetData(userInfo.CharDisplayInfo.CharUID);
            RecPetTable recpetTbl = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);

            // In PvP only teammates get a panel: a user who is not me and whose PvPTeam equals my
            // teamID is shown. Enemies match neither branch and are skipped.
            if (KGlobalData.Ins.isPVP )
            {
                if ( KSingleton<KPlayerManager>.ins.MyClientID != userInfo.CharDisplayInfo.CharUID
                     && (int)myChar.teamID == userInfo.PvPTeam)
                {
                    flag = true;
                }
                else if (KSingleton<KPlayerManager>.ins.MyClientID == userInfo.CharDisplayInfo.CharUID)
                {
                    partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetFace(pcBase.FaceIcon, recpetTbl.PetIcon);
                    partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetLevel(userInfo.CharDisplayInfo.Level);
                }
            }
            else
            {
                // Outside PvP every other user is a party member and gets a panel.
                if (KSingleton<KPlayerManager>.ins.MyClientID != userInfo.CharDisplayInfo.CharUID)
                {
                    flag = true;
                }
                else
                {
                    partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetFace(pcBase.FaceIcon, recpetTbl.PetIcon);
                    partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetLevel(userInfo.CharDisplayInfo.Level);
                }
            }

            // idx advances only for shown members, so anchors fill without gaps; for example, an
            // enemy listed between two teammates still leaves the teammates in slots 0 and 1.
            if (flag)
            {
                GameObject asset = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/UI_PartyInfo", false);
                GameObject go = NGUITools.AddChild(partyInfoPoss[idx].gameObject, asset);
                go.transform.localPosition = Vector3.zero;

                KPartyInfoUI others = go.AddComponent<KPartyInfoUI>();

                // The other character must already be spawned, because the cast result goes
                // straight to UpdateBuffICon and SetIngameUI.
                KPlayerCharacter otherChar = (KPlayerCharacter)KSingleton<KPlayerManager>.ins.GetCharacter(userInfo.CharDisplayInfo.CharUID);

                partyInfoUI.Add(userInfo.CharDisplayInfo.CharUID, others);

                partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetFace(pcBase.FaceIcon, recpetTbl.PetIcon);
                partyInfoUI[userInfo.CharDisplayInfo.CharUID].SetLevel(userInfo.CharDisplayInfo.Level);
                partyInfoUI[userInfo.CharDisplayInfo.CharUID].UpdateBuffICon(otherChar);
                
                ((KPlayerCharacter)otherChar).SetIngameUI();
                idx++;
            }
        }
    }

    /// <summary>
    /// Uses the indexer, so an unregistered UID throws KeyNotFoundException, unlike the
    /// TryGetValue-guarded updaters below.
    /// </summary>
    public void UpdatePlayerLevel(int charUID, int level)
    {
        partyInfoUI[charUID].SetLevel(level);
    }


    public void SetNickName(int charUID, string name)
    {
        KPartyInfoUI pInfo;
        if (partyInfoUI.TryGetValue(charUID, out pInfo))
        {
            pInfo.SetNickName(name);
        }
    }

    /// <summary>
    /// The Unity bool conversion of playerChar skips destroyed characters. Any exception from the
    /// refresh is caught and ignored, so the bar keeps its last value.
    /// </summary>
    public void UpDateHP(KPlayerCharacter playerChar)
    {
        try
        {
            KPartyInfoUI pInfo;
            if (playerChar && partyInfoUI.TryGetValue(playerChar.Info.CharUID, out pInfo))
            {
                pInfo.UpdateHP(playerChar.BaseAbility, playerChar.buffHP);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Marks pet use on that member's panel. For any registered UID this also re-enables the local
    /// main pet button, whatever active is.
    /// </summary>
    public void SetUsedPet(int charUID, bool active)
    {
        KPartyInfoUI pInfo;
        if (partyInfoUI.TryGetValue(charUID, out pInfo))
        {
            pInfo.ActivePetUsed(active);

            skillButtons[PETSKILL_IDX].SetEnable(true);
        }
    }

    /// <summary>
    /// A hidden member's panel is dimmed to half alpha rather than removed.
    /// </summary>
    public void SetVisiblePartyInfo(KPlayerCharacter Player, bool Visible)
    {
        if (Player == null)
            return;

        KPartyInfoUI part;
        if (partyInfoUI.TryGetValue(Player.Info.CharUID, out part))
        {
            part.Alpha = (Visible) ? 1f : 0.5f;
        }
    }

    /// <summary>
    /// Passes buffMP along with the base ability. Errors are swallowed the same way as in UpDateHP.
    /// </summary>
    public void UpdateMP(KPlayerCharacter playerChar)
    {
        try
        {
            KPartyInfoUI pInfo;
            if (playerChar && partyInfoUI.TryGetValue(playerChar.Info.CharUID, out pInfo))
            {
                pInfo.UpdateMP(playerChar.BaseAbility, playerChar.buffMP);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// playerChar must not be null; unknown UIDs are ignored.
    /// </summary>
    public void UpdateExp(KPlayerCharacter playerChar, float currentExp, float maxExp)
    {
        KPartyInfoUI pInfo;
        if (partyInfoUI.TryGetValue(playerChar.Info.CharUID, out pInfo))
        {
            pInfo.UpdateExp(currentExp, maxExp);
        }
    }

    public void UPdateBuffICon(KPlayerCharacter playerChar)
    {
        KPartyInfoUI pInfo;
        if (partyInfoUI.TryGetValue(playerChar.Info.CharUID, out pInfo))
        {
            pInfo.UpdateBuffICon(playerChar);
        }
    }
    #endregion

    /// <summary>
    /// Saves the current auto-mode under this net mode before teardown, then destroys each panel's
    /// GameObject. For the local entry, that object is the myInfo node itself.
    /// </summary>
    void OnDestroy()
    {
        KGlobalData.Ins.SaveAutoMode(KGlobalData.Ins.gameNetMode, this.isAutoMode());

        foreach(int key in partyInfoUI.Keys)
        {
            DestroyObject(partyInfoUI[key].gameObject);
        }
        
        partyInfoUI.Clear();
        partyInfoUI = null;
        skillButtons = null;
    }

    /// <summary>
    /// Caches widgets that exist for the whole HUD lifetime and hides every infinity tower label
    /// and the boss bar; later steps show only the ones the game mode needs.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();

        if (instance == null)
        {
            instance = this;
        }
        mainPanel = transform.Find("Camera/view").GetComponent<UIPanel>();
        uiCamera = transform.Find("Camera").GetComponent<Camera>();
        partyInfoPoss[0] = transform.Find("Camera/view/Anchor_TopLeft/partyInfo_Pos1");
        partyInfoPoss[1] = transform.Find("Camera/view/Anchor_TopLeft/partyInfo_Pos2");

        pvpCountDown = null;
        infinityTowerStageTitle = transform.Find("Camera/view/Anchor_Center/infinityTower_StageLabel").GetComponent<UILabel>();
        infinityTowerStageTitle.gameObject.SetActive(false);
        infinityCurrentStage = transform.Find("Camera/view/Anchor_TopLeft/Infinity_Stage").GetComponent<UILabel>();
        infinityCurrentStage.gameObject.SetActive(false);
        infinityScore = transform.Find("Camera/view/Anchor_TopRight/Infinity_Score").GetComponent<UILabel>();
        infinityScore.gameObject.SetActive(false);
        infinityTimer = transform.Find("Camera/view/Anchor_TopCenter/Infinity_Timer").GetComponent<UILabel>();
        infinityTimer.gameObject.SetActive(false);
        infinitymsTimer = transform.Find("Camera/view/Anchor_TopCenter/Infinity_msTimer").GetComponent<UILabel>();
        infinitymsTimer.gameObject.SetActive(false);

        // The boss bar behaviour is attached at runtime and stays hidden until ActiveBossHPBar.
        bossHPBar = transform.Find("Camera/view/Anchor_TopCenter/UI_BossGage").gameObject.AddComponent<KBossHpbarUI>();
        bossHPBar.gameObject.SetActive(false);
        goldLabel = transform.Find("Camera/view/Anchor_TopRight/Container/label_gold").GetComponent<UILabel>();
        goldLabel.text = "0";
        goldTweenScale = goldLabel.gameObject.GetComponent<TweenScale>();
        // The gold pop tween stays off until UpdateGold restarts it.
        goldTweenScale.enabled = false;

        autoModeButton = SetChildButtonMessage("Camera/view/Anchor_BottomRight/Container/btn_Auto", "ClickAutoMode").GetComponent<UIImageButton>();
        // The rotating auto effect stays hidden until ActiveAutoMode turns auto-play on.
        autoModeBtnEffect = transform.Find("Camera/view/Anchor_BottomRight/Container/btn_Auto/Auto_Rotate_EFT1").GetComponent<LANLETECTextureUVAnimation>();
        autoModeBtnEffect.gameObject.SetActive(false);
    }


    /// <summary>
    /// Runs after OnCreate, so goldLabel and autoModeButton are already cached here.
    /// </summary>
    protected override void OnStart()
    {
        isResult = false;
        criticalLine = transform.Find("Camera/view/Anchor_Center/critical").gameObject;
        criticalAlpha = transform.Find("Camera/view/Anchor_Center/critical").GetComponent<TweenAlpha>();
        criticalLine.gameObject.SetActive(false);

        // PvP and raids show no gold counter.
        if (KGlobalData.Ins.isPVP || KGlobalData.Ins.isRaid)
        {
            goldLabel.gameObject.SetActive(false);
        }

        if (KGlobalData.Ins.isPVP || KGlobalData.Ins.isInfinityTower)
        {
            transform.Find("Camera/view/Anchor_TopRight/Container/stageLevel").gameObject.SetActive(false);
            transform.Find("Camera/view/Anchor_TopRight/Container/stageNo").gameObject.SetActive(false);
        }
        else if (KGlobalData.Ins.isDailyDungeon)
        {
            this.SetChildEnable("Camera/view/Anchor_TopRight/Container/stageNo", false);
            this.SetChildEnable("Camera/view/Anchor_TopRight/Container/stageLevel", false);
        }
        else if (KGlobalData.Ins.isRaid == false)
        {
            // Story stages show page and stage from the book tables; for example, PageNo 2 with
            // Stage 5 reads "2-5".
            RecBookDetailTable DetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord((ushort)KGlobalData.Ins.SelectStageTID);
            RecBookContentsTable BookTable = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(DetailTable.BookID);

            stageName = transform.Find("Camera/view/Anchor_TopRight/Container/stageNo").GetComponent<UILabel>();
            // stringBuilder is shared by many methods here, so it is cleared before each new text.
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("{0}-{1}", BookTable.PageNo, DetailTable.Stage);
            stageName.text = stringBuilder.ToString();
            // DetailTable.Level 1 to 3 picks the sprite through LEVELNAME, and the same base name
            // goes to KSpriteSelect so both components agree.
            transform.Find("Camera/view/Anchor_TopRight/Container/stageLevel").GetComponent<UISprite>().spriteName = LEVELNAME[DetailTable.Level - 1];
            KSpriteSelect SpriteSelect = transform.Find("Camera/view/Anchor_TopRight/Container/stageLevel").GetComponent<KSpriteSelect>();
            SpriteSelect.baseName = LEVELNAME[DetailTable.Level - 1];
            SpriteSelect.Awake(); //바로 갱신해줘야함.
        }
        else
        {
            transform.Find("Camera/view/Anchor_TopRight/Container/stageLevel").GetComponent<UISprite>().gameObject.SetActive(false);
            transform.Find("Camera/view/Anchor_TopRight/Container/stageNo").GetComponent<UILabel>().gameObject.SetActive(false);
        }

        cameraZoomButton = SetChildButtonMessage("Camera/view/Anchor_BottomRight/Container/btn_zoom", "ClickCameraZoom").GetComponent<UIImageButton>();

        // Only these four modes offer auto-play, and they start with the off sprite. In other
        // modes the button is hidden, which makes isAutoMode return false there.
        if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isInfinityTower || KGlobalData.Ins.isParty || KGlobalData.Ins.isDailyDungeon)
        {
            autoModeButton.normalSprite = "Btn_Auto_click";
            autoModeButton.target.spriteName = autoModeButton.normalSprite;
            autoModeButton.target.MakePixelPerfect();
        }
        else
        {
            autoModeButton.gameObject.SetActive(false);
        }

        waypointGuide = transform.Find("Camera/view/Anchor_Center/waypointArrow").GetComponent<UISprite>();
        waypointGuide.gameObject.SetActive(false);

        // Zoom defaults to in, or out for PvP. LoadGameModeOption may replace it, and
        // settingAutoMode, with values saved for this net mode. SmoothFollwCamera must be assigned
        // before OnStart or the Zoom call fails.
        KSmoothFollwCamera.ZOOMSTATE ZoomState = KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN;
        if (KGlobalData.Ins.isPVP)
            ZoomState = KSmoothFollwCamera.ZOOMSTATE.ZOOM_OUT;
        KGlobalData.Ins.LoadGameModeOption(KGlobalData.Ins.gameNetMode, ref ZoomState, ref settingAutoMode);
        SmoothFollwCamera.Zoom(ZoomState);

        this.OnInitializeChat();
    }

    /// <summary>
    /// Must run after InitButtonMessage, because the tutorial branch hides optionBtn.
    /// </summary>
    public void SetIngameUI()
    {
        if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isInfinityTower || KGlobalData.Ins.isParty || KGlobalData.Ins.isDailyDungeon)
        {
            KGameScene gameScene = (KGameScene)KSingleton<KSceneSystem>.ins.FindScene(KSingleton<KSceneSystem>.ins.current);

            // Any tutorial linker marks the stage as a tutorial: the auto and option buttons are
            // hidden, and ScriptOpeningEnd will not restore auto-play.
            if (gameScene.batchFileData.tutorialLinkers != null && gameScene.batchFileData.tutorialLinkers.Length > 0)
            {
                isTutorial = true;
                autoModeButton.gameObject.SetActive(false);
                optionBtn.gameObject.SetActive(false);
            }

            // Infinity tower swaps the gold counter for the stage number, the timer and a score
            // reset to 0.
            if (KGlobalData.Ins.isInfinityTower)
            {
                goldLabel.gameObject.SetActive(false);
                infinityCurrentStage.gameObject.SetActive(true);
                infinityTimer.gameObject.SetActive(true);
                InfinityTowerScore(0);
                infinityScore.gameObject.SetActive(true);
            }

            else if (KGlobalData.Ins.isDailyDungeon)
            {
            }

            // Play time starts when the opening script ends; a stage without scripts starts it
            // right away.
            if (gameScene.batchFileData.scriptLinkers != null && gameScene.batchFileData.scriptLinkers.Length > 0)
            {
                KBatchMapper.OnScriptLinkerOpeningEnd += ScriptOpeningEnd;
                KBatchMapper.OnScriptLinkerEndingStart += ScriptEndingStart;
                //스크립트 타입이 거리일 경우 개방씬 스크립트가 이미 시작된 후라 callback 을 받지 못함.
                if (KBatchMapper.GetOpeningScript().IsClearGame())
                {
                    ScriptOpeningEnd(0);
                }
            }
            else
                ScriptOpeningEnd(0);
        }
        else if (KGlobalData.Ins.isPVP)
        {
            // StartCoroutine needs an active GameObject, hence the activeSelf check.
            if (KGlobalData.Ins.isPVP && gameObject.activeSelf)
                StartCoroutine(StartCountDown());
        }
    }

    /// <summary>
    /// Reuses a KDynamicPad already on the pad object or adds one; myChar must be a KLocalCharacter
    /// for the cast.
    /// </summary>
    public void InitVirtualPad(KPlayerCharacter myChar)
    {
        GameObject virtualInputUnitObj = GameObject.Find("InGameUI/Camera/view/Anchor_BottomLeft/Container/DynamicPad");
        dynamicPad = virtualInputUnitObj.GetComponent<KDynamicPad>();

        if (dynamicPad == null)
        {
            dynamicPad = virtualInputUnitObj.AddComponent<KDynamicPad>();
        }

        dynamicPad.InitPad((KLocalCharacter)myChar);
    }

    /// <summary>
    /// Wires the bottom-right controls to send their click messages to owner's GameObject, so the
    /// character handles ClickSkill, ClickPetSkill, ClickHPItem and ClickMPItem. The option, chat
    /// and call-pet controls report to this object instead. Fills skillButtons 0 to 4 and sets
    /// optionBtn and ChatNewIcon, which SetIngameUI, SetSkillSlot and Update rely on.
    /// </summary>
    public void InitButtonMessage(KPlayerCharacter owner)
    {
        KAttackMessage Attack = transform.Find("Camera/view/Anchor_BottomRight/Container/btn_Attack").gameObject.AddComponent<KAttackMessage>();
        Attack.InitMessage(owner as KLocalCharacter);
        SetAttackButtonImage(owner.Job, Attack.GetComponent<UIImageButton>());

        UIButtonMessage Skill_1 = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/btn_skill1", "ClickSkill", string.Empty, UIPlaySound.Trigger.OnClick);
        skillButtons[0] = Skill_1.gameObject.AddComponent<KSkillButton>();

        UIButtonMessage Skill_2 = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/btn_skill2", "ClickSkill", string.Empty, UIPlaySound.Trigger.OnClick);
        skillButtons[1] = Skill_2.gameObject.AddComponent<KSkillButton>();

        UIButtonMessage Skill_3 = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/btn_skill3", "ClickSkill", string.Empty, UIPlaySound.Trigger.OnClick);
        skillButtons[2] = Skill_3.gameObject.AddComponent<KSkillButton>();

        UIButtonMessage Skill_Pet = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/btn_petskill", "ClickPetSkill", string.Empty, UIPlaySound.Trigger.OnClick);
        skillButtons[PETSKILL_IDX] = Skill_Pet.gameObject.AddComponent<KSkillButton>();

        UIButtonMessage Skill_SubPet = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/btn_petskill_1", "ClickPetSkill", string.Empty, UIPlaySound.Trigger.OnClick);
        skillButtons[PETSKILL_IDX + 1] = Skill_SubPet.gameObject.AddComponent<KSkillButton>();
        // The sub-pet button is kept only in single play and infinity tower.
        if (!KGlobalData.Ins.isSingle && !KGlobalData.Ins.isInfinityTower)
        {
            skillButtons[PETSKILL_IDX + 1].gameObject.SetActive(false);
        }

        UIButtonMessage hpItemButton = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/itemSlot_background/btn_hp", "ClickHPItem", string.Empty, UIPlaySound.Trigger.OnClick);
        hpPotionButton = hpItemButton.gameObject.AddComponent<KPotionButton>();

        UIButtonMessage mpItemButton = SetChildButtonMessage(owner.gameObject, "Camera/view/Anchor_BottomRight/Container/itemSlot_background/btn_mana", "ClickMPItem", string.Empty, UIPlaySound.Trigger.OnClick);
        mpPotionButton = mpItemButton.gameObject.AddComponent<KPotionButton>();


        optionBtn = this.SetChildButtonMessage("Camera/view/Anchor_TopRight/Container/btn_option", "ClickOption", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
        chatBtn = this.SetChildButtonMessage("Camera/view/Anchor_TopRight/Container/btn_chat", "ClickChat", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
        // Chat is offered only in party and raid modes.
        chatBtn.gameObject.SetActive(KGlobalData.Ins.isParty || KGlobalData.Ins.isRaid);

        ChatNewIcon = SetChildEnable("Camera/view/Anchor_TopRight/Container/btn_chat/New", false);
        ChatNewIcon.GetComponent<TweenScale>().enabled = false;
        ChatNewIcon.GetComponent<TweenRotation>().enabled = false;

        callPetToggle = transform.Find("Camera/view/Anchor_BottomRight/Container/btn_callPet").GetComponent<UIToggle>();
        // The toggle is set to false before the delegate is added, so that assignment cannot call
        // ClickChangeCallPet.
        EventDelegate ed = new EventDelegate();
        ed.target = this;
        ed.methodName = "ClickChangeCallPet";
        callPetToggle.value = false;
        callPetToggle.onChange.Add(ed);
    }

    /// <summary>
    /// Builds sprite names from the class name: for a CLASS_NAME entry N, the normal, hover and
    /// disabled sprites are Btn_attack_N_default and the pressed sprite is Btn_attack_N_click.
    /// </summary>
    void SetAttackButtonImage(CHARCLASS type, UIImageButton button)
    {
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("Btn_attack_{0}_default", KPlayerCharacter.CLASS_NAME[(int)type]);
        button.normalSprite = stringBuilder.ToString();
        button.hoverSprite = stringBuilder.ToString();
        button.disabledSprite = stringBuilder.ToString();
        button.target.spriteName = stringBuilder.ToString();
        button.target.MakePixelPerfect();

        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("Btn_attack_{0}_click", KPlayerCharacter.CLASS_NAME[(int)type]);
        button.pressedSprite = stringBuilder.ToString();
    }

    /// <summary>
    /// Regular slots map onto buttons from index 0. The pet and sub-pet buttons are then set from
    /// the pets' skill tables, with each pet's max skill cost as the gauge limit. A missing main
    /// pet leaves its button as it was, while a missing sub-pet clears its button with null.
    /// </summary>
    public void SetSkillSlot(KLocalCharacter localChar)
    {
        for (int i = 0; i < localChar.SkillSlotList.Length; i++)
        {
            skillButtons[i].InitButton(localChar.SkillSlotList[i]);
        }
        
        if (localChar.Pet != null)
        {
            skillButtons[PETSKILL_IDX].InitButton(localChar.Pet.PetSkillTable, true);
            skillButtons[PETSKILL_IDX].GaugeMax = localChar.Pet.PetTableData.MaxSkillCost;
        }

        if (localChar.SubPet != null)
        {
            skillButtons[PETSKILL_IDX + 1].InitButton(localChar.SubPet.PetSkillTable, true);
            skillButtons[PETSKILL_IDX + 1].GaugeMax = localChar.SubPet.PetTableData.MaxSkillCost;
        }
        else
        {
            skillButtons[PETSKILL_IDX + 1].InitButton(null);
        }
    }

    /// <summary>
    /// idx follows the skillButtons layout: 0 to 2 are skills, 3 is the main pet and 4 is the
    /// sub-pet.
    /// </summary>
    public void UseSkill(int idx)
    {
        skillButtons[idx].UseSkill();
    }

    public bool GetEndSkillCoolTime(int idx)
    {
        return skillButtons[idx].IsEndCoolTime;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    /// <summary>
    /// Only the local main pet and sub-pet map to buttons; any other pet is ignored.
    /// </summary>
    public void PetSkillDisable(KCharacter petBase)
    {
        if (petBase.UniqID == KGlobalData.Ins.MyPetUID)
        {
            skillButtons[PETSKILL_IDX].PetSkillDisable();
        }
        else if (petBase.UniqID == KGlobalData.Ins.MySubPetUID)
        {
            skillButtons[PETSKILL_IDX + 1].PetSkillDisable();
        }
    }

    /// <summary>
    /// Shows the bar and starts its gauge at the NPC's table HP.
    /// </summary>
    public void ActiveBossHPBar(RecNpcTable recNpcTable)
    {
        bossHPBar.gameObject.SetActive(true);
        bossHPBar.SetName(recNpcTable.Name);
        bossHPBar.InitGauge(recNpcTable.HP);
    }

    #region Critical HUD

    /// <summary>
    /// Set once any result window has opened; read through IsResult.
    /// </summary>
    private bool isResult;

    private GameObject criticalLine;
    private TweenAlpha criticalAlpha;

    public void StartCritical()
    {
        StartCoroutine("ActiveCritical");
    }

    /// <summary>
    /// If the flash is already showing, a new call does nothing, so overlapping criticals do not
    /// restart it. Otherwise it replays the alpha tween from the start and waits for the tween to
    /// disable itself when it finishes before hiding the line.
    /// </summary>
    public IEnumerator ActiveCritical()
    {
        if (!criticalLine.gameObject.activeSelf)
        {
            criticalLine.gameObject.SetActive(true);
            criticalAlpha.enabled = true;
            criticalAlpha.ResetToBeginning();
            criticalAlpha.PlayForward();

            while (criticalAlpha.enabled)
                yield return null;

            criticalLine.gameObject.SetActive(false);
        }
    }

    #endregion Critical HUD

    #region GamePlay Setting

    private KSmoothFollwCamera follwCamera;

    public KSmoothFollwCamera SmoothFollwCamera
    {
        get { return follwCamera; }
        set { follwCamera = value; }
    }

    private UIImageButton cameraZoomButton;
    private UIImageButton autoModeButton;
    private LANLETECTextureUVAnimation autoModeBtnEffect;
    /// <summary>
    /// Saved auto-play choice for this net mode, loaded in OnStart and applied by StartAutoMode.
    /// </summary>
    private bool settingAutoMode;
    public bool IsResult
    {
        get { return isResult; }
    }
    public KPotionButton MPPotionButton { get { return mpPotionButton; } }
    public KPotionButton HPPotionButton { get { return hpPotionButton; } }

    UISprite waypointGuide;

    /// <summary>
    /// Runs until the local character is within 5 units of waypointPos. The ground direction is
    /// mapped onto the screen plane by moving z into y; for example, a target straight along +z
    /// gives (0, 1, 0) and places the arrow at (0, -0.7, 0). The arrow's z rotation is 180 minus
    /// the yaw toward the target, so the same target gives 180 degrees.
    /// </summary>
    IEnumerator StartWayPointGuide(Vector3 waypointPos)
    {
        KCharacter myCharacter = KSingleton<KPlayerManager>.ins.GetCharacter(KSingleton<KPlayerManager>.ins.MyClientID);

        waypointGuide.gameObject.SetActive(true);

        while (Vector3.Distance(waypointPos, myCharacter.transform.position) > 5f)
        {
            Vector3 lookDir = waypointPos - myCharacter.transform.position;
            lookDir.y = lookDir.z;
            lookDir.z = 0f;
            lookDir.Normalize();
            waypointGuide.transform.position = lookDir * -0.7f;

            lookDir = Quaternion.LookRotation(waypointPos - myCharacter.transform.position).eulerAngles;
            lookDir.x = 0f;
            lookDir.z = 180f - lookDir.y;
            lookDir.y = 0f;
            waypointGuide.transform.rotation = Quaternion.Euler(lookDir);
            yield return null;
        }

        waypointGuide.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the quit flag, reports the give-up to the battle server with a reliable send, copies
    /// the character's accumulated exp into the stored user data, and returns Home on the stage
    /// select screen.
    /// </summary>
    public void GiveUpQuitGame()
    {
        KGlobalData.isGameQuit = true;

        #region 이탈 시 패널티

        // Mission data is regenerated only for single and multi modes.
        if (KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_SINGLE
            || KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI)
        {
            SingletonSD<MissionManager, int, MissionData>.Ins.GenerateMissionData();
        }

        #endregion


        TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.GiveupStoryReq(HostID.HostID_Server, RmiContext.ReliableSend,
            (int)KGlobalData.Ins.groupID);

        KLocalCharacter myCharacter = (KLocalCharacter)KSingleton<KPlayerManager>.ins.GetCharacter(KSingleton<KPlayerManager>.ins.MyClientID);
        KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Exp = myCharacter.AccumulateExp;


        // HomeState is set before LoadScene so the value is in place when Home loads.
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_STAGE_SELECT;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    public void GiveUpInfinityTower()
    {
        KGlobalData.isGameQuit = true;
        // Infinity tower sends its leave request to the game server and returns to the tower
        // screen.
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LeaveInfiniteTowerReq(HostID.HostID_Server, RmiContext.ReliableSend);
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_INFINITYTOWER;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    public void GiveUpQuitRaid()
    {
        KGlobalData.isGameQuit = true;
        // Raids send the same give-up request as stories but skip the mission and exp steps, and
        // they return to raid stage select.
        TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.GiveupStoryReq(HostID.HostID_Server, RmiContext.ReliableSend,
            (int)KGlobalData.Ins.groupID);
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_RAID_STAGESELECT;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    /// <summary>
    /// Only sends the kill request for userUniqID; unlike the other give-up methods, it sets no
    /// quit flag and loads no scene.
    /// </summary>
    public void GiveUpPvP(int userUniqID)
    {
        TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.KillOtherPlayerReq(
            HostID.HostID_Server, RmiContext.ReliableSend, userUniqID);
    }

    public void GiveUpQuitDailyDungeon()
    {
        KGlobalData.isGameQuit = true;
        // Daily dungeons send their leave request to the game server and return to the daily
        // dungeon screen.
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.LeaveDailyDungeonReq(HostID.HostID_Server, RmiContext.ReliableSend);
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_DAILYDUNGEON;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    /// <summary>
    /// The button shows the opposite action: while zoomed in it gets the zoom-out sprites,
    /// otherwise the zoom-in ones.
    /// </summary>
    public void SetZoomButtonImage(KSmoothFollwCamera.ZOOMSTATE zoomState)
    {
        if (zoomState == KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN)
        {
            cameraZoomButton.normalSprite = "Btn_zoom_out_default";
            cameraZoomButton.hoverSprite = "Btn_zoom_out_click";
            cameraZoomButton.pressedSprite = "Btn_zoom_out_click";
        }
        else
        {
            cameraZoomButton.normalSprite = "Btn_zoom_in_default";
            cameraZoomButton.hoverSprite = "Btn_zoom_in_click";
            cameraZoomButton.pressedSprite = "Btn_zoom_in_click";
        }
        cameraZoomButton.target.spriteName = cameraZoomButton.normalSprite;
    }

    private KPVPCountDown pvpCountDown;
    public KPVPCountDown PVPCountDown { get { return pvpCountDown; } }
    private GameObject ChatNewIcon;

    /// <summary>
    /// Spawns the countdown hidden, waits until the system fade reaches zero alpha and then 1.5
    /// seconds more, and only then shows and starts it. PVPCountDown stays null until the spawn.
    /// </summary>
    IEnumerator StartCountDown()
    {
        GameObject resourceOBJ = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/PVPCountDown", false);
        pvpCountDown = ((GameObject)GameObject.Instantiate(resourceOBJ, gameObject.transform.position, Quaternion.identity)).GetComponent<KPVPCountDown>();
        pvpCountDown.gameObject.SetActive(false);

        while (KSystemUI.ins.fadeAlpha > 0f)
            yield return null;

        yield return new WaitForSeconds(1.5f);

        pvpCountDown.gameObject.SetActive(true);
        pvpCountDown.StartCount();
    }

    #endregion GamePlay Setting

    #region Result UI

    /// <summary>
    /// Any pending KRegenQuestion popup is destroyed and the HUD reactivated first. On success the
    /// result waits in ShowResultWindow; on failure it opens at once. The auto state saved at the
    /// end can still be read after failure hides the HUD, because isAutoMode checks the button's
    /// activeSelf, not its hierarchy.
    /// </summary>
    public void EndStroy(StoryBookResult bookResult)
    {
        KResultUIProcess.GAMERESULT result = (bookResult.resultClear) ? KResultUIProcess.GAMERESULT.SUCCESS : KResultUIProcess.GAMERESULT.FAILEED;

        KRegenQuestion question = FindObjectOfType<KRegenQuestion>();

        if (question != null)
        {
            DestroyObject(question.gameObject);

            Ins.SetActive(true);
        }

        if (result == KResultUIProcess.GAMERESULT.SUCCESS)
        {
            StartCoroutine(ShowResultWindow(bookResult, result));
        }
        else
        {
            StartUIProcess(bookResult, result);
        }

        // 튜토리얼에서 여러개의 스토리가 존재할 경우 AutoMode 여부가 저장되지 않아서 나가는 타이밍에 AutoMode를 저장하도록 변경함.
        if (isTutorial == false)
            KGlobalData.Ins.SaveGameModeOption(KGlobalData.Ins.gameNetMode, SmoothFollwCamera.ZoomState, this.isAutoMode());
    }

    /// <summary>
    /// Daily dungeons pass no book result.
    /// </summary>
    public void ResultDailyDungeon(bool IsSuccess)
    {
        if (IsSuccess)
            this.StartUIProcess(null, KResultUIProcess.GAMERESULT.SUCCESS);
        else
            this.StartUIProcess(null, KResultUIProcess.GAMERESULT.FAILEED);
    }

    /// <summary>
    /// Waits one second, then until the time scale is back at 1, so the result opens only after any
    /// altered time scale is restored.
    /// </summary>
    IEnumerator ShowResultWindow(StoryBookResult bookResult, KResultUIProcess.GAMERESULT result)
    {
        yield return new WaitForSeconds(1f);

        while (Time.timeScale != 1f)
        {
            yield return null;
        }

        StartUIProcess(bookResult, result);
    }

    /// <summary>
    /// Hides the HUD, marks play as ended and spawns the shared result prefab; isResult signals
    /// that a result window is up.
    /// </summary>
    public void StartUIProcess(StoryBookResult bookResult, KResultUIProcess.GAMERESULT result)
    {
        SetActive(false);
        KGlobalData.Ins.IngamePlaying = false;
        GameObject asset = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/InGameUI Result", false);
        GameObject gameResultObj = (GameObject)Instantiate(asset);
        KResultUIProcess gameResult = gameResultObj.AddComponent<KResultUIProcess>();
        gameResult.InitResultWindow(bookResult, result);
        isResult = true;
    }

    public void StartUIProcess_DailyDungeon(bool IsSuccess)
    {
        SetActive(false);
        KGlobalData.Ins.IngamePlaying = false;
        GameObject asset = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/InGameUI Result", false);
        GameObject gameResultObj = (GameObject)Instantiate(asset);
        KResultUIProcess gameResult = gameResultObj.AddComponent<KResultUIProcess>();
        gameResult.InitResultWindow_DailyDungeon(IsSuccess);
        isResult = true;
    }

    /// <summary>
    /// Hides the HUD and opens the PvP result with the gained and total point values.
    /// </summary>
    public void ShowPVPResultWindow(KResultUIProcess.GAMERESULT result, int gainPvPPoint, int totalPvPPoint, byte consecutiveVictory)
    {
        SetActive(false);
        GameObject asset = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/PVPResult", false);
        GameObject gameResultObj = (GameObject)Instantiate(asset);
        KPVPResultUIWindow pvpResult = gameResultObj.AddComponent<KPVPResultUIWindow>();
        pvpResult.InitResult(result, gainPvPPoint, totalPvPPoint);
        isResult = true;
    }

    #endregion Result UI

    #region TextHUD

    /// <summary>
    /// Does nothing while the HUD is hidden. Takes a pooled KTextHUD, parents it under the main
    /// panel and resets its local transform before placing it over worldPos. The int cast
    /// truncates: DAMAGE 125.9 shows 125, EXP 40 shows Exp +40, HP_MP 12.7 shows +12 and -37.6
    /// shows -37. HP_MP 0 takes the negative branch and shows -0.
    /// </summary>
    public void CreateTextHUD(TEXTHUDTYPE type, float value, Vector3 worldPos, Color color, GameObject targetObj = null)
    {
        if (!gameObject.activeSelf)
            return;

        KMemoryPoolObject mObj = KSingleton<KMemoryPoolObjectManager>.ins.CreateObject<KTextHUD>("UI/KInGame/UI_TextHUD");
        KTextHUD textHUD = mObj as KTextHUD;

        textHUD.gameObject.transform.parent = mainPanel.gameObject.transform;

        textHUD.gameObject.transform.localPosition = Vector3.zero;
        textHUD.gameObject.transform.localRotation = Quaternion.identity;
        textHUD.gameObject.transform.localScale = Vector3.one;

        string str = string.Empty;
        if (type == TEXTHUDTYPE.DAMAGE)
            str = string.Format("{0}", (int)value);
        else if (type == TEXTHUDTYPE.EXP)
            str = string.Format("Exp +{0}", (int)value);
        else if (type == TEXTHUDTYPE.HP_MP)
        {
            if (value > 0)
                str = string.Format("+{0}", (int)value);
            else
                str = string.Format("-{0}", (int)-value);
        }

        textHUD.SetDamage(str, color, targetObj);
        textHUD.gameObject.transform.position = GetUIScreenPosition(worldPos);
    }

    /// <summary>
    /// Spawns a new critical prefab under the main panel on each call, placed over worldPos.
    /// </summary>
    public void CreateCriticalHUD(Vector3 worldPos)
    {
        if (!gameObject.activeSelf)
            return;


        GameObject resourceOBJ = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/UI_CriticalHUD", false);
        GameObject go = (GameObject)NGUITools.AddChild(mainPanel.gameObject, resourceOBJ);
        KCriticalHUD criticalHUD = go.AddComponent<KCriticalHUD>();
        criticalHUD.transform.position = GetUIScreenPosition(worldPos);
    }

    /// <summary>
    /// Returns the bar to the caller, which owns it from then on; the offset passed is zero.
    /// </summary>
    public KHPBarUI CreateHPBar(string prefabPathName, Transform targetTransform)
    {
        GameObject resourceOBJ = (GameObject)ABI.AssetBundleMgr.LoadBundle(prefabPathName, false);
        GameObject go = (GameObject)NGUITools.AddChild(mainPanel.gameObject, resourceOBJ);
        KHPBarUI hpBarUI = go.AddComponent<KHPBarUI>();
        hpBarUI.InitSlider(targetTransform, new Vector3(0f, 0f, 0f));

        return hpBarUI;
    }

    /// <summary>
    /// Finds the main camera by tag on first use. Projects worldPos into the main camera's
    /// viewport, where 0 to 1 spans the screen, and back out through the UI camera, then flattens z
    /// to 0; for example, a point at screen centre lands at the UI camera's centre. If either
    /// camera is missing, it returns Vector3.zero.
    /// </summary>
    public Vector3 GetUIScreenPosition(Vector3 worldPos)
    {
        if (mainCamera == null)
            mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        if (!mainCamera || !uiCamera)
            return Vector3.zero;

        Vector3 screenPos = mainCamera.WorldToViewportPoint(worldPos);
        Vector3 uiPos = uiCamera.ViewportToWorldPoint(screenPos);
        uiPos.z = 0f;

        return uiPos;
    }

    private Camera mainCamera;
    private Camera uiCamera;
    private UIPanel mainPanel;

    #endregion TextHUD

    /// <summary>
    /// Only the four auto-capable modes react. The character's auto flag is set, then the button
    /// sprite records the state: Btn_Auto_default with the rotating effect when on, and
    /// Btn_Auto_click without it when off.
    /// </summary>
    public void ActiveAutoMode(bool active, KLocalCharacter lcoalCharacter)
    {
        if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isInfinityTower || KGlobalData.Ins.isParty || KGlobalData.Ins.isDailyDungeon)
        {
            lcoalCharacter.SetAutoMode(active);
            if (active == false)
            {
                autoModeButton.normalSprite = "Btn_Auto_click";
                autoModeBtnEffect.gameObject.SetActive(false);

            }
            else
            {
                autoModeButton.normalSprite = "Btn_Auto_default";
                autoModeBtnEffect.gameObject.SetActive(true);
                autoModeBtnEffect.Play();
            }
            autoModeButton.target.spriteName = autoModeButton.normalSprite;
            autoModeButton.target.MakePixelPerfect();

        }
    }

    /// <summary>
    /// Auto-play counts as on only when the button is active and shows Btn_Auto_default, the sprite
    /// ActiveAutoMode sets for on.
    /// </summary>
    public bool isAutoMode()
    {
        if (autoModeButton.gameObject.activeSelf &&
            string.Compare(autoModeButton.target.spriteName, "Btn_Auto_default") == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// The script table ID is not used. Resets and starts the play timer, then restores saved
    /// auto-play unless this is a tutorial.
    /// </summary>
    public void ScriptOpeningEnd(int ScriptTableID)
    {
        KGlobalData.Ins.gamePlayTime.Init();
        KGlobalData.Ins.gamePlayTime.Start();

        if (isTutorial == false)
            StartCoroutine(StartAutoMode());
    }

    public void ScriptEndingStart(int ScriptTableID)
    {
        KGlobalData.Ins.gamePlayTime.Stop();
    }

    /// <summary>
    /// Waits one second, or 1.5 seconds in infinity tower, before applying the settingAutoMode
    /// loaded in OnStart.
    /// </summary>
    IEnumerator StartAutoMode()
    {
        yield return new WaitForSeconds(1f);
        if (KGlobalData.Ins.isInfinityTower)
        {
            yield return new WaitForSeconds(.5f);
        }
        ActiveAutoMode(this.settingAutoMode, KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter);
    }

    /// <summary>
    /// Set by SetIngameUI when the stage has tutorial linkers; it blocks the auto-play restore and
    /// the option save in EndStroy.
    /// </summary>
    private bool isTutorial;


    private UIImageButton optionBtn;
    private UIImageButton chatBtn;

    #region Events

    public void ClickOption()
    {
        LANLETEC.CUIHomeManager.OpenGameOptionPopup();
    }
    public void ClickChat()
    {
        LANLETEC.UIChatPopup.Open();
    }

    /// <summary>
    /// Ignored while a zoom is in progress; otherwise flips between in and out.
    /// </summary>
    public void ClickCameraZoom()
    {
        if (SmoothFollwCamera.ZoomState != KSmoothFollwCamera.ZOOMSTATE.ZOOM_ING)
        {
            SmoothFollwCamera.Zoom((SmoothFollwCamera.ZoomState == KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN) ? KSmoothFollwCamera.ZOOMSTATE.ZOOM_OUT : KSmoothFollwCamera.ZOOMSTATE.ZOOM_IN);
        }
    }

    /// <summary>
    /// Ignored while input is locked or the character is dead. AUTOMODE 0 means off, so a click
    /// turns auto-play on, and any other value turns it off.
    /// </summary>
    public void ClickAutoMode()
    {
        KLocalCharacter localChar = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter;
        if (localChar.isInputKey == false)
            return;

        if (localChar != null && localChar.isDead == false)
        {
            ActiveAutoMode(localChar.AUTOMODE == 0, localChar);
        }
    }
    #endregion Events
    
    private UILabel infinityTowerStageTitle, infinityCurrentStage;
    private UILabel infinityScore,infinityTimer,infinitymsTimer;

    /// <summary>
    /// The title uses the localized format with stageNum and also updates the top-left stage
    /// number. When inactive, only the title is hidden and its text is kept.
    /// </summary>
    public void SetInfinityTowerStage(bool active, int stageNum)
    {
        if(active )
        {
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_UI_InfinityTower_StageNo"), stageNum);
            infinityTowerStageTitle.text = stringBuilder.ToString();
            InfinityTowerStage(stageNum);
        }

        infinityTowerStageTitle.gameObject.SetActive(active);
    }
    
    /// <summary>
    /// Uses the same result prefab as story mode, initialised with gold, exp, cleared stage and
    /// clear time in milliseconds.
    /// </summary>
    public void InfinityTowerResult(int gaintExp, int gainGold, int clearStage, int clearMilliSecond)
    {
        SetActive(false);
        GameObject asset = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/KInGame/InGameUI Result", false);
        GameObject gameResultObj = (GameObject)Instantiate(asset);
        KResultUIProcess gameResult = gameResultObj.AddComponent<KResultUIProcess>();
        gameResult.InitResultWindow(gainGold, gaintExp, clearStage, clearMilliSecond);
        isResult = true;
    }

    public void InfinityTowerTime(string time)
    {
        infinityTimer.text = time;
    }

    /// <summary>
    /// The millisecond label stays hidden until its first update.
    /// </summary>
    public void InfinityTowerMSTime(string msTime)
    {
        if (!infinitymsTimer.gameObject.activeSelf)
        {
            infinitymsTimer.gameObject.SetActive(true);
        }
        infinitymsTimer.text = msTime;
    }

    /// <summary>
    /// Formats with the current culture's group separators; for example, 12345 becomes 12,345 under
    /// an English culture.
    /// </summary>
    public void InfinityTowerScore(int score)
    {
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("{0:n0}", score);
        infinityScore.text = stringBuilder.ToString();
    }

    public void InfinityTowerStage(int stageNum)
    {
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.Append(stageNum);
        infinityCurrentStage.text = stringBuilder.ToString();
    }
  
    /// <summary>
    /// Uses the same thousands formatting as the score; restarting the tween makes the counter pop
    /// on every change.
    /// </summary>
    public void UpdateGold(int gold)
    {
        goldLabel.text = string.Format("{0:n0}", gold);
        goldTweenScale.ResetToBeginning();
        goldTweenScale.enabled = true;
    }

    /// <summary>
    /// Advances the shared play timer by the frame time and refreshes the chat badge.
    /// </summary>
    private void Update()
    {
        KGlobalData.Ins.gamePlayTime.FrameMove(Time.deltaTime);
        this.Update_ChatNewIcon();
    }

    /// <summary>
    /// The badge shows while any chat channel has unread messages. The activeSelf checks make it
    /// switch only on a change, so its tweens are not re-enabled every frame. ChatNewIcon is set in
    /// InitButtonMessage, which must have run before the first Update.
    /// </summary>
    private void Update_ChatNewIcon()
    {
        if (KGlobalData.Ins.ChatData.HasNoReadNormalMsg
          || KGlobalData.Ins.ChatData.HasNoReadWhisperMsg
          || KGlobalData.Ins.ChatData.HasNoReadGuildMsg
          || KGlobalData.Ins.ChatData.HasNoReadPartyMsg
          )
        {
            if (!ChatNewIcon.activeSelf)
            {
                this.SetChildEnable("Camera/view/Anchor_TopRight/Container/btn_chat/New", true);
                ChatNewIcon.GetComponent<TweenScale>().enabled = true;
                ChatNewIcon.GetComponent<TweenRotation>().enabled = true; 
            }
        }
        else
        {
            if ( ChatNewIcon.activeSelf )
            {
                this.SetChildEnable("Camera/view/Anchor_TopRight/Container/btn_chat/New", false);
                ChatNewIcon.GetComponent<TweenScale>().enabled = false;
                ChatNewIcon.GetComponent<TweenRotation>().enabled = false; 
            }
        }
    }

    private UIToggle callPetToggle;

    /// <summary>
    /// Passes the toggle's new value to the character; the local character must be a
    /// KLocalCharacter.
    /// </summary>
    public void ClickChangeCallPet()
    {
        KLocalCharacter localChar = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter;
        localChar.SetMyPetCall(callPetToggle.value);
	}

    /// <summary>
    /// Wires the emoticon button, hides the picker and fills it in a coroutine.
    /// </summary>
    protected void OnInitializeChat()
    {
        SetChildButtonMessage("EmoticonAnchor_TopRight/EmoticonView/Emoticon_btn", "ClickEmoticonButton");
        EmoticonSelectView = SetChildEnable("EmoticonAnchor_TopRight/EmoticonSelectView", false);
        this.StartCoroutine("CreateEmoticonSelectViewItemAll");
    }
    public GameObject EmoticonSelectView;
    /// <summary>
    /// Creates one picker item per emoticon table row, each named by its TID and sending
    /// ClickEmoticonSelectViewItem to this object. The grid is laid out one frame after the items
    /// are created.
    /// </summary>
    IEnumerator CreateEmoticonSelectViewItemAll()
    {
        List<RecEmoticonTable> RecEmoticonList = SingletonSD<EmoticonTable, int, RecEmoticonTable>.Ins.GetList();
        UIGrid Grid = EmoticonSelectView.transform.Find("Grid").GetComponent<UIGrid>();
        for (int i = 0; i < RecEmoticonList.Count; ++i)
        {
            KEmoticonSelectViewItem Item = LANLETEC.UIBaseItemEx.CreateUIItem<KEmoticonSelectViewItem>("UI/KInGame/EmoticonSelectViewItem", null,Grid.transform);
            Item.SetChildButtonMessage(this.gameObject, "ClickEmoticonSelectViewItem");
            Item.EmoticonTID = RecEmoticonList[i].TID;
            Item.name = RecEmoticonList[i].TID.ToString();
        }
        yield return null;
        Grid.Reposition();
    }
    public void ClickEmoticonButton()
    {
        EmoticonSelectView.SetActive(!EmoticonSelectView.activeSelf);
    }
    /// <summary>
    /// The item's button passes its own GameObject. Its EmoticonTID is sent for the local
    /// character, and then the picker closes.
    /// </summary>
    public void ClickEmoticonSelectViewItem(GameObject ItmmObject)
    {
        KEmoticonSelectViewItem Item = ItmmObject.GetComponent<KEmoticonSelectViewItem>();
        KSingleton<KClientNetwork>.ins.UseEmoticon(KGlobalData.Ins.MyCharUID, Item.EmoticonTID);
        EmoticonSelectView.SetActive(false);
    }

}
