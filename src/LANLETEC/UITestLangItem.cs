/*
 * Draws one row of the quest list: title, NPC thumbnail, a marker for the quest kind, a completion
 * marker, and a selected or unselected highlight.
 */
using UnityEngine;

namespace LANLETEC
{
	// UIBaseItemEx
	// 		UIQuestItem
	public class UITestLangItem : UIBaseItemEx
	{
		public TestLangData mQData;

		/// <summary>
		/// Child object names, indexed by recQuest.Kind, so Kind must be 0 to 5.
		/// </summary>
		string[] arrKind = { string.Empty, "Kind_story", "Kind_collect", "Kind_eradicate", "Kind_use", "Kind_achieve" };
		string define_Quest_Complete = "Quest_Complete";
		string define_Quest_Title = "Quest_Title";
		string define_Quest_Thumb = "Quest_Thumb";
		string define_Quest_Select = "Quest_Select";
		string define_Quest_NotSelect = "Quest_NotSelect";

		public UITestLangItem(){}

		public TestLangData questData
		{
			get { return mQData;  }
			set { mQData = value; }
		}

		protected override void OnCreate()		// 한번만 실행됨
		{

		}

		/// <summary>
		/// Hides the completion marker and every kind marker, so a reused row doesn't show the
		/// previous quest's markers.
		/// </summary>
		public void Init()
		{
			SetActive(define_Quest_Complete, false);
			for (int x = 0; x < arrKind.Length; x++)
				SetActive(arrKind[x], false);	// 2단 숨기기
		}

		/// <summary>
		/// Clears the markers first, then shows only the ones that fit this quest.
		/// </summary>
		public void Process(TestLangData qData)
		{
			Init();

			SetInfo(qData);
		}

		public void SetInfo(TestLangData qData)
		{
			mQData = qData;
			
			SetChildLabel(define_Quest_Title, mQData.recQuest.QuestTitle);
			SetChildSpriteName(define_Quest_Thumb, mQData.recQuest.NPCThumb);
			
			SetActive(arrKind[mQData.recQuest.Kind], true);
			if (qData.bCompletedAllAim)	// 완료가되면 완료 이미지를 넣어준다.
			{
				SetActive(define_Quest_Complete, true);
			}
		}

		/// <summary>
		/// Both highlights are hidden first, so exactly one of them ends up visible.
		/// </summary>
		public void SetSelect(bool bSelect)
		{
			SetActive(define_Quest_Select, false);
			SetActive(define_Quest_NotSelect, false);
			if (bSelect)
				SetActive(define_Quest_Select, true);
			else
				SetActive(define_Quest_NotSelect, true);
		}
	}
}
