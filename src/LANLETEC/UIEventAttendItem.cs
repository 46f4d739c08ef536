/*
 * Renders one day cell of the attendance calendar from an AttendItemData bundle that the calendar
 * screens fill per day. Process first resets the cell: check hidden, reward hidden, labels blank.
 * It then sets the check mark and the day number, and only when the day has an attend-table record
 * does it fill in the icon background and the reward picture. The reward is looked up in the item,
 * gamble-box or pet table according to the record's RewardType and drawn from the matching icon
 * atlas.
 */
using UnityEngine;

using Shared;
using Net;
using ProtoBuf;
using Nettention.Proud;

#region 사용자정의데이터관련

/// <summary>
/// Per-day input for one cell: the attend-table record for that day (may be null), the player's
/// total attended days, and the 1-based day this cell shows.
/// </summary>
public class AttendItemData
{
	public RecEventAttendTable recAttend;
	public int			totalAttendDays;
	public int			currItemDay;
}
#endregion

namespace LANLETEC
{
	public class UIEventAttendItem : UIBaseItemEx
	{
		private AttendItemData attItemData;

		// 출석레코드정보
		private string pathDefine_IconBg	 = "IconBg";
		private string pathDefine_RewardItem = "RewardItem";

		// 출석일수 및 출석체크 표시.
		private string pathDefine_Check		 = "Check";
		private string pathDefine_RewardItemCount = "RewardItemCount";
		private string pathDefine_No		 = "No";
		
		// 펫등급 추가 표기
		private string pathDefine_PetGrade	= "PetGrade";
		private string pathDefine_PetGradeValue	= "PetGrade/Value";

		public UIEventAttendItem()
		{

		}

		protected override void OnCreate()
		{
		}

		public void Init()
		{
			KUtil.SetActive(transform, pathDefine_Check, false);
			KUtil.SetActive(transform, pathDefine_RewardItem, false);
			KUtil.SetLabel(transform, pathDefine_RewardItemCount, string.Empty);
			KUtil.SetLabel(transform, pathDefine_No, string.Empty);
		}

		public void Process(AttendItemData itemData)
		{
			// The reset runs before the null check, so null data leaves a blank cell.
			Init();

			if (itemData == null)
			{
				return;
			}

			this.attItemData = itemData;

			SetCheck(itemData);
			SetDay(itemData);

			// Days without a record stop here: they keep their number and check but show no
			// background or reward.
			if (itemData.recAttend == null)
			{
				return;
			}
			SetIconBg(itemData);
			SetRewardItem(itemData);
		}

		// 아이콘 배경 
		public void SetIconBg(AttendItemData itemData)
		{
			UIAtlas atlas = ABI.AssetBundleMgr.LoadBundle<UIAtlas>("UI/Atlases/Home/Event", false);

			KUtil.SetSprite(transform, pathDefine_IconBg, itemData.recAttend.IconBg, atlas);
		}

		// 컨텐츠의 보상품(아이템, 말, 상자) 표시.
		public void SetRewardItem(AttendItemData itemData)
		{
			RecEventAttendTable recAttend = itemData.recAttend;
			RecItemTable recItem;
			RecGambleBoxTable recGambleBox;
			RecPetTable recPet;

			// Missing or non-positive sizes fall back to 71 by 70; for example, a record with W 0
			// and H 90 draws the reward at 71x90.
			int w = 0;
			int h = 0;
			if (recAttend != null)
			{
				if (recAttend.RewardImgSizeW <= 0)
				{
					w = 71;
				}
				else
				{
					w = recAttend.RewardImgSizeW;
				}
				
				if (recAttend.RewardImgSizeH <= 0)
				{
					h = 70;
				}
				else
				{
					h = recAttend.RewardImgSizeH;
				}
			}

			// Type 1 is an item, with its table count shown; 2 is a gamble box; 3 is a pet, with
			// its grade. Any other type, or a TID missing from its table, leaves the reward hidden
			// as Init left it.
			if (recAttend.RewardType == 1)
			{
				recItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(recAttend.RewardTID);
				if (recItem != null)
				{
					UIAtlas atlas = ABI.AssetBundleMgr.LoadBundle<UIAtlas>("UI/Atlases/Common/ItemIcon", false);

					KUtil.SetSprite(transform, pathDefine_RewardItem, recItem.ItemIcon,atlas);
					KUtil.SetSpriteDimensions(transform, pathDefine_RewardItem, w, h);
					KUtil.SetActive(transform, pathDefine_RewardItem, true);
					KUtil.SetLabel(transform, pathDefine_RewardItemCount, recItem.Count.ToString());
				}
			}
			else if (recAttend.RewardType == 2)
			{
				recGambleBox = SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetRecord(recAttend.RewardTID);
				if (recGambleBox != null)
				{
					UIAtlas atlas = ABI.AssetBundleMgr.LoadBundle<UIAtlas>("UI/Atlases/Common/ItemIcon", false);

					KUtil.SetSprite(transform, pathDefine_RewardItem, recGambleBox.BoxIcon, atlas);
					KUtil.SetSpriteDimensions(transform, pathDefine_RewardItem, w, h);
					KUtil.SetActive(transform, pathDefine_RewardItem, true);
				}
			}
			else if (recAttend.RewardType == 3)
			{
				recPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(recAttend.RewardTID);
				if (recPet != null)
				{
					UIAtlas atlas = ABI.AssetBundleMgr.LoadBundle<UIAtlas>("UI/Atlases/Common/PetIcon", false);

					KUtil.SetSprite(transform, pathDefine_RewardItem, recPet.PetIcon, atlas);
					KUtil.SetSpriteDimensions(transform, pathDefine_RewardItem, w, h);
					KUtil.SetLabel(transform, pathDefine_PetGradeValue, recPet.Grade.ToString());
					KUtil.SetActive(transform, pathDefine_RewardItem, true);
					KUtil.SetActive(transform, pathDefine_PetGrade, true);
				}
			}
		}

		// 체크 표시 여부
		public void SetCheck(AttendItemData itemData)
		{
			// Example with 3 days attended: days 1 and 2 show a still check, day 3 shows the check
			// with its scale and rotation tweens left running, and day 4 onward shows none.
			if (itemData.currItemDay <= itemData.totalAttendDays)
			{
				KUtil.SetActive(transform, pathDefine_Check, true);

				if (itemData.currItemDay < itemData.totalAttendDays)
				{
					TweenScale beforeObj = transform.Find(pathDefine_Check).GetComponent<TweenScale>();
					beforeObj.enabled = false;

					TweenRotation beforRotationObj = transform.Find(pathDefine_Check).GetComponent<TweenRotation>();
					beforRotationObj.enabled = false;
				}
			}
		}
		
		// Day 표시
		public void SetDay(AttendItemData itemData)
		{
			KUtil.SetLabel(transform, pathDefine_No, itemData.currItemDay.ToString());
		}
	}
}
