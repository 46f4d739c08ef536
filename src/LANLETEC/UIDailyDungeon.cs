/*
 * Daily dungeon screen. It shows each weekday's dungeon, the player's team, the reward and
 * recommended level for each difficulty, and the entry state, then asks the game server to enter.
 * Each enable selects today's dungeon toggle and refreshes the dungeon, team, level and challenge
 * displays. Clicking a toggle sets SelectDay or SelectLevel from the toggle's name and redraws the
 * parts that depend on it. Clear state compares the last clear date with the game server's current
 * date. Each frame rewrites the countdown to the next server midnight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Shared;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
    public class UIDailyDungeon : UIBaseRootEx
    {
        /// <summary>
        /// OnClickDungeon reads SelectDay from the toggle names in this group, and the toggles are
        /// named Dungeon_ followed by the day.
        /// </summary>
        public UIToggleGroup DungeonToggleGroup { get; private set; }
        public UIToggleGroup LevelToggleGroup { get; private set; }

        /// <summary>
        /// Both start at 0 and are set only by the toggle click handlers. Display_Update_Challenge
        /// and OnClickStart use them as the day and level.
        /// </summary>
        public int SelectDay { get; private set; }
        public int SelectLevel { get; private set; }

        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");
            SetChildButtonMessage("View/Anchor_Center/Start_Btn", "OnClickStart");

            // The dungeon group also reports value changes to OnChangeDungeonToggle for its fade
            // effect. The level group reports clicks only.
            DungeonToggleGroup = GetComponent<UIToggleGroup>("View/Anchor_Center/DungeonList");
            DungeonToggleGroup.ToggleListUpdate();
            DungeonToggleGroup.EventReceiver = this.gameObject;
            DungeonToggleGroup.FunctionName = "OnClickDungeon";
            DungeonToggleGroup.RecvToggleChangeEvent = true;
            DungeonToggleGroup.RecvToggleChangeEventFunctionName = "OnChangeDungeonToggle";

            LevelToggleGroup = GetComponent<UIToggleGroup>("View/Anchor_Center/LevelList");
            LevelToggleGroup.ToggleListUpdate();
            LevelToggleGroup.EventReceiver = this.gameObject;
            LevelToggleGroup.FunctionName = "OnClickLevel";
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            Display_Update();
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // Recomputed every frame so the countdown stays current. The format receives days,
            // hours, minutes and seconds, in that order.
            TimeSpan RemainTime = GetTomorrowRemainTime();

            string DisplayText = Singleton<KLangManager>.Ins.GetData("Client_UI_PVPLeague_RemainClearRankingTime");
            DisplayText = string.Format(DisplayText, RemainTime.Days, RemainTime.Hours, RemainTime.Minutes, RemainTime.Seconds);

            SetChildLabel("View/DungeonClearTime", DisplayText);
        }

        private void Display_Update()
        {
            Display_Update_Dungeon();
            Display_Update_Team();
            Display_Update_Level();
            Display_Update_Challenge();
        }

        private void Display_Update_Dungeon()
        {
            // Selects the toggle for today's number from DayOfWeek, which runs from 1 for Monday
            // to 7 for Sunday. For example, a Wednesday selects Dungeon_3.
            DungeonToggleGroup.SelectToggle("Dungeon_" + DayOfWeek());

            List<RecDailyDungeonContentsTable> DungeonList = SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetRecordListByDay();
            for (int i = 0; i < DungeonList.Count; i++)
            {
                int Day = DungeonList[i].Day;
                // Each record's Day picks the Dungeon_ child to fill. A child with no matching
                // record is left as the prefab built it.
                SetDungeonInfo("View/Anchor_Center/DungeonList/Dungeon_" + Day, DungeonList[i]);
            }
        }

        private void Display_Update_Team()
        {
            SetPlayerInfo("View/Anchor_Center/TeamList/Player");
            // If either slot has no pet, SetPetInfo hides that slot's icon and labels.
            SetPetInfo("View/Anchor_Center/TeamList/MainPet", KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN));
            SetPetInfo("View/Anchor_Center/TeamList/SubPet", KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB));
        }

        private void Display_Update_Level()
        {
            // Only levels 1 to 3 have UI slots. A record with any other LevelNo goes to
            // SetLevelInfo with an empty path and null.
            Dictionary<int, string> LevelIndexPath = new Dictionary<int,string>();
            LevelIndexPath.Add(1, "View/Anchor_Center/LevelList/Level_1");
            LevelIndexPath.Add(2, "View/Anchor_Center/LevelList/Level_2");
            LevelIndexPath.Add(3, "View/Anchor_Center/LevelList/Level_3");

            // Level_1 is selected on every refresh, whatever SelectLevel currently holds.
            LevelToggleGroup.SelectToggle("Level_1");


            List<RecDailyDungeonContentsTable> List = SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetRecordListByLevel( (byte)SelectDay );
            for (int i = 0; i < List.Count; i++ )
            {
                int LevelNo = List[i].LevelNo;

                if (LevelIndexPath.ContainsKey(LevelNo))
                {
                    SetLevelInfo(LevelIndexPath[LevelNo], List[i]);
                }
                else
                {
                    SetLevelInfo(string.Empty, null);
                }
            }
        }

        private void Display_Update_Challenge()
        {
            // A missing record for this day and level hides the start button and skips everything
            // below. For example, while SelectLevel is still 0 the lookup uses level 0.
            RecDailyDungeonContentsTable RecDailyDungeonContentsTableData = SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetRecord( (byte)SelectDay, (byte)SelectLevel );
            if (RecDailyDungeonContentsTableData == null)
            {
                SetChildEnable("View/Anchor_Center/Start_Btn", false);
                return;
            }

            SetChildEnable("View/Anchor_Center/Start_Btn", true);

            // Challenge TMP
            if (IsClear() == false)
            {
                // Not cleared today shows 1 challenge and no ruby cost. Cleared today shows 0 and
                // the replay price with thousands separators, so 1500 shows as "1,500".
                SetChildLabel("View/Anchor_Center/Challenge", string.Format("1"));
                SetChildEnable("View/Anchor_Center/Start_Btn/Ruby", false);
            }
            else
            {
                SetChildLabel("View/Anchor_Center/Challenge", string.Format("0"));
                SetChildEnable("View/Anchor_Center/Start_Btn/Ruby", true);
                SetChildLabel("View/Anchor_Center/Start_Btn/Ruby/Value", RecDailyDungeonContentsTableData.RePlayNeedRuby.ToString("N0"));
            }

            // A replay that costs more rubies than the wallet holds disables the image button but
            // leaves it visible. For example, 40 rubies against a cost of 50 disables it.
            if (IsClear() == true && KGlobalData.Ins.MyUserData.MyWallet.Ruby < RecDailyDungeonContentsTableData.RePlayNeedRuby)
            {
                SetChildImageButtonEnable("View/Anchor_Center/Start_Btn", false);
            }
            else
            {
                SetChildImageButtonEnable("View/Anchor_Center/Start_Btn", true);
            }
        }

        private void SetDungeonInfo(string DungeonPath, RecDailyDungeonContentsTable RecDailyDungeonContentsTableData)
        {
            SetChildLabel(DungeonPath + "/Day", RecDailyDungeonContentsTableData.Name);
            SetChildLabel(DungeonPath + "/Name", RecDailyDungeonContentsTableData.SubName);
            SetChildSpriteName(DungeonPath + "/Icon", RecDailyDungeonContentsTableData.Img);
            // The dungeon entry's collider is turned off, so that object no longer receives
            // clicks.
            GetComponent<BoxCollider>(DungeonPath).enabled = false;
        }

        private void SetPlayerInfo(string PlayerPath)
        {
            // The player's face icon is looked up by the character's class.
            RecPcBaseTable RecPcBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);

            SetChildEnable(PlayerPath, true);
            SetChildSpriteName(PlayerPath + "/Icon", RecPcBase.FaceIcon);
            SetChildLabel(PlayerPath + "/Level/Value", KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level.ToString());
            SetChildLabel(PlayerPath + "/Name/Value", KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName);
        }

        private void SetPetInfo(string PetPath, DbPetData DbPetData)
        {
            // With no pet, the icon and both labels are hidden and emptied, so nothing from an
            // earlier pet remains.
            if (DbPetData == null)
            {
                SetChildEnable(PetPath + "/Icon", false);
                SetChildEnable(PetPath + "/Level/Value", false);
                SetChildEnable(PetPath + "/Name/Value", false);

                SetChildSpriteName(PetPath + "/Icon", string.Empty);
                SetChildLabel(PetPath + "/Level/Value", string.Empty);
                SetChildLabel(PetPath + "/Name/Value", string.Empty);
            }
            else
            {
                RecPetTable RecPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord( DbPetData.PetTID );

                SetChildEnable(PetPath + "/Icon", true);
                SetChildEnable(PetPath + "/Level/Value", true);
                SetChildEnable(PetPath + "/Name/Value", true);
                SetChildSpriteName(PetPath + "/Icon", RecPet.PetIcon);
                SetChildLabel(PetPath + "/Level/Value", DbPetData.Level.ToString());
                SetChildLabel(PetPath + "/Name/Value", RecPet.Name);
            }
        }

        private void SetLevelInfo(string LevelPath, RecDailyDungeonContentsTable RecDailyDungeonContentsTableData)
        {
            if (RecDailyDungeonContentsTableData == null)
            {
                SetChildEnable(LevelPath, false);
            }
            else
            {
                // The jewel sprite is shown only when an image name is set. The count label is
                // shown only for more than one box.
                RecGambleBoxTable RecGambleBoxTableData = SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetRecordByGID(RecDailyDungeonContentsTableData.GambleBoxGID);

                SetChildEnable(LevelPath + "/Jewel", !string.IsNullOrEmpty(RecDailyDungeonContentsTableData.GambleBoxImg));
                SetChildSpriteName(LevelPath + "/Jewel", RecDailyDungeonContentsTableData.GambleBoxImg);
                SetChildEnable(LevelPath + "/Count", (RecGambleBoxTableData.Count > 1));
                SetChildLabel( LevelPath + "/Count", RecGambleBoxTableData.Count.ToString() );

                // The localized level format receives the recommended level.
                string DisplayLevelText = Singleton<KLangManager>.Ins.GetData("Client_UI_Level");
                DisplayLevelText = string.Format(DisplayLevelText, RecDailyDungeonContentsTableData.RecomLevel);

                SetChildLabel(LevelPath + "/Recom/Value", DisplayLevelText);
            }
        }

        private void OnClickBack()
        {
            OnBackKey();
        }

        private void OnClickDungeon(UIToggle ActiveToggle)
        {
            // SelectDay comes from the toggle's name through GetExtractNoFromUIName. The level
            // list is then redrawn, but the challenge area waits until a level is clicked.
            this.SelectDay = GetExtractNoFromUIName(ActiveToggle.name);

            Display_Update_Level();
        }

        private void OnChangeDungeonToggle(UIToggle ActiveToggle)
        {
            string DungeonPath = GetUIAbsolutePath(ActiveToggle.transform);
            UISprite DungeonDisableSprite = GetComponent<UISprite>( DungeonPath + "/Disable" );
            // Fades the Disable overlay over 0.15 seconds: to alpha 0 when the toggle turns on and
            // to 0.62 when it turns off, which dims unselected dungeons.
            TweenAlpha.Begin(DungeonDisableSprite.gameObject, 0.15f, ActiveToggle.value ? 0.0f : 0.62f);
        }

        private void OnClickLevel(UIToggle ActiveToggle)
        {
            // Setting the level refreshes the start button, challenge count and ruby cost for the
            // current day.
            this.SelectLevel = GetExtractNoFromUIName(ActiveToggle.name);

            Display_Update_Challenge();
        }

        private void OnClickStart()
        {
            // Stored globally so the result screen can look up the same dungeon record after the
            // scene changes.
            KGlobalData.Ins.SelectDailyDungeonDay = SelectDay;
            KGlobalData.Ins.SelectDailyDungeonLevel = SelectLevel;

            // 게임서버에 입장 시도.
            TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.EnterDailyDungeonReq(HostID.HostID_Server, RmiContext.ReliableSend, (byte)SelectLevel, IsClear());
        }

        public int DayOfWeek()
        {
            DateTime GameServerTime = KGlobalData.Ins.GetGameServerNowTime();

            // System.DayOfWeek numbers Sunday as 0. Mapping it to 7 gives Monday 1 through Sunday
            // 7, matching the Dungeon_ toggle names.
            if( GameServerTime.DayOfWeek != System.DayOfWeek.Sunday )
                return ( int ) GameServerTime.DayOfWeek;
            else
                return 7;
        }

        public TimeSpan GetTomorrowRemainTime()
        {
            DateTime GameServerTime = KGlobalData.Ins.GetGameServerNowTime();
            // Midnight of the server's current date, plus one day, marks the next day's start. For
            // example, at 21:30:15 the remaining time is 2:29:45.
            DateTime TodayStartTime = new DateTime( GameServerTime.Year, GameServerTime.Month, GameServerTime.Day );

            TodayStartTime = TodayStartTime.AddDays( 1 );

            TimeSpan RemainTime = TodayStartTime - GameServerTime ;

            return RemainTime;
        }

        public bool IsClear()
        {
            int LastClearYear = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.LastClearTimeDailyDungeon.Year;
            int LastClearMonth = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.LastClearTimeDailyDungeon.Month;
            int LastClearDay = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.LastClearTimeDailyDungeon.Day;

            // A last clear date equal to the fixed marker in IsDefaultDateTime counts as never
            // cleared.
            if( IsDefaultDateTime(LastClearYear, LastClearMonth, LastClearDay) == true )
                return false;

            DateTime GameServerTime = KGlobalData.Ins.GetGameServerNowTime();

            // Cleared only when the year, month and day all match the server's date. Time of day
            // is ignored, so the state resets at server midnight.
            if( LastClearYear == GameServerTime.Year && LastClearMonth == GameServerTime.Month && LastClearDay == GameServerTime.Day )
                return true;

            return false;
        }

        /// <summary>
        /// Compares against one fixed year, month and day that IsClear treats as an unset clear
        /// date.
        /// </summary>
        public bool IsDefaultDateTime(int Year, int Month, int Day)
        {
            if( Year == 2016 && Month == 2 && Day == 16 )
                return true;

            return false;
        }
    }
}
