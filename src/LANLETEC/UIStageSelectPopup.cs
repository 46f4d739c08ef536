/*
 * Stage-selection dialog for one book contents entry. bookContentsTableTID picks the entry, and
 * selectedLevel (1 to 3) picks its difficulty. recBookDetailTable reads the difficulty's record
 * from the tables again on every access. OnInitialize wires the buttons, hides the difficulty list
 * and selects the lowest level available. SelectedCombo checks the unlock conditions, then sets
 * the level and refreshes every label, the image, the cost, the rewards and the missions. Quick
 * join and room creation each check activity points before sending a request to the game server.
 * Response_QuickJoin and Response_CreateRoom handle the replies: a failed quick join falls back to
 * creating a room, and success closes the dialog.
 */
using System;
using UnityEngine;

namespace LANLETEC
{
    public class UIStageSelectPopup : UIDialog
    {
        /// <summary>
        /// Must be set before OnInitialize, because the table properties and the unlock lookup read
        /// it there.
        /// </summary>
        public int bookContentsTableTID;
        /// <summary>
        /// Changes only when SelectedCombo passes its unlock check; values 1, 2 and 3 match Normal,
        /// Hard and Hardcore.
        /// </summary>
        public byte selectedLevel = 1;
        /// <summary>
        /// When true, closing the dialog shows the player marker on UIStageSelectUpper again.
        /// </summary>
        public bool ShowStagePlayer { get; set; }
        public GameObject comboListObj;
        public UISelectStageEx StageSelectUI;

        private RecBookContentsTable recBookContentsTable
        {
            get { return SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(this.bookContentsTableTID); }
        }

        public RecBookDetailTable recBookDetailTable
        {
            // Uses the current selectedLevel, so the result changes as soon as SelectedCombo
            // assigns a new level.
            get { return SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecordFromBookContentsTableID(recBookContentsTable.TID, this.selectedLevel); }
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            UIUtils.AttachBackBoxCollider(this.gameObject);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each second argument matches the name of a handler method in this class.
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Close_Btn", "OnClickClose");
            this.SetChildImageButtonEnable("View/Anchor_Center/Stage_Box/Single_Btn", false);
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/QuickStart_Btn", "OnClickQuickJoin");

            // In single mode the quick start button is disabled after being wired, so it cannot be
            // pressed.
            if (KGlobalData.Ins.isSingle)
            {
                this.SetChildEnable("View/Anchor_Center/Stage_Box/QuickStart_Btn", false);
            }
            
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Together_Btn", "OnClickCreateRoom");
            this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Name", this.recBookContentsTable.Name);
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Stage_Level/Combo_Btn", "OnClickCombo");
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Stage_Level/Stage_Level_Combo/Label_Normal", "OnClickSelectCombo");
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Stage_Level/Stage_Level_Combo/Label_Hard", "OnClickSelectCombo");
            this.SetChildButtonMessage("View/Anchor_Center/Stage_Box/Stage_Level/Stage_Level_Combo/Label_Hardcore", "OnClickSelectCombo");

            // The returned object is kept so OnClickCombo can toggle the list; it starts hidden.
            this.comboListObj = this.SetChildEnable("View/Anchor_Center/Stage_Box/Stage_Level/Stage_Level_Combo", false);

            // A result of 0 is only logged and is still passed to SelectedCombo.
            var LowLevel = KGlobalData.Ins.BookUnlockCondition.GetAvailableLowLevelByNotCleared(this.bookContentsTableTID);
            if (LowLevel == 0)
            {
                Debug.LogError("Level이 0인데 접근가능합니다.");
            }

             
            // The return value is ignored; if the level is locked, the default selectedLevel of 1
            // stays and nothing is refreshed.
            this.SelectedCombo(LowLevel);
        }

        protected void OnClickQuickJoin()
        {
            if (!this.AvailableActivityPointCondition(this.recBookDetailTable.BookID, this.recBookDetailTable.Level))
            {
                return;
            }

            // Only multi mode sends a quick join; in any other mode the click does nothing after
            // the point check.
            switch (KGlobalData.Ins.gameNetMode)
            {
                case GAMENETMODE.MODE_MULTI:
                    Net.GameServerEvent.Ins.Proxy.StoryBookQuickJoinReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, this.recBookDetailTable.TID, 1, (int)Net.BattleServerSession.Ins.LocalHostID);
                    break;
            }
        }

