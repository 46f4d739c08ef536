/*
 * Shows one quest's NPC, goal, script and up to three rewards, and lets the player either claim a
 * finished quest or go to where its goal is done. UIQuestMain passes the chosen QuestData into
 * Display_Detail or Display_DetailEmpty, which store it in questData for the two button handlers.
 * Claiming sends FinishQuestReq. The server's answer comes back through the FinishQuestRet event
 * registered in OnInitialize, which marks the quest finished and shows the gold reward. When that
 * box closes, the quest manager is refreshed and UIQuestMain is told to rebuild its list and
 * reselect the first quest.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LANLETEC
{
	/// <summary>
	/// 퀘스트 디테일
	/// </summary>
	public class UIQuestDetail : UIBaseRootEx
	{
		/// <summary>
		/// The three reward slots are components added in OnCreate to the
		/// Reward/Inventory_ItemSlot1..3 children; slot N shows RewardTypeN and RewardItemN of the
		/// quest record.
		/// </summary>
		UIInvenItemSlot		InvenItemSlot1;
		UIInvenItemSlot		InvenItemSlot2;
		UIInvenItemSlot		InvenItemSlot3;

		/// <summary>
		/// The quest currently shown; both button handlers read it, and after
		/// Display_DetailEmpty(null) it is null, so they return early.
		/// </summary>
		QuestData				questData;
		public string			strSvrErrTitle = string.Empty;										// 서버 에러 팝업 타이틀

		protected override void OnCreate()
		{
			// Display_Reward_Init dereferences all three slots, so every display method needs
			// OnCreate to have run first.
			InvenItemSlot1	= transform.Find("Reward/Inventory_ItemSlot1").gameObject.AddComponent<UIInvenItemSlot>();
			InvenItemSlot2	= transform.Find("Reward/Inventory_ItemSlot2").gameObject.AddComponent<UIInvenItemSlot>();
			InvenItemSlot3	= transform.Find("Reward/Inventory_ItemSlot3").gameObject.AddComponent<UIInvenItemSlot>();

			base.OnCreate();
		}

		protected override void OnInitialize()
		{
			SetChildButtonMessage("Finish_Btn", "OnClickFinish", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Direct_Btn", "OnClickDirect", string.Empty, UIPlaySound.Trigger.OnClick);

			// Registered under SYSTEM/"QuestDetail"; OnFinalize removes the same key, so the two
			// must stay identical.
			KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "QuestDetail", KEventType.FinishQuestRet, new EventDele.OnFinishQuestRet(OnFinishQuestRet));

			// 서버 에러 팝업 타이틀
			strSvrErrTitle = Singleton<KLangManager>.Ins.GetData("Client_QuestManager_ErrorFromServer");

			base.OnInitialize();
		}

		protected override void OnFinalize()
		{
			KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "QuestDetail", KEventType.FinishQuestRet );

			base.OnFinalize();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
		}

		/// <summary>
		/// 퀘스트가 하나도 없을 때
		/// </summary>
		public void ShowHasNoQuestMsgBox()
		{
			string	strMessage		= Singleton<KLangManager>.Ins.GetData("Client_UI_NoQuest");
			MsgBoxDisplayFlag	Flag	= new MsgBoxDisplayFlag( true, true, false );

			// Only a positive answer leaves the quest screen through BackState; any other answer
			// leaves the screen as it is.
			KMessageBoxUI.ins.Show( strMessage, delegate (bool ok)
				{
					if (ok)
					{
						CUIHomeManager.Ins.BackState();
					}
				});
		}



		public void Display_DetailEmpty( QuestData qData )
		{
			// The argument is stored even though none of it is shown; callers pass null, so both
			// button handlers then do nothing.
			questData = qData;

			SetChildTexture("NPC_Img","");
			SetChildLabel("Quest_Goal/GoalDesc", "");
			SetChildLabel("Quest_Reward/Gold_text","");
			SetChildLabel("NPC_name","");
			SetChildLabel("Script","");

			Display_Reward_Init();

			// Both buttons are disabled so nothing can be claimed or followed while no quest is
			// shown.
			KUtil.EnableButton(this.transform,"Finish_Btn", false);
			KUtil.EnableButton(this.transform,"Direct_Btn", false);
		}

		public void Display_Detail( QuestData qData)
		{
			questData		= qData;

			RecQuestTable	record	= qData.recQuest;

			// Without a table record nothing on screen changes, yet questData already holds the
			// new quest.
			if (record == null)	return;

			SetChildTexture( "NPC_Img" , record.NPCImg );
			SetChildLabel("Quest_Goal/GoalDesc", record.GoalDesc);
			SetChildLabel("Quest_Reward/Gold_text", record.RewardGold.ToString());
			SetChildLabel("NPC_name", record.QuestNPC);

			// An unfinished quest shows the acceptance script; once every aim is met, the result
			// script.
			if ( !qData.bCompletedAllAim )
			{
				SetChildLabel("Script", record.AcceptScript);
			}
			else
			{
				SetChildLabel("Script", record.ResultScript);
			}
			

			// Slots are cleared first, so a reward type that Display_Reward ignores leaves its
			// slot empty instead of showing the previous quest's reward.
			Display_Reward_Init();

			Display_Reward(record.RewardType1, record.RewardItem1, InvenItemSlot1);
			Display_Reward(record.RewardType2, record.RewardItem2, InvenItemSlot2);
			Display_Reward(record.RewardType3, record.RewardItem3, InvenItemSlot3);

			// 퀘스트 완료
			if ( qData.bCompletedAllAim )
			{
				// Exactly one button is active: Finish when all aims are met, Direct otherwise.
				KUtil.EnableButton(this.transform,"Finish_Btn", true);
				KUtil.EnableButton(this.transform,"Direct_Btn", false);
			}
			// 퀘트성취하러 가기
			else
			{
				KUtil.EnableButton(this.transform,"Finish_Btn", false);
				KUtil.EnableButton(this.transform,"Direct_Btn", true);
			}

		}
		
		/// <summary>
		/// rewardType is cast to Shared.eRewardType. Item looks up rewardItemTID in ItemTable and
		/// shows that item with the record's own Count, and GambleBox shows the fixed box icon. Any
		/// other type, or an item TID with no record, leaves the slot as Display_Reward_Init left
		/// it.
		/// </summary>
		public void Display_Reward(byte rewardType, int rewardItemTID, UIInvenItemSlot InvenItemSlot)
		{
			if (InvenItemSlot == null)			return;

			Shared.eRewardType	RewardType	= (Shared.eRewardType)rewardType;

			if (RewardType == Shared.eRewardType.Item)
			{
				RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord( rewardItemTID );
				if (itemTable != null)
				{
					InvenItemSlot.SetItemData( itemTable, (int)itemTable.Count);
				}
			}
			else if (RewardType == Shared.eRewardType.GambleBox)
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
			// bFinish becomes true only in OnFinishQuestRet after a successful reply, so this
			// guard stops a repeat claim of a quest already rewarded.
			if (questData == null)				return;
			if (questData.bFinish)				return;

			// Sends the quest's TID reliably to the game server; the reply arrives through
			// OnFinishQuestRet.
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.FinishQuestReq( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, questData.recQuest.TID );
			CUIHomeManager.Ins.OpenNetWaitPopup();
		}

		protected void OnClickDirect(GameObject selectedObject)
		{
			if (questData == null)				return;
			if (questData.recQuest == null)		return;

			// Stage opens stage selection at the page in DetailPlace. Character asks the server to
			// switch to character selection, requests the character list, and starts the coroutine
			// named StartCharacterList. The next three cases only change the home state, and any
			// other value does nothing.
			EGoalPlace	goalPlace	= (EGoalPlace)questData.recQuest.GoalPlace;

			switch(goalPlace)
			{
				case EGoalPlace.Stage:

					CUIHomeManager.Ins.GoStageSelectByPage( questData.recQuest.DetailPlace );

					break;

				case EGoalPlace.Character:
					Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeStateSelectCharReq( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
					Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.GetCharacterListReq( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
					StartCoroutine("StartCharacterList");
					break;

				case EGoalPlace.InfinityTower:
					CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_INFINITYTOWER;
					break;

				case EGoalPlace.Inventory:
					CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMINVEN;
					break;

				case EGoalPlace.PetInventory:
					CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETINVEN;
					break;
			}
		}

		public void OnFinishQuestRet(int errorCode, int questTID )
		{
			// When KSystemInfo.IsShowSvrErr is on, the error popup depends on errorCode alone.
			// Only errorCode 0 with a quest on screen goes on to mark that quest finished.
			if (KSystemInfo.IsShowSvrErr)
			{
				KUtil.CheckErrorMsg(strSvrErrTitle, errorCode);
			}

			if (errorCode != 0)			return;
			if (questData == null)		return;

			questData.bFinish			= true;

			// The reward shown comes from the TID the server returned, not from questData.
			RecQuestTable	record		= SingletonSD<QuestTable, int, RecQuestTable>.Ins.GetRecord( questTID );
			string			strTitle	= Singleton<KLangManager>.Ins.GetData("Client_UIQuestDetail_SentQuestRewardItemtitle");
			string			strContent	= Singleton<KLangManager>.Ins.GetData("Client_UIQuestDetail_SentQuestRewardItemPost");
			string			name		= Singleton<KLangManager>.Ins.GetData("UI_RaidResult_Label_Gold");
			// "#,##0" gives "1,500" for 1500 and "0" for 0 gold.
			string			value		= string.Format("{0:#,##0}", record.RewardGold);

			KMessageBoxUI.ins.ShowQuestReward(strTitle, strContent, name, value,
				delegate(bool ok) 
				{ 
					// Runs for whichever answer closes the box. Quest data is reloaded, then
					// UIQuestMain rebuilds the list before selecting its default. The order
					// matters because the default row and quest are chosen while the list is
					// built.
					SingletonSD<QuestManager, int, QuestData>.Ins.RefreshQuestData();

					KEventManager.Ins.Notify( CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.DisplayQuestList );
					KEventManager.Ins.Notify( CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.SelectDefaultQuestItem );
				});
		}

	}
}
