/*
 * Shows the attendance-event calendar for one running event. It scans the player's attendance
 * progress entries and keeps only those whose event master record exists and whose start/end
 * period contains today. Of those it picks the entry with the smallest master TID. That entry's
 * total attended days goes into the header label, and one AttendItem row per day up to the event's
 * MaxDay is built under the grid, each given the attend-table record for its day number. The list
 * is rebuilt every time the object is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shared;

namespace LANLETEC
{
	public class UIEventAttend : UIBaseRootEx
	{
		private UIGrid grid;
		/// <summary>
		/// Attend-table rows keyed by day number, loaded on the first Display and reused after
		/// that.
		/// </summary>
		private SortedDictionary<uint, RecEventAttendTable> mAttendDic = null;

		private string path_CheckDay_Val = "UpSide/CheckDay_Val";

		public UIEventAttend() { }


		protected override void OnCreate()
		{
			base.OnCreate();

			KUtil.SetLabel(transform, path_CheckDay_Val, string.Empty);

			this.grid = GetComponentInChildren<UIGrid>();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
		}

		protected override void OnFinalize()
		{
			base.OnFinalize();
		}
		
		protected override void OnEnable() 
		{
			Display();

			base.OnEnable();
		}

		protected void Display()
		{
			if (KGlobalData.Ins.MyUserData.attendEventList.Count <= 0)
			{
				return;
			}

			int minTID = -1;
			AttendanceEventProgress minAttendEvent = null;
			RecEventMasterTable recEventMaster = null;
			RecEventMasterTable retRecEventMaster = null;

			List<AttendanceEventProgress> attendEventList = KGlobalData.Ins.MyUserData.attendEventList;
			for (int i=0; i<attendEventList.Count; ++i)
			{
				// 출석이벤트 기간체크
				recEventMaster = SingletonSD<EventMasterTable, int, RecEventMasterTable>.Ins.GetRecord((int)attendEventList[i].eventGroup);
				
				if (recEventMaster == null)
				{
					continue;
				}

				bool isInDate = KUtil.IsInPeriod(recEventMaster.StartDay, recEventMaster.EndDay, KUtil.GetNow_YYYYMMDD());

				// 출석이벤트기간에 있으면 진행중에 있는 이벤트그룹중 TID가 가장 작은 것을 선택
				if (isInDate == false)
				{
					continue;
				}

				// Example: entries whose masters have TID 5 (in period), 3 (expired) and 4 (in
				// period) end with 4 chosen; -1 marks that nothing has been picked yet.
				if (minTID == -1 || recEventMaster.TID < minTID)
				{
					minTID = recEventMaster.TID;
					minAttendEvent = attendEventList[i];
					retRecEventMaster = recEventMaster;
				}
			}

			// 진행중인 이벤트가 없으면 종료
			if (minTID == -1)
			{
				return;
			}

			if (retRecEventMaster == null)
			{
				return;
			}

			// 출석일수 표기 
			KUtil.SetLabel(this.transform, path_CheckDay_Val, minAttendEvent.totalAttendanceDay.ToString());

			if (mAttendDic == null)
			{
				mAttendDic = SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.GetCompactList();
			}

			// Clearing first keeps repeated enables from stacking a second set of rows on top of
			// the old ones.
			Reset_Grid();

			RecEventAttendTable recAttend;
			for (int i = 0; i < (int)retRecEventMaster.MaxDay; ++i)
			{
				// Rows are numbered from 1, so day i+1 is looked up; a day with no table row still
				// gets a cell showing its number and check, but no reward.
				if (mAttendDic.ContainsKey((uint)(i+1)))
				{
					recAttend = mAttendDic[((UInt32)(i+1))];
				}
				else
				{
					recAttend = null;
				}

				UIEventAttendItem item = UIBaseItemEx.CreateUIItem<UIEventAttendItem>("UI/IxroLia/Event/AttendItem", this, grid.transform);
				if (item == null)
				{
					continue;
				}

				AttendItemData itemData = new AttendItemData();
				itemData.recAttend = recAttend;
				itemData.totalAttendDays = (int)minAttendEvent.totalAttendanceDay;
				itemData.currItemDay = i+1;

				item.Process(itemData);

				AddItem("EventAttendList", item);
				item.gameObject.SetActive(true);
			}
			grid.Reposition();
		}

		protected void Reset_Grid()
		{
			if (grid != null)
			{
				DestroyImmediateItems("EventAttendList", true);
			}
		}
	}
}
