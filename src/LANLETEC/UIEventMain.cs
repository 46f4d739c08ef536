/*
 * Event screen hosting three tab panels (attendance, coupon and event coupon) driven by a toggle
 * group. On initialize the toggle group is pointed at OnClickToggle and the attendance tab is
 * selected. Each toggle hides all three panels, then shows the chosen one and attaches its
 * controller component the first time that panel is opened. The screen also answers whether battle
 * or PVP invitations may be shown, and can hide the coupon tabs according to client config.
 */
using UnityEngine;
using KWarKEngine;
using Shared;

namespace LANLETEC
{
	public class UIEventMain : UIBaseRootEx
	{
		private UIToggleGroup ToggleGroup;
		private UIEventAttendRepeat eventAttend;
		private UIEventCoupon eventCoupon;
		private UIEventCouponEvent eventCouponEvent;

		protected string path_BackButton		= "Camera/View/Anchor_Left/Back_Btn";
		protected string path_AttendWin			= "Camera/View/Anchor_Center/Attend";
		protected string path_Coupon			= "Camera/View/Anchor_Center/Coupon";
		protected string path_CouponEvent		= "Camera/View/Anchor_Center/CouponEvent";

		protected string path_Tab				= "Camera/View/Anchor_Center/Tab";

		protected string name_AttendTab		= "Attend";
		protected string name_CouponTab		= "Coupon";
		protected string name_CouponEventTab= "CouponEvent";

		public UIEventMain() { }

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage(path_BackButton, "OnClickBack", string.Empty, UIPlaySound.Trigger.OnClick);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			ToggleGroup = GetComponentInChildren<UIToggleGroup>();
			ToggleGroup.EventReceiver = this.gameObject;
			ToggleGroup.FunctionName = "OnClickToggle";

			ToggleGroup.SelectToggle(name_AttendTab);
		}

		protected override void OnFinalize()
		{
			base.OnFinalize();
		}

		protected override void OnEnable() 
		{
		}

		// 초대받는 시점관련
		public override bool CanInviteBattle()
		{
			return CanInviteState();
		}

		public override bool CanInvitePVP()
		{
			return CanInviteState();
		}

		/// <summary>
		/// Invitations are allowed only when no UIDialog object is found in the scene and the
		/// player is not in the tutorial.
		/// </summary>
		private bool CanInviteState()
		{
			bool bRet = false;
			
			// 하위 다이얼로그 UI가 없는가
			UIDialog[] dialogList = GameObject.FindObjectsOfType<UIDialog>();
			bRet = dialogList.Length <= 0 && !KGlobalData.Ins.isTutorial;

			dialogList = null;

			return bRet;
		}

		protected void OnClickToggle(UIToggle ActiveToggle)
		{
			string activeToggle = ActiveToggle.name;

			SetActiveAll(false);

			// Toggles are matched by their GameObject name, so a tab object whose name matches
			// none of the three just leaves every panel hidden.
			if (activeToggle == name_AttendTab)
			{
				Display_Attend();
			}
			else if (activeToggle == name_CouponTab)
			{
				Display_Coupon();
			}
			else if (activeToggle == name_CouponEventTab)
			{
				Display_CouponEvent();
			}
		}

		protected void SetActiveAll(bool bActive)
		{
			SetActive(path_AttendWin, bActive);
			SetActive(path_Coupon, bActive);
			SetActive(path_CouponEvent, bActive);
		}

		protected void OnClickBack(GameObject selectedObject)
		{
			CUIHomeManager.Ins.BackState();
		}

		protected void Display_Attend()
		{
			// The panel is shown before the component is attached. The attendance controller
			// rebuilds its list in OnEnable, so re-activating the panel on later visits refreshes
			// it, while the component itself is added only once and kept in eventAttend.
			SetActive(path_AttendWin, true);

			Transform attRoot = this.transform.FindChild(path_AttendWin);
			if (attRoot == null)
			{
				return;
			}

			if (eventAttend == null)
			{
				this.eventAttend = attRoot.gameObject.AddComponent<UIEventAttendRepeat>();
			}
		}

		protected void Display_Coupon()
		{
			SetActive(path_Coupon, true);

			Transform couponRoot = this.transform.FindChild(path_Coupon);
			if (couponRoot == null)
			{
				return;
			}

			if (eventCoupon == null)
			{
				this.eventCoupon = couponRoot.gameObject.AddComponent<UIEventCoupon>();
			}
		}

		protected void Display_CouponEvent()
		{
			SetActive(path_CouponEvent, true);

			Transform couponEventRoot = this.transform.FindChild(path_CouponEvent);
			if (couponEventRoot == null)
			{
				return;
			}

			if (eventCouponEvent == null)
			{
				this.eventCouponEvent = couponEventRoot.gameObject.AddComponent<UIEventCouponEvent>();
			}
		}

		public void OnActiveCouponSystem()
		{
			// The same flag shows or hides the tab bar and both coupon panels together.
			bool isActive = KGlobalData.Ins.clientConfig.openCouponSystem;

			SetActive(path_Tab, isActive);
			SetActive(path_Coupon, isActive);
			SetActive(path_CouponEvent, isActive);
		}
	}
}