        protected void OnClickCreateRoom()
        {
            if (!this.AvailableActivityPointCondition(this.recBookDetailTable.BookID, this.recBookDetailTable.Level))
            {
                return;
            }

            // Both modes send the same request; isParty chooses between a party room and a solo
            // one, and other modes send nothing.
            switch (KGlobalData.Ins.gameNetMode)
            {
                case GAMENETMODE.MODE_SINGLE:
                    Net.GameServerEvent.Ins.Proxy.CreateRoomReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, this.recBookDetailTable.TID, KGlobalData.Ins.isParty, (int)Net.BattleServerSession.Ins.LocalHostID);
                    break;
                case GAMENETMODE.MODE_MULTI:
                    Net.GameServerEvent.Ins.Proxy.CreateRoomReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, this.recBookDetailTable.TID, KGlobalData.Ins.isParty, (int)Net.BattleServerSession.Ins.LocalHostID);
                    break;
            }
        }

        protected void OnClickClose()
        {
            // Unity's Destroy takes effect at the end of the frame, so the code below still runs.
            Destroy(this.gameObject);

            if (this.ShowStagePlayer)
            {
                UIStageSelectUpper.Ins.ShowPlayer();
            }
        }

        public override void OnBackKey()
        {
            this.OnClickClose();
        }

        protected void OnClickCombo()
        {
            if (!this.comboListObj.activeSelf)
            {
                this.comboListObj.SetActive(true);
            }
            else
            {
                this.comboListObj.SetActive(false);
            }
        }

        /// <summary>
        /// Matched on the upper-cased object name, e.g. "Label_Hard" becomes "LABEL_HARD", which is
        /// level 2. The list closes whether or not the level unlocked, and an unknown name only
        /// closes it.
        /// </summary>
        protected void OnClickSelectCombo(GameObject selectedComboBoxObject)
        {
            switch (selectedComboBoxObject.name.ToUpper())
            {
                case "LABEL_NORMAL":
                    if (this.SelectedCombo(1))
                    {
                        this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Normal"));
                    }
                    break;
                case "LABEL_HARD":
                    if (this.SelectedCombo(2))
                    {
                        this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hard"));
                    }
                    break;
                case "LABEL_HARDCORE":
                    if (this.SelectedCombo(3))
                    {
                        this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hardcore"));
                    }
                    break;
            }

            comboListObj.SetActive(false);
        }

        /// <summary>
        /// Returns false when locked, leaving the level and display as they were. On success
        /// selectedLevel is set first, so every recBookDetailTable read below returns the new
        /// level's record.
        /// </summary>
        protected bool SelectedCombo(byte level)
        {
            if (!this.AvailableUnlockCondition(this.recBookDetailTable.BookID, level))
            {
                return false;
            }

            this.selectedLevel = level;
            switch (level)
            {
                case 1: // 노말
                    // Each level colours the label: white for 1, green for 2, red for 3.
                    this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Normal")).color = new Color32(255, 255, 255, 255);
                    break;
                case 2: // 하드
                    this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hard")).color = new Color32(6, 210, 14, 255);
                    break;
                case 3:
                    this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Level/Selected_Label", Singleton<KLangManager>.Ins.GetData("UI_StageSelect_Popup2_Label_Hardcore")).color = new Color32(255, 0, 0, 255);
                    break;
            }

            this.SetChildLabel("View/Anchor_Center/Stage_Box/Stage_Title/Label", this.recBookContentsTable.SubName);
            this.SetChildLabel("View/Anchor_Center/Stage_Box/Text", this.recBookDetailTable.Synopsis);

            this.SetChildSpriteName("View/Anchor_Center/Stage_img", this.recBookDetailTable.Img);
            this.SetChildSpriteSize("View/Anchor_Center/Stage_img", this.recBookDetailTable.SizeX, this.recBookDetailTable.SizeY);
            
            // E.g. NeedActivity 5 is shown as "x5".
            this.SetChildLabel("View/Anchor_Center/ActivityPoint/ActivityPoint", string.Format("x{0}", this.recBookDetailTable.NeedActivity));
            this.SetChildLabel("View/Anchor_Center/RecomLevel/RecomLevel", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Level"), this.recBookDetailTable.RecomLevel));
            // "N0" adds group separators in the current culture, e.g. 12000 becomes "12,000".
            this.SetChildLabel("View/Anchor_Center/Stage_Box/Reward_Box/Gold_Text", this.recBookDetailTable.RewardGold.ToString("N0"));

            this.Display_Mission();

            return true;
        }

        /// <summary>
        /// A failed quick join calls OnClickCreateRoom, which checks the points again and sends a
        /// room request.
        /// </summary>
        public void Response_QuickJoin(bool Success)
        {
            if (Success)
            {
                // Cleared so that closing after a successful join does not bring the player marker
                // back.
                this.ShowStagePlayer = false;
                this.OnClickClose();
            }
            else
            {
                this.OnClickCreateRoom();
            }
        }

        public void Response_CreateRoom(int roomID) // 방생성 OK
        {
            // Both branches store the selected TID; isParty only decides between the multi-ready
            // and single-ready home state.
            if (KGlobalData.Ins.isParty) // 멀티
            {
                KGlobalData.Ins.SelectStageTID = this.recBookDetailTable.TID;
                CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_MULTIREADY_GAME;
            }
            else
            {
                KGlobalData.Ins.SelectStageTID = this.recBookDetailTable.TID;
                CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_SINGLEREADY_GAME;
            }

            this.ShowStagePlayer = false;
            this.OnClickClose();
        }

        protected void Display_Mission()
        {
            // Expects a UIMissionMain under this dialog and shows the missions for the selected
            // detail record.
            UIMissionMain UIMission = this.GetComponentInChildren<UIMissionMain>();
            int bookdetailID = this.recBookDetailTable.TID;
            UIMission.Display_MissionList(bookdetailID);

            RecItemTable tmp_item_rec = SingletonSD<MissionManager, int, MissionData>.Ins.GetAllClearItem();
            if (tmp_item_rec != null)
            {
                SetChildLabel("View/Anchor_Center/Stage_Box/Allclear_Box/Ruby_Text", tmp_item_rec.Count.ToString());
                SetChildSpriteName("View/Anchor_Center/Stage_Box/Allclear_Box/Ruby", tmp_item_rec.ItemIcon);
                
            }
            else SetChildLabel("View/Anchor_Center/Stage_Box/Allclear_Box/Ruby_Text", "0");

        }

        /// <summary>
        /// Returns false without a message when no detail record exists. Otherwise it compares the
        /// wallet's active points with the selected record's NeedActivity and shows a toast when
        /// they fall short.
        /// </summary>
        public bool AvailableActivityPointCondition(int BookContentsTableID, byte Level)
        {
            var DetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecordFromBookContentsTableID(BookContentsTableID, Level);

            if(DetailTable == null )
            {
                return false;
            }

            // 활력이 부족하면 진행 불가능하다.
            if (KGlobalData.Ins.MyUserData.MyWallet.ActivePoint < this.recBookDetailTable.NeedActivity)
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UISelectStagePopup_MsgBox_NotEnough"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checked in order: the detail record must exist, then be listed as available, then meet
        /// its unlock condition. Each failure after the first shows its own message box.
        /// </summary>
        private bool AvailableUnlockCondition(int BookContentsTableID, byte Level)
        {
            var DetailTable = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecordFromBookContentsTableID(BookContentsTableID, Level);

            if (DetailTable == null)
            {
                return false;
            }

            // 클라이언트에게 아직 안 준 컨텐츠?
            if (!KGlobalData.Ins.BookUnlockCondition.AvailableList.ContainsKey(DetailTable.TID))
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UISelectStagePopup_MsgBox_NotStage")); // 아직 오픈되지 않은 스테이지입니다.
                return false;
            }


            // 오픈조건(선행과제) 미충족
            if (!KGlobalData.Ins.BookUnlockCondition.IsAvailable(DetailTable.TID))
            {
                KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UISelectStagePopup_MsgBox_NotUnlock")); // 선행 스테이지 조건이 만족되지 않았습니다.
                return false;
            }

            return true;
        }
    }
}
