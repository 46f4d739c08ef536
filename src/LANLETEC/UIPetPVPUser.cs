/*
 * Shows one row of the PVP ranking list. SetSlot passes the one-based rank and the point total to
 * SetNoSlot and fills the pet icon slots from the ranking's display pets. Ranks 1 to 3 use the
 * medal, the top labels and a rank-specific background; any other rank uses the plain background
 * and the other labels.
 */
using Shared;
using ABI;
using UnityEngine;

namespace LANLETEC
{
	/// <summary>
	/// PVP 유저정보 UI
	/// </summary>
	public class UIPetPVPUser : UIBaseRootEx
	{
		private UISprite medalSprite;
		private UISprite boxSprite;
		private UILabel topNo;
		private UILabel topPoint;
		private UILabel etcNo;
		private UILabel etcPoint;
		/// <summary>
		/// Five slots, bound in OnCreate to the children Pet1 to Pet5.
		/// </summary>
		private UIIconSlot[] petSlots = new UIIconSlot[5];
		
		// ------------------------------------------------------------------------
		protected override void OnCreate()
		{
			medalSprite = transform.Find("Medal_Sprite").GetComponent<UISprite>();
			boxSprite = transform.Find("Background").GetComponent<UISprite>();
			topNo = transform.Find("No_TopText").GetComponent<UILabel>();
			topPoint = transform.Find("Point_TopText").GetComponent<UILabel>();
			etcNo = transform.Find("No_EtcText").GetComponent<UILabel>();
			etcPoint = transform.Find("Point_EtcText").GetComponent<UILabel>();
			for (int i = 0; i < petSlots.Length; i++) {
				petSlots[i] = this.transform.Find("Pet" + (i + 1).ToString()).gameObject.AddComponent<UIIconSlot>();
			}
			
			SetChildButtonMessage("Info_Btn", "OnClickInfo");
		}
		
		// ------------------------------------------------------------------------
		public void SetSlot(PetPvPRanking ranking)
		{
			// Ranking is zero-based, so -1 (no rank) becomes 0 and shows as "-", and 0 becomes
			// rank 1.
			SetNoSlot(ranking.Ranking+1, ranking.TotalPoint);
			for(int i=0; i<ranking.DisplayPetList.Count; i++)
			{
				// Slots past the list's count are left unchanged.
				petSlots[i].SetSlot(ranking.DisplayPetList[i]);
			}
		}
		
		// ------------------------------------------------------------------------
		void SetNoSlot(int ranking, int point)
		{
			// Ranks 1, 2 and 3 index the medal and slot sprite tables directly; every other rank
			// uses slot sprite 0 and no medal. Each branch hides the other branch's labels, so a
			// reused row shows only one rank and point pair.
			if(ranking >0 && ranking <= 3)
			{
				medalSprite.gameObject.SetActive(true);
				medalSprite.spriteName = KGlobalData.PVP_RANKING_MEDALNAME[ranking];
				boxSprite.gameObject.SetActive(true);
				boxSprite.spriteName = KGlobalData.PVP_RANKING_SLOTNAME[ranking];
				topNo.gameObject.SetActive(true);
				topNo.text = ranking.ToString();
				topPoint.gameObject.SetActive(true);
				topPoint.text = point.ToString();
				etcNo.gameObject.SetActive(false);
				etcPoint.gameObject.SetActive(false);
			}
			else
			{
				medalSprite.gameObject.SetActive(false);
				boxSprite.gameObject.SetActive(true);
				boxSprite.spriteName = KGlobalData.PVP_RANKING_SLOTNAME[0];
				etcNo.gameObject.SetActive(true);
				if(ranking <= 0)
					etcNo.text = "-";
				else
					etcNo.text = ranking.ToString();
				etcPoint.gameObject.SetActive(true);
				etcPoint.text = point.ToString();
				
				topNo.gameObject.SetActive(false);
				topPoint.gameObject.SetActive(false);
			}
		}
		
		// ------------------------------------------------------------------------
		public void OnClickInfo()
		{
		}
	}
}
