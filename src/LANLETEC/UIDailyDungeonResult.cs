/*
 * Result screen after a daily dungeon run. It takes the day and level stored in global data, looks
 * up that dungeon's reward box, and shows the box image, its count when above one, and its name.
 * The OK button sets the quit flag and the daily dungeon home state, then loads the Home scene.
 */
using System;
using System.Linq;

using Net;
using Nettention.Proud;

namespace LANLETEC
{
    public class UIDailyDungeonResult : UIBaseRootEx
    {
        public RecDailyDungeonContentsTable RecDailyDungeonContentsTableData
        {
            // Looked up again on every access from the day and level that UIDailyDungeon stored
            // before entering.
            get { return SingletonSD<DailyDungeonContentsTable, int, RecDailyDungeonContentsTable>.Ins.GetRecord((byte)KGlobalData.Ins.SelectDailyDungeonDay, (byte)KGlobalData.Ins.SelectDailyDungeonLevel); }
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Center/OK_Btn", "OnClickClose");

            RecGambleBoxTable RecGambleBoxTableData = SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetRecordByGID(RecDailyDungeonContentsTableData.GambleBoxGID);

            UIInvenItemSlot ItemSlot = GetComponent<UIInvenItemSlot>("View/Anchor_Center/Item");

            ItemSlot.SetItemIcon(RecDailyDungeonContentsTableData.GambleBoxImg);

            // A count of one leaves the slot's count as it was.
            if (RecGambleBoxTableData.Count > 1)
            {
                ItemSlot.SetItemCount((int)RecGambleBoxTableData.Count);
            }
                
            SetChildLabel("View/Anchor_Center/Item_Text_Value", RecGambleBoxTableData.Name);
        }

        static public UIDailyDungeonResult Create()
        {
            UnityEngine.Object Bundle = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/DailyDungeon/DungeonResult", false, ".txt");
            UnityEngine.GameObject Obj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Bundle);

            UIDailyDungeonResult UI = Obj.GetComponent<UIDailyDungeonResult>();
            if (UI == null)
            {
                // Adds the component when the bundle's object lacks one, so a component is always
                // returned.
                UI = Obj.AddComponent<UIDailyDungeonResult>();
            }

            return UI;
        }

        // 터치 핸들러
        private void OnClickClose()
        {
            MoveToHomeDailyDungeon();
        }

        public static void MoveToHomeDailyDungeon()
        {
            // The flags are set before LoadScene, so they are already in place when the Home scene
            // loads.
            KGlobalData.isGameQuit = true;
            KGlobalData.Ins.HomeState = HOMESTATE.STATE_DAILYDUNGEON;
            KSingleton<KSceneSystem>.ins.LoadScene("Home");
        }
    }
}
