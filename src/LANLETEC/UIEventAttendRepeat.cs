/*
 * Shows a repeating attendance calendar. The number of cells equals the attend table's record
 * count, taken once at creation, and each cell is a shared AttendItem row for day 1 up to that
 * count. Unlike the period-checked calendar, it reads only the first attendance progress entry,
 * with no event or date check, and puts that entry's total attended days in the header. Rows are
 * rebuilt each time the object is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shared;

namespace LANLETEC
{
	public class UIEventAttendRepeat : UIBaseRootEx
	{
		private UIGrid grid;
		private SortedDictionary<uint, RecEventAttendTable> mAttendDic = null;
		private int maxDay;

		private string path_CheckDay_Val = "UpSide/CheckDay_Val";

		public UIEventAttendRepeat() { }

		protected override void OnCreate()
		{
			base.OnCreate();

			KUtil.SetLabel(transform, path_CheckDay_Val, string.Empty);

			this.grid = GetComponentInChildren<UIGrid>();

			// 출석 테이블 레코드 수만큼 반복 표시
			this.maxDay = SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.GetCount();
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
			List<AttendanceEventProgress> attendEventList = KGlobalData.Ins.MyUserData.attendEventList;
			if (attendEventList.Count <= 0)
			{
				return;
			}

			AttendanceEventProgress attendEvent = attendEventList[0];

			// 출석일수 표기
			KUtil.SetLabel(this.transform, path_CheckDay_Val, attendEvent.totalAttendanceDay.ToString());

			if (mAttendDic == null)
			{
				mAttendDic = SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.GetCompactList();
			}

			Reset_Grid();

			RecEventAttendTable recAttend;
			for (int day = 1; day <= maxDay; ++day)
			{
				// Day keys are looked up directly, so if the table's keys skip a number, for
				// example keys 1, 2, 4 with a count of 3, day 3 gets no record and day 4 is never
				// shown.
				if (mAttendDic.ContainsKey((uint)day))
				{
					recAttend = mAttendDic[(uint)day];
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
				itemData.totalAttendDays = (int)attendEvent.totalAttendanceDay;
				itemData.currItemDay = day;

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
