/*
 * One row of the quest list: Process hides every kind marker and the completion marker, then
 * SetInfo shows the title, NPC thumbnail, the marker for the quest's kind and, when all aims are
 * met, the completion marker.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIQuestItem : UIBaseItemEx
	{
		public QuestData	mQData;

		/// <summary>
		/// Indexed by (int)recQuest.Kind, so Kind 1 shows Kind_story and 5 shows Kind_achieve; a
		/// Kind outside 0 to 5 throws IndexOutOfRangeException.
		/// </summary>
		string[]	arrKind	= {
			"", "Kind_story", "Kind_collect", "Kind_eradicate", "Kind_use", "Kind_achieve", };

		// define
		string define_Quest_Complete	= "Quest_Complete";
	
		string define_Quest_Title		= "Quest_Title";
		string define_Quest_Thumb		= "Quest_Thumb";

		string define_Quest_Select		= "Quest_Select";
		string define_Quest_NotSelect	= "Quest_NotSelect";



		public QuestData	questData
		{
			get{return mQData;}
			set{mQData = value;}
		}

		// Methods
		protected override void OnCreate()
		{
		}

		public void Init()
		{
			SetActive(define_Quest_Complete, false);

			for (int i=0; i<arrKind.Length; i++)
			{
				SetActive( arrKind[i], false );
			}
		}

		public void Process(QuestData qData)
		{	
			Init();
			SetInfo(qData);
		}		

		public void SetInfo( QuestData qData)
		{
			mQData	= qData;

			SetChildLabel(define_Quest_Title, mQData.recQuest.QuestTitle);
			SetChildSpriteName(define_Quest_Thumb, mQData.recQuest.NPCThumb );

			SetActive( arrKind[(int)mQData.recQuest.Kind], true );

			if ( qData.bCompletedAllAim)
			{
				SetActive(define_Quest_Complete, true);
			}

		}

		public void SetSelect( bool bSelect)
		{
			// Both states are hidden first, so exactly one of Quest_Select and Quest_NotSelect
			// ends up active.
			SetActive(define_Quest_Select, false);
			SetActive(define_Quest_NotSelect, false);
			
			if ( bSelect )
			{
				SetActive(define_Quest_Select, true);
			}
			else
			{
				SetActive(define_Quest_NotSelect, true);
			}
		}
	}
}
