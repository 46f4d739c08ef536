/*
 * Lists test-language quest entries in a UIGrid, remembers the first entry as the default
 * selection, and shows the selected entry in a UITestLangDetail panel. The list is rebuilt each
 * time the object is enabled and whenever the DisplayQuestList event arrives. The
 * SelectDefaultQuestItem event reselects the first entry. Row clicks reach ClickItem through a
 * UIButtonMessage added to each row. Event handlers are registered in OnInitialize and removed
 * with the same keys in OnFinalize.
 */
namespace LANLETEC {
    using UnityEngine;
    using System.Collections.Generic;

    public class UITestLangMain : UIBaseRootEx
    {
        UIGrid grid;
        UITestLangDetail qDetail;
        /// <summary>
        /// First entry of the last non-empty list; it is kept when a later list comes back empty.
        /// </summary>
        TestLangData defaultSel_QuestData = null;
		/// <summary>
		/// Row built for that first entry; OnSelectDefaultQuestItem selects it.
		/// </summary>
		UITestLangItem defaultSel_QItem = null;

        public UITestLangMain()
        {
        }
        protected override void OnCreate()
        {
            grid = GetComponentInChildren<UIGrid>();

            base.OnCreate();
        }

        protected override void OnInitialize()
        {
            KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.SelectDefaultQuestItem, new EventDele.OnSelectDefaultQuestItem(OnSelectDefaultQuestItem));
            // The DisplayQuestList handler is wrapped in the same parameterless delegate type as
            // the select handler.
            KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.DisplayQuestList, new EventDele.OnSelectDefaultQuestItem(OnDisplayQuestList));

            SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
            qDetail = GetComponentInChildren<UITestLangDetail>();

            // The default entry is shown only if a list was already built before initialization.
            if (defaultSel_QuestData != null)
            {
                qDetail.Display_Detail(defaultSel_QuestData);
            }
            base.OnInitialize();
        }

        protected override void OnFinalize()
        {
            // Removal uses the same owner type, key and event type as the registration.
            KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.SelectDefaultQuestItem);
            KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.DisplayQuestList);
            base.OnFinalize();
        }

        protected override void OnEnable()
        {
            // Rebuilding on each enable makes the rows match the manager's current quest list.
            Display_QuestList();
            base.OnEnable();
        }


        protected void OnClickBack(GameObject selectedObject)
        {
            CUIHomeManager.Ins.BackState();
        }

        protected void Display_QuestList()
        {
            Reset_Grid();
            List<TestLangData> listQuestData = SingletonSD<TestLangManager, int, TestLangData>.Ins.RequestQuestList();

            // With an empty list the grid stays cleared, and the previous default entry and row
            // are not reset.
            if (listQuestData.Count <= 0)
                return;

            defaultSel_QuestData = listQuestData[0];

            for (int i = 0; i < listQuestData.Count; i++)
            {
                UITestLangItem obj = UITestLangItem.CreateUIItem<UITestLangItem>("UI/IxroLia/TestLang/TestLangItem", this, grid.transform);
                obj.Process(listQuestData[i]);

                if (i == 0)
                    defaultSel_QItem = obj;

                // Each row gets a button message that calls ClickItem on this screen with the
                // row's GameObject.
                UIButtonMessage msg = obj.AddComponent<UIButtonMessage>();
                msg.target = this.gameObject;
                msg.functionName = "ClickItem";
                this.AddItem("TestLangList", obj);
                obj.gameObject.SetActive(true);
            }
            // Reposition runs after all rows are added, so the grid lays out every row.
            grid.Reposition();
        }


        protected void Reset_Grid()
        {
            if (grid != null)
            {
                this.DestroyImmediateItems("TestLangList", true);
            }
        }

        public void ClickItem(GameObject obj)
        {
            // Selection is exclusive: every row in the grid is unselected before the clicked row
            // is selected.
            UITestLangItem[] Items = grid.GetComponentsInChildren<UITestLangItem>();
            UITestLangItem item = obj.GetComponent<UITestLangItem>();

            for (int i = 0; i < Items.Length; ++i)
            {
                Items[i].SetSelect(false);
            }
            item.SetSelect(true);

            if (qDetail != null)
            {
                qDetail.Display_Detail(item.mQData);
				#region 테스트 코드
                // With logging on, prints the quest info held in user data and in the manager for
                // the same TID, so the two can be compared.
                if (KSystemInfo.IsLog)
                {
                    string str = KGlobalData.Ins.MyUserData.Quest_InfoToString(item.mQData.recQuest.TID);
                    Debug.Log(str);
                    str = SingletonSD<TestLangManager, int, TestLangData>.Ins.Quest_InfoToString(item.mQData.recQuest.TID);
                    Debug.Log(str);
                }
				#endregion
            }
        }

        public void OnSelectDefaultQuestItem()
        {
            UITestLangItem[] Items = grid.GetComponentsInChildren<UITestLangItem>();
            for (int i = 0; i < Items.Length; ++i)
            {
                Items[i].SetSelect(false);
            }

            // The default row and the default entry are checked separately, since either may be
            // null before any list has loaded.
            if (defaultSel_QItem != null)
            {
                defaultSel_QItem.SetSelect(true);
            }

            if (qDetail != null && defaultSel_QuestData != null)
            {
                qDetail.Display_Detail(defaultSel_QuestData);
            }
        }

        protected void OnDisplayQuestList()
        {
            Display_QuestList();
        }

        public void Cheat_ResetQuest()
        {
            KServerCheatManager.ResetQuest();
        }
    }
}
