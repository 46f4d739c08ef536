/*
 * Quest screen made of a grid of UIQuestItem rows and one UIQuestDetail. Each time the object is
 * enabled, the list is rebuilt from QuestManager and the first quest becomes the default
 * selection. Every row sends its tap to ClickItem, which highlights that row and shows its quest
 * in the detail. After a claim, UIQuestDetail raises DisplayQuestList and then
 * SelectDefaultQuestItem, which this class handles by rebuilding the list and reselecting the
 * first row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LANLETEC
{
	public class UIQuestMain : UIBaseRootEx
	{
		UIGrid				grid;
		UIQuestDetail		qDetail;
		QuestData			defaultSel_QuestData	= null;
		UIQuestItem			defaultSel_QItem		= null;

		protected override void OnCreate()
		{
			grid		= GetComponentInChildren<UIGrid>();

			base.OnCreate();
		}

		protected override void OnInitialize()
		{
			// Both events are keyed UI/"UIQuestMain"; UIQuestDetail notifies under that key and
			// OnFinalize removes it.
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.SelectDefaultQuestItem, new EventDele.OnSelectDefaultQuestItem(this.OnSelectDefaultQuestItem) );
			KEventManager.Ins.Add(CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.DisplayQuestList, new EventDele.OnSelectDefaultQuestItem(this.OnDisplayQuestList) );

			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack", string.Empty, UIPlaySound.Trigger.OnClick);

			qDetail						= GetComponentInChildren<UIQuestDetail>();

			// Shows the default quest if a list has already been built; otherwise it clears the
			// detail and disables its buttons.
			if (defaultSel_QuestData != null)
			{
				qDetail.Display_Detail(defaultSel_QuestData);
			}
			else
			{
				qDetail.Display_DetailEmpty(null);
			}

			base.OnInitialize();
		}

		protected override void OnFinalize()
		{
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.SelectDefaultQuestItem );
			KEventManager.Ins.Remove(CHARACTER_TYPE.UI, "UIQuestMain" ,KEventType.DisplayQuestList );

			base.OnFinalize();
		}

		protected override void OnEnable()
		{
			Display_QuestList();
			base.OnEnable();
		}

		public override bool CanInviteBattle()
		{
			return CanInviteState();
		}

		public override bool CanInvitePVP()
		{
			return CanInviteState();
		}

		private bool CanInviteState()
		{
			// Invites are allowed only when no UIDialog exists anywhere in the scene and the
			// player is not in the tutorial.
			bool result					= false;
			UIDialog[]	dialogItemArray	= FindObjectsOfType<UIDialog>();

			result						= dialogItemArray.Length <= 0 && !KGlobalData.Ins.isTutorial;

			dialogItemArray				= null;

			return result;
		}

		protected void OnClickBack(GameObject selectedObject)
		{
			CUIHomeManager.Ins.BackState();
		}

		protected void Display_QuestList()
		{
			Reset_Grid();

			List<QuestData>		questList		= SingletonSD<QuestManager,int,QuestData>.Ins.RequestQuestList();

			// With no quests the default is cleared and a message box offers to leave; qDetail
			// must already have been found in OnInitialize.
			if (questList.Count <= 0)
			{
				defaultSel_QuestData	= null;
				qDetail.ShowHasNoQuestMsgBox();
				return;
			}

			defaultSel_QuestData	= questList[0];

			for (int i=0; i<questList.Count; i++)
			{
				// Rows are created under grid and added to the "QuestList" item group, so
				// Reset_Grid can destroy them on the next rebuild.
				UIQuestItem	item = UIBaseItemEx.CreateUIItem<UIQuestItem> ("UI/IxroLia/Quest/QuestItem", this, grid.transform );
				item.Process(questList[i]);

				if (i==0)
				{
					defaultSel_QItem	= item;
				}

				// The UIButtonMessage makes a tap on the row call ClickItem on this object with
				// the row's GameObject.
				UIButtonMessage		btnMsg		= item.AddComponent<UIButtonMessage>();
				btnMsg.target					= gameObject;
				btnMsg.functionName				= "ClickItem";

				AddItem("QuestList", item);

				item.gameObject.SetActive(true);
			}
						
			// Lays out the rows only after all of them are added.
			grid.Reposition();
		}
		
		protected void Reset_Grid()
		{
			if (grid != null)
			{
				DestroyImmediateItems("QuestList", true);
			}
		}
		
		public void ClickItem( GameObject obj )
		{
			UIQuestItem[]		items		= grid.GetComponentsInChildren<UIQuestItem>();
			UIQuestItem			clickItem = obj.GetComponent<UIQuestItem>();

			// Every row is unselected before the tapped one is selected, so only one highlight
			// remains.
			for (int i=0; i<items.Length; i++)
			{
				items[i].SetSelect(false);
			}

			clickItem.SetSelect(true);

			if (qDetail != null)
			{
				if (clickItem.mQData != null)
				{
					qDetail.Display_Detail(clickItem.mQData );

					// With logging on, prints both the user's and the manager's state for the
					// tapped quest's TID.
					if ( KSystemInfo.IsLog )
					{
						string strLog = KGlobalData.Ins.MyUserData.Quest_InfoToString(clickItem.mQData.recQuest.TID);
						Debug.Log(strLog);

						strLog = SingletonSD<QuestManager, int, QuestData>.Ins.Quest_InfoToString(clickItem.mQData.recQuest.TID );
						Debug.Log(strLog);
					}
				}
				else
				{
					qDetail.Display_DetailEmpty(null);
				}
			}
		}

		public void OnSelectDefaultQuestItem()
		{
			// Same highlight reset as ClickItem, but it selects the row saved at index 0 in
			// Display_QuestList.
			UIQuestItem[]		items		= grid.GetComponentsInChildren<UIQuestItem>();

			for (int i=0; i<items.Length; i++)
			{
				items[i].SetSelect(false);
			}


			if (defaultSel_QItem != null)
			{
				defaultSel_QItem.SetSelect(true);
			}

			if (qDetail != null)
			{
				if (defaultSel_QuestData != null)
					qDetail.Display_Detail(defaultSel_QuestData );
				else
					qDetail.Display_DetailEmpty(null);
			}
		}

		protected void OnDisplayQuestList()
		{
			Display_QuestList();
		}


		public void Cheat_ResetQuest()
		{
			// Asks for a server-side quest reset and marks in the manager that the request was
			// sent.
			KServerCheatManager.ResetQuest();
			SingletonSD<QuestManager, int, QuestData>.Ins.bSentResetQuest = true;
		}


	}
}
