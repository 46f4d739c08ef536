/*
 * Shows the details of one selected quest: NPC picture and name, goal text, gold reward, up to
 * three reward slots, and a script that switches from the accept text to the result text once all
 * aims are complete. The Finish button is enabled only for completed quests. The panel listens for
 * the server's FinishQuestRet reply. On success it marks the shown quest finished, shows a
 * confirmation box, and, when the box is closed, refreshes TestLangManager and tells
 * UITestLangMain to redraw its list and select a default entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Shared;

namespace LANLETEC
{
	// Base Class를 만드는 방법
	// UIQuestDetail를 참조하세요
	public class UITestLangDetail : UIBaseRootEx
	{
		/// <summary>
		/// Reward slot components added to the three Reward children in OnCreate;
		/// Display_Reward_Init dereferences them without a null check, so they must exist before
		/// any Display_Detail call.
		/// </summary>
		UIInvenItemSlot InvenItemSlot1;
		UIInvenItemSlot InvenItemSlot2;
		UIInvenItemSlot InvenItemSlot3;

		/// <summary>
		/// The quest now on display, kept so that OnFinishQuestRet can mark it finished.
		/// </summary>
		TestLangData questData = null;

		protected override void OnCreate()
		{
			// The components are attached here, before base.OnCreate, so they already exist when
			// OnInitialize and OnEnable run later.
			InvenItemSlot1 = transform.Find("Reward/Inventory_ItemSlot1").gameObject.AddComponent<UIInvenItemSlot>();
			InvenItemSlot2 = transform.Find("Reward/Inventory_ItemSlot2").gameObject.AddComponent<UIInvenItemSlot>();
			InvenItemSlot3 = transform.Find("Reward/Inventory_ItemSlot3").gameObject.AddComponent<UIInvenItemSlot>();

			base.OnCreate();
		}

		protected override void OnInitialize()	// 메모리에 올라갈때 1번 호출, OnCreate 다음에 호출
		{
			SetChildButtonMessage("Finish_Btn", "OnClickFinish", string.Empty, UIPlaySound.Trigger.OnClick);

			// The "TestLangDetail" key must match the one in OnFinalize's Remove, or the handler
			// keeps getting called after the panel is unloaded.
			KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "TestLangDetail", KEventType.FinishQuestRet, new EventDele.OnFinishQuestRet(OnFinishQuestRet));

			base.OnInitialize();
		}

		protected override void OnFinalize()	// 메모리 내릴때 1번 호출, OnHide 다음에 호출
		{
			KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "TestLangDetail", KEventType.FinishQuestRet);
			base.OnFinalize();
		}

		protected override void OnEnable()		// 창이 보일 때마다 호출, UI_Create로 보일때는 OnCreate->OnInitialize->OnEnable 순으로 호출된다.(진입시 한번)
		{
			base.OnEnable();
		}

		public void Init()
		{
			SetActive("Accept_Btn", false);
		}

		public void Display_Detail(TestLangData qData)
		{
			// This is stored before the recQuest null check, so the reply handler still sees this
			// quest even when nothing is drawn.
			questData = qData;

			RecTestLangTable recTestLang = qData.recQuest;

			if (recTestLang == null)
				return;

			Init();

			SetChildTexture("NPC_Img", recTestLang.NPCImg);
			SetChildLabel("Quest_Goal/GoalDesc", recTestLang.GoalDesc);

			SetChildLabel("Quest_Reward/Gold_text", recTestLang.RewardGold.ToString());
			SetChildLabel("NPC_name", recTestLang.QuestNPC);

			if (qData.bCompletedAllAim == false)
				SetChildLabel("Script", recTestLang.AcceptScript);
			else
				SetChildLabel("Script", recTestLang.ResultScript);

			// All three slots are cleared first, so a slot this quest does not fill doesn't keep
			// the previous quest's reward.
			Display_Reward_Init();
			Display_Reward(recTestLang.RewardType1, recTestLang.RewardItem1, InvenItemSlot1);
			Display_Reward(recTestLang.RewardType2, recTestLang.RewardItem2, InvenItemSlot2);
			Display_Reward(recTestLang.RewardType3, recTestLang.RewardItem3, InvenItemSlot3);

			if (qData.bCompletedAllAim)
			{
				KUtil.EnableButton(transform, "Finish_Btn", true);
			}
			else
			{
				KUtil.EnableButton(transform, "Finish_Btn", false);
			}
		}

		public void Display_Reward(byte rewardType, int rewardItemTID, UIInvenItemSlot InvenItemSlot)
		{
			if (InvenItemSlot == null)
				return;

			// Only Item and GambleBox fill the slot; any other type leaves the slot as NoneSlot
			// set it.
			eRewardType eReward = (eRewardType)rewardType;
			if (eReward == eRewardType.Item)
			{
				RecItemTable recItem = ItemTable.Ins.GetRecord(rewardItemTID);
				// If the item TID has no table record, the slot stays empty.
				if (recItem == null)
					return;
				InvenItemSlot.SetItemData(recItem);
			}
			else if (eReward == eRewardType.GambleBox)
			{
				InvenItemSlot.SetBoxData("Unlock/Item_icon", KDefine.GambleBoxIconName);
			}
		}
		public void Display_Reward_Init()
		{
			InvenItemSlot1.NoneSlot();
			InvenItemSlot2.NoneSlot();
			InvenItemSlot3.NoneSlot();
		}

		protected void OnClickFinish(GameObject selectedObject)
		{
			if (questData == null)
				return;
			if (questData.bFinish) 
				return;
		}

		/// <summary>
		/// This runs for every FinishQuestRet, whatever its questTID, and applies the result to the
		/// quest now on display; error replies change nothing.
		/// </summary>
		public void OnFinishQuestRet(int errorCode, int questTID)
		{
			if (errorCode != (int)EServerErrorCode.Success)
				return;

			if (questData == null)
				return;

			questData.bFinish = true;

			// The refresh and the list notifications run only inside the box callback, so the list
			// is rebuilt after the user closes the message, whatever the bool passed.
			KMessageBoxUI.ins.Show(KLangManager.Ins.GetData("Client_UIQuestDetail_SentQuestRewardItemPost"), (bool ok) =>
			{
				TestLangManager.Ins.RefreshQuestData();
				KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.DisplayQuestList);
				KEventManager.Ins.Notify(CHARACTER_TYPE.UI, "UITestLangMain", KEventType.SelectDefaultQuestItem);
			});
		}
	}
}
