/*
 * Raid result screen. DisplayResult fills the reward item, score, gold and experience from the
 * server's result and creates a level-up box seeded with the current experience. One second later
 * the box's gauge starts. OK ends the game and loads the Home scene with raid stage selection as
 * the state to return to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
	/// <summary>
	/// 결과보기
	/// </summary>
	public class UIRaidResult : UIBaseRootEx
	{
		private UILevelUPBox						levelUpBox;

		protected override void OnCreate()
		{
			base.OnCreate();
			SetChildButtonMessage("View/Anchor_Center/OK_Btn", "OnClickOK");
		}

		protected override void OnEnable()
		{
			base.OnEnable();
		}

		protected void OnClickOK()
		{
			KGlobalData.isGameQuit	= true;

			// HomeScene을 거쳐 가기 떄문에 분기점 초기화
			KGlobalData.Ins.HomeState = HOMESTATE.STATE_RAID_STAGESELECT;
			KSingleton<KSceneSystem>.ins.LoadScene("Home");
		}

		/// <summary>
		/// 결과처리
		/// </summary>
		public void DisplayResult(Shared.StoryBookResult result)
		{
			// Only the first item of resultItemList is shown, and only when a raid stage TID is
			// selected; otherwise the slot is emptied.
			UIInvenItemSlot		item	= transform.Find("View/Anchor_Center/Item").GetComponent<UIInvenItemSlot>();

			if (item != null)
			{
				if (KGlobalData.Ins.SelectRaidStageTID != 0)
				{
					List<RecItemTable> list	= SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecords(result.resultItemList);

					if (list.Count > 0)
					{
						RecItemTable		itemData	= list[0];

						item.SetItemData(itemData);
						SetChildLabel("View/Anchor_Center/Item_Text_Value", itemData.Name);
					}
					else
					{
						item.NoneSlot();
					}
				}
				else
				{
					item.NoneSlot();
				}
			}

			// The box is added here rather than in OnCreate, so DoResultProcess relies on
			// DisplayResult having run first.
			levelUpBox	= transform.Find("View/Anchor_Center/ExpBox").gameObject.AddComponent<UILevelUPBox>();
			levelUpBox.InitExp(KSingleton<KPlayerManager>.ins.GetMyCharacter(), result.CurrentExp);

			int	deltaExp	= result.TotalGainExp ;

			SetChildLabel("View/Anchor_Center/Text_Time_Value", "0");
			// N0 groups thousands with no decimals; for example, 12345 appears as 12,345 in an
			// English culture.
			SetChildLabel("View/Anchor_Center/Text_Score_Value", result.PageRewardPoint.ToString("N0"));
			SetChildLabel("View/Anchor_Center/Text_Gold_Value", result.RewardGold.ToString("N0"));
			SetChildLabel("View/Anchor_Center/Text_EXP_Value", deltaExp.ToString("N0"));

			StartCoroutine(DoResultProcess());
		}

		IEnumerator DoResultProcess()
		{
			yield return new WaitForSeconds(1f);

			levelUpBox.StartGaugeUP();
		}
	}
}
